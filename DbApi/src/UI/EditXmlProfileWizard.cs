/*
 * Edits an existing XML profile in a wizard that opens at the XML edit pane. Done checks the
 * current pane, copies every crumb into the target profile, saves it through ProfileManager and
 * closes. Cancel closes without saving.
 */
using System.Windows.Forms;
using DbApi;
using DbApi.UI.WizardPanes;

namespace DbApi.UI
{
    class EditXmlProfileWizard : WizardController
    {
        private DbApi.Profiles.Profile prevProfile = null; // allows us to compare and rectify profiles

        public EditXmlProfileWizard(IWin32Window owner, DbApi.Profiles.Profile profile, bool isBatch)
            : base(owner, WizardMode.Edit, isBatch)
        {
            this.TargetProfile = profile;
            this.prevProfile = (DbApi.Profiles.Profile)profile.Clone();
        }

        public override void Start()
        {
            // specify the first pane to put in the container and load the pane
            this.Start(WizardPaneId.XmlEditProfile, WizardOperation.XmlEditProfile);
        }

        public override void ShowShipMethodPage()
        {
            ShowShipMethodPage(WizardOperation.XmlEditProfile);
        }

        /// <summary>
        /// Closes without SaveCrumbsToProfile or SaveProfile, so nothing is written through
        /// ProfileManager.
        /// </summary>
        public override void GoCancel()
        {
            // show dialog
            this.Frame.Close();
        }

        public override void GoNext()
        {
            base.GoNext();
        }

        public override void GoDone()
        {
            // An invalid pane keeps the wizard open and saves nothing.
            if (!CurrentPane.IsValid()) return;

            SaveCrumbsToProfile(this.TargetProfile);

            // make the changes
            DbApi.Profiles.ProfileManager.SaveProfile(this.TargetProfile);

            this.Frame.Close();
        }
    }
}
