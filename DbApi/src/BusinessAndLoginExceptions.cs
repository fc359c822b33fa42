/*
 * Declares the authentication and login exceptions, each a DbApiException with a fixed HResults
 * code. AuthenticationException's constructors all funnel into the two-argument one and use
 * "Authentication Error" when no message is given. LoginException is a base for
 * LoginRequiredException and UserChangedException.
 */
using System;

namespace DbApi
{
    // general auth errors. SSAuthRetrievalException & WebView.BrowserCallbackException need special mapping
    internal class AuthenticationException : DbApiException
    {
        internal AuthenticationException() : this("Authentication Error") { }
        internal AuthenticationException(string message) : this(message, null) { }
        internal AuthenticationException(Exception innerException) : this("Authentication Error", innerException) { }
        internal AuthenticationException(string message, Exception innerException)
            : base(HResults.DBAPI_AUTHENTICATION_ERROR, message, innerException)
        { } //general error
    }


    internal class LoginException : DbApiException
    {
        /// <summary>
        /// Protected, so each subclass must supply its own code and message.
        /// </summary>
        protected LoginException(HResults hresult, string message) : base(hresult, message) { }
    }

    // mapped from SSAuthRetrievalException
    internal class SSAuthRetrievalException : DbApiException
    {
        /// <summary>
        /// Shares DBAPI_AUTHENTICATION_ERROR with AuthenticationException but derives from
        /// DbApiException directly, so a catch for AuthenticationException will not receive it.
        /// </summary>
        public SSAuthRetrievalException(string message) : base(HResults.DBAPI_AUTHENTICATION_ERROR, message) { }
    }

    // mapped from WebView.BrowserCallbackException
    internal class LoginRequiredException : LoginException
    {
        internal LoginRequiredException(string message) : base(HResults.DBAPI_LOGIN_REQUIRED, message) { }
    }

    // not used in new auth system. user changed in new auth system returns a different profile
    internal class UserChangedException : LoginException
    {
        /// <summary>
        /// Both IDs are kept so a handler can compare the customer before and after authentication;
        /// the fixed message does not include them.
        /// </summary>
        internal readonly int OldCustomerID;
        internal readonly int NewCustomerID;

        internal UserChangedException(int oldCustomerID, int newCustomerID)
            : base(HResults.DBAPI_USER_CHANGED, "User changed during authentication")
        {
            OldCustomerID = oldCustomerID;
            NewCustomerID = newCustomerID;
        }
    }
}
