/*
 * Defines two ODBC exceptions, one for a custom query file that cannot be found and one for a
 * missing driver. Each passes its own HResults code, the profile and a message built from the path
 * or driver name to its base class, and also keeps that value in a readonly field.
 */
using System;

namespace DbApi
{
    // errors parsing ODBC custom queries (odbc_queries.txt and possibly odbc_queires.user.txt)
    // require that IsCustomQueryError does not return true & the connection is not disabled
    internal class OdbcCustomQueryNotFoundException : OdbcCustomQueryException
    {
        internal readonly string Path;

        /// <summary>
        /// The message is the fixed prefix plus the path; string concatenation treats a null path
        /// as empty, so the message is then just the prefix.
        /// </summary>
        internal OdbcCustomQueryNotFoundException(Profiles.Profile profile, string path, Exception innerException)
            : base(HResults.DBAPI_ODBC_CUSTOM_QUERY_NOT_FOUND, profile, "Custom ODBC Query not found: " + path, innerException)
        {
            Path = path;
        }

        /// <summary>
        /// Chains to the full constructor with a null inner exception.
        /// </summary>
        internal OdbcCustomQueryNotFoundException(Profiles.Profile profile, string path)
            : this(profile, path, null) { }
    }

    internal class OdbcMissingDriverException : DaltedorOdbcException
    {
        internal readonly string Driver;

        internal OdbcMissingDriverException(Profiles.Profile profile, string driver, Exception innerException)
            : base(HResults.DBAPI_ODBC_MISSING_DRIVER, profile, "Missing ODBC driver: " + driver, innerException)
        {
            Driver = driver;
        }

        /// <summary>
        /// Chains to the full constructor with a null inner exception; the driver name is still
        /// stored in Driver.
        /// </summary>
        internal OdbcMissingDriverException(Profiles.Profile profile, string driver)
            : this(profile, driver, null) { }
    }
}
