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
    }
}
