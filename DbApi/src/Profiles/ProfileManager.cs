/*
 * Keeps an in-memory list of shipping profiles loaded from disk through one ProfileDiskManager,
 * and hands callers filtered copies of it as batch or single-scan profiles. A refresh first moves
 * profile files into the versioned folder. In the native context it also matches local profiles
 * against the web stores the batch server lists, saving new or changed ones. It then reloads the
 * list from disk and carries over each profile's last refresh time. The Get* accessors read the
 * cached list as it stands, while the GetLatest* variants refresh first; the other methods open
 * the profile dialog in several modes, post printed orders back to their profiles, map store type
 * names to codes and manage custom query files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using DbApi.SSBatchSeverInterface;
using SmuiOrig;
using System.IO;
using DbApi.BatchShippingServer;
using DbApi.DataProviders.WebStores;
using DbApi.UI;
using System.Linq;
using DbApi.Properties;

namespace DbApi.Profiles
{
    public static class ProfileManager
    {
        /// <summary>
        /// Predicate used by GetProfiles to pick which cached profiles to return; IsBatchProfile
        /// and IsSingleScanProfile are passed as selectors.
        /// </summary>
        private delegate bool ProfileSelector(Profile p);

        /// <summary>
        /// Single disk manager shared by every method here, so folder paths and loaded files come
        /// from one place.
        /// </summary>
        private static ProfileDiskManager diskManager = new ProfileDiskManager();

        /// <summary>
        /// Rebuilt from scratch on each call to GetEnabledWebStoreTypes, which clears it first, so
        /// its contents reflect only the latest call.
        /// </summary>
        public static List<WebStoreTypeV2> enabled = new List<WebStoreTypeV2>();

        /// <summary>
        /// Cached profile list; RefreshProfiles clears and refills it, and every Get* and lookup
        /// method reads it without touching disk.
        /// </summary>
        private static List<Profile> profiles = new List<Profile>();

        /// <summary>
        /// Kept in memory only; entries are appended without a duplicate check and stay until
        /// ClearUpdatedSenderPhoneProfile is called.
        /// </summary>
        private static List<Profile> sender_phone_updated_profiles = new List<Profile>();

        /// <summary>
        /// Starts as a placeholder profile with no provider type rather than null, so
        /// GetAutoLaunchSelectedProfile returns an object even before any dialog call sets it.
        /// </summary>
        private static Profile auto_launch_selected_profile = new Profile(ProviderType.None, null);

        /// <summary>
        /// Set for the length of one SynchronizeProfiles pass so a nested call during that pass
        /// does nothing.
        /// </summary>
        private static bool synchronizing = false;

        /// <summary>
        /// Filled once on the first web store sync and reused afterwards, so later syncs skip
        /// GetEnabledWebStoreTypes and its server calls.
        /// </summary>
        private static WebStoreTypeV2[] supportedStoreTypes = null;

        /// <summary>
        /// Counts active RefreshProfiles calls; it is greater than zero only while a refresh is
        /// running and is used to reject re-entry from the same thread.
        /// </summary>
        private static int refreshProfileDepth = 0;

        /// <summary>
        /// Serializes RefreshProfiles across threads; threads wait here rather than running two
        /// refreshes at once.
        /// </summary>
        private static object refrehProfileLock = new object();

        /// <summary>
        /// Walks the cached list in its stored order and copies the matches into a new array, so
        /// callers get a snapshot that later refreshes do not change.
        /// </summary>
        private static Profile[] GetProfiles(ProfileSelector select)
        {
            var profs = new List<Profile>();
            foreach (Profile p in profiles)
            {
                if (select(p))
                {
                    profs.Add(p);
                }
            }

            return profs.ToArray();
        }

        /// <summary>
        /// Asks the V2 batch server to sync stores for each cached WebStoreV2 profile, passing its
        /// ID; any exception from the server stops the loop and reaches the caller.
        /// </summary>
        private static void SyncV2Profiles()
        {
            foreach (Profile p in profiles)
            {
                if (p.Provider.ProviderType == ProviderType.WebStoreV2)
                {
                        // A V2 client is obtained from the shared authenticator and URL on each
                        // iteration, once per matching profile.
                        BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).SyncStores(p.ID);
                }
            }
        }

        /// <summary>
        /// Reloads from disk, logging errors without a dialog, before applying the selector.
        /// </summary>
        private static Profile[] GetLatestProfiles(ProfileSelector select)
        {
            RefreshProfiles();
            return GetProfiles(select);
        }

        public static Profile GetAutoLaunchSelectedProfile()
        {
            return auto_launch_selected_profile;
        }

        /// <summary>
        /// Reads the cache as it stands; use GetLatestSingleScanProfiles when the disk state must
        /// be picked up first.
        /// </summary>
        public static Profile[] GetSingleScanProfiles()
        {
            return GetProfiles(IsSingleScanProfile);
        }

        /// <summary>
        /// Return the profiles list after refreshing it from disk.
        /// </summary>
        /// <returns>An array of profile objects.</returns>
        public static Profile[] GetLatestSingleScanProfiles()
        {
            RefreshProfiles();
            return GetSingleScanProfiles();
        }

        public static Profile[] GetBatchProfiles()
        {
            return GetProfiles(IsBatchProfile);
        }

        public static Profile[] GetLatestBatchProfiles()
        {
            RefreshProfiles();
            return GetBatchProfiles();
        }

        /// <summary>
        /// The refresh comes first so the V2 sync runs over the profiles just reloaded from disk.
        /// </summary>
        public static void SyncProfiles()
        {
            RefreshProfiles();
            SyncV2Profiles();
        }

        /// <summary>
        /// Reads only the cache; true selects batch profiles and false selects single-scan
        /// profiles.
        /// </summary>
        public static Profile[] GetProfiles(bool isBatch)
        {
            if (isBatch)
            {
                return GetBatchProfiles();
            }
            else
            {
                return GetSingleScanProfiles();
            }
        }

        /// <summary>
        /// With showErrorDialog true, a BatchServerException during refresh is shown to the user as
        /// well as logged; other errors are only logged.
        /// </summary>
        public static Profile[] GetLatestProfiles(bool isBatch, bool showErrorDialog)
        {
            RefreshProfiles(showErrorDialog);
            return GetProfiles(isBatch);
        }

        public static Profile[] GetLatestProfiles(bool isBatch)
        {
            return GetLatestProfiles(isBatch, false);
        }

        /// <summary>
        /// Opens the profile manager modally and returns its result; any exception turns into
        /// Cancel, and only BatchServerException also shows an error dialog.
        /// </summary>
        public static DialogResult LaunchUI(IWin32Window owner, bool isBatch)
        {
            DialogResult result;
            try
            {
                Form dialog = new ManageProfiles(isBatch);
                // With no owner the dialog is shown unparented; otherwise it is modal to the given
                // window.
                if (owner == null)
                {
                    result = dialog.ShowDialog();
                }
                else
                {
                    result = dialog.ShowDialog(owner);
                }
            }
            catch (Exception e)
            {
                // Exceptions other than BatchServerException are swallowed here with no message or
                // log entry.
                result = DialogResult.Cancel;
                if (e is BatchServerException)
                {
                    BatchServerErrorDialog.Display(e, owner);
                }
            }
            return result;
        }

        //Displays the Add New Profile dialog
        public static DialogResult BatchAutoNewProfile(IWin32Window owner)
        {
            DialogResult result;
            try
            {
                // Unlike the edit, ship-method and remove variants, this one leaves
                // auto_launch_selected_profile holding whatever an earlier call stored.
                Form dialog = new ManageProfiles(true, ManageProfiles.ProfileOperation.New);
                if (owner == null)
                {
                    result = dialog.ShowDialog();
                }
                else
                {
                    result = dialog.ShowDialog(owner);
                }
            }
            catch (Exception e)
            {
                result = DialogResult.Cancel;
                if (e is BatchServerException)
                {
                    BatchServerErrorDialog.Display(e, owner);
                }
            }
            return result;
        }

        //Displays the Edit Profile dialog
        public static DialogResult BatchAutoEditProfile(IWin32Window owner, Profile auto_edit_profile)
        {
            // Stored before the dialog is built, so GetAutoLaunchSelectedProfile already returns
            // this profile while the dialog runs.
            auto_launch_selected_profile = auto_edit_profile;
            DialogResult result;
            try
            {
                Form dialog = new ManageProfiles(true, ManageProfiles.ProfileOperation.Edit);
                if (owner == null)
                {
                    result = dialog.ShowDialog();
                }
                else
                {
                    result = dialog.ShowDialog(owner);
                }
            }
            catch (Exception e)
            {
                result = DialogResult.Cancel;
                if (e is BatchServerException)
                {
                    BatchServerErrorDialog.Display(e, owner);
                }
            }
            return result;
        }


        //Displays the Ship Methods Profile dialog
        public static DialogResult BatchAutoShipMethodsProfile(IWin32Window owner, Profile auto_ship_methods_profile)
        {
            // Same pattern as the edit variant: the profile is recorded first, then the dialog
            // opens in ship-method mode.
            auto_launch_selected_profile = auto_ship_methods_profile;
            DialogResult result;
            try
            {
                Form dialog = new ManageProfiles(true, ManageProfiles.ProfileOperation.ShipMethod);
                if (owner == null)
                {
                    result = dialog.ShowDialog();
                }
                else
                {
                    result = dialog.ShowDialog(owner);
                }
            }
            catch (Exception e)
            {
                result = DialogResult.Cancel;
                if (e is BatchServerException)
                {
                    BatchServerErrorDialog.Display(e, owner);
                }
            }
            return result;
        }


        //Displays the Remove Profile dialog
        public static DialogResult BatchAutoRemoveProfile(IWin32Window owner, Profile auto_remove_profile)
        {
            // The profile to remove is recorded before the dialog opens in remove mode.
            auto_launch_selected_profile = auto_remove_profile;
            DialogResult result;
            try
            {
                Form dialog = new ManageProfiles(true, ManageProfiles.ProfileOperation.Remove);
                if (owner == null)
                {
                    result = dialog.ShowDialog();
                }
                else
                {
                    result = dialog.ShowDialog(owner);
                }
            }
            catch (Exception e)
            {
                result = DialogResult.Cancel;
                if (e is BatchServerException)
                {
                    BatchServerErrorDialog.Display(e, owner);
                }
            }
            return result;
        }

        public static DialogResult LaunchUI(bool isBatch)
        {
            return LaunchUI(null, isBatch);
        }

        /// <summary>
        /// The wait cursor is shown only while the disk manager writes the profile.
        /// </summary>
        public static void SaveProfile(Profile profile)
        {
            using (new WaitCursor())
            {
                diskManager.SaveProfile(profile);
            }
        }

        /// <summary>
        /// Remembers a profile whose sender phone was updated. These profiles are kept in memory only.
        /// </summary>
        /// <param name="profile">Profile object.</param>
        public static void SaveUpdatedSenderPhoneProfile(Profile profile)
        {
            // Adding the same profile twice leaves two entries, and GetUpdatedSenderPhoneProfiles
            // returns both.
            sender_phone_updated_profiles.Add(profile);
        }

        public static void ClearUpdatedSenderPhoneProfile()
        {
            sender_phone_updated_profiles.Clear();
        }

        public static Profile[] GetUpdatedSenderPhoneProfiles()
        {
            return sender_phone_updated_profiles.ToArray();
        }


        public static int CompareProfileNames(string lhs, string rhs)
        {
            // Case-insensitive comparison, so "Store" and "store" compare equal (result 0).
            return String.Compare(lhs, rhs, true);
        }

        internal static int CompareProfilesByName(Profile lhs, Profile rhs)
        {
            return CompareProfileNames(lhs.Name, rhs.Name);
        }

        /// <summary>
        /// Reloads the cache from disk, first running SynchronizeProfiles so migrated and
        /// server-synced files are included. Errors are logged and, if showErrorDialog is true and
        /// they are BatchServerException, shown; they are not passed on. If an error happens after
        /// the cache is cleared, the cache keeps only the profiles added before the failure.
        /// </summary>
        internal static void RefreshProfiles(bool showErrorDialog)
        {
            lock (refrehProfileLock)
            {
                using (new WaitCursor())
                {
                    // The lock lets the thread that holds it enter again, so a nested call from
                    // inside a refresh gets here and throws; this throw sits outside the try and
                    // reaches the caller.
                    if (refreshProfileDepth > 0)
                    {
                        throw new InvalidOperationException();
                    }
                    refreshProfileDepth++;
                    try
                    {
                        // Saves each profile's LastRefreshTime by ID, skipping profiles whose time
                        // is still DateTime(0), because the reload below creates new Profile
                        // objects from disk.
                        Hashtable refreshTimes = new Hashtable();
                        foreach (Profile tableProf in profiles)
                        {
                            if (tableProf.LastRefreshTime != new DateTime(0))
                            {
                                refreshTimes[tableProf.ID] = tableProf.LastRefreshTime;
                            }
                        }

                        // Synchronizing before the cache is cleared means any files written by
                        // migration or the web store sync are picked up by the load that follows.
                        diskManager.Initialize();
                        SynchronizeProfiles(showErrorDialog);
                        profiles.Clear();
                        List<Profile> fileProfiles = diskManager.LoadProfiles();
                        Profile maualEntryProfile = null;
                        // Only one Manual Entry profile is kept; any further ones are dropped.
                        foreach (Profile prof in fileProfiles)
                        {
                            // The first Manual Entry profile is kept even if it is inactive; for
                            // example, files holding two of them plus an inactive ODBC profile
                            // give a cache of just the first Manual Entry one.
                            if (prof.ProfileType == ProfileType.ManualEntry)
                            {
                                if (maualEntryProfile == null)
                                {
                                    maualEntryProfile = prof;
                                    profiles.Add(prof);
                                }
                                continue;
                            }
                            // Profiles of any other type are cached only when active; inactive
                            // ones stay on disk but never appear in the Get* results.
                            if (prof.IsProfileActive)
                            {
                                profiles.Add(prof);
                            }
                        }

                        // In the native context a Manual Entry profile must exist: if none was
                        // loaded, a new one is created, placed first in the cache and written to
                        // disk.
                        if (DbApiBatch.isNativeContext)
                        {
                            if (maualEntryProfile == null)
                            {
                                maualEntryProfile = ManualEntryProvider.NewManualEntryProfile();
                                profiles.Insert(0, maualEntryProfile);
                                SaveProfile(maualEntryProfile);
                            }
                        }

                        // Copies the saved times back onto the reloaded profiles with matching
                        // IDs. For example, profile "A" refreshed at time T before the reload gets
                        // T again; a profile now missing from disk simply loses its entry.
                        if (refreshTimes.Count > 0)
                        {
                            foreach (Profile tableProf in profiles)
                            {
                                if (refreshTimes.ContainsKey(tableProf.ID))
                                {
                                    tableProf.LastRefreshTime = (DateTime)refreshTimes[tableProf.ID];
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Every failure is logged, but a dialog appears only when the caller asked
                        // for one and the error is a BatchServerException.
                        SmuiApi.LogMessage(exc);
                        if (showErrorDialog)
                        {
                            if (exc is BatchServerException)
                            {
                                BatchServerErrorDialog.Display(exc);
                            }
                        }
                    }
                    finally
                    {
                        // Runs whether the refresh succeeded or not, so a failed refresh does not
                        // block the next one.
                        refreshProfileDepth--;
                    }
                }
            }
        }

        internal static void RefreshProfiles()
        {
            RefreshProfiles(false);
        }

        /// <summary>
        /// Migrates profile files locally and, in the native context, syncs with web stores; the
        /// synchronizing flag makes a nested call return without doing anything, and errors are
        /// logged rather than thrown.
        /// </summary>
        internal static void SynchronizeProfiles(bool showErrorDialog)
        {
            try
            {
                if (!synchronizing)
                {
                    synchronizing = true;
                    try
                    {
                        // The return values of the two sync steps are not checked; a false result
                        // simply ends that step early.
                        SynchronizeLocalProfiles();
                        if (DbApiBatch.isNativeContext)
                        {
                            SynchronizeWebStores();
                        }
                    }
                    finally
                    {
                        // Cleared in finally so an exception during sync does not leave later
                        // calls permanently skipped.
                        synchronizing = false;
                    }
                }
            }
            catch (Exception exc)
            {
                SmuiApi.LogMessage(exc);
                if (showErrorDialog)
                {
                    if (exc is BatchServerException)
                    {
                        BatchServerErrorDialog.Display(exc);
                    }
                }
            }
        }

        internal static void SynchronizeProfiles()
        {
            SynchronizeProfiles(false);
        }

        private static bool SynchronizeLocalProfiles()
        {
            // With no customer ID (0) nothing is migrated or created.
            if (SmuiApi.GetCustomerID() == 0)
            {
                return false;
            }

            // Once the versioned folder exists the migration is treated as done; creating the
            // folder before copying means it runs at most once.
            if (Directory.Exists(diskManager.VersionedProfilesFolder))
            {
                return true;
            }

            Directory.CreateDirectory(diskManager.VersionedProfilesFolder);

            // Copies come from the unversioned folder when it exists, otherwise from the base
            // profiles folder.
            string previousFolder = diskManager.BaseProfilesFolder;
            if (Directory.Exists(diskManager.UnversionedProfilesFolder))
            {
                previousFolder = diskManager.UnversionedProfilesFolder;
            }

            // Migrate previous profiles from unversioned to versioned folder.
            string[] profilePaths = diskManager.GetProfileDiskFiles(previousFolder);
            foreach (string profilePath in profilePaths)
            {
                try
                {
                    string newPath = Path.Combine(
                        diskManager.VersionedProfilesFolder,
                        Path.GetFileName(profilePath)
                    );

                    // Overwrites any file of the same name already in the versioned folder.
                    File.Copy(profilePath, newPath, true);
                }
                catch (Exception)
                {
                }
            }

            return true;
        }

        /// <summary>
        /// Brings disk profiles in line with the stores the batch server reports, creating,
        /// updating or deactivating them and saving each change. It returns false when not
        /// connected or when credentials cannot be retrieved; other exceptions reach
        /// SynchronizeProfiles, which logs them.
        /// </summary>
        private static bool SynchronizeWebStores()
        {
            //Don't do anything if not connected
            if (!BatchServerInterface.Instance.GetAuthenticatorIfConnected()) { return false; }
            
            // Fetched only on the first sync; this call also rebuilds the public enabled list as a
            // side effect.
            if (supportedStoreTypes == null)
            {
                supportedStoreTypes = GetEnabledWebStoreTypes();
            }

            // Starts empty so the V1 loop below runs zero times when the V1 list is not fetched or
            // its fetch fails.
            MerchantInfo[] webStores = new MerchantInfo[] { };
            List<MerchantInfoV2> webStoreV2s;

            try
            {
               //The V1 store list is optional; failures are only logged.
               if(SmuiApi.GetBranding() == Branding.Type.Stamps)
                {
                    try
                    {
                        webStores = BatchServerInterface.Instance.GetWebStores();
                    }
                    catch (Exception ex)
                    {
                        SmuiApi.AlwaysLogMessage(ex);
                    }
                }

                // Unlike the V1 list, a failure here is not caught locally and ends the whole
                // sync.
                webStoreV2s = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).ListStores();

                // Matches against the profiles on disk rather than the cache, so inactive profiles
                // saved earlier are found and can be reactivated.
                List<Profile> batchProfiles = diskManager.LoadProfiles();
                foreach (MerchantInfo store in webStores)
                {
                    // Disabled V1 stores are skipped: no profile is created for them and existing
                    // ones are not updated.
                    if (store.Enabled)
                    {
                        // V1 stores match profiles by WebstoreId, V2 stores by storeId turned into
                        // a string.
                        Profile profile = FindProfile(store.WebstoreId, batchProfiles);
                        if (profile == null)
                        {
                            profile = WebStoreProvider.CreateProfileFrom(store);
                            // New profiles are written straight to disk; they reach the cache on
                            // the reload in RefreshProfiles.
                            SaveProfile(profile);
                        }
                        else if (profile.UpdateFromServer())
                        {
                            SaveProfile(profile);
                        }
                    }
                }
                foreach (MerchantInfoV2 store in webStoreV2s)
                {
                    Profile profile = FindProfile(store.storeId.ToString(), batchProfiles);
                    if (profile == null)
                    {
                        // A V2 store with no matching profile gets one only if it is active;
                        // inactive stores are ignored.
                        if (store.active)
                        {
                            profile = WebStoreProvider.CreateProfileFromV2(store);
                            SaveProfile(profile);
                        }
                    }
                    else
                    {
                        if (profile.UpdateFromServer())
                        {
                            SaveProfile(profile);
                        }
                        // The profile's active flag follows the server, so a store deactivated
                        // there drops out of the cache on the next reload. A profile changed by
                        // both the update and this step is saved twice.
                        if (profile.IsProfileActive != store.active)
                        {
                            profile.IsProfileActive = store.active;
                            SaveProfile(profile);
                        }
                    }
                }
            }
            catch (SSAuthRetrievalException ex)
            {
                SmuiApi.AlwaysLogMessage(ex);
                // The user is told once and the method returns false without syncing further
                // stores.
                MessageBox.Show("We are unable to synchronize profiles at the moment. Please try again later", "Unable to synchronize profiles", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
               
            }

            return true;
        }

        /// <summary>
        /// Linear search returning the first store whose WebstoreId equals id exactly, or null when
        /// none does.
        /// </summary>
        private static MerchantInfo FindWebStore(string id, MerchantInfo[] stores)
        {
            foreach (var store in stores)
            {
                if (store.WebstoreId == id)
                {
                    return store;
                }
            }

            return null;
        }

        private static Profile FindProfile(string id, IEnumerable<Profile> profiles)
        {
            return ProfileDiskManager.FindProfile(id, profiles);
        }

        internal static bool IsValidProfileName(string name)
        {
            // Null, empty and whitespace-only names are rejected; "  a " is valid.
            return name != null && name.Trim().Length > 0;
        }

        internal static Profile GetProfile(string id)
        {
            // Searches only the cache, so profiles dropped during refresh, such as inactive ones,
            // are not found.
            return ProfileDiskManager.FindProfile(id, profiles);
        }

        /// <summary>
        /// Returns the first cached profile whose name matches ignoring case, in list order; null
        /// when none matches.
        /// </summary>
        internal static Profile GetProfileByName(string name)
        {
            foreach (Profile profile in profiles)
            {
                if (CompareProfileNames(name, profile.Name) == 0)
                {
                    return profile;
                }
            }
            return null;
        }

        internal static string GetDisplayPrefix(Profile profile)
        {
            // A null profile gives an empty prefix; for a non-null profile the text comes from its
            // provider.
            if (profile == null)
            {
                return string.Empty;
            }
            return profile.Provider.GetDisplayPrefix();
        }

        /// <summary>
        /// The provider is removed first; if that throws, the exception reaches the caller and the
        /// profile file stays on disk.
        /// </summary>
        internal static void RemoveProfile(Profile profile)
        {
            // Letting the
            // exception bubble up is more descriptive than one that a
            // lower-level class might be *guessing* to be the case.
            try
            {
                profile.Provider.Remove();
            }
            catch (LoginException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }

            // Deletes the disk copy only; the cached list is not changed here.
            diskManager.RemoveProfile(profile);
        }

        //Asks whether to continue when another profile already uses the name -> Choose Yes to continue with Duplicate name
        internal static bool CheckForDuplicateProfileName(String name)
        {
            //Look for other profiles with same name
            if (GetProfileByName(name) != null)
            {
                string message = "";
                string title = "";
                // Only the wording differs between contexts: "profile" in the native context,
                // "Store" otherwise.
                if (DbApiBatch.isNativeContext)
                {
                    message = "A profile with this name already exists. Would you like to continue with this name?";
                    title = "Profile Name";
                }
                else
                {
                    message = "A Store with this name already exists. Would you like to continue with this name?";
                    title = "Store Name";
                }
                DialogResult r = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // Returns false only when the user picks No; no duplicate, or Yes, gives true.
                if (r == DialogResult.No)
                    return false;
            }
            return true;
            
        }

        internal static bool IsProfileAppCapEnabled(Profile profile)
        {
            // In the native context the profile's type must also be enabled by app capability;
            // outside it, any non-null profile passes.
            if (DbApiBatch.isNativeContext)
            {
                return profile != null && SmuiApi.IsProfileAppCapEnabled(profile.ProfileType);
            }
            else
            {
                return profile != null;
            }
               
        }

        internal static bool IsBatchProfile(Profile p)
        {
            if (p == null || p.Provider == null)
            {
                return false;
            }

            // A profile counts as batch only when its provider type is a batch type and its app
            // capability passes.
            return IsBatchProviderType(p.Provider.ProviderType) && IsProfileAppCapEnabled(p);
        }

        internal static bool IsSingleScanProfile(Profile p)
        {
            if (p == null || p.Provider == null)
            {
                return false;
            }

            return IsSingleScanProviderType(p.Provider.ProviderType) && IsProfileAppCapEnabled(p);
        }

        internal static bool IsSingleScanProviderType(ProviderType providerType)
        {
            // The single-scan types match the batch types except Manual, which is batch only.
            switch (providerType)
            {
                case ProviderType.Odbc:
                case ProviderType.Xml:
                case ProviderType.WebStore:
                case ProviderType.WebStoreV2:
                    return true;
            }
            return false;
        }

        internal static bool IsBatchProviderType(ProviderType providerType)
        {
            switch (providerType)
            {
                case ProviderType.Odbc:
                case ProviderType.Xml:
                case ProviderType.WebStore:
                case ProviderType.Manual:
                case ProviderType.WebStoreV2:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// true checks against the batch types, false against the single-scan types.
        /// </summary>
        internal static bool IsEnabledProviderType(ProviderType providerType, bool isBatch)
        {
            if (isBatch)
            {
                return IsBatchProviderType(providerType);
            }

            return IsSingleScanProviderType(providerType);
        }

        /// <summary>
        /// Posts printed results back once per profile named in them: an empty result returns at
        /// once, items without a profile ID are logged and skipped, and unknown IDs are logged and
        /// skipped.
        /// </summary>
        internal static void PostbackBatchOrders(LordezoDocument printResults)
        {
            XmlNode[] itemNodes = printResults.GetItemNodes();
            if (itemNodes.Length == 0)
            {
                return;  
            }

            // Distinct IDs in order of first appearance; items with IDs A, B, A and an empty ID
            // give the list [A, B].
            List<string> profileIDs = new List<string>();
            foreach (XmlNode itemNode in itemNodes)
            {
                string profileID = printResults.GetProfileId(itemNode);
                if (String.IsNullOrEmpty(profileID))
                {
                    SmuiApi.LogMessage("No Profile ID in Postback Item: " + itemNode.InnerXml);
                    continue;
                }
                if (!profileIDs.Contains(profileID))
                {
                    profileIDs.Add(profileID);
                }
            }

            foreach (string profileID in profileIDs)
            {
                Profile profile = GetProfile(profileID);
                if (profile == null)
                {
                    SmuiApi.LogMessage("Postback Profile ID not found: " + profileID);
                    continue;
                }
                if (!profile.IsReadyForPostback())
                {
                    // The first profile not ready for postback stops all remaining profiles,
                    // including any ready ones after it.
                    break;      // Do not allow the rest of the postbacks.
                }

                SmuiApi.LogMessage("Posting back to Profile ID: " + profileID + ", Name: " + profile.Name);
                try
                {
                    profile.PostbackBatchOrders(printResults);
                }
                catch (Exception paybackException)
                {
                    SmuiApi.LogMessage("Postback failed for Profile ID: " + profileID);
                    SmuiApi.LogMessage(paybackException);
                    // After logging, the exception is rethrown, so profiles later in the list are
                    // not posted back.
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps a lowercase store type name to a numeric code string by exact, case-sensitive
        /// match; several spellings share a code, for example "zen cart" and "zencart" both give
        /// "10". Names not listed, including "Shopify" with a capital letter, give an empty string.
        /// </summary>
        internal static string ConvertDALTEDORTypeToSSType(string merchantType)
        {
            string ssType = "";
            if (merchantType == "amazon" || merchantType == "amazon mws")
            {
                ssType = "2";
            }
            else if (merchantType == "ebay")
            {
                ssType = "1";
            }
            else if (merchantType == "paypal_xml" || merchantType == "paypal")
            {
                ssType = "6";
            }
            else if (merchantType == "shopify")
            {
                ssType = "14";
            }
            else if (merchantType == "yahoo_xml" || merchantType == "yahoo" || merchantType == "yahoo!")
            {
                ssType = "24";
            }
            else if (merchantType == "oscommerce")
            {
                ssType = "16";
            }
            else if (merchantType == "zencart" || merchantType == "zen cart")
            {
                ssType = "10";
            }
            else if (merchantType == "magento")
            {
                ssType = "12";
            }
            else if (merchantType == "xcart" || merchantType == "x-cart")
            {
                ssType = "17";
            }
            else if (merchantType == "etsy")
            {
                ssType = "8";
            }
            else if (merchantType == "channeladvisor")
            {
                ssType = "18";
            }
            else if (merchantType == "volusion")
            {
                ssType = "7";
            }
            else if (merchantType == "bigcommerce")
            {
                ssType = "13";
            }
            else if (merchantType == "prestashop")
            {
                ssType = "51";
            }
            else if (merchantType == "buy_com" || merchantType == "rakuten (buy.com)")
            {
                ssType = "3";
            }
            else if (merchantType == "3dcart" || merchantType == "3d cart")
            {
                ssType = "23";
            }
            else if (merchantType == "cscart" || merchantType == "cs-cart")
            {
                ssType = "62";
            }
            else if (merchantType == "sears" || merchantType == "marketplace at sears.com")
            {
                ssType = "25";
            }
            else if (merchantType == "opencart")
            {
                ssType = "19";
            }
            return ssType;

        }


        /// <summary>
        /// Builds the list of web store types that are enabled for this account.
        /// </summary>
        internal static WebStoreTypeV2[] GetEnabledWebStoreTypes()
        {
            // The shared list is cleared even outside the native context, where the result is then
            // empty.
            enabled.Clear();
            List<string> enabled_ids = new List<string>();
            if (DbApiBatch.isNativeContext)
            {
                List<WebStoreTypeV2> s = new List<WebStoreTypeV2>();
                // Starts empty so the V1 loop below adds nothing when the V1 types are not
                // fetched.
                WebStoreType[] um = new List<WebStoreType>().ToArray();
                try
                {
                    s = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).GetWebStoreTypes();
                    // V1 types are fetched only for the Stamps branding.
                    if (SmuiApi.GetBranding() == Branding.Type.Stamps)
                    {
                        um = BatchServerInterface.Instance.GetWebStoreTypes();
                    }
                }
                catch (SSAuthRetrievalException ex)
                {
                    // On a credentials failure the user is told, and processing continues with
                    // whatever lists were filled before the failure.
                    SmuiApi.AlwaysLogMessage(ex);
                    MessageBox.Show("We are unable to retrieve supported store types at the moment. Please try again later", "Unable to retrieve store types", MessageBoxButtons.OK, MessageBoxIcon.Hand);
               }
               
                // V2 types come first; only those whose profile type is enabled by app capability
                // are kept, and their V1 IDs are recorded.
                foreach (WebStoreTypeV2 wst in s)
                {
                    ProfileType type = WebStoreProvider.ToProfileType(wst);
                    if (SmuiApi.IsProfileAppCapEnabled(type))
                    {
                        enabled.Add(wst);
                        enabled_ids.Add(wst.WebStoreTypeIdV1);
                    }
                }

                foreach (WebStoreType wst in um)
                {
                    ProfileType type = WebStoreProvider.ToProfileType(wst);
                    if (SmuiApi.IsProfileAppCapEnabled(type))
                    {
                        // A V1 type is added only when no kept V2 type has the same V1 ID, so each
                        // store type appears once, in its V2 form when both exist.
                        if (!enabled_ids.Exists(x => x == wst.WebStoreTypeId))
                        {
                            //Label the legacy Magento store type.
                            if(wst.WebStoreTypeId == "magento")
                            {
                                // This renames the V1 object itself before it is wrapped.
                                wst.WebStoreTypeName = "Magento 1";
                            }
                            enabled.Add(new WebStoreTypeV2(wst));
                        }
                    }
                }
            }
            return enabled.ToArray();
        }

        internal static string GetCustomQueriesFolder(Profile profile)
        {
            return diskManager.GetCustomQueriesFolder(profile);
        }

        internal static bool CreateCustomQueriesFolder(Profile profile)
        {
            string folder = GetCustomQueriesFolder(profile);
            // Sample files are written only when the folder is newly created; an existing folder
            // is left as it is, even if samples are missing.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
                WriteSampleFile(folder, "Readme.txt", Properties.Resources.Readme);
                WriteSampleFile(folder, "SAMPLE_BatchOrder.sql", Properties.Resources.SAMPLE_BatchOrder);
                WriteSampleFile(folder, "SAMPLE_CountOrders.sql", Properties.Resources.SAMPLE_CountOrders);
                WriteSampleFile(folder, "SAMPLE_PostBack.sql", Properties.Resources.SAMPLE_PostBack);
                WriteSampleFile(folder, "SAMPLE_SingleOrder.sql", Properties.Resources.SAMPLE_SingleOrder);
            }
            // Reports whether the folder exists after the attempt; a failed directory create or
            // write throws rather than returning false.
            return Directory.Exists(folder);
        }

        private static void WriteSampleFile(string folder, string fileName, string contents)
        {
            string path = Path.Combine(folder, fileName);
            // Overwrites any existing file of that name.
            File.WriteAllText(path, contents);
        }

        /// <summary>
        /// Reads a query file from the profile's custom queries folder; any failure, such as a
        /// missing file or denied access, is rethrown as OdbcCustomQueryNotFoundException with the
        /// original as inner exception.
        /// </summary>
        internal static string LoadCustomQueryFile(Profile profile, string fileName)
        {
            try
            {
                string folder = GetCustomQueriesFolder(profile);
                string path = Path.Combine(folder, fileName);
                return File.ReadAllText(path);
            }
            catch (Exception exc)
            {
                // Wrap all causes as not found because what is the user to do
                // in all cases besides making sure that the file exists (and
                // that they have the right to access it).
                throw new OdbcCustomQueryNotFoundException(profile, fileName, exc);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the file cannot be found, read or parsed as XML.
        /// </summary>
        internal static XmlDocument LoadPredefinedShipMethodsXml()
        {
            try
            {
                string path = SmuiApi.GetPredefinedShipMethodsPath();
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                return doc;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
