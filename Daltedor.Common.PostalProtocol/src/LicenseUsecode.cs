/*
 * Who a license is for: customer, government or postal-owned, numbered 1 to 3.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum LicenseUsecode
    {
        
        eCustomer = 1,
        
        eGovernment = 2,
        
        ePostalOwned = 3,
    }
}
