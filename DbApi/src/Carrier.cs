/*
 * Keeps a fixed registry of shipping carriers, each pairing a CarrierType, a display name from
 * SmuiOrig.SmuiApi and a delegate that decides whether the carrier can print. The private
 * constructor adds every instance to all_carriers, so the six static fields fill the registry in
 * declaration order when the class initializes. Lookups by type or name scan that list and fall
 * back to NONE. Availability is not stored: IsEnabled and GetAvailableCarriers invoke the
 * delegates on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DbApi
{
    public class Carrier
    {
        #region STATIC_CLASS_MEMBERS

        private delegate bool IsAvailableDelegate();

        /// <summary>
        /// Must stay declared above the carrier fields: static initializers run in textual order,
        /// and each constructor adds to this list, which would still be null otherwise.
        /// </summary>
        private static List<Carrier> all_carriers = new List<Carrier>();

        /// <summary>
        /// NONE is registered like the others, so GetAllCarriers includes it and
        /// FromType(CarrierType.None) returns it; its delegate keeps it out of
        /// GetAvailableCarriers.
        /// </summary>
        public readonly static Carrier NONE = CreateCarrier(CarrierType.None, NeverAvailable);
        public readonly static Carrier USPS = CreateCarrier(CarrierType.USPS, AlwaysAvailable);
        public readonly static Carrier GP = CreateCarrier(CarrierType.GP, SmuiOrig.SmuiApi.CanPrintGP);
        public readonly static Carrier UPS = CreateCarrier(CarrierType.UPS, SmuiOrig.SmuiApi.CanPrintUPS);
        public readonly static Carrier FEDEX = CreateCarrier(CarrierType.FedEx, SmuiOrig.SmuiApi.CanPrintFedex);
        public readonly static Carrier DHL = CreateCarrier(CarrierType.DHL, SmuiOrig.SmuiApi.CanPrintDHL);

        private static bool AlwaysAvailable()
        {
            return true;
        }

        private static bool NeverAvailable()
        {
            return false;
        }

        private static Carrier CreateCarrier(CarrierType type, IsAvailableDelegate isAvailable)
        {
            // The name is read once, at type initialization, and FromName compares against that
            // stored value.
            string name = SmuiOrig.SmuiApi.GetCarrierName(type);
            Carrier result = new Carrier(type, name, isAvailable);
            return result;
        }

        /// <summary>
        /// Retrieves the carrier that matches the type passed in, or Carrier.NONE if not found
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Carrier FromType(CarrierType id)
        {
            // Linear scan in registration order; the first carrier with a matching type is
            // returned.
            foreach (Carrier c in all_carriers)
            {
                if (c.Type == id)
                {
                    return c;
                }
            }
            return Carrier.NONE;
        }

        /// <summary>
        /// Retrieves the carrier that matches the name passed in, or Carrier.NONE if not found
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Carrier FromName(string name)
        {
            foreach (Carrier c in all_carriers)
            {
                // string.Equals is ordinal and case-sensitive, so the name must match exactly; a
                // null argument matches nothing and yields NONE.
                if (c.Name.Equals(name))
                {
                    return c;
                }
            }
            return Carrier.NONE;
        }

        /// <summary>
        /// Treats a carrier of type None the same as null, so the fallback from FromType or
        /// FromName and a missing value are caught by one test.
        /// </summary>
        public static bool IsNullOrEmpty(Carrier c)
        {
            return (c == null || c.Type == CarrierType.None);
        }

        /// <summary>
        /// Retrieves all carriers
        /// </summary>
        /// <returns></returns>
        public static Carrier[] GetAllCarriers()
        {
            // Returns a new array, so callers cannot add to or remove from the registry.
            return new List<Carrier>(all_carriers).ToArray();
        }

        /// <summary>
        /// Retrieves carriers that are enabled
        /// </summary>
        /// <returns></returns>
        public static Carrier[] GetAvailableCarriers()
        {
            // Example: if only CanPrintUPS returns true, the result holds USPS and UPS, since USPS
            // is always available and NONE never is.
            List<Carrier> enabled_carriers = new List<Carrier>();
            foreach (Carrier c in all_carriers)
            {
                if (c.IsEnabled)
                    enabled_carriers.Add(c);
            }

            return enabled_carriers.ToArray();
        }
        #endregion //STATIC_CLASS_MEMBERS



        public readonly string Name = string.Empty;
        public readonly CarrierType Type;
        private Carrier.IsAvailableDelegate delegateIsAvailable;

        private Carrier(CarrierType type, string name, IsAvailableDelegate ac_delegate)
        {
            this.Type = type;
            this.Name = name;
            this.delegateIsAvailable = ac_delegate;

            all_carriers.Add(this);
        }

        /// <summary>
        /// Whether the carrier is enabled (available to print)
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // Calls the delegate on every read, so the result reflects the SmuiApi check at
                // that moment.
                return delegateIsAvailable.Invoke();
            }
        }
    }
}
