namespace daltedor.altalix.rates.protocol
{
    public enum PfcCode
    {
        /// <summary>
        /// None is the default, and ToPfcString returns an empty string for it.
        /// </summary>
        None = 0,
        Noeei3040 = 1,
        Noeei302d = 2,
        Noeei3037a = 3,
        Noeei302d2 = 4,
        Noeei3039 = 5,
        Noeei3036 = 6,
        Noeei3037h = 7,
        Noeei3037y = 8,
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        FCCDA = 9,
        FCINVGL = 10,
        FCOUTBD = 11,
        FCSP = 12,
        FCSPL = 13,
        FCUSPACL = 14,
    }
}
