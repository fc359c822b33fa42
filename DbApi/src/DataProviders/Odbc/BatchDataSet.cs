/*
 * Reads order rows from an ODBC source in one pass, keeps those that qualify and fall within an
 * optional date window, and reports progress and honours cancellation through ProgressCallbacks.
 * Read opens a connection and passes each query from BuildBatchQueries to BatchQuery. BatchQuery
 * first calls GetRecordCount, which runs the queries from BuildCountQueries to set the progress
 * total, then streams rows into the inherited records list. With custom queries the date window is
 * written into the SQL text. Otherwise the whole table is selected and each row's order date is
 * checked in memory by the static InDateRange helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using DbApi.Profiles;
using SmuiOrig;

namespace DbApi.DataProviders.Odbc
{
    internal class BatchDataSet : DataSet
    {
        /// <summary>
        /// Receives the progress total, per-row status and cancel checks during BatchQuery. The
        /// constructor stores it unchecked, so a null value fails at the first SetTotal call.
        /// </summary>
        private ProgressCallbacks callbacks;

        internal BatchDataSet( DbApi.Profiles.Profile profile, OdbcDataSource dataSource, ProgressCallbacks callbacks )  :
            base( profile, dataSource )
        {
            this.callbacks = callbacks;
        }

        /// <summary>
        /// Returns how many records were kept by the query that completed. The connection is
        /// disposed before returning, but the kept records stay in records for the caller. minDate
        /// is inclusive, maxDate is exclusive, and a null bound leaves that side open.
        /// </summary>
        internal int Read( DateTime? minDate, DateTime? maxDate )
        {
            this.records.Clear();

            int recordCount;

            using( OdbcConnection connection = OpenConnection() )
            {
                string[] queryStrings = this.BuildBatchQueries( connection, minDate, maxDate );

                foreach ( var qs in queryStrings )
                {
                    // BatchQuery either returns the kept count, which is zero or more, or throws.
                    // The loop therefore ends after the first query, by this break or by an
                    // exception leaving Read.
                    if ( this.BatchQuery( connection, qs, minDate, maxDate ) > -1 )
                    {
                        break;
                    }
                }

                recordCount = records.Count;
            }

            return recordCount;
        }

        /// <summary>
        /// Clears records so each attempted query starts empty. On cancel the row loop stops, and
        /// the rows kept so far remain in records and are counted in the result.
        /// </summary>
        private int BatchQuery( OdbcConnection connection, string query, DateTime? minDate, DateTime? maxDate )
        {
            this.records.Clear();

            // Get count of records even though we are batch importing.
            int count = this.GetRecordCount( connection, minDate, maxDate );
            // The total comes from a separate count query, so it can differ from the rows actually
            // kept. In table mode it counts every row, while dates are filtered later.
            this.callbacks.SetTotal( count );

            int recordCount = -1;

            using( OdbcCommand cmd = new OdbcCommand( query, connection ) )
            {
                SmuiApi.LogMessage( "[ODBC] Query : " + query );

                try
                {
                    using( OdbcDataReader reader = cmd.ExecuteReader() )
                    {
                        int counter = 0;

                        while ( reader.Read() )
                        {
                            // check for cancel
                            if ( this.callbacks.IsCancelRequested() )
                            {
                                break;
                            }

                            // The message is 1-based and the counter passed to UpdateStatus is
                            // 0-based. For example, the first row shows "Importing Order 1 of
                            // 250..." with counter 0.
                            string msg = string.Format( "Importing Order {0} of {1}...", ( counter + 1 ), count );
                            this.callbacks.UpdateStatus( msg, counter );
                            counter++;

                            // Create and import DALTEDOR record from ODBC database record
                            DBRecord dbRecord = new BatchDBRecord( this.odbcProvider ); // record data column fields from the database.
                            dbRecord.ImportDatabaseRecord( reader );

                            // Need to add or update the DALTEDOR record in memory.
                            if ( dbRecord.QualifiesForImport() )
                            {
                                bool inDateRange = false;

                                // Custom queries already had minDate and maxDate substituted into
                                // their text in BuildBatchQueries, so the in-memory date check is
                                // not repeated.
                                if ( this.odbcProvider.UseCustomQueries )
                                {
                                    inDateRange = true;
                                }
                                else
                                {
                                    string orderDate = dbRecord.GetFieldValue( OdbcFieldId.OrderDate );
                                    // Unspecified kind compares the parsed order date without any
                                    // time-zone conversion. An empty or unparseable date fails the
                                    // check and the record is dropped.
                                    inDateRange = LordezoDocument.InDateRange( orderDate, minDate, maxDate, DateTimeKind.Unspecified );
                                }

                                if ( inDateRange )
                                {
                                    this.records.Add( dbRecord );
                                }
                            }
                        }

                        recordCount = records.Count;
                    }
                }
                catch ( Exception ex )
                {
                    // Logs the driver message and rethrows with the original stack, so the using
                    // blocks unwind and Read's connection is closed.
                    SmuiApi.LogMessage( "[ODBC] Result: " + ex.Message );
                    throw;
                }
            }

            SmuiApi.LogMessage( string.Format( "[ODBC] Result: {0} records", records.Count ) );

            return recordCount;
        }

        /// <summary>
        /// Check if dateTime is between minDateTime and maxDateTime.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="minDateTime"></param>
        /// <param name="maxDateTime"></param>
        /// <returns></returns>
        public static bool InDateRange( DateTime? dateTime, DateTime? minDateTime, DateTime? maxDateTime )
        {
            if ( ! dateTime.HasValue )
            {
                return false;
            }

            bool inRange = false;

            // minDateTime is inclusive and maxDateTime exclusive: a value equal to minDateTime
            // passes, and one equal to maxDateTime does not. A missing dateTime is never in range,
            // but with no bounds at all any present value is.
            if ( minDateTime != null && maxDateTime != null )
            {
                inRange = ( dateTime >= minDateTime.Value && dateTime < maxDateTime.Value );
            }
            else if ( minDateTime != null )
            {
                inRange = ( dateTime >= minDateTime.Value );
            }
            else if ( maxDateTime != null )
            {
                inRange = ( dateTime < maxDateTime.Value );
            }
            else
            {
                inRange = true;
            }

            return inRange;
        }

        /// <summary>
        /// Convert dt to localtime or universal time unless kind is Unspecified.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static DateTime ConvertDt( DateTime dt, DateTimeKind kind )
        {
            // Unspecified returns dt unchanged. For the other kinds, .NET's ToLocalTime treats an
            // Unspecified-kind input as UTC and ToUniversalTime treats it as local.
            switch ( kind )
            {
                case DateTimeKind.Local:
                    return dt.ToLocalTime();
                case DateTimeKind.Utc:
                    return dt.ToUniversalTime();
                default:
                    return dt;
            }
        }

        /// <summary>
        /// Parse date time string using the en-US culture, perform a conversion, and return true on success.
        /// </summary>
        /// <param name="strDate"></param>
        /// <param name="dt"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool StringToDateTime( string strDate, out DateTime dt, DateTimeKind kind )
        {
            // Uses en-US formats whatever the machine culture is, so numeric dates are read month
            // first. On failure TryParse leaves dt at DateTime.MinValue and no conversion is
            // applied.
            bool success = DateTime.TryParse( strDate, System.Globalization.CultureInfo.GetCultureInfo( "en-us" ).DateTimeFormat, System.Globalization.DateTimeStyles.None, out dt );

            if ( success )
            {
                dt = ConvertDt( dt, kind );
            }

            return success;
        }

        /// <summary>
        /// InDateRange where strDateTime is parsed to DateTime using the en-US culture.
        /// </summary>
        /// <param name="strDateTime"></param>
        /// <param name="minDateTime"></param>
        /// <param name="maxDateTime"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool InDateRange( string strDateTime, DateTime? minDateTime, DateTime? maxDateTime, DateTimeKind kind )
        {
            DateTime dateTime;
            return StringToDateTime( strDateTime, out dateTime, kind ) && InDateRange( dateTime, minDateTime, maxDateTime );
        }

        private int GetRecordCount( OdbcConnection connection, DateTime? minDate, DateTime? maxDate )
        {
            int count = 0;

            object objCount = null;
            // Count queries are tried in order until one returns a non-null scalar. A query error
            // is logged and rethrown rather than moving on to the next query.
            string[] queries = this.BuildCountQueries( this.profile, connection, minDate, maxDate );
            
            foreach ( var query in queries )
            {
                SmuiApi.LogMessage( "[ODBC] Query : " + query );

                try
                {
                    using( OdbcCommand cmd = new OdbcCommand( query, connection ) )
                    {
                        objCount = cmd.ExecuteScalar();
                    }
                }
                catch ( Exception ex )
                {
                    SmuiApi.LogMessage( "[ODBC] Result: " + ex.Message );
                    throw;
                }
            
                SmuiApi.LogMessage( string.Format( "[ODBC] Result: {0}", objCount ) );
            
                if ( objCount != null )
                {
                    break;
                }
            }
            

            // A null result from an empty result set leaves count at 0. A DBNull or non-numeric
            // result makes Convert.ToInt32 throw, which is logged and also gives 0, so progress
            // shows a total of 0 and the import goes on.
            if ( objCount != null )
            {
                try
                {
                    count = Convert.ToInt32( objCount );
                }
                catch ( Exception ex )
                {
                    count = 0;
                    SmuiApi.LogMessage( ex );
                }
            }

            return count;
        }

        /// <summary>
        /// Each branch yields exactly one query. In table mode there is no WHERE clause, and date
        /// filtering happens row by row in BatchQuery.
        /// </summary>
        private string[] BuildBatchQueries( OdbcConnection connection, DateTime? minDate, DateTime? maxDate )
        {
            List<string> queryStrings = new List<string>();

            if ( this.odbcProvider.UseCustomQueries )
            {
                CustomQuery customQuery = this.odbcProvider.GetCustomBatchQuery( this.profile );

                customQuery.ReplaceDateRangeVariables( minDate, maxDate );

                queryStrings.Add( customQuery.QueryText );
            }
            else
            {
                using( OdbcCommandBuilder ocb = new OdbcCommandBuilder() )
                {
                    string tableName = ocb.QuoteIdentifier( this.odbcProvider.Import.DataSource.TableName, connection );

                    string query = string.Format( "SELECT * FROM {0}", tableName );

                    queryStrings.Add( query );
                }
            }

            return queryStrings.ToArray();
        }

        /// <summary>
        /// Mirrors BuildBatchQueries but fetches the custom count query with the caller's profile
        /// argument. In table mode it counts every row of the table and ignores the date bounds.
        /// </summary>
        internal string[] BuildCountQueries( DbApi.Profiles.Profile profile, OdbcConnection connection, DateTime? minDate, DateTime? maxDate )
        {
            List<string> queryStrings = new List<string>();
            
            if ( this.odbcProvider.UseCustomQueries )
            {
                CustomQuery customQuery = this.odbcProvider.GetCustomCountQuery( profile );

                customQuery.ReplaceDateRangeVariables( minDate, maxDate );

                queryStrings.Add( customQuery.QueryText );
            }
            else 
            {
                using( OdbcCommandBuilder ocb = new OdbcCommandBuilder() )
                {
                    string tableName = ocb.QuoteIdentifier( this.odbcProvider.Import.DataSource.TableName, connection );

                    string query = "SELECT count(*) FROM " + tableName;

                    queryStrings.Add( query );
                }
            }

            return queryStrings.ToArray();
        }
    }
}
