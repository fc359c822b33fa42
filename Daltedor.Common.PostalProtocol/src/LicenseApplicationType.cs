/*
 * License application kinds run from 1 to 3, and the Min and Max names share the end values so a
 * value can be range-checked.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum LicenseApplicationType
    {
        eApplicationTypeMinValue = 1,
        eApplicationNew = 1,
        eApplicationUpdate = 2,
        eApplicationSmoothMove = 3,
        eApplicationTypeMaxValue = 3,
    }
}
