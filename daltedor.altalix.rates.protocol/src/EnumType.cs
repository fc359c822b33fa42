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
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        MAIL_CLASS = MailClass,
        PACKAGE_TYPE = PackageType,
        ADD_ON_TYPE = AddOnType,
        MAIL_ADDON_TYPE = AddOnType,
        ServiceID = ServiceId,
    } 
}
