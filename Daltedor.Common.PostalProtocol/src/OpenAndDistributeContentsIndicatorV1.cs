namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    /// <summary>
    /// These are sequential values, not flags, so one indicator is held at a time. The default 0 is
    /// OpenAndDistributeContentsIndicatorNone.
    /// </summary>
    [Serializable()]
    public enum OpenAndDistributeContentsIndicatorV1
    {
        
        OpenAndDistributeContentsIndicatorNone = 0,
        
        OpenAndDistributeContentsIndicatorFlats = 1,
        
        OpenAndDistributeContentsIndicatorLetters = 2,
        
        OpenAndDistributeContentsIndicatorParcels = 3,
        
        OpenAndDistributeContentsIndicatorMixed = 4,
        
        OpenAndDistributeContentsIndicatorOther = 5,
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        None = OpenAndDistributeContentsIndicatorNone,
        Unknown = OpenAndDistributeContentsIndicatorNone,
    }
}
