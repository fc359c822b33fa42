/*
 * Pricing plan kind: single user is 0, the default, and multi-user is 1.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum PricingPlanType
    {
        
        eSingleUser = 0,
        
        eMultiUser = 1,
    }
}
