/*
 * Reply decision: deny is 0 and the default, accept is 1, and respond is 2.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum ResponseStatus
    {
        RS_DENY = 0,
        RS_ACCEPT = 1,
        RS_RESPOND = 2,
    }
}
