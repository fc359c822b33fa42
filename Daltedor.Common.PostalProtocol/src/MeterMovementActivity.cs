/*
 * Meter movement activities are numbered 1 to 6, and the Min and Max names share the end values so
 * a value can be range-checked.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum MeterMovementActivity
    {
        eMovementActivityMinValue = 1,
        eInstall = 1,
        eWithdrawal = 2,
        eReplace = 3,
        eWithdrawalRefund = 4,
        eUpdatePublicKey = 5,
        eAddressOrFirmnameChange = 6,
        eMovementActivityMaxValue = 6,
    }
}
