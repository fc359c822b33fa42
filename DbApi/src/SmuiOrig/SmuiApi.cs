/*
 * Wraps the native exports of Smui.dll in static managed methods. Most wrappers make one native
 * call: they convert DbApi enums and Mailpiece values to Int32 on the way in, cast numeric results
 * back, and copy returned string pointers into managed strings with Marshal.PtrToStringAnsi. A few
 * methods add logic of their own. The logging overloads prefix each message and split exceptions
 * into separate lines. Two methods parse delimited lists returned by the DLL, one passes the DLL a
 * buffer it allocates, and the folder helpers build paths under the roaming application data
 * folder. The class holds no mutable state; the two bitness flags are read from the DLL once
 * during static initialization.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using RestSharp;

namespace SmuiOrig
{
    /// <summary>
    /// Static methods for accessing api functions exported by Smui.dll.
    /// </summary>
    [ComVisible(false)]
    public static class SmuiApi
    {
        #region Constants
        /// <summary>
        /// With the desired logging level in place, log any message (useful for warnings, errors, etc.)
        /// </summary>
        private const int ALWAYS_LOG = -1;
        #endregion

        #region DLL exports
        /// <summary>
        /// These declarations use DllImport's default settings, so String parameters without
        /// MarshalAs are sent as ANSI strings and bool results are read as 4-byte Win32 BOOL
        /// values. Exports that return IntPtr hand back native strings, which the wrappers copy
        /// with Marshal.PtrToStringAnsi and never free.
        /// </summary>
        [DllImport("Smui.dll")]
        private static extern Int32 ShipperGetBranding();

        [DllImport("Smui.dll")]
        private static extern void ShipperDisplayHelp(Int32 helpId);

        /// <summary>
        /// Returns a raw status code that LogMessage casts to LogReturnValue; level is either the
        /// caller's level or ALWAYS_LOG.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern Int32 ShipperLogMessage(String msg, Int32 level);

        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetMainHwnd();

        /// <summary>
        /// Returns a pointer to the preprocessed XML text, which PreprocessXml copies into a
        /// managed string.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperPreprocessXml([MarshalAs(UnmanagedType.LPStr)]String fileSpec);

        [DllImport("Smui.dll")]
        public static extern bool ShipperIsConnected();
        
        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetBatchShippingAuthenticator();

        /// <summary>
        /// Writes an ANSI string into a buffer the caller supplies and returns a length;
        /// GetTransferAuthenticator allocates that buffer and checks the length against the
        /// buffer's size.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern Int32 GetTransferAuthFromAltalix(IntPtr ptrAltalixUrl);

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetCustomerID();

        [DllImport("Smui.dll")]
        public static extern void ShipperSetOldAndNewCustomerIDs(Int32 oldCustomerID, Int32 newCustomerID);

        /// <summary>
        /// The capability set comes back as one 64-bit value, which GetAppCaps passes through
        /// unchanged.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern UInt64 ShipperGetAppCaps();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperProfileTypeAppCapEnabled(Int32 profileTypeEnumValue);

        [DllImport("Smui.dll")]
        public static extern bool IsShipperProviderTypeAppCapEnabled(Int32 providerTypeEnumValue);

        [DllImport("Smui.dll")]
        public static extern bool IsShipperEmailNotificationAppCapEnabled();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperBestRateAppCapEnabled();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperCanPrintGPAppCapEnabled();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperCanPrintGPSmartSaverAppCapEnabled();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperCanPrintGPSmartSaverPlusAppCapEnabled();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperCanPrintGPPlusAppCapEnabled();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperCanPrintGPDomesticAppCapEnabled();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperETOEEligible();

        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetClientVersion();

        [DllImport("Smui.dll")]
        public static extern bool IsShipperUSPSReturnsAppCapEnabled();

        /// <summary>
        /// The default value is sent as an ANSI string; the one-argument wrapper passes null for
        /// it, which is marshalled as a null pointer.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetRestrictedDebugRegString([MarshalAs(UnmanagedType.LPStr)]String name, [MarshalAs(UnmanagedType.LPStr)]String default_value);

        [DllImport("Smui.dll")]
        public static extern bool ShipperGetRestrictedDebugRegBool([MarshalAs(UnmanagedType.LPStr)]String name, bool default_value);

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetRestrictedDebugRegInt([MarshalAs(UnmanagedType.LPStr)]String name, Int32 defaultValue);

        [DllImport("Smui.dll")]
        public static extern bool ShipperIsMailpieceLarge(Int32 mailpiece);

        [DllImport("Smui.dll")]
        public static extern bool ShipperIsMailpieceSmall(Int32 mailpiece);

        [DllImport("Smui.dll")]
        public static extern bool ShipperIsMailpieceLegalSize(Int32 mailpiece);

        [DllImport("Smui.dll")]
        public static extern bool ShipperIsMailpieceFlatRate(Int32 mailpiece);

        /// <summary>
        /// Fills both out parameters from one international service number; the wrapper turns them
        /// into a MailClass and a Mailpiece.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern void ShipperInternationalServiceToMailClassMailpiece(Int32 ins, out Int32 mailClass, out Int32 mailpiece);

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetInternationalService(Int32 mailClass, int mailpiece); 

        [DllImport("Smui.dll")]
        public static extern bool ShipperPostbackWarningNag(IntPtr hWndParent);

        [DllImport("Smui.dll")]
        public static extern void ShipperProgressUpdateStatus(IntPtr hWndParent, [MarshalAs(UnmanagedType.LPStr)]String message, Int32 done);

        [DllImport("Smui.dll")]
        public static extern bool ShipperProgressIsCancelRequested(IntPtr hWndParent);

        /// <summary>
        /// progressPtr is passed as a 64-bit integer rather than IntPtr, so it keeps its full width
        /// in both 32-bit and 64-bit processes.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern bool ShipperOrderImportAsyncResults(Boolean bCancelled, Int32 OrderCount, [MarshalAs(UnmanagedType.LPStr)]String xml, Int64 progressPtr);

        [DllImport("Smui.dll")]
        public static extern void ShipperProgressSetTotal(IntPtr hWndProgress, Int32 total);

        /// <summary>
        /// Returns a pointer to a text list that GetEnabledMailpieces splits on commas and spaces.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetEnabledMailpieces(Int32 mailClass);
        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetMailServiceName(Int32 mc, Int32 ff);

        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetCarrierName(Int32 carrier_type);

        /// <summary>
        /// profile_id is sent as ANSI text and dwpController is forwarded unchanged from the
        /// GetProfileShipMethods caller.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetProfileShipMethods([MarshalAs(UnmanagedType.LPStr)] String profile_id, IntPtr dwpController);

        [DllImport("Smui.dll")]
        public static extern bool ShipperIsSpecialRatingRuleAfterJuly2013();
       
        [DllImport("Smui.dll")]
        public static extern bool ShipperIsSpecialRatingRuleAfterJan2016();

        [DllImport("Smui.dll")]
        public static extern bool ShipperGetPrivacyActAutoChecked();

        [DllImport("Smui.dll")]
        public static extern void ShipperSetPrivacyActAutoChecked(Boolean isChecked);
        
        /// <summary>
        /// Country ids are read by index, and ShipperGetCountryIdCount gives the number of entries
        /// to walk.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetCountryIdCount();

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetCountryId(Int32 index);

        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetCountryName(Int32 id);

        [DllImport("Smui.dll")]
        public static extern Boolean ShipperIsValidCountryId(Int32 id);

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetCountryIdUsa();

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetCountryIdNone();

        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetCountryNameUsa();

        /// <summary>
        /// Country and state names go to the DLL as ANSI strings.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern Boolean ShipperIsCountryNameUsa([MarshalAs(UnmanagedType.LPStr)] String countryName);

        [DllImport("Smui.dll")]
        public static extern Boolean ShipperIsUspsRestricted([MarshalAs(UnmanagedType.LPStr)] String stateName);

        [DllImport("Smui.dll")]
        public static extern bool ShipperTimerEnabled();

        [DllImport("Smui.dll")]
        public static extern void ShipperTimerStats();

        /// <summary>
        /// log_option receives a DbApi.Timer.LogOption that TimerEnterScope has cast to Int32.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern void ShipperTimerEnterScope([MarshalAs(UnmanagedType.LPStr)] String title, [MarshalAs(UnmanagedType.LPStr)] String key, Int32 log_option);

        [DllImport("Smui.dll")]
        public static extern void ShipperTimerExitScope();

        [DllImport("Smui.dll")]
        public static extern void ShipperTimerLog([MarshalAs(UnmanagedType.LPStr)] String msg);

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperTimerGetLogLevel();

        [DllImport("Smui.dll")]
        public static extern void ShipperTimerSetLogLevel(Int32 level);

        [DllImport("Smui.dll")]
        public static extern bool ShipperDebugRegistryIsPostbackOptimized();

        [DllImport("Smui.dll")]
        public static extern bool ShipperCanCreateUnlimitedStores();

        [DllImport("Smui.dll")]
        public static extern void ShowAccountUpgradepage();

        [DllImport("Smui.dll")]
        public static extern bool ShipperCanPrintGP();

        [DllImport("Smui.dll")]
        public static extern bool ShipperCanPrintUPS();

        [DllImport("Smui.dll")]
        public static extern bool ShipperCanPrintFedEx();

        [DllImport("Smui.dll")]
        public static extern bool ShipperCanPrintDHL();

        #region Martini Ddtc Code
        /// <summary>
        /// The six exports in this region convert between numeric enum values and their XML names
        /// in both directions; the wrappers below cast the Int32 results to InternationalService,
        /// MailClass or TrackingService.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetIntlServiceXmlNameFromId(Int32 id);

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetIntlServiceIdFromXmlName([MarshalAs(UnmanagedType.LPStr)] String name);

        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetXmlNameFromMailClass(Int32 id);

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetMailClassFromXmlName([MarshalAs(UnmanagedType.LPStr)] String name);

        [DllImport("Smui.dll")]
        public static extern IntPtr ShipperGetXmlNameFromTrackingService(Int32 id);

        [DllImport("Smui.dll")]
        public static extern Int32 ShipperGetTrackingServiceFromXmlName([MarshalAs(UnmanagedType.LPStr)] String name);
        #endregion Martini Ddtc Code

        /// <summary>
        /// Called once each to set Is32BitProcess and Is64BitProcess during static initialization.
        /// </summary>
        [DllImport("Smui.dll")]
        public static extern bool ShipperIs32BitProcess();

        [DllImport("Smui.dll")]
        public static extern bool ShipperIs64BitProcess();
        #endregion

        #region Types
        /// <summary>
        /// The return code uses by SmuiApi.LogMessage(...) when things go wrong with logging.
        /// </summary>
        public enum LogReturnValue
        {
            /// <summary>
            /// Logging was successful.
            /// </summary>
            LoggingSuccess = 0,

            /// <summary>
            /// The shipper log file could not be opened. This could be because of a permissions
            /// error or because the log file is in use by another process (application).
            /// </summary>
            UnableToOpenFile,

            /// <summary>
            /// The shipper is not currently writing anything to the log file.
            /// </summary>
            NotLogging,

            /// <summary>
            /// The shipper log file is not paused.
            /// </summary>
            NotPaused,

            /// <summary>
            /// The shipper log file is already started.
            /// </summary>
            AlreadyStarted,

            /// <summary>
            /// No logging mode specified.
            /// </summary>
            NoLoggingModeSpecified,

            /// <summary>
            /// Too many logging modes specified
            /// </summary>
            TooManyModesSpecified,
        };
        #endregion

        #region Private Methods
        /// <summary>
        /// Get the path to the used IPostage.app data folder with the given folder name. 
        /// </summary>
        /// <param name="folderName">The name of the sub-folder to use.</param>
        /// <returns>The fully qualified path to the given folder under the conventional IPostage.app data folder.</returns>
        private static string GetIPostageAppDataFolder(string folderName)
        {
            // Resolves the current user's roaming application data folder. Nothing here creates
            // folders, so callers get a path string that may not exist on disk yet.
            String appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The product folder name comes from a resource string, so the result is
            // ApplicationData, then that name, then folderName.
            String ipostageFolder = Path.Combine(appDataFolder, DbApi.res.WLS("APPDATA_FOLDER_NAME"));
            // folderName may contain a separator: GetPredefinedShipMethodsPath passes
            // Batch\downloads, which adds two nested levels below the product folder.
            String folder = Path.Combine(ipostageFolder, folderName);

            return folder;
        }

        private static string CustomizeMessage(string msg)
        {
            // Every message this layer sends to the shipper log carries this prefix, so its
            // entries stand apart from those written by native code.
            return "DBAPI: " + msg;
        }
        #endregion

        #region Generic Methods
        public static DbApi.Branding.Type GetBranding()
        {
            // The native Int32 is cast straight to Branding.Type; C# does not check enum casts, so
            // an unknown code becomes an unnamed enum value rather than an error.
            int support = ShipperGetBranding();

            return (DbApi.Branding.Type)support;
        }

        public static void DisplayHelp(DbApi.HelpId helpId)
        {
            ShipperDisplayHelp((Int32)helpId);
        }

        public static SmuiApi.LogReturnValue LogMessage(String msg, Int32 level)
        {
            // The return code is cast without a range check, so codes above TooManyModesSpecified
            // (6) come back as unnamed LogReturnValue values.
            return (LogReturnValue)ShipperLogMessage(CustomizeMessage(msg), level);
        }
        public static SmuiApi.LogReturnValue LogMessage(String msg)
        {
            // Level 0 is the default level for both the string and the exception overloads.
            return LogMessage(msg, 0);
        }

        /// <summary>
        /// Writes the exception's full ToString text, which includes the message and the stack
        /// trace, with one log entry per line.
        /// </summary>
        public static SmuiApi.LogReturnValue LogMessage(Exception ex, Int32 level)
        {
            // Starts as success, so an exception that IsLogged reports as already logged, or one
            // with no text, returns LoggingSuccess without calling the DLL.
            LogReturnValue returnVal = LogReturnValue.LoggingSuccess;

            // Paired with SetLogged below, so an exception object that IsLogged reports as marked
            // is skipped on later calls.
            if (!DbApi.DbApiException.IsLogged(ex))
            {
                string exMessage = string.Empty;
                // A null exception leaves the text empty, so no lines are logged and the result
                // stays LoggingSuccess.
                if (ex != null)
                {
                    exMessage = ex.ToString();
                }

                // Splitting on both CR and LF and dropping empty entries turns Windows line
                // endings into single breaks. For example, a message and one stack frame separated
                // by CR LF give two lines, not three, and each is logged with its own prefix.
                string[] lines = exMessage.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in lines)
                {
                    returnVal = LogMessage(line, level);
                    // The first failing line ends the loop and its code becomes the result; the
                    // remaining lines are not written.
                    if (returnVal != LogReturnValue.LoggingSuccess)
                    {
                        break;
                    }
                }
                // Runs even when a line failed, so an exception that was only partly written is
                // still marked and will not be written again by a later call.
                DbApi.DbApiException.SetLogged(ex);
            }

            return returnVal;
        }

        public static SmuiApi.LogReturnValue LogMessage(Exception ex)
        {
            return LogMessage(ex, 0);
        }

        /// <summary>
        /// Always log the given message to the Shipper's current log file.
        /// 
        /// This method can be used to log warning or error messages that will always be placed into the log
        /// file being used at the time. This will not override the Shipper's existing log level setting nor
        /// does it require the shipper to already be logging in any way (in the case where you wish to log
        /// something to the log file without logging a lot of unnecessary data to the log file).
        /// </summary>
        /// <param name="msg">The message to be added to the Shipper's log file.</param>
        /// <returns>The defined return code for this method.</returns>        
        public static SmuiApi.LogReturnValue AlwaysLogMessage(String msg)
        {
            // ALWAYS_LOG (-1) is sent in place of a normal level number.
            return LogMessage(msg, SmuiApi.ALWAYS_LOG);
        }

        /// <summary>
        /// Always log the given Exception to the Shipper's current log file.
        /// </summary>
        /// <param name="ex">The exception to be added to the Shipper's log file.</param>
        /// <returns>An appropriate return code depending on whether all lines of the exception were written to the shipper log.</returns>
        public static SmuiApi.LogReturnValue AlwaysLogMessage(Exception ex)
        {
            // Each line of the exception is sent at ALWAYS_LOG, with the same already-logged check
            // and stop-on-failure rule as LogMessage(Exception, Int32).
            return LogMessage(ex, SmuiApi.ALWAYS_LOG);
        }

        /// <summary>
        /// Gets the main shipper window HWND as an IntPtr type.
        /// </summary>
        /// <returns>The main shipper window handle.</returns>
        public static IntPtr GetMainHwnd()
        {
            return ShipperGetMainHwnd();
        }

        /// <summary>
        /// Returns a path string to the Profiles folder
        /// </summary>
        public static string GetProfilesFolder()
        {
            return GetIPostageAppDataFolder(@"Profiles");
        }
        
        /// <summary>
        /// Returns a path string to the Favorites folder
        /// </summary>
        public static string GetFavoritesFolder()
        {                       
            return GetIPostageAppDataFolder(@"Favorites");
        }

        /// <summary>
        /// Returns a path string to the Transforms folder
        /// </summary>
        public static string GetTransformsFolder()
        {
            return GetIPostageAppDataFolder(@"Transforms");
        }

        /// <summary>
        /// Returns a path string to the Predefined Ship Methods XML file
        /// </summary>
        public static string GetPredefinedShipMethodsPath()
        {
            // Builds the path ApplicationData, product folder, Batch, downloads,
            // PredefinedShipMethods.xml; like the folder helpers, it does not check that the file
            // exists.
            return Path.Combine(GetIPostageAppDataFolder(@"Batch\downloads"),
                "PredefinedShipMethods.xml");
        }

        /// <summary>
        /// Preprocess the supplied IPostageStore.xml doc and return the resultant XML string
        /// </summary>
        /// <param name="doc">An XmlDocument that represents an IPostageStore.xml document. Entities referenced within the doc will bee unconditionally replaced with the corresponding "preprocessed" Shipper XML.</param>
        /// <returns>The preprocessed xml string.</returns>
        public static string PreprocessXml(XmlDocument doc)
        {
            // The document's InnerXml goes to the DLL as an ANSI string, and the returned pointer
            // is copied as ANSI into a new managed string; a null pointer gives null.
            string xml = Marshal.PtrToStringAnsi(SmuiApi.ShipperPreprocessXml(doc.InnerXml));
            return xml;

            // we don't need to free the memory because the DLL is the one who allocated it!
        }

        /// <summary>
        /// Preprocess the supplied IPostageStore.xml file and return the resultant XML string
        /// </summary>
        /// <param name="fileSpec">The full file path to an IPostageStore.xml document.</param>
        /// <returns>The preprocessed xml string.</returns>
        public static string PreprocessXmlFile(string fileSpec)
        {
            XmlDocument doc = new XmlDocument();
            // Load throws on a missing file or malformed XML; nothing here catches that, so the
            // exception reaches the caller.
            doc.Load(fileSpec);
            
            string xml = PreprocessXml(doc);
            return xml;
        }
        #endregion

        #region Query Methods
        public static Boolean IsConnected()
        {
            return SmuiApi.ShipperIsConnected();
        }
        
        public static string GetBatchShippingAuthenticator()
        {
            // A null pointer from the DLL becomes a null string here, not an empty one.
            return Marshal.PtrToStringAnsi(SmuiApi.ShipperGetBatchShippingAuthenticator());
        }

        /// <summary>
        /// Gets a string from the DLL through a 3000-byte unmanaged buffer that this method both
        /// allocates and frees.
        /// </summary>
        public static string GetTransferAuthenticator()
        {
            // The result stays empty on every failure path: an oversized reported length or an
            // exception.
            String authenticator = string.Empty;
            try
            {
                Int32 maxLen = 3000;	// The caller is responsible for deleting this pointer when done with it.

                // AllocHGlobal returns memory that is not zeroed, so the text read below is
                // whatever the DLL wrote into it.
                IntPtr buffer = Marshal.AllocHGlobal(maxLen);
                Int32 len = SmuiApi.GetTransferAuthFromAltalix(buffer);
                // Only a reported length of 3000 or less is treated as usable. A reported length
                // of 3200, for example, frees the buffer, logs the message and returns an empty
                // string.
                if (len > maxLen)
                {
                    SmuiApi.LogMessage("GetTransferAuthFromAltalix exceeded buffer size");
                    Marshal.FreeHGlobal(buffer);
                    return authenticator;			// we didn't retrieve the string, return an empty one
                }

                // Copies ANSI text up to the first zero byte; len is used only for the size check
                // above.
                authenticator = Marshal.PtrToStringAnsi(buffer);
                Marshal.FreeHGlobal(buffer);
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, and the result stays empty.
                SmuiApi.LogMessage(ex);
            }

            return authenticator;
        }

        public static Int32 GetCustomerID()
        {
            return SmuiApi.ShipperGetCustomerID();
        }

        public static void SetOldAndNewCustomerIDs(Int32 oldCustomerID, Int32 newCustomerID)
        {
            SmuiApi.ShipperSetOldAndNewCustomerIDs(oldCustomerID, newCustomerID);
        }

        public static UInt64 GetAppCaps()
        {
            return SmuiApi.ShipperGetAppCaps();
        }

        public static bool IsProfileAppCapEnabled(DbApi.ProfileType type)
        {
            // The enum is passed as its underlying number, so DbApi.ProfileType and the DLL must
            // use the same numbering.
            return SmuiApi.IsShipperProfileTypeAppCapEnabled((Int32)type);
        }
        public static bool IsProviderAppCapEnabled(DbApi.ProviderType type)
        {
            return SmuiApi.IsShipperProviderTypeAppCapEnabled((Int32)type);
        }

        public static bool IsEmailNotificationAppCapEnabled()
        {
            return SmuiApi.IsShipperEmailNotificationAppCapEnabled();
        }

        public static bool IsBestRateAppCapEnabled()
        {
            return SmuiApi.IsShipperBestRateAppCapEnabled();
        }

        public static bool CanPrintGPAppCapEnabled()
        {
            return SmuiApi.IsShipperCanPrintGPAppCapEnabled();
        }

        public static bool CanPrintGPSmartSaverAppCapEnabled()
        {
            return SmuiApi.IsShipperCanPrintGPSmartSaverAppCapEnabled();
        }

        public static bool CanPrintGPSmartSaverPlusAppCapEnabled()
        {
            return SmuiApi.IsShipperCanPrintGPSmartSaverPlusAppCapEnabled();
        }

        public static bool CanPrintGPPlusAppCapEnabled()
        {
            return SmuiApi.IsShipperCanPrintGPPlusAppCapEnabled();
        }

        public static bool CanPrintGPDomesticAppCapEnabled()
        {
            return SmuiApi.IsShipperCanPrintGPDomesticAppCapEnabled();
        }

        public static bool IsETOEEligible()
        {
            return SmuiApi.IsShipperETOEEligible();
        }

        public static string GetClientVersion()
        {
            string clientVersion = Marshal.PtrToStringAnsi(SmuiApi.ShipperGetClientVersion());
            
            return clientVersion;
        }

        public static bool IsUSPSReturnsAppCapEnabled()
        {
            return SmuiApi.IsShipperUSPSReturnsAppCapEnabled();
        }

        public static string GetRestrictedDebugRegString(string name, string default_value)
        {
            return Marshal.PtrToStringAnsi(SmuiApi.ShipperGetRestrictedDebugRegString(name, default_value));
        }

        public static string GetRestrictedDebugRegString(string name)
        {
            // The one-argument overloads of the debug registry readers supply null, false and 0 as
            // their defaults.
            return Marshal.PtrToStringAnsi(SmuiApi.ShipperGetRestrictedDebugRegString(name, null));
        }

        public static bool GetRestrictedDebugRegBool(string name, bool default_value)
        {
            return SmuiApi.ShipperGetRestrictedDebugRegBool(name, default_value);
        }

        public static bool GetRestrictedDebugRegBool(string name)
        {
            return SmuiApi.ShipperGetRestrictedDebugRegBool(name, false);
        }

        /// <summary>
        /// Internal, unlike the string and bool readers, so this reader is reachable only from
        /// within this assembly.
        /// </summary>
        internal static Int32 GetRestrictedDebugRegInt(string name, Int32 defaultValue)
        {
            return SmuiApi.ShipperGetRestrictedDebugRegInt(name, defaultValue);
        }

        internal static Int32 GetRestrictedDebugRegInt(string name)
        {
            return SmuiApi.ShipperGetRestrictedDebugRegInt(name, 0);
        }
        #endregion

        #region SWICH / API Methods 

        internal static bool IsMailpieceLarge(DbApi.Mailpiece formFactor)
        {
            // Only the Mailpiece's EnumValue number goes to the DLL.
            return SmuiApi.ShipperIsMailpieceLarge(formFactor.EnumValue);
        }
        internal static bool IsMailpieceSmall(DbApi.Mailpiece formFactor)
        {
            return SmuiApi.ShipperIsMailpieceSmall(formFactor.EnumValue);
        }
        internal static bool IsMailpieceLegalSize(DbApi.Mailpiece formFactor)
        {
            return SmuiApi.ShipperIsMailpieceLegalSize(formFactor.EnumValue);
        }
        internal static bool IsMailpieceFlatRate(DbApi.Mailpiece formFactor)
        {
            return SmuiApi.ShipperIsMailpieceFlatRate(formFactor.EnumValue);
        }

        internal static void InternationalServiceToMailClassMailpiece(DbApi.InternationalService ins, out DbApi.MailClass mailClass, out DbApi.Mailpiece mailpiece)
        {
            Int32 mc, mp;

            // The out parameters receive raw numbers. The mail class is then cast without a check,
            // and the mailpiece is built through the Mailpiece constructor.
            SmuiApi.ShipperInternationalServiceToMailClassMailpiece((Int32)ins, out mc, out mp);

            mailClass = (DbApi.MailClass)mc;
            mailpiece = new DbApi.Mailpiece(mp);
        }

        internal static DbApi.InternationalService GetInternationalService(DbApi.MailClass mc, DbApi.Mailpiece ff)
        {
            Int32 val;

            val = SmuiApi.ShipperGetInternationalService((Int32)mc, ff.EnumValue);

            return (DbApi.InternationalService)val;
        }

        internal static bool PostbackWarningNag(IntPtr hWndParent)
        {
            return SmuiApi.ShipperPostbackWarningNag(hWndParent);
        }
        internal static void ProgressUpdateStatus(IntPtr hWndProgress, String message, Int32 done){
            SmuiApi.ShipperProgressUpdateStatus(hWndProgress, message, done);
        }

        internal static void SetOrderImportAsyncResults(Boolean bCancelled, Int32 OrderCount, String xml, Int64 progressPtr)
        {
            // The native bool result is not returned to callers.
            SmuiApi.ShipperOrderImportAsyncResults(bCancelled, OrderCount, xml, progressPtr);
        }
        internal static Boolean ProgressIsCancelRequested(IntPtr ownerHandle)
        {
            return SmuiApi.ShipperProgressIsCancelRequested(ownerHandle);
        }
        internal static void ProgressSetTotal(IntPtr hWndProgress, Int32 total)
        {            
            SmuiApi.ShipperProgressSetTotal(hWndProgress, total);
        }
        internal static DbApi.Mailpiece[] GetEnabledMailpieces(DbApi.MailClass mailClass)
        {
            List<DbApi.Mailpiece> mailpieces = new List<DbApi.Mailpiece>();

            // A null pointer becomes a null string, and the IsNullOrEmpty check then gives an
            // empty array.
            String response = Marshal.PtrToStringAnsi(SmuiApi.ShipperGetEnabledMailpieces((Int32)mailClass));
            if (!String.IsNullOrEmpty(response))
            {
                // Splitting on commas and spaces and dropping empty entries accepts "1,2", "1 2"
                // and "1, 2" alike.
                String[] values = response.Split(new
				Char[] { ',', ' ' }
            , StringSplitOptions.RemoveEmptyEntries);
                int intValue;
                foreach (String value in values)
                {
                    // Tokens that are not whole Int32 numbers are skipped, so "3, x, 7" gives
                    // mailpieces 3 and 7; order and duplicates are kept.
                    if (Int32.TryParse(value, out intValue))
                    {
                        mailpieces.Add(new DbApi.Mailpiece(intValue));
                    }
                }
            }

            return mailpieces.ToArray();
        }
        internal static String GetMailServiceName(DbApi.MailClass mc, DbApi.Mailpiece ff)
        {
            return Marshal.PtrToStringAnsi(SmuiApi.ShipperGetMailServiceName((Int32)mc, ff.EnumValue));
        }
        internal static String GetCarrierName(DbApi.CarrierType type)
        {
            return Marshal.PtrToStringAnsi(SmuiApi.ShipperGetCarrierName((Int32)type));
        }
        internal static String[] GetProfileShipMethods(String profileId, IntPtr dwpController)
        {
            List<String> methods = new List<string>();

            // returns a string of comma-separated values
            String response = Marshal.PtrToStringAnsi(SmuiApi.ShipperGetProfileShipMethods(profileId, dwpController));
            if (!String.IsNullOrEmpty(response)){
                // Quote marks count as separators, so a response of "Ground","Express" gives two
                // entries without the quotes. Order is kept, and a null or empty response gives an
                // empty array.
                String[] values = response.Split(new
				Char[] { '"', ',' }
            , StringSplitOptions.RemoveEmptyEntries);
                methods.AddRange(values);
            }
            return methods.ToArray();
        }

        internal static bool IsSpecialRatingRuleAfterJuly2013()
        {
            return SmuiApi.ShipperIsSpecialRatingRuleAfterJuly2013();
        }
        internal static bool IsSpecialRatingRuleAfterJan2016()
        {
            return SmuiApi.ShipperIsSpecialRatingRuleAfterJan2016();
        }
        internal static bool GetPrivacyActAutoChecked()
        {
            return SmuiApi.ShipperGetPrivacyActAutoChecked();
        }

        internal static void SetPrivacyActAutoChecked(bool isChecked)
        {
            SmuiApi.ShipperSetPrivacyActAutoChecked(isChecked);
        }
        
        internal static int GetCountryIdCount()
        {
            return SmuiApi.ShipperGetCountryIdCount();
        }

        internal static int GetCountryId(int index)
        {
            return SmuiApi.ShipperGetCountryId(index);
        }

        internal static string GetCountryName(int id)
        {
            return Marshal.PtrToStringAnsi(SmuiApi.ShipperGetCountryName(id));
        }

        internal static bool IsValidCountryId(int id)
        {
            return SmuiApi.ShipperIsValidCountryId(id);
        }

        internal static int GetCountryIdUsa()
        {
            return SmuiApi.ShipperGetCountryIdUsa();
        }

        internal static int GetCountryIdNone()
        {
            return SmuiApi.ShipperGetCountryIdNone();
        }

        internal static string GetCountryNameUsa()
        {
            return Marshal.PtrToStringAnsi(SmuiApi.ShipperGetCountryNameUsa());
        }
        internal static bool IsCountryNameUsa(String countryName)
        {
            return SmuiApi.ShipperIsCountryNameUsa(countryName);
        }

        internal static bool IsUspsRestricted(String stateName)
        {
            return SmuiApi.ShipperIsUspsRestricted(stateName);
        }

        /// <summary>
        /// Starts a program, document or other target through Process.Start and returns its
        /// Process; failures are logged rather than thrown.
        /// </summary>
        internal static Process LaunchWindowsProcess(String fileName, String arguments)
        {
            // Returns null when fileName is null or empty, when starting throws (the exception is
            // logged), or when Process.Start itself returns null.
            Process p = null;
            try
            {
                if (!String.IsNullOrEmpty(fileName))
                {
                    // With no arguments the one-argument Process.Start is used, so an empty
                    // arguments string is treated the same as null.
                    if (String.IsNullOrEmpty(arguments))
                    {
                        p = Process.Start(fileName);
                    }
                    else
                    {
                        p = Process.Start(fileName, arguments);
                    }
                }
            }
            catch (Exception ex)
            {
                SmuiApi.LogMessage(ex);
            }

            return p;
        }
        internal static Process LaunchWindowsProcess(String fileName)
        {
            return LaunchWindowsProcess(fileName, null);
        }
        internal static Process LaunchRntUrl(String url)
        {
            // The URL is passed as the file name with no arguments, so it goes through the same
            // Process.Start call and error logging.
            return LaunchWindowsProcess(url);
        }
        #region SWICH / API Methods - Timing

        /// <summary>
        /// Readonly values describing the process bitness, read once at initialization.
        /// </summary>
        internal static readonly bool Is32BitProcess = ShipperIs32BitProcess(); 
        /// <summary>
        /// Both bitness flags are static readonly fields set by the type's static initializer, so
        /// the DLL is queried once and later reads return the stored values.
        /// </summary>
        internal static readonly bool Is64BitProcess = ShipperIs64BitProcess();

        internal static bool TimerEnabled
        {
            // Unlike the bitness flags, this property asks the DLL on every read, so a change on
            // the native side shows up at once.
            get { return ShipperTimerEnabled(); }
        }
        internal static void TimerStats()
        {
            ShipperTimerStats();
        }
        internal static void TimerEnterScope(String title, String key, DbApi.Timer.LogOption logOption)
        {
            // The LogOption enum is passed as its underlying number.
            ShipperTimerEnterScope(title, key, (Int32)logOption);
        }
        internal static void TimerExitScope()
        {
            ShipperTimerExitScope();
        }
        internal static void TimerLog(String msg)
        {
            ShipperTimerLog(msg);
        }
        /// <summary>
        /// The getter and setter both go straight to the DLL; nothing is cached on the managed
        /// side.
        /// </summary>
        internal static Int32 TimerLogLevel
        {
            get
            {
                return ShipperTimerGetLogLevel();
            }

            set
            {
                ShipperTimerSetLogLevel(value);
            }
        }
        #endregion SWICH / API Methods - Timing

        #region SWICH / API Methods - Debug Registry

        internal static bool DebugRegistryIsPostbackOptimized()
        {
            return ShipperDebugRegistryIsPostbackOptimized();
        }
        #endregion SWICH / API Methods - Debug Registry

        #region SWICH / API Methods - extracted from Desktop code

        internal static bool CanCreateUnlimitedStores()
        {
            return ShipperCanCreateUnlimitedStores();
        }

        internal static void ShipperShowAccountUpgradepage()
        {
            ShowAccountUpgradepage();
        }

        internal static bool CanPrintGP()
        {
            return ShipperCanPrintGP();
        }

        internal static bool CanPrintUPS()
        {
            return ShipperCanPrintUPS();
        }

        internal static bool CanPrintFedex()
        {
            return ShipperCanPrintFedEx();
        }

        internal static bool CanPrintDHL()
        {
            return ShipperCanPrintDHL();
        }

        internal static bool CanPrintUSPS()
        {
            // USPS printing is reported as available without asking the DLL, unlike the UPS, FedEx
            // and DHL checks above.
            return true;
        }

        internal static String GetIntlServiceNameFromId(DbApi.InternationalService id)
        {
            // A null pointer from the DLL comes back as a null string.
            return Marshal.PtrToStringAnsi(ShipperGetIntlServiceXmlNameFromId((Int32)id));
        }

        internal static DbApi.InternationalService GetIntlServiceIdFromXmlName(String name)
        {
            // The Int32 from the DLL is cast without a check, so an unrecognized name gives
            // whatever number the DLL returns for it.
            return (DbApi.InternationalService)ShipperGetIntlServiceIdFromXmlName(name);
        }

        internal static String GetXmlNameFromMailClass(DbApi.MailClass mc)
        {
            return Marshal.PtrToStringAnsi(ShipperGetXmlNameFromMailClass((Int32)mc));
        }

        internal static DbApi.MailClass GetMailClassFromXmlName(String name)
        {
            return (DbApi.MailClass)ShipperGetMailClassFromXmlName(name);
        }

        internal static String GetXmlNameFromTrackingService(DbApi.TrackingService ts)
        {
            return Marshal.PtrToStringAnsi(ShipperGetXmlNameFromTrackingService((Int32)ts));
        }

        internal static DbApi.TrackingService GetTrackingServiceFromXmlName(String name)
        {
            return (DbApi.TrackingService)ShipperGetTrackingServiceFromXmlName(name);
        }

        #endregion
    }
    #endregion
}
