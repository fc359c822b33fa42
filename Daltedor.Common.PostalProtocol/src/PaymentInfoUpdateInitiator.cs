/*
 * Who started a change to payment information, numbered 1 through 6, from the customer or a CSR to
 * several automated sources.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum PaymentInfoUpdateInitiator
    {
        eCustomerInitiated = 1,
        eCSRInitiated = 2,
        eMeterWithdrawalInitiated = 3,
        eBillingWatchInitiated = 4,
        ePaymentechInitiated = 5,
        ePaymentProcessorInitiated = 6,
    }
}
