namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// Values map to USPS Entry Point Types
    /// </summary>
    public enum SortType
    {
        /// <summary>
        /// Unknown is 255 and values start at 1, so 0 matches no member. 6 to 98 are unassigned.
        /// </summary>
        Unknown = 255,
        FiveDigit = 1,
        ThreeDigit = 2,
        NDC = 3,
        SCF = 4,
        MixedNDC = 5,
        Other = 99
    }
}
