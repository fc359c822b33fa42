/*
 * Why a purchase was refused, numbered 0 to 5; the minimum name shares 0 with the generic refusal.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum PurchaseRejectReason
    {
        eMinPurchaseRejectReasonVal = 0,
        eGenericPurchaseRefused = 0,
        eAVSFailure = 1,
        eInsufficientFunds = 2,
        eCardExpired = 3,
        eKnownBadCard = 4,
        eRestrictedCard = 5,
    }
}
