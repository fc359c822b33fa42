/*
 * Postage modes run from 0 through 3, with Normal as 0 and therefore the default.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    
    public enum PostageMode
    {
        
        Normal = 0,
        
        NoPostage = 1,
        
        EPostage = 2,
        
        PourLabel = 3,
    }
}
