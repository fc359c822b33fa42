/*
 * Payment progress runs from pending at 0 through process and success to reject at 3.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;

    [Serializable()]
    
    public enum PaymentStatus
    {
        
        ePS_Pending = 0,
        
        ePS_Process = 1,
        
        ePS_Success = 2,
        
        ePS_Reject = 3,
    }
}
