/*
 * Where a pricing plan request comes from: registration is 0 and a plan change is 1.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum PricingPlanRequestSource
    {
        
        eRegistration = 0,
        
        eChangePlan = 1,
    }
}
