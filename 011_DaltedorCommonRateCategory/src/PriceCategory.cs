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
  }
}
