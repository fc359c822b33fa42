/*
 * Names the Priority Mail piece shapes held in a five-bit field, value[2] bits 7-3, which ranges
 * from 0 to 31. Codes 1 to 15 and 20 to 25 are named; 0, 16 to 19 and 26 to 31 have no member.
 */
namespace Daltedor.Common.RateCategory {
	using System;
	using System.ComponentModel;

	public enum PriorityMailPieceCharacter {
		[Description("Flat Rate Envelope")]
		FlatRateEnvelope = 0x01,
		[Description("Small Flat-Rate Box")]
		SmallFlatRateBox = 0x02,
		[Description("Medium Flat-Rate Box")]
		MediumFlatRateBox = 0x03,
		[Description("Large Flat-Rate Box")]
		LargeFlatRateBox = 0x04,
		[Description("Other Than Flat-Rate")]
		OtherThanFlatRate = 0x05,
		[Description("Legal Flat-Rate Envelope")]
		LegalFlatRateEnvelope = 0x06,
		[Description("Padded Envelope")]
		PaddedEnvelope = 0x07,
		[Description("Half Pound")]
		HalfPound = 0x08,
		[Description("Flat-Rate Gift Card Envelope")]
		FlatRateGiftCardEnvelope = 0x09,
		[Description("Flat-Rate Window Envelope")]
		FlatRateWindowEnvelope = 0x0a,
		[Description("Flat-Rate Cardboard Small Envelope")]
		FlatRateCardboardSmallEnvelope = 0x0b,
		[Description("Critical Mail Flat")]
		CriticalMailFlat = 0x0c,
		[Description("Critical Mail Letter")]
		CriticalMailLetter = 0x0d,
		[Description("Regional Rate Box A")]
		RegionalRateBoxA = 0x0e,
		[Description("Regional Rate Box B")]
		RegionalRateBoxB = 0x0f,
    /// <summary>
    /// The values jump here from 0x0f to 0x14, and the shapes from this point on can only appear
    /// because Priority's piece shape field is five bits wide rather than four.
    /// </summary>
    [Description("Regional Rate Box C")]
    RegionalRateBoxC = 0x14,
    [Description("Open And Distribute Sack")]
    OpenAndDistributeSack = 0x15,
    [Description("Open And Distribute Half Tray Box")]
    OpenAndDistributeHalfTrayBox = 0x16,
    [Description("Open And Distribute Full Tray Box")]
    OpenAndDistributeFullTrayBox = 0x17,
    [Description("Open And Distribute EMM Tray Box")]
    OpenAndDistributeEmmTrayBox = 0x18,
    [Description("Open And Distribute Flat Tub Tray Box")]
    OpenAndDistributeFlatTubTrayBox = 0x19,
	}

}
