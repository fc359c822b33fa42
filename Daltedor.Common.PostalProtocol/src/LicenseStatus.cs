/*
 * Status codes for a license or its application, numbered 0 through 11 without gaps. Approved is
 * 0, so a status field left at its default value reads as approved rather than as pending or
 * unknown.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum LicenseStatus
    {
        
        daltedorLicenseApproved = 0,
        
        daltedorLicenseRejected = 1,
        
        daltedorLicensePending = 2,
        
        daltedorApplicationPending = 3,
        
        daltedorApplicationRejected = 4,
        
        daltedorLicenseRevoked = 5,
        
        daltedorLicenseUpdated = 6,
        
        daltedorLicenseDPlace = 7,
        
        daltedorLicenseSuspended = 8,
        
        daltedorLicenseUnsolicitedUpdate = 9,
        
        daltedorApplicationUpdatePending = 10,
        
        daltedorApplicationAborted = 11,
    }
}
