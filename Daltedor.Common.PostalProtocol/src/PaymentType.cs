/*
 * Payment method kinds; the Min and Max names bound 1 to 8, and -1 means uninitialized.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum PaymentType
    {
        ePAYTYPE_UNINITIALIZED = -1,
        ePAYTYPE_MINVALUE = 1,
        ePAYTYPE_ACH = 1,
        ePAYTYPE_CC = 2,
        ePAYTYPE_DEBIT = 3,
        ePAYTYPE_ALT_CC = 4,
        ePAYTYPE_PAYPAL = 5,
        ePAYTYPE_PAYMENTSERVER = 6,
        ePAYTYPE_ACHCREDIT = 7,
        ePAYTYPE_EPSCREDIT = 8,
        ePAYTYPE_MAXVALUE = 8,
        /// <summary>
        /// PPL is 9, above ePAYTYPE_MAXVALUE, so a Min-to-Max range check excludes it.
        /// </summary>
        ePAYTYPE_PPL = 9,
    }
}
