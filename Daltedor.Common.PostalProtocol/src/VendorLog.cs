/*
 * Vendor log record kinds; the numbers start at 6 and device audit jumps to 99, so the values are
 * not contiguous.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum VendorLog
    {
        elogPostageValueDownload = 6,
        elogStandardIndicium = 7,
        elogPostageCorrection = 8,
        elogRedate = 9,
        elogRefund = 10,
        elogDeviceAudit = 99,
    }
}
