/*
 * Unknown is -1 and is kept apart from None at 0, the default, with PIC, PLANET and IMB numbered 1
 * to 3.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;

    [Serializable()]
    public enum TrackingNumberType
    {
        
        TrackingNumberTypeUnknown = -1,
        
        TrackingNumberTypeNone = 0,
        
        TrackingNumberTypePic = 1,
        
        TrackingNumberTypePlanet = 2,
        
        TrackingNumberTypeImb = 3,
    }
}
