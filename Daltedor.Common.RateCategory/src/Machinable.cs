/*
 * Names the two-bit First Class machinable code from value[2] bits 3-2; the value 3 has no member.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum Machinable {
    [Description("Reserved")]
    Reserved = 0,
    [Description("Machinable")]
    Machinable = 1,
    [Description("Non-Machinable")]
    NonMachinable = 2,
  }
}
