using System;
using System.Data.Odbc;
using System.Text;

using System.Collections.Generic;
using DbApi.PInvoke;

namespace DbApi.DataProviders.Odbc
{
    /// <summary>
    /// Basic ODBC data source information
    /// </summary>
    public class DataSourceInfo
    {
        internal OdbcDataSource dataSource;
        internal Profiles.Profile profile;

        internal List<string> tableNames = new List<string>(); // Just Table or View Names
        internal Dictionary<string, List<string>> tableColumns = new Dictionary<string, List<string>>(); // Mapping TableName to a List of Column names

        /// <summary>
        /// Construct a DataSourceInfo using the ODBC data source given.
        /// </summary>
        /// <param name="profile">The profile using this datasource.</param>
        /// <param name="dataSource">The ODBC data source to use for connecting.</param>
        public DataSourceInfo(Profiles.Profile profile, OdbcDataSource dataSource)
        {
            this.profile = profile;
            this.dataSource = dataSource;
        }

        /// <summary>
        /// Gets the list of table names for the ODBC driver this data source uses.
        /// </summary>
        public List<string> TableNames
        {
            get { return tableNames; }
        }

        /// <summary>
        /// Gets a list of column names for the specified table (if found). Returns null if table not found.
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<string> TableColumns(string tableName)
        {
            List<string> result;

            // If we found the specified table name, then return its column list.
            // Otherwise, just return nothing.
            if (tableColumns.TryGetValue(tableName, out result))
                return result;
            else
                return null;
        }   

        /// <summary>
        /// Gets the list of tables and/or the list of views from this datasource.
        /// The results are placed in the TableNames and TableColumns properties.
        /// </summary>
        /// <returns>True if at least one view was retrieved.</returns>
        public bool GetTableNames(bool getVirtualTables)
        {
            bool viewFound = false;

            tableNames.Clear();
            tableColumns.Clear();

            try
            {   
                string[] typesToGet = new string[] { "Tables", "Views" };
                foreach (string type in typesToGet)
                {
                    OdbcConnection connection = null;
                    try
                    {
                        connection = new OdbcConnection(dataSource.ActiveConnectionString);
                        connection.Open();

                        System.Data.DataTable schemaTable = GetSchema(connection, type, null);

                        int index = 0;
                        foreach (System.Data.DataColumn dataColumn in schemaTable.Columns)
                        {
                            const bool ignoreCase = true;
                            if (String.Compare(dataColumn.ColumnName, "TABLE_NAME", ignoreCase) == 0)
                                break;

                            index++;
                        }

                        if (type == "Views")
                        {
                            if (schemaTable.Rows.Count > 0)
                                viewFound = true;

                            if (getVirtualTables == false)
                                continue; // we don't need to bring back the virtual tables at this time...return table names only
                        }

                        for (int i = 0; i < schemaTable.Rows.Count; i++)
                        {
                            string tableName = schemaTable.Rows[i].ItemArray[index].ToString();

                            tableNames.Add(tableName);

                            // Need to be backwards compatible, so add column names to another dictionary
                            try
                            {
                                string[] restrictions = new string[] { null, null, tableName, null };
                                System.Data.DataTable dtColumns = GetSchema(connection, "Columns", restrictions);

                                List<string> columns = new List<string>();
                                for (int j = 0; j < dtColumns.Rows.Count; j++)
                                {
                                    string columnName = dtColumns.Rows[j].ItemArray[3].ToString();
                                    columns.Add(columnName);
                                }

                                tableColumns.Add(tableName, columns);
                            }
                            catch (Exception caught)
                            {
                                SmuiOrig.SmuiApi.LogMessage(caught);
                            }

                        }
                    }
                    catch (Exception caught)
                    {
                        SmuiOrig.SmuiApi.LogMessage(caught);
                    }
                    finally
                    {
                        try
                        {
                            if (connection != null)
                                connection.Close();
                        }
                        catch (Exception caught)
                        {
                            SmuiOrig.SmuiApi.LogMessage(caught);
                        }
                    }
                } // Done getting tables and/or views
            }
            catch (Exception caught)
            {
                SmuiOrig.SmuiApi.LogMessage(caught);
            }

            if (tableNames.Count == 0 || tableColumns.Count == 0)
                throw OdbcSchemaException.CreateFrom(profile, dataSource);

            return viewFound;
        }

        /// <summary>
        /// OdbcConnection.GetSchema needs metadata that Mono's System.Data lacks (it throws
        /// ArgumentNullException there); then the catalog calls behind it are made through the driver
        /// manager: SQLTables for Tables and Views, SQLColumns for Columns (restriction 2 = the table),
        /// with the same result columns.
        /// </summary>
        private System.Data.DataTable GetSchema(OdbcConnection connection, string collection, string[] restrictions)
        {
            try
            {
                return restrictions == null ? connection.GetSchema(collection) : connection.GetSchema(collection, restrictions);
            }
            catch (ArgumentNullException)
            {
            }
            const short SQL_NTS = -3;
            var table = new System.Data.DataTable(collection);
            IntPtr env, dbc = IntPtr.Zero, stmt = IntPtr.Zero;
            Odbc32.SQLAllocHandle(Odbc32.HandleType.SQL_HANDLE_ENV, IntPtr.Zero, out env);
            try
            {
                Odbc32.SQLSetEnvAttr(env, OdbcApi.SQL_ATTR_ODBC_VERSION, new IntPtr(OdbcApi.SQL_OV_ODBC3), 0);
                Odbc32.SQLAllocHandle(Odbc32.HandleType.SQL_HANDLE_DBC, env, out dbc);
                short length;
                if (!Odbc32.SQL_SUCCEEDED(Odbc32.SQLDriverConnect(dbc, IntPtr.Zero, dataSource.ActiveConnectionString, SQL_NTS, null, 0, out length, 0)))
                    throw new InvalidOperationException("ODBC catalog call failed: " + collection);
                Odbc32.SQLAllocHandle(Odbc32.HandleType.SQL_HANDLE_STMT, dbc, out stmt);
                short rc = collection == "Columns"
                    ? Odbc32.SQLColumns(stmt, null, 0, null, 0, restrictions[2], SQL_NTS, null, 0)
                    : Odbc32.SQLTables(stmt, null, 0, null, 0, null, 0, collection == "Views" ? "VIEW" : "TABLE", SQL_NTS);
                short count;
                if (!Odbc32.SQL_SUCCEEDED(rc) || !Odbc32.SQL_SUCCEEDED(Odbc32.SQLNumResultCols(stmt, out count)))
                    throw new InvalidOperationException("ODBC catalog call failed: " + collection);
                for (ushort column = 1; column <= count; column++)
                {
                    var name = new StringBuilder(256);
                    short type, digits, nullable;
                    UIntPtr size;
                    Odbc32.SQLDescribeCol(stmt, column, name, (short)name.Capacity, out length, out type, out size, out digits, out nullable);
                    table.Columns.Add(name.ToString());
                }
                byte[] buffer = new byte[1024];
                while (Odbc32.SQL_SUCCEEDED(Odbc32.SQLFetch(stmt)))
                {
                    object[] row = new object[count];
                    for (ushort column = 1; column <= count; column++)
                    {
                        IntPtr read;
                        Odbc32.SQLGetData(stmt, column, 1 /* SQL_C_CHAR */, buffer, new IntPtr(buffer.Length), out read);
                        long n = read.ToInt64();
                        row[column - 1] = n < 0 ? (object)DBNull.Value : Encoding.UTF8.GetString(buffer, 0, (int)Math.Min(n, buffer.Length - 1));
                    }
                    table.Rows.Add(row);
                }
            }
            finally
            {
                if (stmt != IntPtr.Zero)
                    Odbc32.SQLFreeHandle(Odbc32.HandleType.SQL_HANDLE_STMT, stmt);
                if (dbc != IntPtr.Zero)
                {
                    Odbc32.SQLDisconnect(dbc);
                    Odbc32.SQLFreeHandle(Odbc32.HandleType.SQL_HANDLE_DBC, dbc);
                }
                Odbc32.SQLFreeHandle(Odbc32.HandleType.SQL_HANDLE_ENV, env);
            }
            return table;
        }
    }
}
