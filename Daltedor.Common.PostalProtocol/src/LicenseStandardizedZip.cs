/*
 * ZIP standardization outcomes run from 1 to 3, with Min and Max names sharing the end values for
 * range checks.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum LicenseStandardizedZip
    {
        eZipStandardizedMinValue = 1,
        eZipStandardized = 1,
        eZipNotStandardized = 2,
        eZipNotInNationDB = 3,
        eZipStandardizedMaxValue = 3,
    }
}
