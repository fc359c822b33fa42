/*
 * Reason behind a QA result, numbered 0 to 9; 0 means passed, and each other value names a
 * failure, resend or void case.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum QAStatusReason
    {
        qaPassed = 0,
        qaIndiciumCutOff = 1,
        qaGraphicsMissing = 2,
        qaInvalidIndicumInformation = 3,
        qaOtherFail = 4,
        qaContrastProblem = 5,
        qaDamagedEnvelope = 6,
        qaLayoutProblem = 7,
        qaOtherResend = 8,
        qaVoidEnvelope = 9,
    }
}
