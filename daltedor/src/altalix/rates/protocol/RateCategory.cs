namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// Values of Rate.RateCategory (an int). Actual is the default of a new rate (0); the
    /// calculators set their own category codes once a rate has been priced. DOM, INTL and DOMGP
    /// group the domestic, international and domestic GlobalPost categories.
    /// </summary>
    public static class RateCategory
    {
        public const int Actual = 0;

        public static class DOM { }

        public static class INTL { }

        public static class DOMGP { }
    }
}
