using System.Windows.Forms;
using DbApi.Profiles;
using DbApi.UI.WizardPanes;

namespace DbApi.UI
{
    /// <summary>
    /// Handles logic and navigation for editing a profile
    /// when single address processing is involved.
    /// </summary>
    internal class EditManualEntryProfileWizard : WizardController
    {
        /// <summary>
        /// Copy of the profile prior to editing.
        /// </summary>
        private Profile prevProfile;

        /// <summary>
        /// Create a new navigation wizard instance in edit mode.
        /// </summary>
        /// <param name="owner">Acts as the parent window in a dialog setting.</param>
        /// <param name="profile">Profile to alter.</param>
        public EditManualEntryProfileWizard(
            IWin32Window owner,
            Profile profile,
            bool isBatch
            )
            : base(owner, WizardMode.Edit, isBatch)
        {
            this.TargetProfile = profile;
            // The snapshot is taken before any crumb writes into TargetProfile.
            this.prevProfile = (Profile)profile.Clone();
        }

        // ======================================================================
        // BEGIN - WizardController Implementation
        // ======================================================================
        public override void Start()
        {
            // Editing starts directly on the profile options pane.
            base.Start(WizardPaneId.ReturnAddressHiddenPostage, WizardOperation.ManualEntryEditProfile);
        }

        public override void ShowShipMethodPage()
        {
            // disabled method
        }
        public override void GoCancel()
        {
            // Closes without calling SaveCrumbsToProfile or saving the profile.
            Frame.Close();
        }
        public override void GoNext()
        {
            base.GoNext();
        }
        public override void GoDone()
        {
            // Only the current pane is validated. All crumbs then write into TargetProfile, the
            // profile is persisted, and only then does the frame close.
            if (!this.CurrentPane.IsValid()) { return; }
            this.SaveCrumbsToProfile(this.TargetProfile);
            ProfileManager.SaveProfile(this.TargetProfile);
            this.Frame.Close();
        }
        // ======================================================================
        // END - WizardController Implementation
        // ======================================================================
    }
}
