namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// Values start at 1, so default(EnumType) matches no member.
    /// </summary>
    public enum EnumType
    {
        MailClass = 1,
        PackageType = 2,
        AddOnType = 3,
        Carrier = 4,
        PriceCategory = 5,
        SpecialRatingRule = 6,
        ServiceId = 7,
        SurchargeType = 8,
        RatingDataType = 9,
        ContentType = 10,
        PickupCarrier = 11,
    } 
}
