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
    }
}
