/*
 * US time zones run from Pacific at 0 eastward to Eastern at 3. Inside this namespace the name
 * TimeZone resolves to this enum rather than to System.TimeZone.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum TimeZone
    {
        
        ePacificStandardTime = 0,
        
        eMountainStandardTime = 1,
        
        eCentralStandardTime = 2,
        
        eEasternStandardTime = 3,
    }
}
