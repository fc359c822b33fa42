/*
 * Base for ODBC data sets: keeps the profile, its ODBC provider and data source, and a record list
 * that subclasses fill, and opens connections from the provider's active connection string.
 */
using System.Collections.Generic;
using System.Data.Odbc;

using DbApi.Profiles;

namespace DbApi.DataProviders.Odbc
{
    internal class DataSet
    {
        protected Profile profile;
        protected OdbcProvider odbcProvider;
        protected OdbcDataSource dataSource;
        protected List<DBRecord> records = new List<DBRecord>();

        protected DataSet(Profile profile, OdbcDataSource dataSource)
        {
            this.profile = profile;
            this.dataSource = dataSource;
            this.odbcProvider = profile.Provider as OdbcProvider;
        }


        protected string ConnectionString
        {
            get { return this.odbcProvider.Import.DataSource.ActiveConnectionString; }
        }


        internal List<DBRecord> Records
        {
            get { return this.records; }
        }
        
        /// <summary>
        /// Returns an open connection that the caller must dispose; a failure to open is rethrown
        /// as OdbcConnectionException carrying the profile and connection string.
        /// </summary>
        protected OdbcConnection OpenConnection()
        {
            try
            {               
                OdbcConnection connection = new OdbcConnection(this.ConnectionString);
                connection.Open();
                return connection;
            }
            catch (OdbcException exception)
            {
                throw new OdbcConnectionException(this.profile, this.ConnectionString, exception);
            }
        }
       

        protected FieldIdMap GetImportFieldMap()
        {
            return this.odbcProvider.ImportFieldMap;
        }
    }
}
