/*
 * Message sub-kinds; the three named reasons all concern payment resubmission, and 0 marks an
 * unknown sub-kind.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum MsgSubType
    {
        UNKNOWN_MSGSUBTYPE = 0,
        PAYMENT_RESUBMISSION_REGISTRATION_FAILED = 1,
        PAYMENT_RESUBMISSION_POSTAGE_PURCHASE_FAILED = 2,
        PAYMENT_RESUBMISSION_PAST_DUE_SERVICE_FEES = 3,
    }
}
