/*
 * Names the International price groups held in DataLayout's five-bit priceGroup field, which
 * ranges from 0 to 31. Only 1 to 17 are named, so a zero field and any value from 18 to 31 have no
 * member. Zone1 carries the same value and description as PriceGroup1, so its text is the same
 * whichever name ToString picks.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum PriceGroup {
    [Description("Price Group 1")]
    PriceGroup1 = 1,
    // Another name for price group 1 (Canada), as the international flat rate tests read.
    [Description("Price Group 1")]
    Zone1 = PriceGroup1,
    [Description("Price Group 2")]
    PriceGroup2 = 2,
    [Description("Price Group 3")]
    PriceGroup3 = 3,
    [Description("Price Group 4")]
    PriceGroup4 = 4,
    [Description("Price Group 5")]
    PriceGroup5 = 5,
    [Description("Price Group 6")]
    PriceGroup6 = 6,
    [Description("Price Group 7")]
    PriceGroup7 = 7,
    [Description("Price Group 8")]
    PriceGroup8 = 8,
    [Description("Price Group 9")]
    PriceGroup9 = 9,
    [Description("Price Group 10")]
    PriceGroup10 = 10,
    [Description("Price Group 11")]
    PriceGroup11 = 11,
    [Description("Price Group 12")]
    PriceGroup12 = 12,
    [Description("Price Group 13")]
    PriceGroup13 = 13,
    [Description("Price Group 14")]
    PriceGroup14 = 14,
    [Description("Price Group 15")]
    PriceGroup15 = 15,
    [Description("Price Group 16")]
    PriceGroup16 = 16,
    [Description("Price Group 17")]
    PriceGroup17 = 17,
  }
}
