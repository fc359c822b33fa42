/*
 * Names the First Class piece shapes from the high nibble of value[2], with 0 as Unknown; codes 3
 * and 8 to 15 have no member.
 */
namespace Daltedor.Common.RateCategory {
	using System.ComponentModel;

	public enum FirstClassMailPieceCharacter {
		[Description("Unknown")]
		UnkownPieceCharacter = 0x00,
		[Description("Postcard")]
		PostCard = 0x01,
		[Description("Letter and Card")]
		LetterAndCard = 0x02,
		[Description("Large Envelope")]
		LargeEnvelope = 0x04,
		[Description("Other")]
		Other = 0x05,
		[Description("Parcel")]
		Parcel = 0x06,
		[Description("Package Services")]
		PackageServices = 0x07,
	}

}
