using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Data.Odbc;

using DbApi.PInvoke;


namespace DbApi
{
	/// <summary>
	/// The Odbc API class implements ODBC support functionality internally. This support includes
	/// methods to help enumerate data sources, drivers, etc. on the system, and starting the
	/// Administration Control Panel, as well as converting between 32-bit and 64-bit connection
	/// strings.  This class cannot be instantiated.
	/// </summary>
	static public class OdbcApi
	{

		#region Constants

		public const int SQL_ATTR_ODBC_VERSION = 200;
		public const int SQL_OV_ODBC3 = 3;
		public const int MAX_DSN_LENGTH = 32;

		public const string DRIVER_32BIT_XLS_8 = "Microsoft Excel Driver (*.xls)"; // prior to Excel 12 (Office 2007)
		public const string DRIVER_32BIT_XLS_12 = "Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)"; // Excel 12 (2007) and later
		public const string DRIVER_32BIT_TXT = "Microsoft Text Driver (*.txt; *.csv)";
		public const string DRIVER_32BIT_MDB = "Microsoft Access Driver (*.mdb)";         // MDB  & ACCDB
		public const string DRIVER_32BIT_MDB_2007 = "Microsoft Access Driver (*.mdb, *.accdb)";   // MDB & ACCDB

		/// <summary>
		/// DRIVER_64BIT_XLS and DRIVER_64BIT_MDB have the same text as DRIVER_32BIT_XLS_12 and
		/// DRIVER_32BIT_MDB_2007, so the driver name alone cannot tell which bitness a connection
		/// string targets.
		/// </summary>
		public const string DRIVER_64BIT_XLS = "Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)";   // XLS & XLSX
		public const string DRIVER_64BIT_MDB = "Microsoft Access Driver (*.mdb, *.accdb)";        // MDB  & ACCDB
		public const string DRIVER_64BIT_TXT = "Microsoft Access Text Driver (*.txt, *.csv)";

		#endregion

		#region Fields

		/// <summary>
		/// maps the 32-bit driver names to their 64-bit upgrade names
		/// </summary>
		private static Dictionary<string, string> driver64BitUpgradeNames;

		#endregion

		#region Constructors

		/// <summary>
		/// builds the driver upgrade map
		/// </summary>
		static OdbcApi()
		{
			// Keys are 32-bit or already-64-bit names and values are the 64-bit name to use.
			// DRIVER_32BIT_XLS_12 and DRIVER_32BIT_MDB_2007 are not added separately because their
			// text equals the identity keys below, and Add throws on a repeated key.
			driver64BitUpgradeNames = new Dictionary<string, string>();
			driver64BitUpgradeNames.Add(DRIVER_32BIT_XLS_8, DRIVER_64BIT_XLS);
			// Identity entry: a name that is already 64-bit upgrades to itself.
			driver64BitUpgradeNames.Add(DRIVER_64BIT_XLS, DRIVER_64BIT_XLS);
			driver64BitUpgradeNames.Add(DRIVER_32BIT_TXT, DRIVER_64BIT_TXT);
			driver64BitUpgradeNames.Add(DRIVER_32BIT_MDB, DRIVER_64BIT_MDB);
			driver64BitUpgradeNames.Add(DRIVER_64BIT_MDB, DRIVER_64BIT_MDB);
		}

		#endregion

		/// <summary>
		/// determines whether or not the driver in the connection string is installed
		/// </summary>
		/// <param name="connectionString">conneciton string</param>
		/// <returns>true if driver is installed; false otherwise</returns>
		public static bool IsConnectionStringDriverInstalled(String connectionString)
		{
			// Null or empty strings, strings the builder cannot parse, and errors while listing
			// the installed drivers all give false instead of an exception.
			bool result = false;
			try
			{
				if (!String.IsNullOrEmpty(connectionString))
				{
					result = IsDriverInstalled(new OdbcConnectionStringBuilder(connectionString));
				}
			}
			catch { }

			return result;
		}

		/// <summary>
		/// determines whether or not the driver in this connection string is installed
		/// </summary>
		/// <param name="ocsb">the connection string, as a builder</param>
		/// <returns>true if the driver is installed; false otherwise</returns>
		public static bool IsDriverInstalled(OdbcConnectionStringBuilder ocsb)
		{
			bool installed = false;
			try
			{
				if (ocsb != null)
				{
					string driver = ocsb.Driver;
					installed = IsDriverInstalled(driver);
				}
			}
			catch { }
			return installed;
		}

		/// <summary>
		/// determines whether or not this ODBC driver is installed
		/// </summary>
		/// <param name="driver">name of the ODBC driver</param>
		/// <returns>true if the driver is installed; false otherwise</returns>
		private static bool IsDriverInstalled(string driver)
		{
			bool retVal = false;
			// A missing or empty driver name counts as not installed, without querying the system.
			if (!String.IsNullOrEmpty(driver))
			{
				// loop through all the installed drivers to see if our driver name is in it
				string[] installedDrivers = GetInstalledDrivers();
				// GetInstalledDrivers throws ApplicationException on failure, which the public
				// callers above turn into false.
				foreach (string installedDriver in installedDrivers)
				{
					if (OdbcApi.compareOdbcDriverNames(installedDriver, driver) == 0)
					{
						retVal = true;
						break;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// see if the drivers loaded have a 64-bit upgrade for the 32-bit driver passed in
		/// </summary>
		/// <param name="driver32bit">the 32-bit driver name</param>
		/// <param name="driver64bit">the 64-bit driver name (if upgradeable); otherwise
		/// the driver passed in</param>
		/// <returns>always true; if we have no upgrade we just keep the
		/// currently assigned driver the same</returns>
		public static bool TryGet64BitDriverUpgrade(string driver32bit, out string driver64bit)
		{
			// Never returns false: a name with no entry comes back unchanged, so callers can
			// always rebuild the string with the result. A null name throws inside the comparison.
			driver64bit = driver32bit;
			bool retVal = false;
			// Keys are searched with compareOdbcDriverNames instead of the dictionary lookup, so
			// braces and case in the given name do not matter.
			foreach (string key in driver64BitUpgradeNames.Keys)
			{
				if (OdbcApi.compareOdbcDriverNames(key, driver32bit) == 0)
				{
					driver64bit = driver64BitUpgradeNames[key];
					retVal = true;
					break;
				}
			}
			if (retVal == false)
			{
				driver64bit = driver32bit; // just keep the existing driver as the 64-bit driver
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// see if we can downgrade a 64-bit driver to a 32-bit driver
		/// </summary>
		/// <param name="driver64bit">the 64-bit driver</param>
		/// <param name="driver32bit">the 32-bit driver (if downgradeable); otherwise
		/// the driver passed in</param>
		/// <returns>always true; if we have no downgrade we just keep the
		/// driver unchanged</returns>
		public static bool TryGet32BitDriverUpgrade(string driver64bit, out string driver32bit)
		{
			// Reverse search on the values. Several keys share each 64-bit value
			// (DRIVER_32BIT_XLS_8 and DRIVER_64BIT_XLS, for one), so the result is whichever
			// matching entry the enumeration reaches first.
			driver32bit = driver64bit;
			bool retVal = false;
			foreach (KeyValuePair<string, string> kv in driver64BitUpgradeNames)
			{
				if (OdbcApi.compareOdbcDriverNames(kv.Value, driver64bit) == 0)
				{
					driver32bit = kv.Key;
					retVal = true;
					break;
				}
			}
			if (retVal == false)
			{
				driver32bit = driver64bit; // just keep the existing driver as the 32-bit driver
				retVal = true;
			}
			return retVal;

		}

		/// <summary>
		/// compare ODBC driver names, ignoring any existing braces and case
		/// </summary>
		/// <param name="lhs">the left hand string</param>
		/// <param name="rhs">the right hand string</param>
		/// <returns>negative if lhs sorts before rhs, 0 if the names are the same, positive if lhs sorts after rhs</returns>
		internal static Int32 compareOdbcDriverNames(string lhs, string rhs)
		{
			// Trim removes only leading and trailing braces. Example: "{Microsoft Text Driver
			// (*.txt; *.csv)}" and "microsoft text driver (*.txt; *.csv)" compare as 0. Both
			// arguments must be non-null.
			string lhsStr = lhs.Trim(new char[] { '{', '}' });
			string rhsStr = rhs.Trim(new char[] { '{', '}' });
			bool ignoreCase = true;
			return String.Compare(lhsStr, rhsStr, ignoreCase);

		}

		/// <summary>
		/// gets all of the data source names (DSNs)
		/// (this includes user and system DSNs, as well as driver names)
		/// </summary>
		/// <returns>the DSN names</returns>
		public static ODBCDataSourceData[] GetDataSources()
		{
			IntPtr handle = IntPtr.Zero;
			List<ODBCDataSourceData> dsnList = new List<ODBCDataSourceData>();
			try
			{
				// The environment handle is private to this call and freed in finally. ODBC 3
				// requires the version attribute to be set on it before SQLDataSources uses it.
				short sqlResult = Odbc32.SQLAllocHandle(Odbc32.HandleType.SQL_HANDLE_ENV, 0, out handle);
				if (!Odbc32.SQL_SUCCEEDED(sqlResult))
				{
					throw new Exception("Could not allocate ODBC Environment handle");
				}

				// set ODBC version
				sqlResult = Odbc32.SQLSetEnvAttr(handle, SQL_ATTR_ODBC_VERSION, new IntPtr(SQL_OV_ODBC3), 0);
				if (!Odbc32.SQL_SUCCEEDED(sqlResult))
				{
					throw new Exception("Could not setup ODBC Environment handle");
				}

				// create buffers for DSN + Driver
				StringBuilder DSN = new StringBuilder(MAX_DSN_LENGTH);
				short DSNLength = 0;
				StringBuilder Driver = new StringBuilder(128);
				short DriverLength = 0;

				// iterate through data source lists
				sqlResult = Odbc32.SQLDataSources(handle,
					Odbc32.Direction.SQL_FETCH_FIRST,
					DSN, (short)DSN.Capacity, ref DSNLength,
					Driver, (short)Driver.Capacity, ref DriverLength
					);
				// SQL_NO_DATA on the first fetch means there are no data sources; the loop is
				// skipped and an empty array is returned.
				if (!Odbc32.SQL_SUCCEEDED(sqlResult) && sqlResult != Odbc32.SQL_NO_DATA)
				{
					throw new Exception("Error getting ODBC Data Sources");
				}

				// Every fetch writes into the same two buffers, so their text is copied to new
				// strings before the next call.
				while (Odbc32.SQL_SUCCEEDED(sqlResult))
				{
					ODBCDataSourceData data = new ODBCDataSourceData();
					data.DriverName = Driver.ToString();
					data.DSNName = DSN.ToString();
					dsnList.Add(data);
					sqlResult = Odbc32.SQLDataSources(handle,
						Odbc32.Direction.SQL_FETCH_NEXT,
						DSN, (short)DSN.Capacity, ref DSNLength,
						Driver, (short)Driver.Capacity, ref DriverLength
						);
					if (!Odbc32.SQL_SUCCEEDED(sqlResult) && sqlResult != Odbc32.SQL_NO_DATA)
					{
						throw new Exception("Error getting ODBC Data Sources");
					}
				}
			}
			finally
			{
				// Only an allocated handle is freed; a failure to free it throws from the finally
				// block.
				if (handle != IntPtr.Zero)
				{
					short sqlResult = Odbc32.SQLFreeHandle(Odbc32.HandleType.SQL_HANDLE_ENV, handle);
					if (!Odbc32.SQL_SUCCEEDED(sqlResult))
					{
						throw new Exception("Could not free ODBC Environment handle");
					}

				}
			}
			return dsnList.ToArray();
		}

		/// <summary>
		/// Gets a list of ODBC drivers installed on the PC
		/// </summary>
		/// <remarks>The drivers in this list should not be used, since they don't account
		/// for 32-bit versus 64-bit issues.</remarks>
		/// <returns>list of driver names</returns>
		public static string[] GetInstalledDrivers()
		{
			List<string> driverList = new List<string>();

			// Starts at 512 characters. A result that fills the buffer exactly is treated as
			// possibly cut short, so the buffer doubles (1024, 2048, ...) until the reply no
			// longer fills it.
			char[] driverBuffer = new char[512];
			int bytesNeeded = 0;

			bool result =
				OdbcCp32.SQLGetInstalledDrivers(driverBuffer, driverBuffer.Length, ref bytesNeeded);
			while (result && bytesNeeded > 0 && bytesNeeded == driverBuffer.Length && driverBuffer.Length < Int32.MaxValue)
			{
				// buffer was too small; double its size
				driverBuffer = new char[driverBuffer.Length * 2];
				result = OdbcCp32.SQLGetInstalledDrivers(driverBuffer, driverBuffer.Length, ref bytesNeeded);
			}

			if (result)
			{
				// success; parse driver string buffer
				int startIndex = 0;
				// The buffer holds null-terminated names followed by one extra terminator.
				// Example: "A\0BC\0\0" with bytesNeeded 6 yields "A" and "BC"; the loop stops when
				// startIndex reaches 5, the final terminator.
				int endIndex = Array.IndexOf(driverBuffer, '\0', startIndex, bytesNeeded - 1);
				while (startIndex < bytesNeeded - 1)
				{
					driverList.Add(new string(driverBuffer, startIndex, endIndex - startIndex));

					startIndex = endIndex + 1;
					// The count bytesNeeded - 1 - endIndex ends the search at index bytesNeeded -
					// 1, so it never reads past the written characters.
					endIndex = Array.IndexOf(driverBuffer, '\0', startIndex, bytesNeeded - 1 - endIndex);
				}

				return driverList.ToArray();
			}
			else
			{
				// failure; get error message using SQLInstallerError
				StringBuilder errMsg = new StringBuilder(512);
				int errCode = 0;
				int bytesWrittenToBuffer = 0;
				// Only the first installer error record is read. A return of 0 means it was read;
				// otherwise a message without details is thrown.
				int errRetVal = OdbcCp32.SQLInstallerError(1, ref errCode, errMsg, errMsg.Capacity, ref bytesWrittenToBuffer);
				string exceptionMessage;
				if (errRetVal == 0)
				{
					errMsg.Length = bytesWrittenToBuffer;
					exceptionMessage = string.Format("Error {0} occurred when calling SQLGetInstalledDrivers: {1}", errCode, errMsg);
				}
				else
				{
					exceptionMessage = string.Format("An error occurred when calling SQLGetInstalledDrivers");
				}
				throw new ApplicationException(exceptionMessage);
			}
		}

		/// <summary>
		/// invokes the native Microsoft ODBC Administrator utility as a dialog owned by hwndParent
		/// </summary>
		/// <param name="hwndParent">The native HWND value of the dialog that wants to own the
		/// Control Panel</param>
		/// <returns>true if the Control Panel launcher started OK; false otherwise</returns>
		public static bool OdbcControlPanel(IntPtr hwndParent)
		{
			// The launcher must sit in the same folder as this assembly; a missing file throws
			// instead of returning false. The parent HWND is passed as its decimal text.
			const string odbcControlPanelLauncherName = "OdbcControlPanelLauncher.exe";
			Assembly execAssembly = Assembly.GetExecutingAssembly();
			String path = Path.GetDirectoryName(execAssembly.Location);
			path = Path.Combine(path, odbcControlPanelLauncherName);
			if (!File.Exists(path))
			{
				throw new ApplicationException("Could not find " + path);
			}
			Process p = Process.Start(path, hwndParent.ToString());
			// Process.Start returns null when no new process was started.
			return (p != null);
		}

		/// <summary>
		/// upgrades a 32-bit Excel or MS-Access style connection string to the 64-bit equivalent;
		/// i.e. Microsoft Excel Driver (*.xls) to Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)
		/// <para>
		/// if there's no upgrade for the 32-bit driver, this returns the string passed in
		/// (as normalized by the connection string builder)</para>
		/// </summary>
		/// <param name="connection32">the 32-bit old connection string</param>
		/// <returns>the 64-bit upgraded connection string</returns>
		public static string UpgradeConnectionStringFor64Bit(string connection32)
		{
			// Other keys pass through as normalized by the builder. Example: Driver={Microsoft
			// Excel Driver (*.xls)};DBQ=a.xls gets the Driver value Microsoft Excel Driver (*.xls,
			// *.xlsx, *.xlsm, *.xlsb). Unparseable syntax throws from the builder.
			string connection64 = string.Empty;
			OdbcConnectionStringBuilder ocsb32 = new OdbcConnectionStringBuilder(connection32);
			string driver32 = ocsb32.Driver;
			string driver64 = string.Empty;
			if (TryGet64BitDriverUpgrade(driver32, out driver64))
			{
				OdbcConnectionStringBuilder ocsb = new OdbcConnectionStringBuilder(connection32)
				{
					Driver = driver64
				};
				connection64 = ocsb.ConnectionString;
			}
			return connection64;
		}

		/// <summary>
		/// downgrades a 64-bit Excel or MS-Access style connection string to a 32-bit version;
		/// i.e. Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb) to Microsoft Excel Driver (*.xls).
		/// <para>
		/// If there is no downgrade for the 64-bit driver, this returns the string passed in
		/// (as normalized by the connection string builder)</para>
		/// </summary>
		/// <param name="connection64">the 64-bit connection string</param>
		/// <returns>the 32-bit downgraded connection string</returns>
		public static string UpgradeConnectionStringFor32Bit(string connection64)
		{
			// Mirror of the 64-bit upgrade: a name with no 32-bit counterpart comes back
			// unchanged, and unparseable syntax throws from the builder.
			string connection32 = string.Empty;
			OdbcConnectionStringBuilder ocsb64 = new OdbcConnectionStringBuilder(connection64);
			string driver64 = ocsb64.Driver;
			string driver32 = string.Empty;
			if (TryGet32BitDriverUpgrade(driver64, out driver32))
			{
				OdbcConnectionStringBuilder ocsb = new OdbcConnectionStringBuilder(connection64)
				{
					Driver = driver32
				};
				connection32 = ocsb.ConnectionString;
			}
			return connection32;
		}

		/// <summary>
		/// tests an ODBC connection string
		/// </summary>
		/// <param name="connectionString">the full ODBC connection string</param>
		/// <returns>true if the connection string was tested
		/// (meaning it at least opened); false otherwise</returns>
		public static bool TestConnectionString(string connectionString)
		{
			// Any failure, from bad syntax to a missing driver or an open error, returns false
			// instead of throwing.
			bool connected = false;
			OdbcConnection conn = null;
			try
			{
				conn = new OdbcConnection(connectionString);
				conn.Open();
				connected = true;
			}
			catch
			{
				; // DON'T REMOVE: need this to trap the exception
			}
			finally
			{
				if (conn != null)
				{
					// Runs even when Open failed, so a half-created connection is still released.
					conn.Close();
				}
			}

			return connected;
		}
	}
}
