/*
 * Kind of payment batch: welcome kit, fee payment or purchase payment, numbered 1 to 3.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum PaymentBatchType
    {
        eWelcomeKit = 1,
        eFeePayment = 2,
        ePurchasePayment = 3,
    }
}
