/*
 * Edits an existing web store profile by showing the store's edit page in a browser and then
 * moving the wizard to its return-address pane. Start decides whether the profile's provider is a
 * V2 store or a legacy one, builds the matching URL through GetEditURL, and once the browser call
 * returns hands off to MigrateLegacy or EditV2. For legacy stores the server's store count is read
 * before the browser opens, so MigrateLegacy can tell afterwards whether a new store appeared and,
 * if so, replace the legacy store and profile with one built from it. GoDone validates the current
 * pane, copies crumb data into TargetProfile and saves it.
 */
using System;
using System.Windows.Forms;
using DbApi;
using DbApi.DataProviders.WebStores;
using DbApi.Profiles;
using DbApi.SSBatchSeverInterface;

namespace DbApi.UI
{
    /// <summary>
    /// Wizard for editing an existing web store profile
    /// </summary>
    class EditWebStoreProfileWizard : WizardController
    {
        /// <summary>
        /// Holds a clone of the profile taken in the constructor, before any edits are made through
        /// TargetProfile.
        /// </summary>
        Profile prevProfile;

        /// <summary>
        /// Constructor
        /// </summary>
        public EditWebStoreProfileWizard(IWin32Window owner, Profile profile, bool isBatch)
            : base(owner, WizardMode.Edit, isBatch)
        {

            this.TargetProfile = profile;
            this.prevProfile = (Profile)profile.Clone();
            
        }

        /// <summary>
        /// Migration happens only when the store returned by GetStore is active and the server now
        /// lists more stores than StoreCount, the count captured in Start. For example, 3 stores
        /// before and 4 after triggers it, while 3 and 3 just starts the wizard on the existing
        /// profile.
        /// </summary>
        protected void MigrateLegacy(WebStoreProvider storeProvider, int StoreCount, string storeId) {
            
            MerchantInfoV2 currentStore = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).GetStore("");
            if (currentStore.active && BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).ListStores().Count > StoreCount)
            {

                // Compares against the legacy profile's name before TargetProfile is replaced
                // below; case is ignored, so 'Shop' and 'shop' cause no rename.
                if (!string.Equals(currentStore.storeName, TargetProfile.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).UpdateStoreName(currentStore.storeId.ToString(), TargetProfile.Name);
                }

                // The old store and profile are removed before TargetProfile is reassigned,
                // because storeId and RemoveProfile both refer to the legacy profile.
                BatchServerInterface.Instance.DeleteWebStore(storeId);
                ProfileManager.RemoveProfile(TargetProfile);

                TargetProfile = WebStoreProvider.CreateProfileFromV2(currentStore);

                TargetProfile.UpdateFromServer();
                TargetProfile.LastRefreshTime = DateTime.MinValue;

                Start(WizardPaneId.ReturnAddressHiddenPostage, WizardOperation.WebStoreEditProfile);
            }
            else
            {
                Start(WizardPaneId.ReturnAddressHiddenPostage, WizardOperation.WebStoreEditProfile);
            }
        }

        /// <summary>
        /// Reloads the store by its id and copies it into the provider when that provider is a
        /// WebStoreProviderV2. If the store comes back inactive, no pane is started.
        /// </summary>
        protected void EditV2(WebStoreProvider storeProvider) {
            MerchantInfoV2 updateStore = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).GetStore(storeProvider.StoreId);
            if (updateStore.active)
            {
                if (this.TargetProfile.Provider is WebStoreProviderV2) ((this.TargetProfile.Provider) as WebStoreProviderV2).UpdateFromV2(updateStore);
                Start(WizardPaneId.ReturnAddressHiddenPostage, WizardOperation.WebStoreEditProfile);
            }
        }
        
        /// <summary>
        /// In the legacy case, takes the create URL of the first enabled type whose id equals
        /// typeId and fills its placeholders, falling back to the provider's own edit URL when none
        /// matches. Otherwise fills the profile's EditURL and appends an isPostalEnabled flag.
        /// </summary>
        public string GetEditURL(bool isLegacy, string typeId)
        {
            var storeProvider = TargetProfile.Provider as WebStoreProvider;
            var outvalue = "";
            bool found = false;
            if (isLegacy)
            {

                foreach (WebStoreTypeV2 item in ProfileManager.enabled)
                {
                    if (item.WebStoreTypeId == typeId)
                    {
                        outvalue = item.WebStoreCreateURL;

                        outvalue = outvalue.Replace("LEGACYID", TargetProfile.ID);

                        var tauth = "TransferAuthenticator=";
                        
                        tauth += SmuiOrig.SmuiApi.GetTransferAuthenticator();
                        
                        outvalue = outvalue.Replace("ShipStationToken=SHIPSTATIONTOKEN", tauth);


                        outvalue = outvalue.Replace("CLIENTNAME", "winclient");
                        found = true;

                        outvalue = outvalue + "&storeName=" + TargetProfile.Name;
                        break;
                    }
                }

                if (!found)
                {
                    outvalue = storeProvider.GetEditUrl();
                }
            }
            else
            {
                outvalue = TargetProfile.EditURL;
                var tauth = "TransferAuthenticator=";

                tauth += SmuiOrig.SmuiApi.GetTransferAuthenticator();

                outvalue = outvalue.Replace("ShipStationToken=SHIPSTATIONTOKEN", tauth);

                outvalue = outvalue.Replace("CLIENTNAME", "winclient");
                outvalue = outvalue.Replace("STOREID", TargetProfile.ID);
                outvalue = outvalue.Replace("ISUSEREDUTSSETNGS", "true");

                // Picks the separator: no '?' adds '?', a '?' with an '=' after it adds '&', and a
                // trailing '?' with no parameters adds nothing. For example 'edit' becomes
                // 'edit?isPostalEnabled=true' and 'edit?a=1' becomes
                // 'edit?a=1&isPostalEnabled=true'.
                int qpos = outvalue.IndexOf( '?');
                if ( qpos == -1 )
                {
                    outvalue += "?";
                }
                else if ( outvalue.IndexOf( '=', qpos ) != -1 )
                    {
                    outvalue += "&";
                }

                if (SmuiOrig.SmuiApi.IsETOEEligible())
                {
                    outvalue += "isPostalEnabled=true";
                }
                else
                {
                    outvalue += "isPostalEnabled=false";
                }
            }
            return outvalue;
        }

        /// <summary>
        /// Allow the user to edit the store, and migrate, if necessary
        /// </summary>
        public override void Start()
        {

            // Any provider other than WebStoreProviderV2 is treated as legacy. Its store type is
            // converted, and the store count and profile id are captured now, before the browser
            // can change what the server holds.
            var storeProvider = TargetProfile.Provider as WebStoreProvider;
            string typeId = "";
            int StoreCount = 0;
            bool isLegacy = false;
            string storeId = "";

            if (TargetProfile.Provider is WebStoreProviderV2)
            {
                typeId = storeProvider.StoreType.ToLower();
            }
            else
            {
                typeId = ProfileManager.ConvertDALTEDORTypeToSSType(storeProvider.StoreType.ToLower());
                isLegacy = true;
                StoreCount = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).ListStores().Count;
                storeId = TargetProfile.ID;
            }

            if (isLegacy)
            {
                // Legacy stores get a localized title; V2 stores are titled with the profile name
                // followed by ' Settings'.
                ModalBrowser.ShowWebBrowser(this.owner, res.WLS("EDIT_PROFILE_BROWSER_TITLE"), GetEditURL(isLegacy, typeId), 950, 610, true);
            }
            else
            {
                string title = TargetProfile.Name + " Settings";
                ModalBrowser.ShowWebBrowser(this.owner, title, GetEditURL(isLegacy, typeId), 950, 610, false);
            }

            if (isLegacy)
            {
                MigrateLegacy(storeProvider, StoreCount, storeId);
            }
            else {
                EditV2(storeProvider);
            }

            
        }

        /// <summary>
        /// Display the ship method selection page
        /// </summary>
        public override void ShowShipMethodPage()
        {
            ShowShipMethodPage(WizardOperation.WebStoreEditProfile);
        }

        /// <summary>
        /// The user would like to cancel the wizard
        /// </summary>
        public override void GoCancel()
        {
            // Closes without saving; TargetProfile is not passed to ProfileManager on this path.
            Frame.Close();
        }

        /// <summary>
        /// Move to the next pane
        /// </summary>
        public override void GoNext()
        {
            base.GoNext();
        }

        /// <summary>
        /// The user is finished
        /// </summary>
        public override void GoDone()
        {
            // An invalid pane returns early, so nothing is saved and the frame stays open.
            if (!CurrentPane.IsValid())
                return;

            // Tally up the crumb data
            SaveCrumbsToProfile(TargetProfile);

            // Actually save it to the server
            ProfileManager.SaveProfile(TargetProfile);
            Frame.Close();
        }
    }
}
