using System;
using System.Windows.Forms;
using DbApi.SSBatchSeverInterface;
using DbApi.DataProviders.WebStores;
using DbApi.Profiles;
using DbApi.UI.WizardPanes;

namespace DbApi.UI
{
    /// <summary>
    /// This is the controller for the new web store wizard. We started with the standard wizard controller, 
    /// but we needed to override a few methods to do things not fully expected by the basic wizard controller methods.
    /// </summary>
    class NewWebstoreWizard : WizardController
    {
        /// <summary>
        /// Web store type chosen before the wizard opens; its WebStoreTypeId is copied to the
        /// provider before the store is created.
        /// </summary>
        WebStoreTypeV2 StoreInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        public NewWebstoreWizard(IWin32Window owner, ProviderType type, WebStoreTypeV2 storeInfo, bool isBatch) : base(owner, WizardMode.New, isBatch)
        {
            // The profile's Provider is what CreateNewWebStore and GoCancel cast to
            // WebStoreProvider.
            this.TargetProfile = new Profile(type, storeInfo);
            this.StoreInfo = storeInfo;
        }

        /// <summary>
        /// Starts off the wizard.  This would normally call start, but in this case a web store must first be created, before the next wizard pane displays.
        /// Creating the web store will show its own web site.
        /// </summary>
        public override void Start()
        {
            // The first pane opens only if the store was created and enabled on the site; on
            // false, Start is not called.
            if (CreateNewWebStore())
            {
                // The wizard starts straight at the return address pane under WebStoreNewProfile,
                // the operation GoCancel checks before removing the store.
                Start(WizardPaneId.ReturnAddressHiddenPostage, WizardOperation.WebStoreNewProfile);
            }
        }

        /// <summary>
        /// Webstores do not have shipping methods. This is a no-op
        /// </summary>
        public override void ShowShipMethodPage()
        {
        }
        
        /// <summary>
        /// The done button was pressed. The default operation is to save the current profile, and then close down the wizard.
        /// </summary>
        public override void GoDone()
        {
            // While the current pane reports invalid input, nothing is saved and the frame stays
            // open.
            if (CurrentPane.IsValid())
            {
                // Save anything in the crumbs to the profile
                SaveCrumbsToProfile(TargetProfile);

                // Save current profile
                ProfileManager.SaveProfile(TargetProfile);

                // bye
                Frame.Close();
            }
        }

        /// <summary>
        /// The cancel button was pressed. This will ask the user if they want to cancel creation of the web store.
        /// When the user presses yes on the confirmation dialog, the partial web store created is removed. 
        /// Otherwise, a partial web store would be left around somewhere, which in the best case does nothing, and 
        /// in the worst case causes the scans to be downloaded twice. 
        /// </summary>
        public override void GoCancel()
        {
            // Under WebStoreNewProfile the store already exists on the server, so a confirmed
            // cancel removes it; other operations only close.
            var operation = CurrentPane.Operation;

            // If the 1st page cancel button is pressed, we ask the customer to verify the cancellation
            if (operation == WizardOperation.WebStoreNewProfile)
            {
                var result = MessageBox.Show("Would you like to cancel creation of this web store?", "Web Store Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Yes)
                {
                    // Any error from Remove is swallowed so that Frame.Close below still runs.
                    try
                    {
                        // If the user asked to cancel, we need to remove the created web store
                        (TargetProfile.Provider as WebStoreProvider).Remove();
                    }
                    // If we cant remove it, we don't care, we're exiting the wizard anyways.
                    catch (Exception) { }

                    Frame.Close();
                }
            }
            // Otherwise it's not the first pane, and still needs to verify cancellation
            else
            {
                DialogResult result = MessageBox.Show("Would you like to cancel creation of this profile?", "Profile Setup", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Yes)
                {
                    Frame.Close();
                }
            }
        }

        /// <summary>
        /// Creates a new web store on the server
        /// </summary>
        private bool CreateNewWebStore()
        {
            WebStoreProvider storeProvider = null;

            // storeCount stays 0 for V1 providers; only V2 counts the server's stores, and the
            // count is passed to StoreEnabled.
            int storeCount = 0;
            bool isV1 = false;
            string StoreTypeName = "";

            // The V2 check must come first, since a WebStoreProviderV2 is also a WebStoreProvider
            // and would otherwise take the V1 branch.
            if (TargetProfile.Provider is WebStoreProviderV2)
            {
                storeProvider = TargetProfile.Provider as WebStoreProviderV2;
                // Counted before CreateWebStore, so the new store is not included; for example, 3
                // stores listed here means StoreEnabled(3).
                storeCount = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).ListStores().Count;
            }
            else
            {
                storeProvider = TargetProfile.Provider as WebStoreProvider;
                isV1 = true;
            }

            // StoreType must be set before CreateWebStore and GetSetupUrl run.
            storeProvider.StoreType = StoreInfo.WebStoreTypeId;

            // Creates the web store on the server.
            storeProvider.CreateWebStore();

            // Get the setup URL, and show the browser
            string setupUrl = storeProvider.GetSetupUrl();

            // Let the customer set the store up on the website
            if (isV1)
            {
                ModalBrowser.ShowWebBrowser(owner, res.WLS("EDIT_PROFILE_BROWSER_TITLE"), setupUrl, 950, 610, true);
            }
            else
            {
                // If no enabled type matches, StoreTypeName stays empty and the title reads
                // "Connect your  Store".
                foreach (WebStoreTypeV2 storetype in ProfileManager.enabled)
                {
                    if (storetype.WebStoreTypeId == storeProvider.StoreType)
                    {
                        StoreTypeName = storetype.WebStoreTypeName;
                        break;
                    }
                }

                string storeName = "Connect your " + StoreTypeName + " Store";
                ModalBrowser.ShowWebBrowser(owner, storeName, setupUrl, 950, 610, false);
            }

            bool storeEnabled = false;
            // The using block disposes the WaitCursor even if StoreEnabled throws.
            using (new WaitCursor())
            {
                storeEnabled = storeProvider.StoreEnabled(storeCount);
            }

            // If the store was enabled on the site, then we can continue on with the process
            if (storeEnabled)
            {
                // The profile is refreshed from the server before ship methods and the edit URL
                // are added.
                TargetProfile.UpdateFromServer();
                TargetProfile.AddPredefinedShipMethods();

                // Set the edit url to the new edit url from the newly created store
                if (storeProvider.StoreTypeInfo != null)
                {
                    TargetProfile.EditURL = storeProvider.StoreTypeInfo.WebStoreEditURL;
                }
                else
                {
                    // Without type info the edit URL is cleared rather than left unchanged.
                    TargetProfile.EditURL = "";
                }
            }
            // The store was not enabled on the site.
            else
            {
                MessageBox.Show(storeProvider.GetDisplayPrefix() + " Web Store was not created", "Web Store Setup", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Try to remove the store, in the event that the partial store left behind causes duplicate downloads
                try
                {
                    // Removal failures are logged and not rethrown, so false is still returned.
                    SmuiOrig.SmuiApi.LogMessage("Removing web store ID " + storeProvider.StoreId);
                    storeProvider.Remove();
                }
                // If we can't remove, we don't really care. 
                catch (Exception e)
                {
                    SmuiOrig.SmuiApi.LogMessage("Exception when removing store " + storeProvider.StoreId);
                    SmuiOrig.SmuiApi.LogMessage(e);
                }
            }

            // False keeps Start from opening the wizard.
            return storeEnabled;
        }
    }
}
