namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    /// <summary>
    /// UsedLabels is 0, so it is the charge type an unset field reports.
    /// </summary>
    [Serializable()]
    public enum PayOnUseReturnChargeType
    {
        
        UsedLabels = 0,
        
        PerLabel = 1,
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        clientPaysEveryTime = PerLabel,  // charged PayOnUseReturnPerLabelFee
        None = 2,
    }
}
