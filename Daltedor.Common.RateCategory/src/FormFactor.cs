/*
 * Lists piece form factors numbered implicitly from Unknown = 0, so inserting or moving a member
 * renumbers every member after it.
 */
namespace Daltedor.Common.RateCategory {
	public enum FormFactor {
		Unknown = 0,
		Envelope,
		Bills,
		NonStandardEnvelope,
		FlatRateEnvelope,
		Postcard,
		Package,
		LargePackage,
		OversizedPackage,
		NetStamps,
		ThickEnvelope,
		NormalPackage,
		FlatRateBox,
		LargeFlatRateBox,
		SmallFlatRateBox,
		PaddedFlatRateEnvelope,
		RegionalRateBoxA,
		RegionalRateBoxB,
		LegalFlatRateEnvelope,
    CriticalMail,   // Same as Letter
		/// <summary>
		/// RegionalRateBoxC follows CriticalMail and so gets 20; it is not adjacent in value to
		/// RegionalRateBoxB, which is 17.
		/// </summary>
		RegionalRateBoxC,
    OpenAndDistributeSack,
    OpenAndDistributeHalfTrayBox,
    OpenAndDistributeFullTrayBox,
    OpenAndDistributeEmmTrayBox,
    OpenAndDistributeFlatTubTrayBox,
		ffOther,        // Any other shape: GetFourDigitMailCategory gives 2011 for it.
	}

}
