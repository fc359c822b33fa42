namespace SmuiAlias
{
	using System.IO;
	using Microsoft.Win32;
	using DbApi;
	using System.Xml;
	using System;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using System.Diagnostics;

	/// <summary>
	/// Summary description for SmuiApi.
	/// </summary>
	public class SmuiApi
	{
		/// <summary>
		/// Level value that LogMessage routes to LogError.
		/// </summary>
		private const int ALWAYS_LOG = -1;

		#region public enums and constants

		/// <summary>
		/// SmuiApi.LogMessage returns this type.
		/// LoggingSuccess is the only value that signals success.
		/// </summary>
		public enum LogReturnValue
		{
			LoggingSuccess = 0,
			UnableToOpenFile = 1,
			NotLogging = 2,
			NotPaused = 3,
			AlreadyStarted = 4,
			NoLoggingModeSpecified = 5,
			TooManyModesSpecified = 6
		}

		#endregion

		#region public methods

		/// <summary>
		/// Determines which branding should be displayed for this installation.
		/// </summary>
		/// <returns></returns>
		public static DbApi.Branding.Type GetBranding()
		{
			// Always Unspecified, whatever the installation.
			return DbApi.Branding.Type.Unspecified;
		}

		public static void DisplayHelp(HelpId helpId)
		{
			DbApiBatch.ServiceContainerObj.LaunchHelp(helpId);
		}

		/// <summary>
		/// Places a boilerplate DBAPI prefix at the start of the input msg.
		/// </summary>
		/// <param name="msg">Unprefixed string.</param>
		/// <returns>Prefixed string.</returns>
		private static string CustomizeMessage(string msg)
		{
			const string prefix = "DBAPI: ";
			return prefix + msg;
		}

		/// <summary>
		/// Level 0 logs as info, 1 as warning and ALWAYS_LOG (-1) as error; any other level logs
		/// nothing. The result is always LoggingSuccess.
		/// </summary>
		public static LogReturnValue LogMessage(string msg, int level)
		{
			switch (level)
			{
				case 0: // Equivalent to LogInfoMessage
					DbApiBatch.ServiceContainerObj.LogUtility.LogInfo(msg);
					break;
				case ALWAYS_LOG: // Equivalent to source LogAlwaysMessage
					DbApiBatch.ServiceContainerObj.LogUtility.LogError(msg);
					break;
				case 1:
					DbApiBatch.ServiceContainerObj.LogUtility.LogWarn(msg);
					break;
			}

			return LogReturnValue.LoggingSuccess;
		}

		/// <summary>
		/// Adds a message to the API log, with a default 'info' logging level.
		/// </summary>
		/// <param name="msg">Message to add to the log.</param>
		/// <returns>LoggingSuccess if successful.</returns>
		public static LogReturnValue LogMessage(string msg)
		{
			// Plain messages default to info level, while exceptions default to warning.
			return LogMessage(msg, 0);
		}

		/// <summary>
		/// Adds a DbApi API exception message to the API log with a specified logging level.
		/// </summary>
		/// <param name="ex">DbApiException to log</param>
		/// <param name="level">Logging level</param>
		/// <returns>LoggingSuccess if successful.</returns>
		public static LogReturnValue LogMessage(Exception ex, int level)
		{
			// Each line of the exception text becomes its own entry at the same level. CR and LF
			// both split and blank lines are dropped, so "a\r\n\r\nb" logs "a" and "b". SetLogged
			// runs after the lines are written, so a later call with the same exception, for
			// example from an outer handler, writes nothing.
			LogReturnValue lrv = LogReturnValue.LoggingSuccess;

			// Avoid logging the same exception multiple times.
			// This can happen, for example, when DbApiException are nested.
			if (!DbApiException.IsLogged(ex))
			{
				// Split the exception into a list of strings, one per line, then add them to the log.
				string[] lines = (ex != null ? ex.ToString() : string.Empty).Split(new char[] {'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);
				foreach (string line in lines)
				{
					lrv = LogMessage(line, level);
					if (LogReturnValue.LoggingSuccess != lrv) break;
				}

				// Mark the exception as having been logged.
				DbApiException.SetLogged(ex);
			}

			return lrv;
		}

		/// <summary>
		/// Adds a DbApi API exception message to the API log with a default 'warning' logging level.
		/// </summary>
		/// <param name="ex">DbApiException to log</param>
		/// <returns>LoggingSuccess if successful.</returns>
		public static LogReturnValue LogMessage(Exception ex)
		{
			return LogMessage(ex, 1);
		}

		/// <summary>
		/// Adds a message to the log with the 'always log' level.
		/// </summary>
		/// <param name="msg">The message</param>
		/// <returns>Success or failure</returns>
		public static LogReturnValue AlwaysLogMessage(string msg)
		{
			return LogMessage(msg, ALWAYS_LOG);
		}

		/// <summary>
		/// Adds a DbApi API exception message to the API log with a 'always log' level.
		/// </summary>
		/// <param name="ex">The exception.</param>
		/// <returns>LoggingSuccess if successful.</returns>
		public static LogReturnValue AlwaysLogMessage(Exception ex)
		{
			return LogMessage(ex, ALWAYS_LOG);
		}

		/// <summary>
		/// Returns the hwnd of the host's main window.
		/// </summary>
		/// <returns>Always IntPtr.Zero.</returns>
		public static IntPtr GetMainHwnd()
		{
			return IntPtr.Zero;
		}
		#endregion

		#region remaining methods
		/// <summary>
		/// Get the name of the folder where profiles will be stored.
		/// </summary>
		/// <returns></returns>
		public static string GetProfilesFolder()
		{
			return GetIPostageAppDataFolder("Profiles");
		}

		public static string GetFavoritesFolder()
		{
			return GetIPostageAppDataFolder("Favorites");
		}

		public static string GetTransformsFolder()
		{
			return GetIPostageAppDataFolder("Transforms");
		}

		public static string GetPredefinedShipMethodsPath()
		{
			// The folder name contains a separator, so the file sits two levels down:
			// ...\App\Batch\downloads\PredefinedShipMethods.xml.
			return Path.Combine(GetIPostageAppDataFolder("Batch\\downloads"), "PredefinedShipMethods.xml");
		}

		public static string PreprocessXml(XmlDocument doc)
		{
			// Returns the document's InnerXml unchanged.
			string retVal = doc.InnerXml;

			return retVal;
		}

		public static string PreprocessXmlFile(string fileSpec)
		{
			XmlDocument doc = new XmlDocument();
			// Load throws for a missing file or malformed XML; nothing here catches it.
			doc.Load(fileSpec);
			string retVal = SmuiApi.PreprocessXml(doc);
			return retVal;
		}

		public static bool IsConnected()
		{
			return true;
		}

		public static string GetBatchShippingAuthenticator()
		{
			return "";
		}

		public static int GetCustomerID()
		{
			return -1;
		}

		public static string GetCustomerUName()
		{
			return DbApiBatch.ServiceContainerObj.ConfigUtility.GetUserName();
		}

		public static void SetOldAndNewCustomerIDs(int oldCustomerID, int newCustomerID)
		{
		}

		/// <summary>
		/// No capability bits are reported, yet the capability checks below all return true; the
		/// two are not linked.
		/// </summary>
		public static ulong GetAppCaps()
		{
			return 0;
		}

		public static bool IsProfileAppCapEnabled(ProfileType type)
		{
			return true;
		}

		public static bool IsProviderAppCapEnabled(ProviderType type)
		{
			return true;
		}

		public static bool IsEmailNotificationAppCapEnabled()
		{
			return true;
		}

		public static bool IsBestRateAppCapEnabled()
		{
			return true;
		}

		public static bool CanPrintGPAppCapEnabled()
		{
			return true;
		}

		public static bool CanPrintGPSmartSaverAppCapEnabled()
		{
			return true;
		}

		public static string GetRestrictedDebugRegString(string name)
		{
			return "";
		}

		public static bool GetRestrictedDebugRegBool(string name)
		{
			return true;
		}

		/// <summary>
		/// defaultValue is ignored; the result is always -1.
		/// </summary>
		internal static int GetRestrictedDebugRegInt(string name, int defaultValue)
		{
			return -1;
		}
		#endregion

		#region private methods

		/// <summary>
		/// Only builds the path; the folder is neither created nor checked here. The app name from
		/// ConfigUtility sits between ApplicationData and folderName.
		/// </summary>
		private static string GetIPostageAppDataFolder(string folderName)
		{
			// "C:\Documents and Settings\<user>\Application Data"
			string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			// To be app-code neutral, DbApi should not create and/or manipulate application
			// specific data folders.
			string prefixedPath = Path.Combine(appDataFolder, DbApiBatch.ServiceContainerObj.ConfigUtility.GetAppName());
			string fullPath = Path.Combine(prefixedPath, folderName);

			return fullPath;
		}

		#endregion private methods

		internal static bool IsMailpieceLarge(DbApi.Mailpiece formFactor)
		{
			return true;
		}

		internal static bool IsMailpieceSmall(DbApi.Mailpiece formFactor)
		{
			return true;
		}

		internal static bool IsMailpieceLegalSize(DbApi.Mailpiece formFactor)
		{
			return true;
		}

		internal static bool IsMailpieceFlatRate(DbApi.Mailpiece formFactor)
		{
			return true;
		}
		
		internal static void InternationalServiceToMailClassMailpiece(
			DbApi.InternationalService ins,
			out DbApi.MailClass mailClass,
			out DbApi.Mailpiece mailpiece)
		{
			// ins is ignored: the outputs are always mail class 0 and a Mailpiece built from 0.
			int mc = 0;
			int ff = 0;
			mailClass = (MailClass) mc;
			mailpiece = new Mailpiece(ff);
		}
		
		internal static InternationalService GetInternationalService(DbApi.MailClass mc, DbApi.Mailpiece ff)
		{
			return DbApi.InternationalService.service_intl_unknown;
		}

		internal static bool PostbackWarningNag(IntPtr hWndParent)
		{
			return true;
		}

		internal static void ProgressUpdateStatus(IntPtr hWndProgress, string message, int done)
		{
		}

		internal static bool ProgressIsCancelRequested(IntPtr ownerHandle)
		{
			return false;
		}

		internal static void ProgressSetTotal(IntPtr hWndProgress, int total)
		{
		}
		internal static Mailpiece[] GetEnabledMailpieces(MailClass mailClass)
		{
			// Returns an empty array rather than null.
			List<Mailpiece> l = new List<Mailpiece>();
			return l.ToArray();
		}

		internal static string GetMailServiceName(MailClass mc, Mailpiece ff)
		{
			return "";
		}

		internal static string[] GetProfileShipMethods(string profileId, IntPtr dwpController)
		{
			return ((new List<string>()).ToArray());
		}

		/// <summary>
		/// Whether the rating rules that apply after July 1st 2013 are in effect.
		/// </summary>
		/// <returns>True if the new rating rule should apply.</returns>
		internal static bool IsSpecialRatingRuleAfterJuly2013()
		{
			return true;
		}

		/// <summary>
		/// Whether the rating rules that apply after January 1st 2016 are in effect.
		/// </summary>
		/// <returns>True if the new rating rule should apply.</returns>
		internal static bool IsSpecialRatingRuleAfterJan2016()
		{
			return true;
		}

		/// <summary>
		/// Whether the Privacy Act checkbox autocheck behavior is on.
		/// </summary>
		/// <returns>True if enabled, false otherwise.</returns>
		internal static bool GetPrivacyActAutoChecked()
		{
			return true;
		}

		internal static void SetPrivacyActAutoChecked(bool isChecked)
		{
		}
		
		internal static int GetCountryIdCount()
		{
			return -1;
		}

		internal static int GetCountryId(int index)
		{
			return -1;
		}

		internal static string GetCountryName(int id)
		{
			return "";
		}

		internal static bool IsValidCountryId(int id)
		{
			return true;
		}

		internal static int GetCountryIdUsa()
		{
			return -1;
		}

		internal static int GetCountryIdNone()
		{
			return -1;
		}

		internal static string GetCountryNameUsa()
		{
			return "";
		}

		internal static bool IsCountryNameUsa(string countryName)
		{
			return true;
		}

		internal static bool IsUspsRestricted(string stateName)
		{
			return true;
		}

		internal static Process LaunchWindowsProcess(string fileName, string arguments)
		{
			// Returns null when fileName is null or empty, when starting fails (the exception is
			// logged at warning level), or when Process.Start reports that no new process was
			// started. Callers must handle null.
			Process proc = null;
			try
			{
				if (!string.IsNullOrEmpty(fileName))
				{
					if (string.IsNullOrEmpty(arguments))
					{
						proc = Process.Start(fileName);
					}
					else
					{
						proc = Process.Start(fileName, arguments);
					}
				}
			}
			catch (Exception ex)
			{
				LogMessage(ex);
			}

			return proc;
		}
		
		internal static Process LaunchWindowsProcess(string fileName)
		{
			return LaunchWindowsProcess(fileName, null);
		}

		internal static Process LaunchRntUrl(string url)
		{
			// The URL is passed as the file name, so the shell opens it with its registered
			// handler.
			return LaunchWindowsProcess(url);
		}

		internal static bool TimerEnabled
		{
			get { return true; }
		}

		internal static void TimerStats()
		{
		}

		internal static void TimerEnterScope(string title, string key, Timer.LogOption logOption)
		{
		}

		internal static void TimerExitScope()
		{
		}

		internal static void TimerLog(string msg)
		{
		}

		internal static int TimerLogLevel
		{
			get { return 1;}
			// The setter discards the value; reads always give 1.
			set {}
		}

		internal static bool DebugRegistryIsPostbackOptimized()
		{
			return true;
		}

		internal static bool CanCreateUnlimitedStores()
		{
			return true;
		}

		internal static void ShipperShowAccountUpgradepage()
		{
		}
	}
}
