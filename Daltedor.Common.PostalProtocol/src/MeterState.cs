/*
 * Meter states run from 0 through 5; 0 is Raw, so a new or default field starts in that state.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum MeterState
    {
        
        Raw = 0,
        
        Unleased = 1,
        
        Assigned = 2,
        
        Leased = 3,
        
        Withdrawn = 4,
        
        PWReset = 5,
    }
}
