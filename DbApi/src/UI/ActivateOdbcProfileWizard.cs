/*
 * Runs an edit-mode wizard over an existing ODBC profile, opening at the batch field-mapping pane
 * under the activate-profile operation. Run builds the wizard, calls Start, and then returns the
 * completed flag. Only GoSave sets that flag to true, and it does so only after a valid pane has
 * been copied into the profile and the profile saved. Cancel clears the flag and closes the frame.
 */
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.UI.WizardPanes;

using DbApi;

namespace DbApi.UI
{
    class ActivateOdbcProfileWizard : WizardController
    {
        private DbApi.Profiles.Profile prevProfile; // allows us to compare and rectify profiles
        /// <summary>
        /// Set to false on construction and on cancel, and to true only after a successful save in
        /// GoSave; Run reports this value to its caller.
        /// </summary>
        private bool completed;


        public ActivateOdbcProfileWizard(IWin32Window owner, DbApi.Profiles.Profile profile, bool isBatch) : 
            base(owner, WizardMode.Edit, isBatch)
        {
            this.TargetProfile = profile;
            this.prevProfile = (DbApi.Profiles.Profile)profile.Clone();
            this.completed = false;
        }

        public override void Start()
        {
            // specify the first pane to put in the container and load the pane
            this.Start(WizardPaneId.OdbcMapFieldsBatch, WizardOperation.OdbcEditProfile_ActivateProfile);
        }

        public override void ShowShipMethodPage()
        {
            ShowShipMethodPage(WizardOperation.OdbcEditProfile_ActivateProfile);
        }

        public override void GoSave()
        {
            // With an invalid pane nothing happens, so the frame stays open and completed keeps
            // its old value.
            if (CurrentPane.IsValid())
            {
                // Crumbs are copied into the profile before it is saved, and the flag is set
                // before Close.
                SaveCrumbsToProfile(this.TargetProfile);
                ProfileManager.SaveProfile(this.TargetProfile);
                this.completed = true;
                this.Frame.Close();
            }
        }

        public override void GoCancel()
        {
            this.completed = false;
            this.Frame.Close();
        }

        /// <summary>
        /// Returns whatever completed holds once Start returns.
        /// </summary>
        public static bool Run(System.Windows.Forms.IWin32Window owner, DbApi.Profiles.Profile profile, bool isBatch)
        {
            ActivateOdbcProfileWizard createProfileWiz =
                new ActivateOdbcProfileWizard(owner, profile, isBatch);

            createProfileWiz.Start();
            return createProfileWiz.completed;
        }
    }
}
