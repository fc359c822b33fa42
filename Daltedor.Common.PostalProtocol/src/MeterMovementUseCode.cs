/*
 * Use code on a meter movement: commercial is 1 and government is 2.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum MeterMovementUseCode
    {
        
        eCommercialUse = 1,
        
        eGovernmentUse = 2,
    }
}
