/*
 * Two volume classes, high as 1 and low as 2; 0 has no name.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum LicenseVolumeClass
    {
        
        eHigh = 1,
        
        eLow = 2,
    }
}
