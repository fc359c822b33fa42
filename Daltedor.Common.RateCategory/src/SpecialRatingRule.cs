namespace Daltedor.Common.RateCategory {
  /// <summary>
  /// Values are explicit and ascending. Add new rules at the end with the next number so existing
  /// values keep their meaning.
  /// </summary>
  public enum SpecialRatingRule { // int starting with zero
    SPECIAL_RATING_NONE = 0,              // No surcharge (default value).
    SPECIAL_RATING_SPRING_2007 = 1,       // Apply surcharges for Spring 2007.
    SPECIAL_RATING_SPRING_2007_WEIGHT_SURCHARGE = 2, // Weight surcharge corrections for Spring 2007.
    SPECIAL_RATING_JAN_2011 = 3,          // No special rating (used to overwrite control codes)
    SPECIAL_RATING_APRIL_2011 = 4,        // Used for missing surcharge for April 2011
    SPECIAL_RATING_JANUARY_2012 = 5,        // Indicates usps balloon to retail fee of 5/31/2012
    SPECIAL_RATING_JANUARY_2013 = 6,
    SPECIAL_RATING_JULY_2013 = 7,         // Used for surcharge for July 2013.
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
  }
}
