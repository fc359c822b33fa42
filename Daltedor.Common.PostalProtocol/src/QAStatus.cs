/*
 * QA result codes: OK is 0, then failed, not received, and no records at 3.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum QAStatus
    {
        qaOK = 0,
        qaFailed = 1,
        qaNotRecieved = 2,
        qaNoRecords = 3,
    }
}
