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
    }
}
