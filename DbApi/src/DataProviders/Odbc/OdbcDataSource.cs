using System;
using System.Linq;
using System.Xml;
using SmuiOrig;

namespace DbApi.DataProviders.Odbc
{
    /// <summary>
    /// Configuration of an ODBC data source.
    /// </summary>
    [Serializable]
    public class OdbcDataSource : ICloneable
    {
        public string Dsn;
        public string Username;
        public string Password;
        public string Driver;
        public string TableName;
        public string DataSourceFile;
        public int ConnectionTimeout;
        public bool HasColumnHeaders;
        public OdbcDataSourceType DataSourceType;

        /// <summary>
        /// Serialized under the element name "ConnectionString", the same name InitFromXml reads
        /// below. Renaming it would stop existing configuration files from loading their 32-bit
        /// string.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ConnectionString")]
        public string ConnectionString32 = string.Empty;
        public string ConnectionString64 = string.Empty;

        public object Clone()
        {
            // A shallow copy gives an independent object here because every field is a string, a
            // number, a bool or an enum.
            return MemberwiseClone();
        }

        internal void InitFromXml(XmlNode xmlNode)
        {
            XmlProcessing.GetValue(xmlNode, "ConnectionString/text()", ref ConnectionString32);
            XmlProcessing.GetValue(xmlNode, "ConnectionString64/text()", ref ConnectionString64);
            XmlProcessing.GetValue(xmlNode, "ConnectionTimeout/text()", ref ConnectionTimeout);
            XmlProcessing.GetValue(xmlNode, "DataSourceFile/text()", ref DataSourceFile);
            XmlProcessing.GetEnumInt(xmlNode, "DataSourceType/text()", ref DataSourceType);
            XmlProcessing.GetValue(xmlNode, "Driver/text()", ref Driver);
            XmlProcessing.GetValue(xmlNode, "Dsn/text()", ref Dsn);
            XmlProcessing.GetValue(xmlNode, "Password/text()", ref Password);
            XmlProcessing.GetValue(xmlNode, "TableName/text()", ref TableName);
            XmlProcessing.GetValue(xmlNode, "Username/text()", ref Username);
            XmlProcessing.GetValue(xmlNode, "HasColumnHeaders/text()", ref HasColumnHeaders);
        }

        /// <summary>
        /// When running as a 64-bit process, fills in the 64-bit connection string from the 32-bit one if it is missing.
        /// </summary>
        internal void UpgradeConnectionStringFor64Bit()
        {
            // Do nothing if running as a 32-bit process
            if (!SmuiApi.Is64BitProcess)
                return;

            // Make sure this object isn't already populated correctly
            if (!string.IsNullOrEmpty(ConnectionString64))
                return;

            // If connection string is supplied, create equivalent that will work for both 32-bit and 64-bit processes
            if (!string.IsNullOrEmpty(ConnectionString32))
            {
                // The converted string is kept only if it is non-empty, so a failed conversion
                // leaves ConnectionString64 empty.
                string upgradedConnectionString = OdbcApi.UpgradeConnectionStringFor64Bit(ConnectionString32);
                if (!string.IsNullOrEmpty(upgradedConnectionString))
                    ConnectionString64 = upgradedConnectionString;
            }
        }


        /// <summary>
        /// When running as a 32-bit process, fills in the 32-bit connection string from the 64-bit one if it is missing.
        /// </summary>
        internal void UpgradeConnectionStringFor32Bit()
        {
            // Do nothing if running as a 64-bit process
            if (!SmuiApi.Is32BitProcess)
                return;

            // Make sure this object isn't already populated correctly
            if (!string.IsNullOrEmpty(ConnectionString32))
                return;

            // If connection string is supplied, create equivalent that will work for both 32-bit and 64-bit processes
            if (!string.IsNullOrEmpty(ConnectionString64))
            {
                string upgradedConnectionString = OdbcApi.UpgradeConnectionStringFor32Bit(ConnectionString64);
                if (!string.IsNullOrEmpty(upgradedConnectionString))
                    ConnectionString32 = upgradedConnectionString;
            }
        }

        /// <summary>
        /// Only CSV sources report append-only postbacks. Excel, Access and the other types return
        /// false.
        /// </summary>
        internal bool PostbackIsAppendOnly
        {
            get
            {
                switch (DataSourceType)
                {
                    case OdbcDataSourceType.CsvFile:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// CSV and Excel sources expect a header row. Access sources and any other type do not.
        /// </summary>
        internal bool ShouldHaveHeaderRow
        {
            get
            {
                switch (DataSourceType)
                {
                    case OdbcDataSourceType.CsvFile:
                    case OdbcDataSourceType.MsExcel:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Only CSV sources count as folder-based.
        /// </summary>
        internal bool IsFolderBased
        {
            get
            {
                switch (DataSourceType)
                {
                    case OdbcDataSourceType.CsvFile:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Based on the type of dataSource, builds ODBC connection string.
        /// </summary>
        internal string BuildConnectionString()
        {
            // Build 32-bit version of Connection String.
            ConnectionString32 = Build32BitConnectionString();

            // Create connection string based upon host process bitness
            if (SmuiApi.Is64BitProcess)
            {
                // Create 64-bit string from the freshly built 32-bit string
                if (!string.IsNullOrEmpty(ConnectionString32))
                    ConnectionString64 = OdbcApi.UpgradeConnectionStringFor64Bit(ConnectionString32);
            }
            else if (SmuiApi.Is32BitProcess)
            {
                // Create 32-bit string from 64-bit string
                if (string.IsNullOrEmpty(ConnectionString32) && !string.IsNullOrEmpty(ConnectionString64))
                    ConnectionString32 = OdbcApi.UpgradeConnectionStringFor32Bit(ConnectionString64);
            }


            // Return connection string for current bitness
            return ActiveConnectionString;
        }

        /// <summary>
        /// Based on the type of dataSource, builds ODBC connection string.
        /// </summary>
        private string Build32BitConnectionString()
        {
            string connectionString;

            switch (DataSourceType)
            {
                // Microsoft Excel
                case OdbcDataSourceType.MsExcel:

                    // The first attempt uses the newer Excel driver, which covers .xls, .xlsx,
                    // .xlsm and .xlsb files as "Excel 12.0". Doubled braces produce literal
                    // braces, so the output starts "Driver={Microsoft Excel Driver (*.xls,
                    // ...)};".
                    connectionString = string.Format(
                                           "Driver={{{0}}};DBQ={1};Extended Properties='{2};HDR={3}';Readonly=0;",
                                           "Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)",
                                           DataSourceFile,
                                           "Excel 12.0",
                                           HasColumnHeaders ? "Yes" : "No");
                    // If the newer driver fails the connection test, the string falls back to the
                    // .xls-only driver with "Excel 8.0". For orders.xls with headers, the result
                    // is "Driver={Microsoft Excel Driver (*.xls)};DBQ=orders.xls;Extended
                    // Properties='Excel 8.0;HDR=Yes';Readonly=0;".
                    if (!OdbcApi.TestConnectionString(connectionString))
                    {
                        connectionString = string.Format(
                                               "Driver={{{0}}};DBQ={1};Extended Properties='{2};HDR={3}';Readonly=0;",
                                               "Microsoft Excel Driver (*.xls)",
                                               DataSourceFile,
                                               "Excel 8.0",
                                               HasColumnHeaders ? "Yes" : "No");
                    }
                    break;

                // Comma separated file
                case OdbcDataSourceType.CsvFile:

                    // HDR follows HasColumnHeaders, and FMT=Delimited has the text driver split
                    // the data on delimiters.
                    connectionString = string.Format(
                                           "Driver={{{0}}};DBQ={1};Extended Properties='text;HDR={2};FMT=Delimited';Readonly=0;",
                                           "Microsoft Text Driver (*.txt; *.csv)",
                                           DataSourceFile,
                                           HasColumnHeaders ? "Yes" : "No");

                    break;

                // Microsoft Access
                case OdbcDataSourceType.MsAccess:
                    connectionString =
                        string.Format(
                            "Driver={{{0}}};DBQ={1};Readonly=0;",
                            "Microsoft Access Driver (*.mdb)",
                            DataSourceFile);

                    break;

                // This uses the same layout as MsAccess, but the driver name also accepts .accdb
                // files.
                case OdbcDataSourceType.MsAccess2007:
                    connectionString =
                        string.Format(
                            "Driver={{{0}}};DBQ={1};Readonly=0;",
                            "Microsoft Access Driver (*.mdb, *.accdb)",
                            DataSourceFile);

                    break;
                default:
                    // Advanced and any other unlisted type produce an empty string.
                    connectionString = string.Empty;
                    break;
            }

            return connectionString;
        }


        /// <summary>
        /// The slot is chosen only by Is64BitProcess. Any process that does not report 64-bit reads
        /// and writes ConnectionString32.
        /// </summary>
        internal string ActiveConnectionString
        {
            get
            {
                if (SmuiApi.Is64BitProcess)
                    return ConnectionString64;
                else
                    return ConnectionString32;
            }
            set
            {
                if (SmuiApi.Is64BitProcess)
                    ConnectionString64 = value;
                else
                    ConnectionString32 = value;
            }
        }

        /// <summary>
        /// Only the connection string for the current bitness is checked.
        /// </summary>
        internal bool IsDriverInstalled()
        {
            return OdbcApi.IsConnectionStringDriverInstalled(ActiveConnectionString);
        }

        internal bool CheckForDriverWithUI()
        {
            // Advanced sources skip the driver check and pass without showing any UI.
            if (DataSourceType == OdbcDataSourceType.Advanced)
                return true;

            return OdbcProvider.CheckConnectionStringWithUI(ActiveConnectionString);
        }

    }
}
