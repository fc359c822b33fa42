namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// Keep in sync with carrier set
    /// shared by express services
    /// </summary>
    public enum MailClass
    {
        /// <summary>
        /// Unknown is 255, so default(MailClass) is FirstClass (0) and a zeroed field reads as
        /// First Class mail.
        /// </summary>
        Unknown = 255,
        /// <summary>
        /// Values 0 to 5 are the domestic classes; 6 to 9 are unassigned.
        /// </summary>
        FirstClass = 0, //  Domestic First Class
        Priority = 1, //  Domestic Priority
        Express = 2, //  Domestic Express
        ParcelPost = 3, //  Domestic Parcel Post
        MediaMail = 4, //  Domestic Media Mail
        BoundPrintedMatter = 5, //  Bound Printed Matter

        //10-19 are USPS international, single item
        MailClassIntlGxg = 10,
        /// <summary>
        /// Only 10, 14 and 16 are defined in this block. 11 to 13, 15 and 17 to 19 cast to values
        /// with no named member.
        /// </summary>
        MailClassIntlAirmailMBag = 14,
        MailClassIntlMatterForBlind = 16,
        /// <summary>
        /// From here the values run without gaps up to 128.
        /// </summary>
        LibraryMail = 20,
        ExpressMailInternational = 21,
        PriorityMailInternational = 22,
        FirstClassMailInternational = 23,
        MailClassIntlMBag = 24,
        MailClassIntlFirstClassParcel = 25,
        MailClassIntlFirstClassFlat = 26,
        Critical = 27,
        ParcelSelect = 28,
        /// <summary>
        /// Odd values are Expedited and even values are Ground, for 29 to 36 only.
        /// DhlSMParcelExpeditedMax at 127 falls outside this pairing.
        /// </summary>
        DhlSMParcelsExpedited = 29,
        DhlSMParcelsGround = 30,
        DhlSMParcelPlusExpedited = 31,
        DhlSMParcelPlusGround = 32,
        DhlSMBpmExpedited = 33,
        DhlSMBpmGround = 34,
        DhlSMMarketingParcelExpedited = 35,
        DhlSMMarketingParcelGround = 36,
        StandardMailMarketingParcels = 37,

        /// <summary>
        /// Values 38 to 54 are IPA, ISAL and ePacket variants grouped by provider. The DHL group
        /// has no ePacket member, so the groups are not all three wide.
        /// </summary>
        AsendiaIpa = 38,
        AsendiaIsal = 39,
        AsendiaEpkt = 40,
        DhlGlobalmailPacketIpa = 41, //  DHL Packet IPA
        DHLGlobalmailPacketIsal = 42, //  DHL Packet ISAL
        GlobegisticsIpa = 43,  //  Globegistics IPA
        GlobegisticsIsal = 44, //  Globegistics ISAL
        GlobegisticsEpkt = 45, //  Globegistics ePack
        InternationalBondedCouriersIpa = 46,   //  IBC IPA
        InternationalBondedCouriersIsal = 47,  //  IBC ISAL
        InternationalBondedCouriersEpkt = 48,  //  IBC ePacket
        RrdIpa = 49,   //  RR Donnelley IPA
        RrdIsal = 50,  //  RR Donnelley ISAL
        RrdEpkt = 51,  //  RR Donnelley ePacket
        UspsIpa = 52,  //  Endpoint service for USPS
        UspsIsal = 53, //  Endpoint service for ISAL
        UspsEpkt = 54, //  Endpoint service for ePacket

        AsendiaGeneric = 55,   //Asendia Generic
        GlobegisticsGeneric = 56,  //  Globegistics Generic
        ScGeneric = 57,    //  SingleConnect Generic
        RrdGeneric = 58,   //  RR Donnelley generic service exposed in Asedia Cofig
        GlobalPostEconomy = 59, //  Global Post Economy
        GlobalPostPriority = 60, //  Global Post Priority
        GlobalPostEconomySmartSaver = 61, //  Global Post Economy Smart Saver
        GlobalPostPrioritySmartSaver = 62, //  Global Post Priority Smart Saver
        /// <summary>
        /// This is the mail class 63, not Carrier.DHLExpress, which is 8. The shared name does not
        /// mean the values match.
        /// </summary>
        DHLExpress = 63, //  DHL Express
        FedExGround = 64, //  FedEx Ground
        FedExHomeDelivery = 65, //  FedEx Home Delivery
        FedEx2Day = 66, //  FedEx 2 Day
        FedExExpressSaver = 67, //  FedEx Express Saver
        FedExStandardOvernight = 68, //  FedEx Standard Overnight
        FedExPriorityOvernight = 69, //  FedEx Priority Overnight
        FedExInternationalGround = 70, //  FedEx International Ground
        FedExInternationalEconomy = 71, //  FedEx International Economy
        FedExInternationalPriority = 72, //  FedEx International Priority
        GlobalPostPlusSmartSaver = 73, //  Global Post Plus Smart Saver
        RetailGround = 74, //  Retail Ground
        GlobalPostPlus = 75, //  Global Post Plus
        UPSNextDayAirEarly = 76, //  UPS Next Day Air Early
        UPSNextDayAir = 77, //  UPS Next Day Air
        UPSNextDayAirSaver = 78, //  UPS Next Day Air Saver
        UPS2ndDayAirAM = 79, //  UPS 2nd Day Air AM
        UPS2ndDayAir = 80, //  UPS 2nd Day Air
        UPS3DaySelect = 81, //  UPS 3 Day Select
        UPSGround = 82, //  UPS Ground
        UPSStandard = 83, //  UPS Standard
        UPSWorldwideExpress = 84, //  UPS Worldwide Express
        UPSWorldwideExpressPlus = 85, //  UPS Worldwide Express Plus
        UPSWorldwideExpedited = 86, //  UPS Worldwide Expedited
        UPSWorldwideSaver = 87, //  UPS Worldwide Saver
        GlobalPostFCI = 88, //  Global Post FCI
        GlobalPostFCISS = 89, //  Global Post FCI Smart Saver
        GlobalPostPMI = 90, //  Global Post PMI
        GlobalPostPMISS = 91, //  Global Post PMI Smart Saver
        GlobalPostEMI = 92, //  Global Post EMI
        GlobalPostEMISS = 93, //  Global Post EMI Smart Saver
        GlobalPostFCSS = 94, //  Global Post FCI Standard Smart Saver
        GlobalPostPSSS = 95, //  Global Post PMI Standard Smart Saver
        CanadaPostPriority = 96, //  Canada Post Priority
        CanadaPostXpressPost = 97, //  Canada Post Express Post
        CanadaPostExpeditedParcel = 98, //  Canada Post Expedited Parcel
        CanadaPostRegularParcel = 99, //  Canada Post Regular Parcel
        CanadaPostPriorityWorldWide = 100, //  Canada Post Priority Worldwide
        CanadaPostPriorityWorldWideUSA = 101, //  Canada Post Priority Worldwide USA
        CanadaPostXpresspostInternational = 102, //  Canada Post Xpresspost International
        CanadaPostXpresspostUSA = 103, //  Canada Post Xpresspost USA
        CanadaPostExpeditedParcelUSA = 104, //  Canada Post Expedited Parcel USA
        CanadaPostTrackedPacketInternational = 105, //  Canada Post Tracked Packet - International
        CanadaPostTrackedPackageUSA = 106, //  Canada Post Tracked Package USA
        CanadaPostSmallPacketInternationalAir = 107, //  Canada Post Small Packet International Air
        CanadaPostSmallPacketInternationalSurface = 108, //  Canada Post Small Packet International Surface
        CanadaPostSmallPacketUSAAir = 109, //  Canada Post Small Packet USA Air
        CanadaPostInternationalParcelAir = 110, //  Canada Post International Parcel Air
        CanadaPostInternationalParcelSurface = 111, //  Canada Post International Parcel Surface
        /// <summary>
        /// These FedEx services come after the Canada Post block rather than next to 64 to 72.
        /// Services of one carrier are therefore not contiguous, so group them with explicit lists,
        /// not ranges.
        /// </summary>
        FedEx2DayAM = 112, //  Fedex 2 Day AM
        FedExFirstOvernight = 113, //  Fedex First Overnight
        FedExInternationalFirst = 114, //  Fedex International First
        UspsReturn = 115, //USPS Return

        /// <summary>
        /// The DHL services 116 to 127 and UPSGroundSaver at 128 are placed away from their
        /// carriers' earlier values. New classes take the next number after 128.
        /// </summary>
        DhlGlobalmailPacketIpl = 116,
        DhlGlobalmailPacketIpr = 117,
        DhlGlobalmailPacketIst = 118,
        DhlGlobalmailParcelIdep = 119,
        DhlGlobalmailParcelIdeu = 120,
        DhlGlobalmailParcelIdpp = 121,
        DhlGlobalmailParcelIdpu = 122,
        DhlGlobalmailParcelIp = 123,
        DhlGlobalmailParcelIs = 124,
        DhlPacketInternational = 125,
        DhlParcelInternationalDirect = 126,
        DhlSMParcelExpeditedMax = 127,
        UPSGroundSaver = 128,
    }
}
