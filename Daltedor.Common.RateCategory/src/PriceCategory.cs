namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  //Shared with First Class, Priority and Service.
  public enum PriceCategory {
    /// <summary>
    /// No member has the value 0. Values 3 and 4 are reused below with international meanings, so a
    /// cast alone can't separate them.
    /// </summary>
    [Description("Retail")]
    Retail = 0x01,
    [Description("Commercial Base")]
    CommercialBase = 0x02,
    [Description("Commercial Plus")]
    CommercialPlus = 0x03,
    [Description("Contract")]
    Contract = 0x04,
    //The following are used for internationl
    [Description("International Contract")]
    InternationalContract = 0x03,
    [Description("International Commercial Plus")]
    InternationalCommercialPlus = 0x04,
    // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
    // of a member takes that member's value; the others are new members numbered after the
    // last value.
    BulkRate = 5,
    FullOrPartialNSA = 6,
    NSA = 7,
    Online = 8,
    PricingCategoryTypeCPPCTypeCommercialPlusPriceCode = 9,
    PricingCategoryTypeNone = 10,
    PricingCategoryTypePARETypePresortedAutomationRateEligiblePriceCode = 11,
    PricingCategoryTypeRetailTypeNonCommercialBasePriceCode = 12,
    Tier1 = 13,
  }
}
