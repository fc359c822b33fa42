namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// This is a plain numbered list, not flags. Values run 0 to 19 without gaps, and
    /// SPECIAL_RATING_NONE is the default. A new rule takes the next number.
    /// </summary>
    public enum SpecialRatingRule
    {
        SPECIAL_RATING_NONE = 0,
        SPECIAL_RATING_SPRING_2007 = 1,
        SPECIAL_RATING_SPRING_2007_WEIGHT_SURCHARGE = 2,
        SPECIAL_RATING_JAN_2011 = 3,
        SPECIAL_RATING_APRIL_2011 = 4,
        SPECIAL_RATING_JANUARY_2012 = 5,
        SPECIAL_RATING_JANUARY_2013 = 6,
        SPECIAL_RATING_JULY_2013 = 7,
        SPECIAL_RATING_JANUARY_2014 = 8,
        SPECIAL_RATING_APRIL_2015 = 9,
        SPECIAL_RATING_JANUARY_2016 = 10,
        SPECIAL_RATING_AUGUST_2016 = 11,
        SPECIAL_RATING_JANUARY_2017 = 12,
        SPECIAL_RATING_JANUARY_2018 = 13,
        SPECIAL_RATING_JANUARY_2019 = 14,
        SPECIAL_RATING_JUNE_2019 = 15,
        SPECIAL_RATING_JANUARY_2020 = 16,
        SPECIAL_RATING_JANUARY_2021 = 17,
        SPECIAL_RATING_APRIL_2022 = 18,
        SPECIAL_RATING_JULY_2022 = 19,
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        Jan22FccCampaignMailingChanges = SPECIAL_RATING_APRIL_2022,  // compared with >=: the first rule after January 2022
    }
}
