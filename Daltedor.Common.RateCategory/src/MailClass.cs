/*
 * Names the mail class in the high nibble of value[3]. Values run 0 to 7 implicitly from None, so
 * reordering the members changes how stored bytes decode.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum MailClass {
    [Description("Reserved")]
    None = 0,
    [Description("First Class")]
    FirstClass,
    [Description("Express Mail")]
    ExpressMail,
    [Description("Priority Mail")]
    PriorityMail,
    [Description("Periodicals")]
    Periodicals,
    [Description("Standard Mail")]
    StandardMail,
    [Description("Packages Services")]
    PackagesServices,
    [Description("International")]
    International,
  }
}
