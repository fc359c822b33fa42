namespace daltedor.altalix.rates.protocol
{
    public enum RatingDataType
    {
        /// <summary>
        /// Starts at 0, so default(RatingDataType) is Domestic.
        /// </summary>
        Domestic = 0,
        International = 1,
        InternationalConsolidator = 2,
        ParcelGuardDomestic = 3,
        ParcelGuardInternational = 4,
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        DomesticPrices = Domestic,
        CubicFact = International,
        IntlPrices = International,
        Consolidator = InternationalConsolidator,
        Dimensions = InternationalConsolidator,  // returned for consolidator classes and compared with UPSAndGroundAdvantage
        UPSAndGroundAdvantage = InternationalConsolidator,  // consolidator data; compared with what GetAppropriateInternationalRatingDataType returns
        ParcelGuard_Domestic = ParcelGuardDomestic,
        ParcelGuard_Intl = ParcelGuardInternational,
        RDT_RETAIL = Retail,
        Retail = 5,
        Commercial = 6,
        CommonRates = 7,
        CommonRatesGP = 8,
        DomesticPriceCategory = 9,
        Global = 10,
        Live = 11,
        ParcelGuard = 12,
        ParcelGuard_ConsolidatorMaxWeights = 13,
        RDT_COMMERCIAL_BASE = 14,
        RateValueTable = 15,
        RegularRate = 16,
    }
}
