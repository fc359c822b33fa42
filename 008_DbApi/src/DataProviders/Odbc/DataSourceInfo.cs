using System;
using System.Data.Odbc;

using System.Collections.Generic;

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

                        System.Data.DataTable schemaTable = connection.GetSchema(type);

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
                                System.Data.DataTable dtColumns = connection.GetSchema("Columns", restrictions);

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
    }
}
