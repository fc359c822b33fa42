/*
 * Suspension reasons are bit flags, with msOK at 0 meaning no reason; the value 32 has no name.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum SuspendReason
    {
        
        msOK = 0,
        
        msForm3601NotRecieved = 1,
        
        msQANotRecieved = 2,
        
        msQAFailed = 4,
        
        msPaymentHold = 8,
        
        msServiceFeesNotPaid = 16,
        
        msUpdateLicenseFailed = 64,
        
        msLicenseProblem = 128,
        
        msAdminHold = 256,
        
        msWithdrawlRequested = 512,
        
        msSubscriptionNotOrdered = 1024,
        
        msSubscriptionNotProcessed = 2048,
        
        msTemporaryLicenseWithdrawn = 4096,
        
        msDeviceAuditFailure = 8192,
        
        msFirstQANotPrinted = 16384,
        
        msNetStampsEnabled = 32768,
        
        msZBMMeter = 65536,
        
        msPromoPaperUsable = 131072,
        
        msPlaceHolder = 262144,
        
        /// <summary>
        /// The mask 16345 sets bits 1, 8, 16 and 64 through 8192. It therefore keeps the 3601 form,
        /// payment, fee, license, admin, withdrawal, subscription and device audit reasons, and
        /// drops both QA flags and every flag from 16384 up.
        /// </summary>
        msSUSPENSION_REASON_MASK = 16345,
    }
}
