/*
 * Gives each special service its own bit, so several services combine with | and are tested with
 * &. A combined value equals no single member and has no one Description. Every value is written
 * out explicitly, so adding or removing a member never shifts the others.
 */
namespace Daltedor.Common.RateCategory {
  using System.ComponentModel;

  public enum SpecialServicesEnum { // int
    [Description("None")]
    ssNone = 0x00,  // 0x00000000
    [Description("Certified")]
    ssCertified = 0x01,  // 0x00000001
    [Description("Return Receipt")]
    ssReturnReceipt = 0x02,  // 0x00000002
    [Description("Confirm Delivery")]
    ssConfirmDelivery = 0x04,  // 0x00000004
    [Description("Registered")]
    ssRegistered = 0x08,  // 0x00000008
    [Description("Insured")]
    ssInsured = 0x10,  // 0x00000010
    [Description("E-Confirm Delivery")]
    ssEConfirmDelivery = 0x20,  // 0x00000020
    [Description("E-Confirm Signature")]
    ssEConfirmSig = 0x40,  // 0x00000040
    [Description("E-Confirm Signature Waiver")]
    ssEConfirmSigWaiver_Deprecated = 0x80,  // 0x00000080: Deprecated: Hardcoded to be 0.
    [Description("COD")]
    ssCOD = 0x0100,  // 0x00000100
    [Description("Notice of Non-Delivery")]
    ssNoticeOfNonDelivery = 0x0200,  // 0x00000200
    [Description("Restricted Delivery")]
    ssRestrictedDelivery = 0x0400,  // 0x00000400
    [Description("Return Receipt for Merchandise")]
    ssReturnReceiptForMerchandise = 0x0800,  // 0x00000800
    [Description("Confirm Signature")]
    ssConfirmSignature = 0x1000,  // 0x00001000
    [Description("Electronic Return Receipt")]
    ssElectronicReturnReceipt = 0x2000,  // 0x00002000
    [Description("Express Mail Premium Service")]
    ssExpressMailPremiumService = 0x4000,  // 0x00004000
    [Description("Open And Distribute")]
    ssOpenAndDistribute = 0x8000,  // 0x00008000
    [Description("Hold For PickUp")]
    ssHoldForPickUp = 0x10000,  // 0x00010000
    [Description("Adult Signature Confirmation")]
    ssAdultSignatureConfirmation = 0x20000,  // 0x00020000
    [Description("Adult Signature Restricted Delivery")]
    ssAdultSignatureRestrictedDelivery = 0x40000,  // 0x00040000
    /// <summary>
    /// No members use bits 0x80000 through 0x800000, so this one jumps straight to bit 24.
    /// </summary>
    [Description("Perishable")]
    ssPerishable = 0x1000000,  // 0x01000000
    [Description("Express Main 1030 Delivery")]
    ssExpress1030Delivery = 0x2000000,  // 0x02000000
    [Description("Hazardous Material")]
    ssHazardousMaterial = 0x4000000,  // 0x04000000
    [Description("Cremated Remains")]
    ssCrematedRemains = 0x8000000,  // 0x08000000
    [Description("Live Animal")]
    ssLiveAnimal = 0x10000000,  // 0x10000000
    [Description("Live Animal with Fee")]
    ssLiveAnimalWithFee = 0x20000000,  // 0x20000000
    /// <summary>
    /// Bit 30 is the highest bit used; bit 31 would make the int value negative.
    /// </summary>
    [Description("Fragile")]
    ssFragile = 0x40000000,  // 0x40000000
  }
}
