/*
 * Lets a native host reach batch-shipping profiles, order import, order postback and a set of
 * modal dialogs through one COM-visible class. Nearly every public method opens a CallLogger
 * scope, resolves the profile id through GetProfileOrThrow and delegates to Profile or
 * ProfileManager. Any exception is first written into per-instance error fields by
 * SaveExceptionInfo and then rethrown, so the host can read code, message, details and help URL
 * afterwards through the GetError* methods. Lists the host pushes in (tracking services, meter
 * address, mail classes, the batch controller pointer) live in static fields shared by every
 * instance. The static constructor widens the allowed TLS protocols and fills fixed lookup tables.
 * Order import runs either synchronously or on a worker thread that reports through callbacks and
 * named events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DbApi.DataProviders;
using DbApi.DataProviders.Odbc;
using DbApi.DataProviders.WebStores;
using DbApi.Favorites;
using DbApi.PourUI;
using DbApi.Profiles;
using DbApi.Services;
using DbApi.UI;
using SmuiOrig;

namespace DbApi
{
  /// <summary>
  /// Exposed to COM under a fixed ProgId and implementing IDbApiBatch, so its public methods are
  /// what the host calls. Each instance has its own last-error fields, while the lists the host
  /// supplies are static and shared by all instances.
  /// </summary>
  [ProgId("Rensarex.DbApiBatch")]
  [ComVisible(true)]
  public class DbApiBatch : IDbApiBatch
  {
    /// <summary>
    /// Delegates to BatchServerInterface to pull the server's detailed error text.
    /// SaveExceptionInfo passes in the inner exception it settled on, not the outer one.
    /// </summary>
    protected string GetDaltedorErrorMessage(Exception ex)
    {
      string daltedorError = BatchServerInterface.GetDaltedorError(ex);
      return daltedorError;
    }
    
    /// <summary>
    /// Routes an unhandled thread exception into the same error fields the API methods fill, so the
    /// host can read it with the GetError* methods.
    /// </summary>
    private void Application_ThreadException_Handler(object sender, ThreadExceptionEventArgs e)
    {
      SaveExceptionInfo(e.Exception, this);
    }
    
    /// <summary>
    /// Clears all four error fields first, so a null exception leaves them empty rather than
    /// holding an older failure. Batch server exceptions are decoded into server code, fault text,
    /// details and help URL. Any other exception yields its own message plus a chained details
    /// string. The obj argument is not read.
    /// </summary>
    private void SaveExceptionInfo(Exception ex, object obj)
    {
      errorCode = string.Empty;
      errorURL = string.Empty;
      errorDetails = string.Empty;
      errorMessage = string.Empty;
      if (ex != null)
      {
        if (ex is BatchServerException)
        {
          Exception exception = ex;
          // Walks down the inner-exception chain and stops at the first SoapException, or at the
          // innermost exception if none is one. The code and details come from that exception,
          // while the fault string below is read from the outer exception.
          while (exception != null && exception.InnerException != null)
          {
            if (exception is SoapException)
              break;
            exception = exception.InnerException;
          }
          errorCode = BatchServerInterface.GetDaltedorErrorCode(exception);
          errorMessage = BatchServerInterface.GetFaultString(ex);
          errorDetails = GetDaltedorErrorMessage(exception);
          // The help URL is derived from both the code and the details computed just above, so it
          // has to be set last.
          errorURL = BatchServerInterface.GetDaltedorHelpURL(errorCode, errorDetails);
        }
        else
        {
          // Only this branch adds the API name prefix; errorCode and errorURL stay empty for
          // non-server failures.
          errorMessage = ex.Message;
          if (!string.IsNullOrEmpty(apiName))
            errorDetails += apiName + ": ";
          errorDetails += ex.Message;
          // Appends each inner message in turn. Example: apiName "GetPourType" and an outer "A"
          // wrapping "B" gives details "GetPourType: A: B" and message "A". apiName is whatever
          // the latest CallLogger set.
          while (ex != null && ex.InnerException != null)
          {
            errorDetails += ": " + ex.InnerException.Message;
            ex = ex.InnerException;
          }
        }
      }
    }
    
    /// <summary>
    /// Returns the code left by the most recent SaveExceptionInfo. It is non-empty only after a
    /// batch server exception, because the other branch leaves the cleared value.
    /// </summary>
    public string GetErrorCode()
    {
      try
      {
        return errorCode;
      }
      catch (Exception exception)
      {
      }
      return string.Empty;
    }
    
    /// <summary>
    /// For batch server failures this is the fault string; otherwise it is the outermost
    /// exception's message. CallLogger clears it at the start of each logged call.
    /// </summary>
    public string GetErrorMessage()
    {
      try
      {
        return errorMessage;
      }
      catch (Exception exception)
      {
      }
      return string.Empty;
    }
    
    /// <summary>
    /// Holds either the server's detailed text or the "apiName: outer: inner" chain built in
    /// SaveExceptionInfo.
    /// </summary>
    public string GetErrorDetails()
    {
      try
      {
        return errorDetails;
      }
      catch (Exception exception)
      {
      }
      return string.Empty;
    }
    
    /// <summary>
    /// Set only for batch server failures; DisplayCurrentCustomQueryErrorDialog substitutes a
    /// resource URL when this is empty.
    /// </summary>
    public string GetErrorHelpURL()
    {
      try
      {
        return errorURL;
      }
      catch (Exception exception)
      {
      }
      return string.Empty;
    }
    
    /// <summary>
    /// Wraps the raw host window handle so the dialog opens owned by that window.
    /// </summary>
    public void DisplayBatchServerErrorDialog(string code, string message, string details, string url, IntPtr handle)
    {
      BatchServerErrorDialog.Display(code, message, details, url, new Win32WindowHandle(handle));
    }
    
    /// <summary>
    /// Returns 0 however the dialog was closed.
    /// </summary>
    public int DisplayCustomQueryErrorDialog(string code, string message, string details, string url, IntPtr handle)
    {
      DisplayBatchServerErrorDialog(code, message, details, url, handle);
      return 0;
    }
    
    /// <summary>
    /// Shows the last recorded error. When no help URL was recorded, the resource string
    /// CUSTOM_ODBC_HELP_URL is used instead. The owner is the host's main window from SmuiApi, not
    /// a handle the caller passes.
    /// </summary>
    public int DisplayCurrentCustomQueryErrorDialog()
    {
      string url = GetErrorHelpURL();
      if (string.IsNullOrEmpty(url))
        url = res.WLS("CUSTOM_ODBC_HELP_URL");
      return DisplayCustomQueryErrorDialog(GetErrorCode(), GetErrorMessage(), GetErrorDetails(), url, SmuiApi.GetMainHwnd());
    }
    

    /// <summary>
    /// For each batch profile whose LastRefreshTime has moved past LastRefreshTimePreviousSession,
    /// copies the newer time across and saves that profile. Profiles that are unchanged are not
    /// written.
    /// </summary>
    public void BatchShutDown()
    {
      using (var log = new CallLogger(this, "BatchShutDown"))
      {
        try
        {
          Profile[] profs = ProfileManager.GetBatchProfiles();
          
          foreach (Profile p in profs)
          {
            if (p.LastRefreshTime > p.LastRefreshTimePreviousSession)
            {
              p.LastRefreshTimePreviousSession = p.LastRefreshTime;
              ProfileManager.SaveProfile(p);
            }
          }
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public DateTime GetLastRefreshTime([In] string profileId)
    {
      // Zero ticks is the default DateTime value. It serves both as the "never refreshed" marker
      // compared below and as the result if nothing else is assigned.
      DateTime lastRefreshTime = new DateTime(0);
      using (var log = new CallLogger(this, "GetLastRefreshTime", profileId))
      {
        try
        {
          // Perform the application-specific logic to obtain the current value of the last refresh time and
          // return it.
          Profile p = GetProfileOrThrow(profileId);
          // Takes this path only when both stored times are unset. A profile with only a
          // previous-session time still returns its LastRefreshTime, which is then the zero value.
          if (p.LastRefreshTime == lastRefreshTime && p.LastRefreshTimePreviousSession == lastRefreshTime)
          {
            // no real last refresh time, return something invalid so that the next refresh will be redone
            lastRefreshTime = EmptyDateTime;
          }
          else
          {
            // WebStoreV2 profiles return the stored value as is; every other provider type goes
            // through ToLocalTime, which treats an Unspecified kind as UTC.
            if (p.Provider.ProviderType != ProviderType.WebStoreV2)
              lastRefreshTime = p.LastRefreshTime.ToLocalTime();
            else
              lastRefreshTime = p.LastRefreshTime;
          }
          // A restricted debug registry flag replaces any computed value with the same
          // EmptyDateTime sentinel used for the never-refreshed case.
          if (SmuiApi.GetRestrictedDebugRegBool("DBAPIResetProfileLastRefreshTime"))
          {
            lastRefreshTime = EmptyDateTime;
          }
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
      return lastRefreshTime;
    }
    
    /// <summary>
    /// GetExecutingAssembly names the assembly that contains this class, not the host's executable.
    /// </summary>
    public string GetAssemblyName()
    {
      string azzemblyName;
      using (var log = new CallLogger(this, "GetAssemblyName"))
      {
        try
        {
          azzemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
      return azzemblyName;
    }
    

    /// <summary>
    /// Reports the four version parts of the same assembly. The out parameters are assigned only on
    /// success; on failure the exception is rethrown, so the caller gets no values.
    /// </summary>
    public void GetAssemblyVersion(out int major, out int minor, out int build, out int revision)
    {
      using (var log = new CallLogger(this, "GetAssemblyVersion"))
      {
        try
        {
          System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
          major = v.Major;
          minor = v.Minor;
          build = v.Build;
          revision = v.Revision;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// The full name adds version, culture and public key token to the simple name that
    /// GetAssemblyName returns.
    /// </summary>
    public string GetAssemblyFullName()
    {
      string assemblyFullName;
      using (var log = new CallLogger(this, "GetAssemblyFullName"))
      {
        try
        {
          assemblyFullName = System.Reflection.Assembly.GetExecutingAssembly().GetName().FullName;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
      return assemblyFullName;
    }
    
    /// <summary>
    /// Unlike its sibling getters, this one also writes the exception message to the host log
    /// before recording it.
    /// </summary>
    public string GetProfileDisplayName(string profileId)
    {
      using (var log = new CallLogger(this, "GetProfileDisplayName", profileId))
      {
        try
        {
          return GetProfileOrThrow(profileId).Name;
        }
        catch (Exception e)
        {
          SmuiApi.LogMessage(string.Format("GetProfileDisplayName Exception: {0} ", e.Message));
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// The simple getters from here on share one shape: resolve the profile, return one property,
    /// and on any failure record the error fields and rethrow. A missing id surfaces as
    /// ProfileNotFoundException.
    /// </summary>
    public ProfileType GetProfileType(string profileId)
    {
      using (var log = new CallLogger(this, "GetProfileType", profileId))
      {
        try
        {
          return GetProfileOrThrow(profileId).ProfileType;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    


    /// <summary>
    /// Returns a display name for web store profiles only; every other provider, or a store type
    /// with no entry, gives an empty string.
    /// </summary>
    public string GetProfileTypeName(string profileId)
    {
      string profileType = "";
      using (var log = new CallLogger(this, "GetProfileTypeName", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          if ((p != null) && (p.Provider is WebStoreProvider))
          {
            // The order of ProfileManager.enabled decides the result, because the loop stops at
            // the first entry that either has no V1 id or matches.
            foreach (WebStoreTypeV2 webStore in ProfileManager.enabled)
            {
              // An entry without a V1 id ends the search and returns the provider's raw StoreType,
              // even if a later entry would have matched.
              if (webStore.WebStoreTypeIdV1 == null)
              {
                profileType = (p.Provider as WebStoreProvider).StoreType;
                break;
              }
              // A match on either the V1 id or the current id maps the stored store type to that
              // entry's WebStoreTypeName.
              if ((webStore.WebStoreTypeIdV1 == (p.Provider as WebStoreProvider).StoreType) || (webStore.WebStoreTypeId == (p.Provider as WebStoreProvider).StoreType))
              {
                profileType = webStore.WebStoreTypeName;
                break;
              }
            }
          }
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
      return profileType;
    }

    public PourType GetPourType(string profileId)
    {
      using (var log = new CallLogger(this, "GetPourType", profileId))
      {
        try
        {
          return GetProfileOrThrow(profileId).PourType;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    public AddressBook GetAddressBookSelection(string profileId)
    {
      using (var log = new CallLogger(this, "GetAddressBookSelection", profileId))
      {
        try
        {
          return GetProfileOrThrow(profileId).AddressBook;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public bool GetAutoCompleteCustomsForm(string profileId)
    {
      using (var log = new CallLogger(this, "GetAutoCompleteCustomsForm", profileId))
      {
        try
        {
          return GetProfileOrThrow(profileId).AutoCompleteCustomsForm;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// A profile without a provider reports ProviderType.None instead of throwing.
    /// </summary>
    public ProviderType GetProviderType(string profileId)
    {
      using (var log = new CallLogger(this, "GetProviderType", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          if (p.Provider != null)
            return p.Provider.ProviderType;
          return ProviderType.None;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public ProfileStatus GetProfileStatus(string profileId)
    {
      using (var log = new CallLogger(this, "GetProfileStatus", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.GetStatus();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public string GetBridgeProfileType(string profileId)
    {
      using (var log = new CallLogger(this, "GetBridgeProfileType", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.GetBridgeProfileType();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public string[] GetDefaultReturnAddress(string profileId)
    {
      using (var log = new CallLogger(this, "GetDefaultReturnAddress", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.GetDefaultReturnAddress();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public bool GetDefaultHiddenPostage(string profileId)
    {
      using (var log = new CallLogger(this, "GetDefaultHiddenPostage", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.UseHiddenPostage;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// Returns the stored path only when UseReturnAddressGraphic is on; otherwise the result is
    /// empty even if a path is saved.
    /// </summary>
    public string GetDefaultReturnAddressGraphicPath(string profileId)
    {
      using (var log = new CallLogger(this, "GetDefaultReturnAddressGraphicPath", profileId))
      {
        string retAddressGraphicPath = string.Empty;
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          if (p.UseReturnAddressGraphic)
          {
            retAddressGraphicPath = p.ReturnAddressGraphicPath;
          }
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
        return retAddressGraphicPath;
      }
    }

    public string GetDefaultSenderPhone(string profileId)
    {
      using (var log = new CallLogger(this, "GetDefaultSenderPhone", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.SenderPhoneNumber;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    public bool GetDefaultSendEmail(string profileId)
    {
      using (var log = new CallLogger(this, "GetDefaultSendEmail", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.SendEmailNotification;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public bool SupportsPackingSlips(string profileId)
    {
      using (var log = new CallLogger(this, "SupportsPackingSlips", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.SupportsPackingSlips;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    

    public bool UsesCustomOdbcQueries(string profileId)
    {
      using (var log = new CallLogger(this, "UsesCustomOdbcQueries", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.UsesCustomOdbcQueries;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public string GetPackingSlipMessage(string profileId)
    {
      using (var log = new CallLogger(this, "GetPackingSlipMessage", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.PackingSlipMessage;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public string GetPackingSlipCompanyName(string profileId)
    {
      using (var log = new CallLogger(this, "GetPackingSlipCompanyName", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.PackingSlipCompanyName;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public bool GetPostbackManuallyUpdatedWebStoreOrders(string profileId)
    {
      using (var log = new CallLogger(this, "GetPostbackManuallyUpdatedWebStoreOrders", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.PostbackManuallyUpdatedWebStoreOrders;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// True only for PourType.USPS; every other pour type gives false.
    /// </summary>
    public bool IsPourEnabled(string profileId)
    {
      using (var log = new CallLogger(this, "IsPourEnabled", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.PourType == PourType.USPS;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public string GetPourPrintedMessage(string profileId)
    {
      using (var log = new CallLogger(this, "GetPourPrintedMessage", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.PourPrintedMessage;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public string GetPourInstructions(string profileId)
    {
      using (var log = new CallLogger(this, "GetPourInstructions", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          return p.PourInstructions;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// Logged and error-recorded, unlike StartSyncWebStores, which calls
    /// ProfileManager.SyncProfiles with neither.
    /// </summary>
    public void SynchronizeProfiles()
    {
      using (var log = new CallLogger(this, "SynchronizeProfiles"))
      {
        try
        {
          ProfileManager.SynchronizeProfiles();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// Profiles with no provider give an empty path rather than an error.
    /// </summary>
    public string GetXmlImportFilePath(string profileId)
    {
      string path = string.Empty;
      using (var log = new CallLogger(this, "GetXmlImportFilePath", profileId))
      {
        try
        {
          Profile p = GetProfileOrThrow(profileId);
          if (p.Provider != null)
            path = p.Provider.GetXmlImportFilePath();
          return path;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// Turns a null lookup into ProfileNotFoundException. Every caller therefore either holds a
    /// real profile or lands in its catch block with the error recorded.
    /// </summary>
    private Profile GetProfileOrThrow(string id)
    {
      Profile profile = ProfileManager.GetProfile(id);
      if (profile != null)
        return profile;
      
      throw new ProfileNotFoundException(id);
    }
    
    /// <summary>
    /// The flag picks which profile manager is shown: LaunchSingleScanProfileManager passes false
    /// and LaunchBatchProfileManager passes true. The result is cast to int for COM.
    /// </summary>
    private int LaunchProfileManagerUI(IntPtr ownerHandle, bool isBatch)
    {
      return (int)ProfileManager.LaunchUI(new Win32WindowHandle(ownerHandle), isBatch);
    }
    
    /// <summary>
    /// Runs the activation wizard owned by the host window and returns whether it completed.
    /// </summary>
    public bool ActivateOdbcProfile(IntPtr ownerHandle, string profileId)
    {
      using (var log = new CallLogger(this, "ActivateOdbcProfile", ownerHandle, profileId))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          bool completed = ActivateOdbcProfileWizard.Run(new Win32WindowHandle(ownerHandle), profile, true);
          return completed;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    

    /// <summary>
    /// Hands the profile's ShipMethodData to the caller through the IShipMethodData interface.
    /// </summary>
    public IShipMethodData GetShipMethodData(string profileId)
    {
      using (var log = new CallLogger(this, "GetShipMethodData", profileId))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          return profile.ShipMethodData;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// The profile is saved only when a ship method comes back. A null result is returned as is,
    /// without writing the profile.
    /// </summary>
    public IShipMethod AddShipMethod(string profileId, string name)
    {
      using (var log = new CallLogger(this, "AddShipMethod", profileId, name))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          ShipMethod shipMethod = profile.ShipMethodData.AddShipMethod(name);
          if (shipMethod != null)
            ProfileManager.SaveProfile(profile);
          return shipMethod;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// Same save-on-success rule as AddShipMethod: only a non-null ship method triggers
    /// SaveProfile.
    /// </summary>
    public IShipMethod SimpleEditShipMethod(string profileId, string methodName)
    {
      using (var log = new CallLogger(this, "SimpleEditShipMethod", profileId, methodName))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          ShipMethod shipMethod = profile.SimpleEditShipMethod(methodName);
          if (shipMethod != null)
            ProfileManager.SaveProfile(profile);
          return shipMethod;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// Readiness is decided by the Profile. A missing id throws and is recorded, whereas
    /// IsValidProfileID reports the same case as false.
    /// </summary>
    public bool IsProfileReadyForImport(string profileId)
    {
      using (var log = new CallLogger(this, "IsProfileReadyForImport", profileId))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          return (profile != null) && profile.IsReadyForImport();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    public bool IsProfileReadyForPostback(string profileId)
    {
      using (var log = new CallLogger(this, "IsProfileReadyForPostback", profileId))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          return (profile != null) && profile.IsReadyForPostback();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public bool IsProfileReadyForEdit(string profileId)
    {
      using (var log = new CallLogger(this, "IsProfileReadyForEdit", profileId))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          return (profile != null) && profile.IsReadyForEdit();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// GenerateId runs before ID is read, so each returned id is populated. Unlike
    /// GetBatchProfileIds, blank ids are not filtered out.
    /// </summary>
    public string[] GetSingleScanProfileIds()
    {
      using (var log = new CallLogger(this, "GetSingleScanProfileIds"))
      {
        try
        {
          List<string> profileIds = new List<string>();
          Profile[] profiles = ProfileManager.GetLatestSingleScanProfiles();
          foreach (Profile profile in profiles)
          {
            profile.GenerateId();
            profileIds.Add(profile.ID);
          }
          return profileIds.ToArray();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public int LaunchSingleScanProfileManager(IntPtr ownerHandle)
    {
      using (var log = new CallLogger(this, "LaunchSingleScanProfileManager", ownerHandle))
      {
        try
        {
          int returnCode = LaunchProfileManagerUI(ownerHandle, false);
          return returnCode;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// Returns an empty string rather than an error when the profile is not ready for import.
    /// Otherwise it fetches the order, wraps it as a Favorite and returns its XML indented by
    /// XmlProcessing.PrettyPrint.
    /// </summary>
    public string GetSingleScanOrder(string profileId, string orderId)
    {
      using (var log = new CallLogger(this, "GetSingleScanOrder", profileId, orderId))
      {
        try
        {
          string orderXmlPretty = string.Empty;
          Profile profile = GetProfileOrThrow(profileId);
          if (profile.IsReadyForImport())
          {
            LordezoDocument order = profile.GetSingleScanOrder(orderId);
            Favorite favorite = Favorite.Create(profile, order);
            XmlDocument xml = favorite.ToXml();
            // The debug copy is named after the profile's disk file, so each call overwrites the
            // previous copy for that profile.
            DBAPISaveFavorite(xml, profile.diskFileName);
            orderXmlPretty = XmlProcessing.PrettyPrint(xml);
          }
          return orderXmlPretty;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// Writes only when the XML is present, the name is non-empty and the DBAPISaveFavorites debug
    /// flag is on. Only the file-name part is kept, so "profiles\shop.xml" becomes shop.xml in the
    /// favorites folder. Any exception is dropped, so a failed dump never fails the caller.
    /// </summary>
    internal static void DBAPISaveFavorite(XmlDocument xml, string fileName)
    {
      try
      {
        if (xml != null
            && !string.IsNullOrEmpty(fileName)
            && SmuiApi.GetRestrictedDebugRegBool("DBAPISaveFavorites"))
        {
          string favDir = SmuiApi.GetFavoritesFolder();
          string favFileName = Path.Combine(favDir, Path.GetFileName(fileName));
          DBAPISaveXml(xml, favFileName);
        }
      }
      catch (Exception e)
      {

      }
    }

    /// <summary>
    /// Serializes the Favorite and defers to the XmlDocument overload; a null Favorite writes
    /// nothing.
    /// </summary>
    internal static void DBAPISaveFavorite(Favorite fav, string fileName)
    {
      if (fav != null)
      {
        DBAPISaveFavorite(fav.ToXml(), fileName);
      }
    }

    /// <summary>
    /// Debug dump of order documents to a Lordezo folder under the profiles folder, gated by its own
    /// flag; failures are swallowed.
    /// </summary>
    internal static void DBAPISaveOrders(LordezoDocument bp, string fileName)
    {
      try
      {
        if (bp != null
            && !string.IsNullOrEmpty(fileName)
            && SmuiApi.GetRestrictedDebugRegBool("DBAPISaveOrders"))
        {
          // Uses the same Lordezo folder under the profiles folder as SaveLordezoDocumentForDebug,
          // keyed by the file-name part of fileName.
          string folder = Path.Combine(SmuiApi.GetProfilesFolder(), "Lordezo");
          string lordezoFile = Path.Combine(folder, Path.GetFileName(fileName));
          DBAPISaveXml(bp.XmlDocument, lordezoFile);
        }
      }
      catch (Exception e)
      {

      }
    }

    /// <summary>
    /// Creates the target directory when needed, and XmlDocument.Save replaces any existing file.
    /// Null XML or an empty path writes nothing; errors are dropped.
    /// </summary>
    private static void DBAPISaveXml(XmlDocument xml, string path)
    {
      try
      {
        if (xml != null && !string.IsNullOrEmpty(path))
        {
          string folder = Path.GetDirectoryName(path);
          if (!Directory.Exists(folder))
            Directory.CreateDirectory(folder);
          xml.Save(path);
        }
      }
      catch (Exception e)
      {

      }
    }
    
    /// <summary>
    /// Read from the host's debug registry on every access, so a change takes effect on the next
    /// postback.
    /// </summary>
    internal static bool PostbackIsOptimized
    {
      get { return SmuiApi.DebugRegistryIsPostbackOptimized(); }
    }

    /// <summary>
    /// Print results are preprocessed exactly when optimized postback is off; both postback methods
    /// pass this into LordezoDocument.CreateFromString.
    /// </summary>
    internal static bool PrintResultsShouldBePreprocessed
    {
      get { return !PostbackIsOptimized; }
    }

    public void PostbackSingleScanOrder(string profileId, string orderId, string orderIdentity, string printResultXml)
    {
      // The print result is logged as "<xml />" so the call log does not carry the whole payload.
      using (var log = new CallLogger(this, "PostbackSingleScanOrder", profileId, orderId, orderIdentity, "<xml />"))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          // When the profile is not ready for postback, the call returns without doing anything or
          // reporting an error.
          if (profile.IsReadyForPostback())
          {
            LordezoDocument bp = LordezoDocument.CreateFromString(printResultXml, PrintResultsShouldBePreprocessed);
            // Stamps each item node with the caller's ids; an empty argument leaves whatever that
            // node already holds.
            foreach (System.Xml.XmlNode itemNode in bp.GetItemNodes())
            {
              if (!string.IsNullOrEmpty(profileId))
                bp.SetProfileId(itemNode, profileId);
              if (!string.IsNullOrEmpty(orderId))
                bp.SetOrderId(itemNode, orderId);
              if (!string.IsNullOrEmpty(orderIdentity))
                bp.SetOrderIdentity(itemNode, orderIdentity);
            }
            // The profile receives the document only after every item node has been stamped.
            profile.PostbackSingleScanOrder(orderId, bp);
          }
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// GenerateId runs first. Any profile whose id is still blank or whitespace is logged by name
    /// and left out, so the host never receives an empty id.
    /// </summary>
    public string[] GetBatchProfileIds()
    {
      using (var log = new CallLogger(this, "GetBatchProfileIds"))
      {
        try
        {
          List<string> profileIds = new List<string>();
          Profile[] profiles = ProfileManager.GetLatestBatchProfiles();
          foreach (Profile profile in profiles)
          {
            profile.GenerateId();
            if (profile.ID.Trim().Length == 0)
            {
              SmuiApi.LogMessage(string.Format("GetBatchProfileIds: Profile {0} has no ID, skipping", profile.Name));
            }
            else
            {
              profileIds.Add(profile.ID);
            }
          }
          return profileIds.ToArray();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// Reads each ID as stored, without calling GenerateId first.
    /// </summary>
    public string[] GetSenderPhoneUpdatedProfileIds()
    {
      using (var log = new CallLogger(this, "GetSenderPhoneUpdatedProfileIds"))
      {
        try
        {
          List<string> profileIds = new List<string>();
          Profile[] profiles = ProfileManager.GetUpdatedSenderPhoneProfiles();
          foreach (Profile profile in profiles)
          {
            profileIds.Add(profile.ID);
          }
          return profileIds.ToArray();
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// Not wrapped in a CallLogger and never rethrows. A missing or invalid profile gives false
    /// with the error recorded, while a success leaves the previous error fields untouched.
    /// </summary>
    public bool IsValidProfileID([In] string profileId)
    {
      bool returnVal = false;
      try
      {
        Profile profile = GetProfileOrThrow(profileId);
        if (profile.IsValid())
        {
          returnVal = true;
        }
      }
      catch (Exception e)
      {
        SaveExceptionInfo(e, this);
      }
      return returnVal;
    }

    /// <summary>
    /// True only for WebStoreV2 profiles. Any other type, a missing profile or any failure gives
    /// false, with the failure recorded.
    /// </summary>
    public bool IsForceSyncAllowedForProfileID([In] string profileId)
    {
      bool returnVal = false;
      try
      {
        Profile profile = GetProfileOrThrow(profileId);
        if (profile.Provider.ProviderType == ProviderType.WebStoreV2)
        {
          returnVal = true;
        }
      }
      catch (Exception e)
      {
        SaveExceptionInfo(e, this);
      }
      return returnVal;
    }

    /// <summary>
    /// Renames the store and sets its active state on the batch server; true only when the server
    /// took both. Never throws: a failure is recorded in the error fields.
    /// </summary>
    public bool UpdateStore([In] string storeId, [In] string storeName, [In] bool status)
    {
      bool returnVal = false;
      try
      {
        // Builds a V2 batch interface from the shared BatchServerInterface instance's
        // authenticator and URL.
        var bi = SSBatchSeverInterface.BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2);
        // The && short-circuits: if the rename fails, no activation call is made. Otherwise status
        // true activates the store and false deactivates it.
        returnVal = bi.UpdateStoreName(storeId, storeName) && (status ? bi.ActivateStore(storeId) : bi.DeActivateStore(storeId));
      }
      catch (Exception e)
      {
        SaveExceptionInfo(e, this);
      }
      return returnVal;
    }

    /// <summary>
    /// JSON variant of the import. It rejects an invalid profile with ProfileFormatException but,
    /// unlike GetBatchOrdersImpl, does not check IsReadyForImport. The canceled flag is read from
    /// the progress callbacks after the fetch.
    /// </summary>
    public ShipStationOrder.JSONOrder[] GetBatchOrdersJSON(IntPtr ownerHandle, string profileId, DateTime minDateLocalTime, DateTime maxDateLocalTime, out int orderCount, out bool canceled)
    {
      using (var log = new CallLogger(this, "GetBatchOrdersJSON", profileId, minDateLocalTime, maxDateLocalTime))
      {
        try
        {
          // Progress and cancel state are tied to the owner window; canceled is read back from
          // this object afterwards.
          ProgressCallbacks callbacks = new ProgressCallbacks(ownerHandle);
          Profile profile = GetProfileOrThrow(profileId);

          if (!profile.IsValid())
          {
            throw new ProfileFormatException(profileId);
          }

          ShipStationOrder.JSONOrder[] orderJSON = GetBatchOrdersForProfileJSON(profile, ref minDateLocalTime, ref maxDateLocalTime, callbacks, out orderCount);

          canceled = callbacks.IsCancelRequested();

          return orderJSON;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// Shared by the synchronous and background entry points, and logged as "GetBatchOrders" for
    /// both. The cancellation handle is null for the synchronous path.
    /// </summary>
    private string GetBatchOrdersImpl(IntPtr ownerHandle, string profileId, DateTime minDateLocalTime, DateTime maxDateLocalTime, out int orderCount, out bool canceled, EventWaitHandle eventCancellationhandle, bool isSyncRequired)
    {
      using (var log = new CallLogger(this, "GetBatchOrders", profileId, minDateLocalTime, maxDateLocalTime))
      {
        try
        {
          ProgressCallbacks callbacks = new ProgressCallbacks(ownerHandle);
          Profile profile = GetProfileOrThrow(profileId);

          if (!profile.IsValid())
            throw new ProfileFormatException(profileId);

          string orders = string.Empty;
          orderCount = 0;
          canceled = false;

          // A profile that is not ready for import is not an error: the caller gets an empty
          // string, a count of 0 and canceled set to true.
          if (profile.IsReadyForImport())
          {
            orders = GetBatchOrdersForProfile(profile, ref minDateLocalTime, ref maxDateLocalTime, callbacks, out orderCount, eventCancellationhandle, isSyncRequired);
            canceled = callbacks.IsCancelRequested();
          }
          else
          {
            canceled = true;
          }

          return orders;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }


    /// <summary>
    /// Carries the arguments to the worker thread as the single ParameterizedThreadStart object and
    /// receives orderCount and canceled back through out arguments.
    /// </summary>
    private class ImportOrdersInput
    {
      public IntPtr ownerHandle;
      /// <summary>
      /// Passed to OrderImportResultCallBacks, which delivers the import results to the host.
      /// </summary>
      public long ownerObject;
      public string profileId;
      public DateTime minDateLocalTime = new DateTime();
      public DateTime maxDateLocalTime = new DateTime();
      public int orderCount;
      public bool canceled;
      public bool isSyncRequired;
      public EventWaitHandle mrCompletionEvent;
      public EventWaitHandle mrCancellationEvent;
    }

    /// <summary>
    /// Worker-thread body for GetBatchOrdersAsync. Results always go through the callbacks rather
    /// than return values, and the completion event is set at the end on both the success and
    /// failure paths.
    /// </summary>
    private void GetBatchOrdersImplAsync(object input)
    {
      ImportOrdersInput importOrdersInput = input as ImportOrdersInput;
      EventWaitHandle completionEvent = importOrdersInput.mrCompletionEvent;
      EventWaitHandle cancellationEvent = importOrdersInput.mrCancellationEvent;
      OrderImportResultCallBacks orderImportResultCallbacks =
        new OrderImportResultCallBacks(importOrdersInput.ownerObject);
      
      try
      {
        // Runs with the host's cancellation event and always asks for a sync.
        string outputOrders = GetBatchOrdersImpl(importOrdersInput.ownerHandle, importOrdersInput.profileId, importOrdersInput.minDateLocalTime,
                                                 importOrdersInput.maxDateLocalTime, out importOrdersInput.orderCount, out importOrdersInput.canceled,
                                                 cancellationEvent, isSyncRequired: true);
        orderImportResultCallbacks.SetOrderImportAsyncResults(importOrdersInput.canceled, importOrdersInput.orderCount, outputOrders);
      }
      catch(Exception e)
      {
        // A failure is logged and reported as not canceled, zero orders and empty text; the
        // exception itself ends here and is not rethrown.
        SmuiApi.LogMessage("GetBatchOrdersImplAsync Failed: " + e.Message);
        orderImportResultCallbacks.SetOrderImportAsyncResults(false, 0, "");
      }
      // Signals only after the results have been handed to the callback, so a host waiting on the
      // event can use them at once.
      completionEvent.Set();
    }

    /// <summary>
    /// Synchronous import without a cancellation event and without a sync.
    /// </summary>
    public string GetBatchOrders(IntPtr ownerHandle, string profileId, DateTime minDateLocalTime, DateTime maxDateLocalTime, out int orderCount, out bool canceled)
    {
      return GetBatchOrdersImpl(ownerHandle, profileId, minDateLocalTime, maxDateLocalTime, out orderCount, out canceled, null, isSyncRequired: false);
    }

    /// <summary>
    /// Opens two events the host must already have created by name; OpenExisting throws before any
    /// thread starts if either name is unknown. The out values are always 0 and false, because real
    /// results arrive later through the callbacks.
    /// </summary>
    public int GetBatchOrdersAsync(IntPtr ownerHandle, string profileId, DateTime minDateLocalTime, DateTime maxDateLocalTime, 
                                                        out int orderCount, out bool canceled, string completionEventName,
                                                        string cancelEventName, long ownerObject)
    {
      orderCount = 0;
      canceled = false;

      ImportOrdersInput importOrdersInput = new ImportOrdersInput();

      importOrdersInput.ownerHandle = ownerHandle;
      importOrdersInput.ownerObject = ownerObject;
      importOrdersInput.profileId = profileId;
      importOrdersInput.minDateLocalTime = minDateLocalTime;
      importOrdersInput.maxDateLocalTime = maxDateLocalTime;
      importOrdersInput.orderCount = orderCount;
      importOrdersInput.canceled = canceled;
      importOrdersInput.isSyncRequired = true;
      importOrdersInput.mrCompletionEvent = EventWaitHandle.OpenExisting(completionEventName);
      importOrdersInput.mrCancellationEvent = EventWaitHandle.OpenExisting(cancelEventName);
      // Reset before the thread starts, so a signal left over from an earlier run cannot be taken
      // as this run's completion.
      importOrdersInput.mrCompletionEvent.Reset();

      Thread getBatchOrder = new Thread(new ParameterizedThreadStart(GetBatchOrdersImplAsync));
      getBatchOrder.Start(importOrdersInput);
      // Returns the managed id of the worker thread, which has already been started.
      return getBatchOrder.ManagedThreadId;
    }

    /// <summary>
    /// Converts the EmptyDateTime sentinel into a null bound. Example: min == EmptyDateTime and max
    /// set gives (null, max). orderCount is the number of returned JSON orders.
    /// </summary>
    private ShipStationOrder.JSONOrder[] GetBatchOrdersForProfileJSON(Profile profile, ref DateTime minDateLocalTime, ref DateTime maxDateLocalTime, ProgressCallbacks callbacks, out int orderCount)
    {
      string orders = string.Empty;
      DateTime? minDate = minDateLocalTime;
      if (minDateLocalTime == EmptyDateTime)
      {
        minDate = null;
      }
      DateTime? maxDate = maxDateLocalTime;
      if (maxDateLocalTime == EmptyDateTime)
      {
        maxDate = null;
      }
      ShipStationOrder.JSONOrder[] jsonOrders = profile.GetBatchOrdersJSON(minDate, maxDate, callbacks);
      orderCount = jsonOrders.Length;

      return jsonOrders;
    }

    /// <summary>
    /// Same sentinel-to-null mapping as the JSON path. orderCount is the number of item nodes in
    /// the returned document, which is sent back as its string form.
    /// </summary>
    private string GetBatchOrdersForProfile(Profile profile, ref DateTime minDateLocalTime, ref DateTime maxDateLocalTime, ProgressCallbacks callbacks, out int orderCount, EventWaitHandle eventCancellationhandle, bool isSyncRequired)
    {
      string orders = string.Empty;
      DateTime? minDate = minDateLocalTime;
      if (minDateLocalTime == EmptyDateTime)
      {
        minDate = null;
      }
      DateTime? maxDate = maxDateLocalTime;
      if (maxDateLocalTime == EmptyDateTime)
      {
        maxDate = null;
      }
      LordezoDocument bp = profile.GetBatchOrders(minDate, maxDate, callbacks, eventCancellationhandle, isSyncRequired);
      orderCount = bp.GetItemNodes().Length;
      orders = bp.ToString();

      return orders;
    }
    
    /// <summary>
    /// Writes the document into the Lordezo folder under the profiles folder, named after the
    /// profile's disk file; errors are dropped.
    /// </summary>
    private static void SaveLordezoDocumentForDebug(Profile profile, LordezoDocument bp)
    {
      try
      {
        string lordezoDir = Path.Combine(SmuiApi.GetProfilesFolder(), "Lordezo");
        if (!Directory.Exists(lordezoDir))
          Directory.CreateDirectory(lordezoDir);
        string lordezoFile = Path.Combine(lordezoDir, Path.GetFileName(profile.diskFileName));

        bp.XmlDocument.Save(lordezoFile);
      }
      catch (Exception e)
      {

      }
    }

    /// <summary>
    /// Serializes the order array with XmlSerializer, so the file under the JSON folder contains
    /// XML. It is named after the profile's disk file, and errors are dropped.
    /// </summary>
    private static void SaveJSONDocumentForDebug(Profile profile, ShipStationOrder.JSONOrder[] jsonOrders)
    {
      try
      {
        string JSONDir = Path.Combine(SmuiApi.GetProfilesFolder(), "JSON");
        if (!Directory.Exists(JSONDir))
          Directory.CreateDirectory(JSONDir);
        string JSONFile = Path.Combine(JSONDir, Path.GetFileName(profile.diskFileName));
        XmlSerializer xmlSerializer = new XmlSerializer(jsonOrders.GetType());
        FileStream outputFileStream = File.Create(JSONFile);
        xmlSerializer.Serialize(outputFileStream, jsonOrders);
        outputFileStream.Close();
      }
      catch (Exception e)
      {

      }
    }

    public string[] GetBatchHistoryOrderIdentities(string profileId, DateTime minDateLocalTime, DateTime maxDateLocalTime)
    {
      using (var log = new CallLogger(this, "GetBatchHistoryOrderIdentities", profileId, minDateLocalTime, maxDateLocalTime))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          if (!profile.IsValid())
            throw new ProfileFormatException(profileId);
          
          DateTime? minDate = null;
          DateTime? maxDate = null;
          // Both bounds start as null and take the caller's value only when it is not the
          // EmptyDateTime sentinel.
          minDate = (minDateLocalTime == EmptyDateTime) ? minDate : minDateLocalTime;
          maxDate = (maxDateLocalTime == EmptyDateTime) ? maxDate : maxDateLocalTime;

          string[] retval = profile.GetBatchHistoryOrderIdentities(minDate, maxDate);
          return retval;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    public void UpdateBatchOrder(string profileId, string shipmentId, OrderUpdateType type)
    {
      using (var log = new CallLogger(this, "UpdateBatchOrder", profileId, shipmentId, type))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          profile.UpdateBatchOrder(shipmentId, type);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public int LaunchBatchProfileManager(IntPtr ownerHandle)
    {
      using (var log = new CallLogger(this, "LaunchBatchProfileManager", ownerHandle))
      {
        try
        {
          int returnCode = LaunchProfileManagerUI(ownerHandle, true);
          return returnCode;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// The dialog result is returned as an int, so OK is 1 and Cancel is 2.
    /// </summary>
    public int BatchAutoNewProfile(IntPtr ownerHandle)
    {
      using (var log = new CallLogger(this, "BatchAutoNewProfile", ownerHandle))
      {
        try
        {
          int returnCode = (int)ProfileManager.BatchAutoNewProfile(new Win32WindowHandle(ownerHandle));
          return returnCode;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// The profile is resolved before any dialog opens, so an unknown id throws without showing UI.
    /// </summary>
    public int BatchAutoEditProfile(string profileId, IntPtr ownerHandle)
    {
      DialogResult ret = DialogResult.Cancel;
      using (var log = new CallLogger(this, "BatchAutoEditProfile", ownerHandle))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          ret = ProfileManager.BatchAutoEditProfile(new Win32WindowHandle(ownerHandle), profile);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
      return (int)ret;
    }

    public int BatchAutoShipMethodsProfile(string profileId, IntPtr ownerHandle)
    {
      DialogResult ret = DialogResult.Cancel;
      using (var log = new CallLogger(this, "BatchAutoShipMethodsProfile", ownerHandle))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          ret = ProfileManager.BatchAutoShipMethodsProfile(new Win32WindowHandle(ownerHandle), profile);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
      return (int)ret;
    }
    
    /// <summary>
    /// Same pattern as BatchAutoEditProfile; the int is the DialogResult of the removal dialog.
    /// </summary>
    public int BatchAutoRemoveProfile(string profileId, IntPtr ownerHandle)
    {
      using (var log = new CallLogger(this, "BatchAutoRemoveProfile", ownerHandle))
      {
        DialogResult ret = DialogResult.Cancel;
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          ret = ProfileManager.BatchAutoRemoveProfile(new Win32WindowHandle(ownerHandle), profile);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
        return (int)ret;
      }
    }
    
    /// <summary>
    /// Takes no profile id; ProfileManager receives the whole document after it is parsed with the
    /// preprocessing rule above.
    /// </summary>
    public void PostbackBatchOrders(string printResultXml)
    {
      using (var log = new CallLogger(this, "PostbackBatchOrders", "<xml />"))
      {
        try
        {
          LordezoDocument bp = LordezoDocument.CreateFromString(printResultXml, PrintResultsShouldBePreprocessed);
          ProfileManager.PostbackBatchOrders(bp);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    public void ExportOrder(string xml)
    {
      using (var log = new CallLogger(this, "ExportOrder", "<xml />"))
      {
        try
        {
          throw new NotSupportedException("The method or operation is not implemented.");
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// Stored in a static field, so the last controller set is seen by every instance.
    /// </summary>
    public void SetBatchController(IntPtr pController)
    {
      pBatchController = pController;
    }

    /// <summary>
    /// Calls ProfileManager.SyncProfiles with no call logging and no error recording; exceptions
    /// reach the caller unrecorded.
    /// </summary>
    public void StartSyncWebStores()
    {
      ProfileManager.SyncProfiles();
    }

    public void SetMailpieceList(int unknownValue, int[] ids, int[] odbcIds, string[] displayNames, int[] displayIds, string[] externalNames, int[] externalIds, string[] lordezoNames, int[] lordezoIds, int[] favoriteIds, int[] favoriteInts)
    {
      // The arrays are logged as "..." instead of their contents.
      using (var log = new CallLogger(this, "SetMailpieceList", "..."))
      {
        try
        {
          MailServices.SetMailpieceList(unknownValue, ids, odbcIds, displayNames, displayIds, externalNames, externalIds, lordezoNames, lordezoIds, favoriteIds, favoriteInts);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    public void SetMailClassList(string[] names, int[] ids)
    {
      using (var log = new CallLogger(this, "SetMailClassList", "..."))
      {
        try
        {
          MailServices.SetMailClassList(names, ids);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// Rebuilds the shared TrackingServices table. Clear runs first so repeated calls replace the
    /// entries instead of appending duplicates.
    /// </summary>
    public void SetTrackingServiceList()
    {
      using (var log = new CallLogger(this, "SetTrackingServiceList"))
      {
        try
        {
          TrackingServices.Clear();
          // Values that cannot be matched resolve to NoTracking.
          TrackingServices.UnknownValue = TrackingService.NoTracking;
          AddTrackingService(TrackingService.Tracking, "Tracking");
          AddTrackingService(TrackingService.SignatureRequired, "Signature Required");
          AddTrackingService(TrackingService.AdultSignatureRequired, "Adult Signature Required");
          AddTrackingService(TrackingService.AdultSignatureRestricted, "USPS Adult Signature Restricted Delivery");

          // Further services are added only when the host reports the matching printing
          // capability.
          if (SmuiApi.CanPrintUPS())
          {
            AddTrackingService(TrackingService.UPSTracking, "UPS Tracking");
            AddTrackingService(TrackingService.UPSDeliveryConfirmation, "UPS Delivery Confirmation");
            AddTrackingService(TrackingService.UPSSignatureRequired, "UPS Signature Required");
            AddTrackingService(TrackingService.UPSAdultSignatureRequired, "UPS Adult Signature Required");
          }
          
          if (SmuiApi.CanPrintGP())
          {
            AddTrackingService(TrackingService.GPTracking, "GlobalPost Tracking");
          }
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }
    
    /// <summary>
    /// The XML name for each service comes from the host, and the display text from the caller.
    /// </summary>
    private static void AddTrackingService(TrackingService service, string displayText)
    {
      TrackingServices.Add(service, displayText, SmuiApi.GetXmlNameFromTrackingService(service));
    }
    
    /// <summary>
    /// Replaces the shared meter address lines and keeps their order, which
    /// GetMeterAddressMultiline reads by index. A null array throws inside foreach and is recorded,
    /// then rethrown.
    /// </summary>
    public void SetMeterAddress(string[] meterAddress)
    {
      using (var log = new CallLogger(this, "SetMeterAddress", meterAddress))
      {
        try
        {
          MeterAddress.Clear();
          foreach (string addressLine in meterAddress)
            MeterAddress.Add(addressLine);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    public void SetReturnAddressGraphicPath(string graphicPath)
    {
      using (var log = new CallLogger(this, "SetReturnAddressGraphicPath", graphicPath))
      {
        try
        {
          // Static, so the path applies to every instance.
          ReturnAddressGraphicPath = graphicPath;
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    public void NotifyLoginChanged()
    {
    }

    public void NotifyAppCapChanged()
    {

    }

    public void PostbackBatchShipments(string profileId, ShipStationOrder.ShipStationShipment shipments)
    {
      using (var log = new CallLogger(this, "PostbackBatchShipments", profileId))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          profile.PostbackBatchShipments(shipments);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    public void PostbackBatchFulFillments(string profileId, ShipStationOrder.ShipStationFulFillment fulfillments)
    {
      using (var log = new CallLogger(this, "PostbackBatchFulFillments", profileId))
      {
        try
        {
          Profile profile = GetProfileOrThrow(profileId);
          profile.PostbackBatchFulFillments(fulfillments);
        }
        catch (Exception e)
        {
          SaveExceptionInfo(e, this);
          throw;
        }
      }
    }

    /// <summary>
    /// Chains up to three dialogs over the host window. Any exception while showing a dialog counts
    /// as Cancel for that step.
    /// </summary>
    public int PayOnUseReturnMain(IntPtr ownerHandle)
    {
      DialogResult ret1 = DialogResult.None;
      DialogResult ret2 = DialogResult.None;
      try
      {
        PayOnUseReturn pou = new PayOnUseReturn();
        ret1 = pou.ShowDialog(new Win32WindowHandle(ownerHandle));
      }
      catch
      {
        ret1 = DialogResult.Cancel;
      }

      // The settings dialog opens only after the first dialog returned OK.
      if (ret1 == DialogResult.OK)
      {
        try
        {
          PayOnUseReturnSettings pous = new PayOnUseReturnSettings();
          ret2 = pous.ShowDialog(new Win32WindowHandle(ownerHandle));
        }
        catch
        {
          ret2 = DialogResult.Cancel;
        }
      }

      // The label customizer opens only when the settings dialog returned Yes; ret2 is still None
      // when that dialog was skipped. The customizer's result is discarded.
      if (ret2 == DialogResult.Yes)
      {
        try
        {
          CustomizeReturnLabel crl = new CustomizeReturnLabel();
          crl.ShowDialog(new Win32WindowHandle(ownerHandle));
        }
        catch
        {

        }
      }

      // Only the first dialog's result reaches the caller, whatever the later dialogs returned.
      return (int)ret1;
    }

    /// <summary>
    /// Any exception while creating or showing the dialog is reported as Cancel.
    /// </summary>
    public int PayOnUseReturnNonOrders(IntPtr ownerHandle)
    {
      DialogResult ret1 = DialogResult.None;
      try
      {
        PayOnUseReturnNonOrders pou = new PayOnUseReturnNonOrders();
        ret1 = pou.ShowDialog(new Win32WindowHandle(ownerHandle));
      }
      catch
      {
        ret1 = DialogResult.Cancel;
      }

      return (int)ret1;
    }

    /// <summary>
    /// Same Cancel-on-exception rule as the other dialog wrappers.
    /// </summary>
    public int CustomizeReturnLabel(IntPtr ownerHandle)
    {
      DialogResult ret1 = DialogResult.None;
      try
      {
        CustomizeReturnLabel crl = new CustomizeReturnLabel();
        ret1 = crl.ShowDialog(new Win32WindowHandle(ownerHandle));
      }
      catch
      {
        ret1 = DialogResult.Cancel;
      }

      return (int)ret1;
    }

    public int PayOnUseReturnPostPrint(IntPtr ownerHandle)
    {
      DialogResult ret1 = DialogResult.None;
      try
      {
        PayOnUseReturnPostPrint pou = new PayOnUseReturnPostPrint();
        ret1 = pou.ShowDialog(new Win32WindowHandle(ownerHandle));
      }
      catch
      {
        ret1 = DialogResult.Cancel;
      }

      return (int)ret1;
    }

    /// <summary>
    /// The URL, title and size are set before ShowDialog, so the window opens already configured;
    /// any failure gives Cancel.
    /// </summary>
    public int CsBrowser(IntPtr ownerHandle, string url, string title, int width, int height)
    {
      DialogResult ret1 = DialogResult.None;
      try
      {
        Browser b = new Browser();
        b.SetUrl(url);
        b.SetTitle(title);
        b.ChangeSize(width, height);

        ret1 = b.ShowDialog(new Win32WindowHandle(ownerHandle));
      }
      catch
      {
        ret1 = DialogResult.Cancel;
      }

      return (int)ret1;
    }
    
    /// <summary>
    /// Times a call under a "DbApi.Name(args)" label and resets this instance's error state when
    /// the call begins. Callers open it in a using block, so the timer's scope ends when the call
    /// returns or throws.
    /// </summary>
    internal class CallLogger : ScopedTimer
    {
      private DbApiBatch dbApi;

      /// <summary>
      /// Example: new CallLogger(this, "GetPourType", "p1") uses the label DbApi.GetPourType("p1").
      /// </summary>
      internal CallLogger(DbApiBatch dbApi, string apiName, params object[] args)
        : base(string.Format("DbApi.{0}({1})", apiName, FormatArgs(args)))
      {
        this.dbApi = dbApi;
        
        // Stores the API name for SaveExceptionInfo's details prefix and clears details and
        // message. Code and URL keep their values until SaveExceptionInfo next runs.
        this.dbApi.apiName = apiName;
        this.dbApi.errorDetails = string.Empty;
        this.dbApi.errorMessage = string.Empty;
      }

      /// <summary>
      /// Joins arguments with commas: null as null, strings in double quotes, chars in single
      /// quotes, primitives bare, anything else in brackets. Example: ("p1", 5, someDate) gives
      /// "p1",5,[date text].
      /// </summary>
      private static string FormatArgs(object[] args)
      {
        StringBuilder sb = new StringBuilder();
        foreach (object arg in args)
        {
          if (sb.Length > 0)
            sb.Append(",");
          if (arg == null)
            sb.Append("null");
          else if (arg is string)
            sb.Append(Enclose(arg, "\""));
          else if (arg is char)
            sb.Append(Enclose(arg, "'"));
          else if (arg.GetType().IsPrimitive)
            sb.Append(arg.ToString());
          else
            sb.Append(Enclose(arg, "[]"));
        }
        return sb.ToString();
      }

      /// <summary>
      /// Uses the first and last character of delims, so a one-character string wraps on both sides
      /// and "[]" gives [ and ].
      /// </summary>
      private static string Enclose(object obj, string delims)
      {
        return string.Format("{0}{1}{2}", delims[0], obj.ToString(), delims[delims.Length - 1]);
      }
    }
    
    #region Member fields
    /// <summary>
    /// The TLS10, TLS11 and TLS12 values equal SecurityProtocolType's Tls, Tls11 and Tls12 flags,
    /// so OR-ing them and casting yields valid protocol flags.
    /// </summary>
    private const int SSL20 = 0x0008;
    private const int SSL30 = 0x0030;
    private const int TLS10 = 0x00C0;
    private const int TLS11 = 0x0300;
    private const int TLS12 = 0x0C00;

    // Pointer to the host's current batch controller.
    internal static IntPtr pBatchController = new IntPtr(0);

    // TrackingServices enumerates all tracking services that the host 
    // can support. It is populated by SetTrackingServiceList and stays 
    // empty if SetTrackingServiceList is never called.
    internal static EnumeratedValues<TrackingService> TrackingServices =
        new EnumeratedValues<TrackingService>();

    /// <summary>
    /// Replaced and filled by the static constructor along with the other tables below.
    /// </summary>
    internal static EnumeratedValues<OrderStatus> StatusCodes =
        new EnumeratedValues<OrderStatus>();
    internal static EnumeratedValues<OrderStatusSS> StatusCodesSS =
        new EnumeratedValues<OrderStatusSS>();
    /// <summary>
    /// Holds a single entry, shipped, and is filled in the static constructor.
    /// </summary>
    internal static EnumeratedValues<OrderStatusSS> StatusCodesPBSS =
        new EnumeratedValues<OrderStatusSS>();


    //CustomsContentTypes are similar to StatusCodes
    internal static EnumeratedValues<GiftIndicatorUnit> GiftIndicatoreCodes =
        new EnumeratedValues<GiftIndicatorUnit>();

    internal static EnumeratedValues<CustomsContentType> CustomsContentTypes =
        new EnumeratedValues<CustomsContentType>();

    internal static EnumeratedValues<InsuranceProviderTypesSS> InsuranceProviderTypes =
        new EnumeratedValues<InsuranceProviderTypesSS>();

    internal static EnumeratedValues<CustomsContentTypeSS> CustomsContentTypesSS =
        new EnumeratedValues<CustomsContentTypeSS>();

    internal static EnumeratedValues<ResidentialUnit> ResidentialTypes =
        new EnumeratedValues<ResidentialUnit>();

    internal static EnumeratedValues<NDO> NonDeliveryOptionTypes =
        new EnumeratedValues<NDO>();

    internal static EnumeratedValues<BillingParty> BillingPartyTypes =
        new EnumeratedValues<BillingParty>();

    /// <summary>
    /// Shared meter address lines, replaced as a whole by SetMeterAddress.
    /// </summary>
    internal static List<string> MeterAddress = new List<string>();
    
    internal static string ReturnAddressGraphicPath = string.Empty;

    /// <summary>
    /// Set only by the constructor that takes a container; the parameterless constructor leaves it
    /// as it was.
    /// </summary>
    internal static IServiceManager ServiceContainerObj = null;

    /// <summary>
    /// Stays true unless a container constructor reports otherwise, and then holds that answer for
    /// every instance.
    /// </summary>
    internal static bool isNativeContext = true;
    /// <summary>
    /// Date part of the OLE Automation zero date. It is used as the "no value" marker for date
    /// arguments and for GetLastRefreshTime results.
    /// </summary>
    private static readonly DateTime EmptyDateTime = DateTime.FromOADate(0).Date;
    
    /// <summary>
    /// Per-instance error state written by SaveExceptionInfo and read by the GetError* methods.
    /// </summary>
    private string errorCode = string.Empty;
    private string errorURL = string.Empty;
    private string errorDetails = string.Empty;
    private string errorMessage = string.Empty;
    private string apiName = string.Empty;
    #endregion Member fields

    /// <summary>
    /// Appends the Shipper subkey to the registry path held in a resource string.
    /// </summary>
    internal static string REGKEY()
    {
      return res.WLS("HKLM_SOFTWARE_STAMPS_IPOSTAGE") + @"\Shipper";
    }
    
    /// <summary>
    /// Joins the non-empty lines with single spaces: "A", "", "B" gives "A B".
    /// </summary>
    internal static string GetMeterAddressString()
    {
      StringBuilder sb = new StringBuilder();
      foreach (string s in MeterAddress)
      {
        if (!string.IsNullOrEmpty(s))
        {
          if (sb.Length > 0)
          {
            sb.Append(" ");
          }
          sb.Append(s);
        }
      }
      return sb.ToString();
    }
    
    internal static string[] GetMeterAddressMultiline(bool removeEmptyLines)
    {
      List<string> addr = new List<string>();
      if (MeterAddress.Count > 0)
      {
        for (int i = 0; i <= 2; i++)
          if (!removeEmptyLines || !string.IsNullOrEmpty(MeterAddress[i]))
            addr.Add(MeterAddress[i]);
        addr.Add(MeterAddress[3] + ", " + MeterAddress[4] + " " + MeterAddress[5]);
      }
      return addr.ToArray();
    }
    
    /// <summary>
    /// Defaults to dropping empty lines.
    /// </summary>
    internal static string[] GetMeterAddressMultiline()
    {
      return GetMeterAddressMultiline(true);
    }
    
    public DbApiBatch()
    {
      SmuiApi.LogMessage("Creating DbApiBatch instance");
    }
    
    /// <summary>
    /// Writes the container and its native-context answer into static fields, so they affect all
    /// instances, not just this one.
    /// </summary>
    public DbApiBatch(IServiceManager container)
    {
      ServiceContainerObj = container;
      isNativeContext = ServiceContainerObj.ConfigUtility.IsNativeContext();
      SmuiApi.LogMessage("Creating DbApiBatch instance");
    }
    
    /// <summary>
    /// Only logs; it holds no resources to release.
    /// </summary>
    ~DbApiBatch()
    {
      SmuiApi.LogMessage("Releasing DbApiBatch instance");
    }

    /// <summary>
    /// Pairs a protocol bit mask with its display name for ProtocolNames.
    /// </summary>
    private struct bitdef
    {
      public int bits;
      public string name;
      public bitdef(int bits, string name)
      {
        this.bits = bits;
        this.name = name;
      }
    }
      
    /// <summary>
    /// Names each known mask that overlaps flags and then clears that mask's bits; leftover bits
    /// are shown in hex. Example: 0xC01 gives "(TLS 1.2,0x1)". A partial overlap such as 0x40 still
    /// counts, giving "(TLS 1.0)".
    /// </summary>
    private static string ProtocolNames(int flags)
    {
      List<string> strings = new List<string>();
      
      foreach (bitdef x in bitdefs)
      {
        if (0 != (x.bits & flags))
        {
          strings.Add(x.name);
          flags &= ~x.bits;
        }
      }
      
      if (0 != flags)
      {
        strings.Add(string.Format("0x{0:X}", flags));
      }
      
      StringBuilder result = new StringBuilder();
      foreach (string s in strings)
      {
        if (0 < result.Length)
        {
          result.Append(",");
        }
        result.Append(s);
      }
      
      return "(" + result.ToString() + ")";
    }
    
    /// <summary>
    /// Static field initializers run before the static constructor body, so this table is ready
    /// when the constructor calls ProtocolNames.
    /// </summary>
    private static bitdef[] bitdefs =
    {
      new bitdef(SSL20, "SSL 2.0"),
      new bitdef(SSL30, "SSL 3.0"),
      new bitdef(TLS10, "TLS 1.0"),
      new bitdef(TLS11, "TLS 1.1"),
      new bitdef(TLS12, "TLS 1.2")
    };
    
    /// <summary>
    /// Runs once per process before first use. It adds the three TLS levels and logs the result,
    /// then replaces the lookup tables with freshly filled ones.
    /// </summary>
    static DbApiBatch()
    {
      // Enable TLS.
      int protocols = (TLS10 | TLS11 | TLS12);

      // Log the resulting protocols, since already-set ones are left as they are.

      try
      {
        // The |= keeps any protocols already enabled, so the logged value can hold more than the
        // three added here.
        ServicePointManager.SecurityProtocol |= (SecurityProtocolType)protocols;

        int actualProtocols = (int)ServicePointManager.SecurityProtocol;
        string s = string.Format("SecurityProtocol set to 0x{0:X} {1}", actualProtocols, ProtocolNames(actualProtocols));
        SmuiApi.LogMessage(s);
        Trace.WriteLine("DBAPI: " + s);
      }
      catch (Exception e)
      {
        // On failure the log lists the requested levels rather than the actual ones.
        string s = "Could not enable TLS levels " + ProtocolNames(protocols) + ": " + e.Message;
        SmuiApi.LogMessage(s);
        Trace.WriteLine("DBAPI: " + s);
      }
      
      // Each Add passes the value, its display text and its XML name, the same order
      // AddTrackingService uses; in these tables both names are the same string.
      StatusCodes = new EnumeratedValues<OrderStatus>();
      // Unmatched values fall back to OrderStatus.None.
      StatusCodes.UnknownValue = OrderStatus.None;
      StatusCodes.Add(OrderStatus.Printed, "Printed", "Printed");
      StatusCodes.Add(OrderStatus.Unprinted, "Not Printed", "Not Printed");
      StatusCodes.Add(OrderStatus.Cancelled, "Cancelled", "Cancelled");

      CustomsContentTypes = new EnumeratedValues<CustomsContentType>();
      // Unmatched values fall back to Other, which is also registered explicitly below so it has
      // names of its own.
      CustomsContentTypes.UnknownValue = CustomsContentType.Other;
      CustomsContentTypes.Add(CustomsContentType.CommercialSample, "Commercial Sample", "Commercial Sample");
      CustomsContentTypes.Add(CustomsContentType.Document, "Document", "Document");
      CustomsContentTypes.Add(CustomsContentType.Donation, "Donation", "Donation");
      CustomsContentTypes.Add(CustomsContentType.Gift, "Gift", "Gift");
      CustomsContentTypes.Add(CustomsContentType.Merchandise, "Merchandise", "Merchandise");
      CustomsContentTypes.Add(CustomsContentType.ReturnedGoods, "Returned Goods", "Returned Goods");
      CustomsContentTypes.Add(CustomsContentType.Other, "Other", "Other");

      InsuranceProviderTypes = new EnumeratedValues<InsuranceProviderTypesSS>();
      InsuranceProviderTypes.Add(InsuranceProviderTypesSS.Shipsurance, "Shipsurance", "Shipsurance");
      InsuranceProviderTypes.Add(InsuranceProviderTypesSS.Carrier, "Carrier", "Carrier");

      CustomsContentTypesSS = new EnumeratedValues<CustomsContentTypeSS>();
      CustomsContentTypesSS.Add(CustomsContentTypeSS.sample, "Sample", "Sample");
      CustomsContentTypesSS.Add(CustomsContentTypeSS.documents, "Documents", "Documents");
      CustomsContentTypesSS.Add(CustomsContentTypeSS.gift, "Gift", "Gift");
      CustomsContentTypesSS.Add(CustomsContentTypeSS.merchandise, "Merchandise", "Merchandise");
      CustomsContentTypesSS.Add(CustomsContentTypeSS.returned_goods, "Returned Goods", "Returned Goods");

      StatusCodesSS = new EnumeratedValues<OrderStatusSS>();
      StatusCodesSS.Add(OrderStatusSS.awaiting_payment, "Awaiting Payment", "Awaiting Payment");
      StatusCodesSS.Add(OrderStatusSS.awaiting_shipment, "Awaiting Shipment", "Awaiting Shipment");
      StatusCodesSS.Add(OrderStatusSS.shipped, "Shipped", "Shipped");
      StatusCodesSS.Add(OrderStatusSS.on_hold, "On Hold", "On Hold");
      StatusCodesSS.Add(OrderStatusSS.cancelled, "Cancelled", "Cancelled");

      // Holds only shipped, a one-entry subset of StatusCodesSS.
      StatusCodesPBSS = new EnumeratedValues<OrderStatusSS>();
      StatusCodesPBSS.Add(OrderStatusSS.shipped, "Shipped", "Shipped");

      GiftIndicatoreCodes = new EnumeratedValues<GiftIndicatorUnit>();
      GiftIndicatoreCodes.Add(GiftIndicatorUnit.gift, "Gift", "Gift");
      GiftIndicatoreCodes.Add(GiftIndicatorUnit.nongift, "Non-gift", "Non-gift");

      ResidentialTypes = new EnumeratedValues<ResidentialUnit>();
      ResidentialTypes.Add(ResidentialUnit.NonResidential, "Non-residential", "Non-residential");
      ResidentialTypes.Add(ResidentialUnit.Residential, "Residential", "Residential");

      NonDeliveryOptionTypes = new EnumeratedValues<NDO>();
      NonDeliveryOptionTypes.Add(NDO.return_to_sender, "Return to Sender", "Return to Sender");
      NonDeliveryOptionTypes.Add(NDO.treat_as_abandoned, "Treat as Abandoned", "Treat as Abandoned");

      BillingPartyTypes = new EnumeratedValues<BillingParty>();
      BillingPartyTypes.Add(BillingParty.my_account, "My Account", "My Account");
      BillingPartyTypes.Add(BillingParty.recipient, "Recipient", "Recipient");
      BillingPartyTypes.Add(BillingParty.third_party, "Third Party", "Third Party");
    }
  }
}
