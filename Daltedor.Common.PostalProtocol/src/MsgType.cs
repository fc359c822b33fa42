/*
 * Message kinds are numbered 0 through 12 without gaps; 0 marks an unknown message, and it is also
 * the value an unset field of this type holds.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum MsgType
    {
        UNKNOWN_UD_MESSAGE = 0,
        EMAIL_RESUBMISSION = 1,
        PAYMENT_RESUBMISSION = 2,
        SRVC_PLAN_CHANGE = 3,
        MARKETING_MSG = 4,
        CUST_SERVICE_MSG = 5,
        CC_PROMO_MSG = 6,
        VERIFY_MAILING_ADDRESS = 7,
        POP_UP_STORE = 8,
        DEFAULT_GENERIC = 9,
        ENHANCED_POPUP_STORE = 10,
        NON_CORRECTABLE_PAYMENT_RESUBMISSION = 11,
        STORE_BASED_POPUP_OFFER = 12,
    }
}
