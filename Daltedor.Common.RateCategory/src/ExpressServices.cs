/*
 * Names the Express Mail service codes from the low nibble of value[1]; only 0 to 2 have members.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum ExpressServices {
    [Description("Reserved")]
    Reserved = 0x00,
    [Description("Guaranteed End Of Day")]
    GuaranteedEndOfDay = 0x01,
    [Description("Same Day Airport")]
    SameDayAirport = 0x02,
  }
}
