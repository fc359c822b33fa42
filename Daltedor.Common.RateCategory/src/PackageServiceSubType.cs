/*
 * Names the Package Services subtypes from the high nibble of value[2]; codes 4 and 7 to 15 have
 * no member.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum PackageServiceSubType {
    [Description("Parcel Post")]
    ParcelPost = 0x00,
    [Description("Media Mail")]
    MediaMail = 0x01,
    [Description("Library Mail")]
    LibraryMail = 0x02,
    [Description("Parcel Select")]
    ParcelSelect = 0x03,
    [Description("Other")]
    Other = 0x05,
    [Description("Parcel Return Service")]
    ParcelReturnService = 0x06,
  }
}
