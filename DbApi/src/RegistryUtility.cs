/*
 * Reads and writes named string and int values under a key in the current user's registry hive,
 * creating keys as needed. Reads return the caller's default and writes return false instead of
 * throwing.
 */
using System;
using Microsoft.Win32;

namespace DbApi
{
    internal class RegistryUtility
    {
        const string userSubkey = @"Software\ShipVendor.example\IPostage";
        public RegistryKey key;
        string keyName = string.Empty;

        public RegistryUtility()
        {
            key = Registry.CurrentUser.CreateSubKey(userSubkey);
            keyName = userSubkey;
        }

        public RegistryUtility(string Root)
        {
            key = Registry.CurrentUser.CreateSubKey(Root);
            keyName = Root;
        }

        public void SetSubKey(string SubKey)
        {
            // Always relative to the root keyName, so a second call switches subkeys rather than
            // nesting: SetSubKey("UI\Return Label") opens root\UI\Return Label.
            key = Registry.CurrentUser.CreateSubKey(keyName + "\\" + SubKey);
        }

        //  Methods
        public string GetRegistryString(string name, string defaultValue)
        {
            string ret = defaultValue;

            try
            {
                // A missing value yields defaultValue. A value of another type makes the cast
                // throw, which is caught and also yields the default; GetRegistryInt behaves the
                // same way.
                ret = (string)key.GetValue(name, defaultValue);
            }
            catch (Exception)
            {
            }

            return ret;
        }

        public int GetRegistryInt(string name, int defaultValue)
        {
            int ret = defaultValue;

            try
            {
                ret = (int)key.GetValue(name, defaultValue);
            }
            catch (Exception)
            {
            }

            return ret;
        }

        public bool SetRegistryString(string name, string value)
        {
            bool ret = true;

            try
            {
                key.SetValue(name, value);
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        public bool SetRegistryInt(string name, int value)
        {
            bool ret = true;

            try
            {
                // An int is written as a DWORD, which GetRegistryInt's cast reads back.
                key.SetValue(name, value);
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }
    }
}
