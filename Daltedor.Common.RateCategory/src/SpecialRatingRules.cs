namespace Daltedor.Common.RateCategory {
  /// <summary>
  /// The rule thresholds GetFourDigitMailCategory and GetPriceCategory test, under the names of the
  /// changes they bring in. They compare with the rule number of the rate data, so each one is the
  /// SpecialRatingRule of the price change it belongs to.
  /// </summary>
  public enum SpecialRatingRules {
    Michigan2013SpecialRatingRule = SpecialRatingRule.SPECIAL_RATING_JANUARY_2013,
    newPmodminlb2016SpecialRatingRule = SpecialRatingRule.SPECIAL_RATING_JANUARY_2016,
    newCustomerPriceTierRule20180816SpecialRatingRule = SpecialRatingRule.SPECIAL_RATING_JANUARY_2019,
    NewPostJuly20222022SpecialRatingRule = SpecialRatingRule.SPECIAL_RATING_JULY_2022,
  }
}
