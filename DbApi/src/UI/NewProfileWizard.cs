/*
 * Creates a new profile through a wizard whose first pane and operation the caller may choose. By
 * default it starts at the profile type choice with no operation, and the data source type is
 * MsExcel. Save builds a fresh Profile on the target's provider, fills it from the crumbs, and
 * saves it. Done saves and closes only when the current pane is valid, and Cancel asks the user to
 * confirm first.
 */
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.WebStores;
using DbApi.UI.WizardPanes;

namespace DbApi.UI
{
    class NewProfileWizard : WizardController
    {
        private WizardPaneId paneId;
        private WizardOperation wizardOperation;
        /// <summary>
        /// Set from the constructor; the two shorter constructors pass MsExcel.
        /// </summary>
        public DbApi.DataProviders.Odbc.OdbcDataSourceType DataSourceType;

        /// <summary>
        /// Chains to the five-argument form with ChooseProfileType and None, which in turn adds
        /// MsExcel.
        /// </summary>
        public NewProfileWizard(IWin32Window owner, ProviderType type, bool isBatch) :
            this(owner, type, isBatch, WizardPaneId.ChooseProfileType, WizardOperation.None)
        {
          
        }

        public NewProfileWizard(IWin32Window owner, ProviderType type, bool isBatch, 
            WizardPaneId paneid, WizardOperation wizardoperation) : 
                this(owner, type, isBatch, paneid,  wizardoperation, 
                DataProviders.Odbc.OdbcDataSourceType.MsExcel)
        {

        }

        public NewProfileWizard(IWin32Window owner, ProviderType type, bool isBatch, 
            WizardPaneId paneid, WizardOperation wizardoperation, 
            DataProviders.Odbc.OdbcDataSourceType odbcsourcetype) : base(owner, WizardMode.New, isBatch)
        {
            // The cast to WebStoreTypeV2 picks the constructor overload that takes a web store
            // type, passing null.
            this.TargetProfile = new Profile(type, (WebStoreTypeV2)null);
            this.paneId = paneid;
            this.wizardOperation = wizardoperation;

            DataSourceType = odbcsourcetype;
        }

        public override void Start()
        {
            // specify the first pane to put in the container and load the pane
            this.Start(this.paneId, this.wizardOperation);
        }

        /// <summary>
        /// New profiles have no ship method page to show.
        /// </summary>
        public override void ShowShipMethodPage()
        {
            // do nothing
        }

        public override void GoDone()
        {
            if (CurrentPane.IsValid())
            {
                // GoSave does no validity check of its own, so it is guarded here.
                this.GoSave();
                this.Frame.Close();
            }
        }

        public override void GoNext()
        {
            base.GoNext();
        }

        public override void GoCancel()
        {
            
            string title = string.Empty;
            string messageText = string.Empty;
            
            // True gives the Profile wording and false the Store wording.
            if (DbApiBatch.isNativeContext == true)
            {
                messageText = "Would you like to cancel creation of this Profile?"; 
                title = "Profile Setup";  
            }
            else
            {
                messageText = "Would you like to cancel creation of this Store?";
                title = "Store Setup"; 
            }
            
            DialogResult result = MessageBox.Show(
                messageText, title, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            
            // Only Yes closes the frame; No leaves the wizard on its current pane.
            if (result == DialogResult.Yes)
            {
                this.Frame.Close();
            }
            
        }

        public override void GoSave()
        {
            // The saved object is a new Profile built on TargetProfile's provider, not
            // TargetProfile itself. A non-empty TargetProfile.Name then replaces whatever name the
            // crumbs set.
            Profile newProfile = new Profile(TargetProfile.Provider);
            SaveCrumbsToProfile(newProfile);
            if (string.IsNullOrEmpty(TargetProfile.Name) == false)
            {
                newProfile.Name = TargetProfile.Name;
            }
            ProfileManager.SaveProfile(newProfile);
        }
    }
}
