namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// Unknown is -1, so default(ContentType) is Commercial_Sample, not Unknown.
    /// </summary>
    public enum ContentType
    {
        Unknown = -1,

        Commercial_Sample = 0,
        Gift = 1,
        Document = 2,
        Returned_Goods = 3,
        Other = 4,

        Merchandise = 5,// Not supported by Globegistics
        Humanitarian_Donation = 6,

        Dangerous_Goods = 7,
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        ContentTypeProduct = Merchandise,
        ESPDocument = 8,
        Letter = 9,
    }
}
