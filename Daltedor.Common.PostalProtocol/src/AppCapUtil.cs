/*
 * Provides static bit tests over the capability enums. The typed overloads each check one value
 * against one enum. The two generic methods check a list of flags, converting each enum through
 * Convert.ToUInt32 into the private uint overload. Every test asks whether any bit overlaps, so a
 * multi-bit argument such as acEnterpriseAppearance passes when just one of its bits is set.
 */
using System;

namespace Daltedor.Common.PostalProtocol
{
    public class AppCapUtil
    {
        public static bool IsAppCapSet(AppCaps appCap, AppCaps value)
        {
            if((appCap & value) != 0)
                return true;

            return false;
        }

        public static bool IsAppCapSet(AppCapsEx appCap, AppCapsEx value)
        {
            if((appCap & value) != 0)
                return true;

            return false;
        }

        public static bool IsAppCapSet(AppCaps3 appCap, AppCaps3 value)
        {
            if((appCap & value) != 0)
                return true;

            return false;
        }

        public static bool IsAppCapSet(AppCaps4 appCap, AppCaps4 value)
        {
            if((appCap & value) != 0)
                return true;

            return false;
        }

        public static bool IsAppCapSet(AppCaps5 appCap, AppCaps5 value)
        {
            if((appCap & value) != 0)
                return true;

            return false;
        }
        
        private static bool IsAppCapSet(uint appCap, uint value)
        {
            if((appCap & value) != 0)
                return true;

            return false;
        }

        /// <summary>
        /// An empty list returns true here, while AreAnyAppCapsSet returns false for one. An enum
        /// with a negative underlying value, or a value above 32 bits, makes Convert.ToUInt32 throw
        /// OverflowException.
        /// </summary>
        public static bool AreAppCapsSet<T>(T appCap, params T[] value) where T: struct
        {
            foreach (var arg in value)
            {
                if (!IsAppCapSet(Convert.ToUInt32(appCap), Convert.ToUInt32(arg))) return false;
            }
            return true;
        }

        public static bool AreAnyAppCapsSet<T>(T appCap, params T[] value) where T : struct
        {
            foreach (var arg in value)
            {
                if (IsAppCapSet(Convert.ToUInt32(appCap), Convert.ToUInt32(arg))) return true;
            }
            return false;
        }
    }
}
