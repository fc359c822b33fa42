namespace Daltedor.Common.RateCategory {
	using System.ComponentModel;

	/// <summary>
	/// Decoded from a 4-bit field, so 11 through 15 fit the bits but have no name.
	/// </summary>
	public enum CubicTier {
		[Description("None")]
		None = 0,
		// Another name for None, as the tier tests read; same text, whichever name ToString picks.
		[Description("None")]
		TierNone = None,
		[Description("Tier 1")]
		Tier1 = 1,
		[Description("Tier 2")]
		Tier2 = 2,
		[Description("Tier 3")]
		Tier3 = 3,
		[Description("Tier 4")]
		Tier4 = 4,
		[Description("Tier 5")]
		Tier5 = 5,
		[Description("Tier 6")]
		Tier6 = 6,
		[Description("Tier 7")]
		Tier7 = 7,
		[Description("Tier 8")]
		Tier8 = 8,
		[Description("Tier 9")]
		Tier9 = 9,
		[Description("Tier 10")]
		Tier10 = 10,
	}

}
