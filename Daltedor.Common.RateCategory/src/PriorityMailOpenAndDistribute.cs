/*
 * Names the Priority Mail PMOD codes held in DataLayout's four-bit pmod field, with 0 as None; 8
 * to 15 have no member.
 */
namespace Daltedor.Common.RateCategory {
  using System;
  using System.ComponentModel;

  public enum PriorityMailOpenAndDistribute {
    [Description("None")]
    None = 0x00,
    [Description("Full Tray Box")]
    FullTrayBox = 0x01,
    [Description("Half Tray Box")]
    HalfTrayBox = 0x02,
    [Description("EMM Tray Box")]
    EmmTrayBox = 0x03,
    [Description("Flat Tub Tray Box")]
    FlatTubTrayBox = 0x04,
    [Description("Pallet")]
    Pallet = 0x05,
    [Description("Full Pallet Box")]
    FullPalletBox = 0x06,
    [Description("Half Pallet Box")]
    HalfPalletBox = 0x07,
  }
}
