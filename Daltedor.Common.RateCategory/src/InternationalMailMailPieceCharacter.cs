/*
 * Names the International piece shapes from value[2] bits 4-1. Every value from 0 to 15 has a
 * member, so the cast in DataLayout.Description always finds a name.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum InternationalMailMailPieceCharacter {
    [Description("Regional Rate Box A")]
    RegionalRateBoxA = 0x00,
    [Description("Flat Rate Envelope")]
    FlatRateEnvelope = 0x01,
    [Description("Small Flat Rate Box")]
    SmallFlatRateBox = 0x02,
    [Description("Medium Flat Rate Box")]
    MediumFlatRateBox = 0x03,
    [Description("Large Flat Rate Box")]
    LargeFlatRateBox = 0x04,
    [Description("Legal Flat Rate Envelope")]
    LegalFlatRateEnvelope = 0x05,
    [Description("Small Flat Rate Envelope")]
    SmallFlatRateEnvelope = 0x06,
    [Description("Gift Card Flat Rate Envelope")]
    GiftCardFlatRateEnvelope = 0x07,
    [Description("Padded Flat Rate Envelope")]
    PaddedFlatRateEnvelope = 0x08,
    [Description("DVD Flat Rate Box")]
    DVDFlatRateBox = 0x09,
    [Description("Large Video Flat Rate Box")]
    LargeVideoFlatRateBox = 0x0a,
    [Description("Regional Rate Box B")]
    RegionalRateBoxB = 0x0b,
    [Description("Letter")]
    Letter = 0x0c,
    [Description("Large Envelope")]
    LargeEnvelope = 0x0d,
    [Description("Package Parcel")]
    PackageParcel = 0x0e,
    [Description("Regional Rate Box C")]
    RegionalRateBoxC = 0x0f,
  }
}
