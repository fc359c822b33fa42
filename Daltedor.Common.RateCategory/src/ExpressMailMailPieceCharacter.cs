/*
 * Names the Express Mail piece shapes held in the high nibble of value[2]; DataLayout.Description
 * casts that four-bit value here, so codes 0, 2, 4 and 10 to 14 have no member.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum ExpressMailMailPieceCharacter {
    [Description("Flat Rate Envelope")]
    FlatRateEnvelope = 0x01,
    [Description("Flat Rate Box")]
    FlatRateBox = 0x03,
    [Description("Other")]
    Other = 0x05,
    [Description("Legal Flat Rate Envelope")]
    LegalFlatRateEnvelope = 0x06,
    [Description("Letter")]
    Letter = 0x07,
    [Description("Large Envelope")]
    LargeEnvelope = 0x08,
    [Description("Parcel")]
    Parcel = 0x09,
    [Description("Padded Flat Rate Envelope")]
    PaddedFlatRateEnvelope = 0x0F,
  }
}
