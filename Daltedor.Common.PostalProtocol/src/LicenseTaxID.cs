/*
 * Tax ID kinds run from 1 to 3 with Min and Max aliases, and the invalid value -1 lies outside
 * that range.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum LicenseTaxID
    {
        eLicenseTaxIDInvalid = -1,
        eMinTaxIDType = 1,
        eTaxID = 1,
        eSSN = 2,
        eEmployerID = 3,
        eMaxTaxIDType = 3,
    }
}
