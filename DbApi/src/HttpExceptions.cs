/*
 * Defines exceptions for batch server, web store, timeout and postback failures, each deriving
 * from DbApiException with its own HResults code. Convenience constructors chain to one full
 * constructor per type, supplying a default message or a null inner exception. WebStoreException
 * uses BatchServerException's protected constructor to swap in its own code while still being
 * caught as a BatchServerException.
 */
using System;

namespace DbApi
{
    internal class BatchServerException : DbApiException
    {
        /// <summary>
        /// Protected so subclasses can pick a different HResults code; the internal overloads fix
        /// DBAPI_BATCH_SERVER_ERROR.
        /// </summary>
        protected BatchServerException(HResults hresult, string message, Exception innerException) : base(hresult, message, innerException) { }
        internal BatchServerException(string message, Exception innerException) : this(HResults.DBAPI_BATCH_SERVER_ERROR, message, innerException) { }
        internal BatchServerException(Exception innerException) : this("Server Error", innerException) { } //generic
    }

    internal class WebStoreException : BatchServerException
    {
        /// <summary>
        /// No default message exists here; a message is always required.
        /// </summary>
        internal WebStoreException(string message) : this(message, null) { }
        internal WebStoreException(string message, Exception innerException) : base(HResults.DBAPI_WEBSTORE_ERROR, message, innerException) { }
    }


    // network level errors. auth/login check requires connection details.
    internal class TimeoutException : DbApiException
    {
        /// <summary>
        /// Inside namespace DbApi this type takes precedence over System.TimeoutException, so
        /// unqualified references in this namespace mean this class.
        /// </summary>
        internal TimeoutException() : this("Timeout Error", null) { }
        internal TimeoutException(string message) : this(message, null) { }
        internal TimeoutException(Exception innerException) : this("Timeout Error", innerException) { }
        internal TimeoutException(string message, Exception innerException)
            : base(HResults.DBAPI_TIMEOUT_ERROR, message, innerException)
        { } //generic
    }

    internal class PostbackException : DbApiException
    {
        /// <summary>
        /// Same chaining pattern as TimeoutException, with "Postback Error" as the default message
        /// and DBAPI_POSTBACK_ERROR as the code.
        /// </summary>
        internal PostbackException() : this("Postback Error", null) { }
        internal PostbackException(string message) : this(message, null) { }
        internal PostbackException(Exception innerException) : this("Postback Error", innerException) { }
        internal PostbackException(string message, Exception innerException)
            : base(HResults.DBAPI_POSTBACK_ERROR, message, innerException)
        { }
    }

    // not actually a error from a MailingRequestV2. used only by the DbApiTest tool to cause a 1039 after printing
    internal class TriggeredPostbackFailure : DbApiException
    {
        /// <summary>
        /// Unlike the other types here, the caller chooses the HResults code; the message only
        /// names the order ID.
        /// </summary>
        internal TriggeredPostbackFailure(HResults hresult, string orderId)
            : base(hresult, "This is a simulated postback error on Order ID " + orderId) { }
    }
}
