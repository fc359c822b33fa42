/*
 * Log severities 0 to 3 sit in the low four bits, which sdxFileLogMask 15 selects. Event log flags
 * 16 to 128 sit above those bits, so sdxError|sdxEventLogError is 65, and masking it with 15 gives
 * 1.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum SeverityLevel
    {
        sdxDiag = 0,
        sdxError = 1,
        sdxWarning = 2,
        sdxInformation = 3,
        sdxEventLogInfo = 16,
        sdxEventLogWarn = 32,
        sdxEventLogError = 64,
        sdxEventLogNone = 128,
        sdxFileLogMask = 15,
    }
}
