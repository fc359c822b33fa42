/*
 * Names the Package Services sort type from value[1] bits 6-4; 0 to 3 have members, while 4 to 7
 * have none.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum SortType {
    [Description("Reserved (0)")]
    Reserved = 0,
    [Description("DE")]
    DE = 1,
    [Description("BDC")]
    BDC = 2,
    [Description("ONDC")]
    ONDC = 3,
  }
}
