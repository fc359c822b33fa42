/*
 * Outcome of a vendor log event: success is 0, then failed, pending, and unknown at 3.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum VendorLogEvent
    {
        eeventSuccess = 0,
        eeventFailed = 1,
        eeventPending = 2,
        eeventUnknown = 3,
    }
}
