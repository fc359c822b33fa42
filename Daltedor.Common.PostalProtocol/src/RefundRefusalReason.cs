/*
 * Answer to a refund request: 0 accepts it, while 1 to 5 give the reason it was refused.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum RefundRefusalReason
    {
        eRequestAccepted = 0,
        eItemHasTrackingNumber = 1,
        eItemInvalid = 2,
        eItemPastTimeLimit = 3,
        eItemAlreadyProcessed = 4,
        eUnknownError = 5,
    }
}
