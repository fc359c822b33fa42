/*
 * Names the International sub-classes held in DataLayout's four-bit pieceCategory field; 0 to 2
 * are marked Package and 3 NonPackage, and 4 to 15 have no member.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  //Package
  //NonPackage
  public enum InternationalSubClass {
    [Description("Global Express Guaranteed")]
    GlobalExpressGuaranteed = 0, // Package
    [Description("Express Mail International")]
    ExpressMailInternational = 1, // Package
    [Description("Priority Mail International")]
    PriorityMailInternational = 2, // Package
    [Description("First Class International")]
    FirstClassInternational = 3, // NonPackage

  }
}
