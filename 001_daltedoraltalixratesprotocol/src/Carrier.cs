using System.Linq;

namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// No member has the value 11, and Unknown is -1 rather than 255, unlike MailClass.
    /// </summary>
    public enum Carrier
    {
        Unknown = -1,

        //
        // Alternate carriers
        //
        Usps = 0, //  USPS
        Dhl = 1, //  DHL Global Mail
        DhlInternational = 2,   //  Same as DHL
        Globegistics = 3,   //  Globegistics
        Asendia = 4, //  Asendia
        InternationalBondedCouriers = 5,    // IBC
        RRDonnelley = 6,    // RR Donnelley
        FedEx = 7, //  FedEx
        DHLExpress = 8, //  DHL Express (separate from DHL Global Mail)
        PostageOne = 9, //  PostageOne
        Osm = 10,

        UPS = 12,   //  UPS
        UPS_UserOwned = 13, //  UPS with user-owned account

        //  New alternative carriers
        CanadaPost = 14,    //  Canada POST
        /// <summary>
        /// All is not a single carrier, and it sits between real carriers, so numeric ranges cannot
        /// select carriers.
        /// </summary>
        All = 15,   //  All alternative carriers
        FedEx_UserOwned = 16,   // FedEx User Owned
        DhlECommerce = 17,  // DHL eCommerce
        DhlECommerce_UserOwned = 18,  // DHL eCommerce User-Owned
        Zorbit = 19,  // Zorbit/Quatalix
    }
}
