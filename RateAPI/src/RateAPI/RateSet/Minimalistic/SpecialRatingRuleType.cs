using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Rule revisions that RateSet compares with GetSpecialRatingRule(), so they carry the numbers of
    /// daltedor.altalix.rates.protocol.SpecialRatingRule: a rate set whose SpecialRatingRule value is
    /// at least the member's number follows the revised rule.
    /// </summary>
    public enum SpecialRatingRuleType
    {
        // Dim weight in every zone with the table-driven NRAF, threshold and divisor.
        PriorityMailDimWeightRevision = (int)SpecialRatingRule.SPECIAL_RATING_APRIL_2015,
        ParcelSelectLightweightBundleSortRevision = (int)SpecialRatingRule.SPECIAL_RATING_JANUARY_2016,
        // Retail Ground dim weight; no balloon price for LargePackage.
        PriorityMailRegionalRateRevision = (int)SpecialRatingRule.SPECIAL_RATING_JANUARY_2017,
    }
}
