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
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        Dummy = Unknown,
        CLit_PrividedByUSPS = Usps,  // postal holidays are looked up under it
        InvalidCarrier = Usps,  // postal holidays are loaded under it and looked up under USPS
        None = Usps,  // International reads the postal rate set with it; GetConsolidatorRateSet maps only USPS there
        USPS = Usps,
        UnitedStatesPostalServiceAPOFPO = Usps,  // GetInternationalInfo reads the postal rate set with it
        DHL = Dhl,
        DHLExportExpress = DHLExpress,
        DhlExpress = DHLExpress,
        Ups = UPS,
        DaltedorGlobal = 20,
        GlobalPost = 21,
        GlobalPostPlus = 22,
        GlobalPostPlusSmartSaver = 23,
        GlobalPostPremium = 24,
        GlobalPostSmartSaver = 25,
        NetSol = 26,
        Smallpiece = 27,
    }
}
