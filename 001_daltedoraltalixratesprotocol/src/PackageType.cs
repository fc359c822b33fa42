namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// Values map to USPS PackageType enumeration
    /// </summary>
    public enum PackageType
    {
        /// <summary>
        /// Unknown is 255 and values start at 1, so default(PackageType) matches no member. 17 to
        /// 20 and 26 to 30 are unassigned.
        /// </summary>
        Unknown = 255,
        Postcard = 1,
        Letter = 2,
        Large_Envelope_or_Flat = 3,
        Thick_Envelope = 4,
        Package = 5,
        Flat_Rate_Box = 6,
        Small_Flat_Rate_Box = 7,
        Large_Flat_Rate_Box = 8,
        Flat_Rate_Envelope = 9,
        Flat_Rate_Padded_Envelope = 10,
        Large_Package = 11,
        Oversized_Package = 12,
        Regional_Rate_Box_A = 13,
        Regional_Rate_Box_B = 14,
        Legal_Flat_Rate_Envelope = 15,
        Regional_Rate_Box_C = 16,

        OpenAndDistributeSack = 21,
        OpenAndDistributeHalfTrayBox = 22,
        OpenAndDistributeFullTrayBox = 23,
        OpenAndDistributeEmmTrayBox = 24,
        OpenAndDistributeFlatTubTrayBox = 25,

        /// <summary>
        /// Values 31 to 48 hold carrier packaging. Box (48) is a separate value from Flat_Rate_Box
        /// (6).
        /// </summary>
        ExpressEnvelope = 31,
        Documents = 32,
        Envelope = 33,
        Pak = 34,
        Box10KG = 35,
        Box25KG = 36,
        ExpressBoxLarge = 37,
        ExpressBoxMedium = 38,
        ExpressBoxSmall = 39,
        Tube = 40,
        OneRateEnvelope = 41,
        OneRateSmallBox = 42,
        OneRateMediumBox = 43,
        OneRateLargeBox = 44,
        OneRateExtraLargeBox = 45,
        OneRatePak = 46,
        OneRateTube = 47,
        Box = 48,
   }
}
