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
        Other = 99,
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        Ndc = NDC,
        Scf = SCF,
        ScfPresorted = SCF,
        MixedNdc = MixedNDC,
        NoPresortLevel = Unknown,
        UNSPECIFIED = Unknown,
        RegularPresorted = 100,
        ThreeDigitScheme = 101,
    }
}
