/*
 * Names the single Package Services machinable bit, value[1] bit 7; both of its possible values
 * have members.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum PackageServicesMachinable {
    [Description("Non-Machinable")]
    NonMachinable = 0x00,
    [Description("Machinable")]
    Machinable = 0x01,
  }
}
