/*
 * Names the Standard Mail piece shapes from the high nibble of value[2], with 0 as Unknown; 6 to
 * 15 have no member.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum StandardMailPieceCharacter {
    [Description("Unknown")]
    UnkownPieceCharacter = 0x00,
    [Description("Letter Size")]
    LetterSize = 0x01,
    [Description("Flat Size")]
    FlatSize = 0x02,
    [Description("Parcel")]
    Parcel = 0x03,
    [Description("Postcard")]
    PostCard = 0x04,
    [Description("Large Flat Rate")]
    LargeFlatRate = 0x05,
  }
}
