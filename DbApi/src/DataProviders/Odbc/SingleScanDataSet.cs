/*
 * Looks up the rows for one order ID over a single ODBC connection. Read builds a list of queries
 * and a matching list of parameter values, then runs them in order until one yields records. The
 * queries are either one custom query with the ID written into its text, or parameterized SELECTs
 * against the mapped table and order ID column. Each query clears the shared records list and
 * refills it with the SingleScanDBRecord objects that qualify for import, so Records holds only
 * the last query's results.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;

using DbApi.Profiles;

using SmuiOrig;

namespace DbApi.DataProviders.Odbc
{
    internal class SingleScanDataSet : DataSet
    {
        internal SingleScanDataSet(Profile profile, OdbcDataSource dataSource) : base(profile, dataSource) { }


        /// <summary>
        /// Returns the count of qualifying records from the first query that finds any. For "1001"
        /// with standard queries it first tries the text parameter "1001", then the numeric 1001.0
        /// only if the first query found nothing. Errors are logged and the next query is tried;
        /// the last error is rethrown only when nothing was read and every attempted query threw.
        /// </summary>
        internal int Read(string orderId)
        {
            int recordsRead = 0;

            using (OdbcConnection connection = this.OpenConnection())
            {
                System.Exception failure = null;
                int attemptCount = 0;
                int failureCount = 0;
               
                // Use of custom query to look up a specific order ID is optional, but should be faster
                // if the user knows how to write his own queries.
                string[] queries = GetOrderIdQueries(connection, orderId);
                object[] parameters = GetOrderIdQueryParameters(orderId);

                for (int queryIndex = 0; queryIndex < queries.Length; queryIndex++)
                {
                    string query = queries[queryIndex];
                    // Custom queries get no parameter, since parameters are built only for
                    // standard queries; a null parameter adds nothing to the command.
                    object parameter = queryIndex < parameters.Length ? parameters[queryIndex] : null;
                    try
                    {
                        ++attemptCount;
                        // Reset before each attempt, so a query that completes without error
                        // clears any earlier failure.
                        failure = null;

                        recordsRead = this.ReadAllRecordsForQuery(connection, query, parameter);
                        if (recordsRead > 0)
                            break;
                    }
                    catch (System.Exception exp)
                    {
                        ++failureCount;
                        SmuiApi.LogMessage(exp);
                        failure = exp;
                    }
                }

                // Throw exception only if we couldn't read anything on any of the queries and an exception
                // had occured with at least one of the queries.
                if (recordsRead == 0 && failure != null && attemptCount == failureCount)
                    throw failure;
            }

            return recordsRead;
        }

        private string[] GetOrderIdQueries(OdbcConnection connection, string orderId)
        {
            List<string> queries = new List<string>();

            if (odbcProvider.UseCustomQueries)
            {
                queries.AddRange(BuildCustomOrderIdQueries(orderId));
            }
            else
            {
                queries.AddRange(BuildStandardOrderIdQueries(connection, orderId));
            }

            return queries.ToArray();
        }

        /// <summary>
        /// Parallel to the standard queries: the order ID as a string, then as a double when it
        /// parses, so "1001" gives "1001" and 1001.0 while "A-17" gives only the string. Custom
        /// queries get an empty list.
        /// </summary>
        private object[] GetOrderIdQueryParameters(string orderId)
        {
            List<object> parameters = new List<object>();

            if (!odbcProvider.UseCustomQueries)
            {
                parameters.Add(orderId);

                double number;
                if (double.TryParse(orderId, out number))
                    parameters.Add(number);
            }

            return parameters.ToArray();
        }

        private List<string> BuildCustomOrderIdQueries(string orderId)
        {
            List<string> queries = new List<string>();

            // The order ID is written into the custom query's text rather than passed as a
            // parameter.
            CustomQuery customOrderIdQuery = odbcProvider.GetCustomOrderIdQuery(profile);
            customOrderIdQuery.ReplaceOrderIdVariable(orderId);
            queries.Add(customOrderIdQuery.QueryText);

            return queries;
        }

        /// <summary>
        /// Table and column names are quoted with the driver's identifier quoting through the open
        /// connection. Both queries share the same text with a positional ? placeholder; they
        /// differ only in the parameter Read supplies, a string first and then a double.
        /// </summary>
        private List<string> BuildStandardOrderIdQueries(OdbcConnection connection, string orderId)
        {
            List<string> queries = new List<string>();

            using (OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder())
            {
                string quotedTableName = commandBuilder.QuoteIdentifier(odbcProvider.Import.DataSource.TableName, connection);
                string quotedOrderIdColumn = commandBuilder.QuoteIdentifier(odbcProvider.Import.FieldMap[OdbcFieldId.OrderId], connection);
                
                // Try an exact match first.                
                string exactMatchQuery = String.Format("SELECT * FROM {0} WHERE {1} = ?",
                                    quotedTableName,
                                    quotedOrderIdColumn);

                queries.Add(exactMatchQuery);

                double test;
                if (double.TryParse(orderId, out test))
                {
                    // Also try a numeric match, for order IDs stored in numeric columns.
                    string exactNumberMatchQuery = String.Format("SELECT * FROM {0} WHERE {1} = ?",
                        quotedTableName,
                        quotedOrderIdColumn);

                    queries.Add(exactNumberMatchQuery);
                }
                
                
            }

            return queries;
        }

        /// <summary>
        /// Removes spaces and tabs as the provider's options say, then cuts the configured leading
        /// and trailing character counts. For example, "XX1001-9" with 2 leading and 2 trailing
        /// gives "1001". An ID shorter than the combined count becomes empty.
        /// </summary>
        private string TrimOrderId(string orderId)
        {
            char[] whitespace = new char[] { ' ', '\t' };
            if (odbcProvider.OrderIdOptions.TrimLeadingWhitespace)
            {
                orderId = orderId.TrimStart(whitespace);
            }
            if (odbcProvider.OrderIdOptions.TrimTrailingWhitespace)
            {
                orderId = orderId.TrimEnd(whitespace);
            }
            int trimCount = odbcProvider.OrderIdOptions.NumberOfLeadingCharsToTrim + odbcProvider.OrderIdOptions.NumberOfTrailingCharsToTrim;
            if (trimCount > orderId.Length)
            {
                orderId = string.Empty;
            }
            else
            {
                orderId = orderId.Substring(odbcProvider.OrderIdOptions.NumberOfLeadingCharsToTrim, orderId.Length - trimCount);
            }
            return orderId;
        }

        private int ReadAllRecordsForQuery(OdbcConnection connection, string queryString)
        {
            return this.ReadAllRecordsForQuery(connection, queryString, null);
        }

        /// <summary>
        /// Clears records before running, so results from an earlier query are discarded even if
        /// this one fails. Each row becomes a new SingleScanDBRecord, which matches columns to
        /// fields anew, and only rows whose order ID has content are kept; the return value counts
        /// those kept rows.
        /// </summary>
        private int ReadAllRecordsForQuery(OdbcConnection connection, string queryString, object parameterValue)
        {
            this.records.Clear();

            using (OdbcCommand command = new OdbcCommand(queryString, connection))
            {
                if (parameterValue != null)
                    command.Parameters.AddWithValue("?", parameterValue);

                try
                {
                    SmuiApi.LogMessage("[ODBC] Query : " + queryString);
                    try
                    {
                        using (OdbcDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (reader.HasRows)
                                {
                                    SingleScanDBRecord record = new SingleScanDBRecord(odbcProvider);
                                    record.ImportDatabaseRecord(reader);
                                    if (record.QualifiesForImport())
                                        this.records.Add(record);
                                }
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        SmuiApi.LogMessage("[ODBC] Result: " + x.Message);
                        // The error text is logged as the query result, then rethrown so Read
                        // counts this as a failed attempt.
                        throw;
                    }
                }
                catch (AccessViolationException exception)
                {
                    // An access violation while reading is reported as a schema error for this
                    // profile and data source.
                    throw OdbcSchemaException.CreateFrom(this.profile, this.dataSource, exception);
                }
            }

            SmuiApi.LogMessage(string.Format("[ODBC] Result: {0} records", this.records.Count));
            return this.records.Count;
        }

        internal string GetFieldValue(DBRecord record, OdbcFieldId odbcFieldId)
        {
            return record.GetFieldValue(odbcFieldId);
        }
    }
}
