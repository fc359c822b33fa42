/*
 * Names the Priority Mail flat-rate bit, value[3] bit 0, which can only be 0 or 1.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum FlatRate {
    [Description("Non-Flat Rate")]
    NonFlatRate = 0,
    [Description("Flat Rate")]
    FlatRate = 1,
  }
}
