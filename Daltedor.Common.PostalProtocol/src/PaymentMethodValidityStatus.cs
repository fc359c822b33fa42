/*
 * Validation state of a payment method; 0 is unverified, which is the value a fresh field holds.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum PaymentMethodValidityStatus
    {
        PAYMENT_METHOD_UNVERIFIED = 0,
        PAYMENT_METHOD_VERIFIED = 1,
        PAYMENT_METHOD_INVALID = 2,
        PAYMENT_METHOD_CHANGEDPAYMODETYPE = 3,
    }
}
