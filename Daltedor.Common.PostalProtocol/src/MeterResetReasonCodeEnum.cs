/*
 * Reasons for a meter reset are numbered 1 to 3, and 0 has no name.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum MeterResetReasonCodeEnum
    {
        eSetting = 1,
        eSettingWithDebitCreditCard = 2,
        eRefund = 3,
    }
}
