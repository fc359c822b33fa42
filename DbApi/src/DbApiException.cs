using System;

using DbApi.DataProviders.Odbc;
using DbApi.Profiles;

namespace DbApi
{
	/// <summary>
	/// base class for all database exceptions
	/// </summary>
	internal class DbApiException : Exception
	{
		/// <summary>
		/// Starts false and changes only through Logged or SetLogged.
		/// </summary>
		private Boolean logged;

		#region Constructors

		/// <summary>
		/// protected constructor: not publicly instantiatable except to subclasses
		/// </summary>
		/// <param name="hresult">HRESULT of this exception</param>
		/// <param name="message">exception message</param>
		protected DbApiException(HResults hresult, string message) :
			this(hresult, message, null) { }

		/// <summary>
		/// protected constructor: not publicly instantiatable except to subclasses
		/// </summary>
		/// <param name="hresult">HRESULT of this exception</param>
		/// <param name="message">exception message</param>
		/// <param name="innerException">inner exception</param>
		protected DbApiException(HResults hresult, string message, Exception innerException) :
			base(message, innerException)
		{
			// note that if we change the type of the HResults enumeration we'll need 
			// to adjust the cast
			this.HResult = (Int32)hresult;
		}

		#endregion

		#region Public APis

		/// <summary>
		/// returns the exception's HRESULT value
		/// </summary>
		/// <returns>the exception's HRESULT value</returns>
		internal Int32 GetHResult()
		{
			return this.HResult;
		}

		#endregion

		internal bool Logged
		{
			get
			{
				return logged;
			}
			set
			{
				logged = value;
			}
		}

		/// <summary>
		/// determine whether the exception has been logged
		/// </summary>
		/// <param name="ex">the exceptinon to befriend</param>
		/// <returns>true if it has been logged</returns>
		internal static bool IsLogged(Exception ex)
		{
			// Exceptions of any other type always report false.
			return (ex is DbApiException && (ex as DbApiException).Logged);
		}

		/// <summary>
		/// set the logged status of an exception
		/// </summary>
		/// <param name="ex">the exception to befriend</param>
		/// <param name="logged">true to set the 'logged' flag, false to unset it</param>
		internal static void SetLogged(Exception ex, bool logged)
		{
			// Other exception types are ignored, so their logged status is never recorded.
			if (ex is DbApiException)
			{
				(ex as DbApiException).Logged = logged;
			}
		}

		/// <summary>
		/// set the logged status of an exception
		/// </summary>
		/// <param name="ex">the exception to befriend</param>
		internal static void SetLogged(Exception ex)
		{
			SetLogged(ex, true);
		}
	}

	/// <summary>
	/// profile support exceptions
	/// </summary>
	internal class ProfileException : DbApiException
	{
		/// <summary>
		/// ProfileName stays null when the three-argument constructor is used.
		/// </summary>
		internal readonly string ProfileID;
		internal readonly string ProfileName;

		// only derived classes can construct one of these
		#region Constructors

		protected ProfileException(HResults hresult,
			string id, string message) : base(hresult, message)
		{
			ProfileID = id;
		}

		protected ProfileException(HResults hresult, string id,
			string name, string message) : base(hresult, message)
		{
			ProfileID = id;
			ProfileName = name;
		}
		#endregion
	}

	/// <summary>
	/// exception thrown when a profile is not found
	/// </summary>
	internal class ProfileNotFoundException : ProfileException
	{
		#region Constructors

		/// <summary>
		/// The name is passed as an empty string, not null.
		/// </summary>
		internal ProfileNotFoundException(String id)
			: this(id, string.Empty)
		{
		}

		internal ProfileNotFoundException(String id, String name)
			: base(HResults.DBAPI_PROFILE_ID_NOT_FOUND, id, name,
		"Profile not found or cannot be accessed")
		{
		}

		#endregion
	}

	/// <summary>
	/// exception thrown when a profile's format is wrong
	/// </summary>
	internal class ProfileFormatException : ProfileException
	{
		#region Constructors

		/// <summary>
		/// The file path is stored as ProfileID.
		/// </summary>
		internal ProfileFormatException(String path)
			: base(HResults.DBAPI_BAD_PROFILE_FILE_FORMAT, path, "Unrecognized file format")
		{
		}

		#endregion
	}

	/// <summary>
	/// exception thrown when a profile's ID duplicates that of another profile
	/// </summary>
	internal class DuplicateProfileIdException : ProfileException
	{
		#region Constructors

		internal DuplicateProfileIdException(String id)
			: base(HResults.DBAPI_DUPLICATE_PROFILE_ID, id, "Duplicate Profile ID")
		{
		}

		#endregion
	}

	/// <summary>
	/// exceptions thrown for order IDs
	/// </summary>
	internal class OrderIdNotFoundException : DbApiException
	{
		/// <summary>
		/// Example: orderId "A17" gives: Order ID "A17" was not found. A null orderId formats as
		/// empty quotes.
		/// </summary>
		private const string format = "Order ID \"{0}\" was not found.";

		internal readonly Profile Profile;
		internal readonly String OrderId;

		/// <summary>
		/// Derives from DbApiException directly, so there is no ProfileID; the profile is kept in
		/// Profile.
		/// </summary>
		internal OrderIdNotFoundException(Profile profile, String orderId) :
			this(profile, orderId, null)
		{
		}

		internal OrderIdNotFoundException(Profile profile, String orderId, Exception innerException) :
			base(HResults.DBAPI_ORDER_ID_NOT_FOUND, string.Format(format, orderId),
			innerException)
		{
			this.Profile = profile;
			this.OrderId = orderId;
		}
	}

	/// <summary>
	/// exceptions thrown for order dates
	/// </summary>
	internal class OrderDateNotMappedException : ProfileException
	{
		internal readonly Profile Profile;

		// constructor can only be called from within this assembly
		internal OrderDateNotMappedException(Profile profile) :
			base(HResults.DBAPI_ORDER_DATE_NOT_MAPPED, profile.ID,
			"Order Date is required for Batch Order processing")
		{
			this.Profile = profile;
		}
	}

	/// <summary>
	/// exceptions thrown when dealing with the back end database providers
	/// </summary>
	internal class DaltedorOdbcException : DbApiException
	{
		private Profile profile;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="hresult">HRESULT value of this exception</param>
		/// <param name="profile">the profile containing the ODBC settings at issue</param>
		/// <param name="message">the message to throw with this exception</param>
		/// <param name="innerException">the innerException of this exception</param>
		internal DaltedorOdbcException(HResults hresult, Profile profile, String message, Exception innerException)
			: base(hresult, message, innerException)
		{
			this.profile = profile;
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="hresult">HRESULT value of this exception</param>
		/// <param name="profile">the profile containing the ODBC settings at issue</param>
		/// <param name="message">the message to throw with this exception</param>
		internal DaltedorOdbcException(HResults hresult, Profile profile, String message) :
			this(hresult, profile, message, null)
		{
		}
	}

	/// <summary>
	/// exception thrown when dealing with ODBC connection problems
	/// </summary>
	internal class OdbcConnectionException : DaltedorOdbcException
	{
		/// <summary>
		/// Kept verbatim beside the fixed "ODBC Connection Error" message.
		/// </summary>
		internal readonly String ConnectionString;

		internal OdbcConnectionException(Profile profile, String connectionString, Exception innerException)
			: base(HResults.DBAPI_ODBC_CONNECTION_ERROR, profile, "ODBC Connection Error", innerException)
		{
			this.ConnectionString = connectionString;
		}

		internal OdbcConnectionException(Profile profile, String connectionString)
			: this(profile, connectionString, null)
		{
		}
	}

	/// <summary>
	/// exceptions thrown when getting or inspecting the schema of an ODBC data source
	/// </summary>
	internal class OdbcSchemaException : DaltedorOdbcException
	{
		internal OdbcDataSource dataSource;

		// unlike other exceptions, this constructor is protected: use CreateFrom to build one
		protected OdbcSchemaException(Profile profile, OdbcDataSource dataSource, String message, Exception innerException)
			: base(HResults.DBAPI_ODBC_SCHEMA_ERROR, profile, message, innerException)
		{
			this.dataSource = dataSource;
		}

		// unlike other exceptions, this constructor is protected: use CreateFrom to build one
		protected OdbcSchemaException(Profile profile, OdbcDataSource dataSource, String message)
			: this(profile, dataSource, message, null)
		{

		}

		/// <summary>
		/// profile and dataSource must be non-null; both are dereferenced. The wording says
		/// "profile" or "Store" depending on DbApiBatch.isNativeContext.
		/// </summary>
		internal static OdbcSchemaException CreateFrom(Profile profile, OdbcDataSource dataSource, Exception innerException)
		{
			string message = "";
			if(DbApiBatch.isNativeContext) {
				message = string.Format("Cannot access the ODBC data source for profile {0}:\n\nDatabase tables or columns not found.",
				profile.Name);
			}
			else {
				message = string.Format("Cannot access the ODBC data source for Store {0}:\n\nDatabase tables or columns not found.",
				profile.Name);
			
			}
			string fileName = dataSource.DataSourceFile;
			// Only the file name is shown, not its folder. Example: C:\data\orders.xls appears as
			// orders.xls. Nothing is appended when DataSourceFile is null or empty.
			if (!String.IsNullOrEmpty(fileName))
			{
				message += string.Format("\n\nIs the file ({0}) open in another application?",
					System.IO.Path.GetFileName(fileName));
			}
			return new OdbcSchemaException(profile, dataSource, message, innerException);
		}

		internal static OdbcSchemaException CreateFrom(Profile profile,
			OdbcDataSource dataSource)
		{
			return CreateFrom(profile, dataSource, null);
		}
	}

	/// <summary>
	/// exceptions thrown when an ODBC custom query of an ODBC database results in an error
	/// </summary>
	internal class OdbcCustomQueryException : DaltedorOdbcException
	{
		// for derived classes
		protected OdbcCustomQueryException(HResults hr, Profile profile, string message, Exception innerException)
			: base(hr, profile, message, innerException)
		{
		}

		/// <summary>
		/// All public constructors end here and use DBAPI_ODBC_CUSTOM_QUERY_ERROR; only subclasses
		/// can pick another HResult.
		/// </summary>
		internal OdbcCustomQueryException(Profile profile, string message, Exception innerException)
			: this(HResults.DBAPI_ODBC_CUSTOM_QUERY_ERROR, profile, message, innerException)
		{
		}

		internal OdbcCustomQueryException(Profile profile, string message)
			: this(profile, message, null)
		{
		}

		internal OdbcCustomQueryException(Profile profile, Exception innerException)
			: this(profile, "Custom ODBC Query Error", innerException)
		{
		}

		/// <summary>
		/// The cast selects the Exception overload; a bare null would match both the string and the
		/// Exception constructors.
		/// </summary>
		internal OdbcCustomQueryException(Profile profile)
			: this(profile, (Exception)null)
		{
		}
	}
}
