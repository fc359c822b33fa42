/*
 * Special services are bit flags, one power of two each, so a single value can carry several at
 * once. For example, ssCertified|ssReturnReceipt is 3, and value & ssInsured is nonzero when
 * insurance is set. ssNone is 0, the empty set.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;

    [Serializable()]
    public enum SpecialServices
    {
        
        ssNone = 0,
        
        ssCertified = 1,
        
        ssReturnReceipt = 2,
        
        ssConfirmDelivery = 4,
        
        ssRegistered = 8,
        
        ssInsured = 16,
        
        ssEConfirmDelivery = 32,
        
        ssEConfirmSig = 64,
        
        ssEConfirmSigWaiver_Deprecated = 128,
        
        ssCOD = 256,
        
        ssNoticeOfNonDelivery = 512,
        
        ssRestrictedDelivery = 1024,
        
        ssReturnReceiptForMerchandise = 2048,
        
        ssConfirmSignature = 4096,
        
        ssElectronicReturnReceipt = 8192,
        
        ssExpressMailPremiumService = 16384,
        
        ssOpenAndDistribute = 32768,
        
        ssHoldForPickUp = 65536,
        
        ssAdultSignatureRequired = 131072,
        
        ssAdultSignatureRestrictedDelivery = 262144,
        
        /// <summary>
        /// The bits for 524288 and 1048576 have no name, so the values jump here from 262144.
        /// </summary>
        ssNonStandardLengthDim1 = 2097152,
        
        ssNonStandardLengthDim2 = 4194304,
        
        ssNonStandardVolume = 8388608,
        
        ssPerishable = 16777216,
        
        ssExpress1030Delivery = 33554432,
        
        ssHazardousMaterial = 67108864,
        
        ssCrematedRemains = 134217728,
        
        ssLiveAnimal = 268435456,
        
        ssLiveAnimalWithFee = 536870912,
        
        /// <summary>
        /// Bit 30 is the highest flag, because bit 31 of the int would make the value negative.
        /// </summary>
        ssFragile = 1073741824,
    }
}
