/*
 * Source of a meter reset, numbered 1 through 21 without gaps; 0 has no name, so an unset field
 * matches no source.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;

    [Serializable()]
    public enum ResetSrc
    {
        
        eACHReset = 1,
        
        eCCReset = 2,
        
        eFreePostageReset = 3,
        
        eMeterWithdrawal = 4,
        
        eFreePostageBalanceReset = 5,
        
        eExpiringFreePostageReset = 6,
        
        ePostageCreditReset = 7,
        
        eRetryExpiringFreePostageReset = 8,
        
        /// <summary>
        /// Install and withdrawal on a meter transfer take separate codes, 9 and 10.
        /// </summary>
        eMeterTransferInstall = 9,
        
        eMeterTransferWithdrawal = 10,
        
        eERefundFulfilled = 11,
        
        eCashlessFreePostageReset = 12,
        
        eACHCreditReset = 13,
        
        eExpressMailReset = 14,
        
        eEaganAppealReset = 15,
        
        eOMASReset = 16,
        
        ePrepaidLabelReset = 17,
        
        ePayByCheckReset = 18,
        
        eUSPSAdjustmentDetailReset = 19,
        
        eUSPSAdjustmentInquiryReset = 20,
        
        /// <summary>
        /// This is the last value, 21, so a new source takes 22.
        /// </summary>
        eEPSReset = 21,
    }
}
