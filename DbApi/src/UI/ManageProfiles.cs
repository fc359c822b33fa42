/*
 * Dialog that lists the profiles returned by ProfileManager and lets the user create, edit or
 * remove one, or open a profile's ship-method page. The New, Edit and Remove buttons, a
 * double-click and the auto-launch path all go through PerformProfileOperation. It runs the
 * action, reloads the list unless a restricted debug registry flag says to skip, and then
 * reselects the profile that was selected before. Any failure reaches the internal static
 * ExceptionHandler, which logs it and picks a message box by exception type, titled with the
 * operation's description. When the constructor receives an operation other than None, the Shown
 * handler loads the list, selects the auto-launch profile and runs that operation once.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;

using DbApi.Profiles;
using DbApi.DataProviders;
using DbApi.DataProviders.WebStores;
namespace DbApi.UI
{
    public class ManageProfiles : BaseForm
    {
        /// <summary>
        /// Passed to ProfileManager.GetLatestProfiles and to every wizard and ChooseStoreSource
        /// dialog this form opens.
        /// </summary>
        private Boolean isBatch;
        /// <summary>
        /// Operation to run when the form is first shown; the Shown handler sets it back to None
        /// afterwards, even when the operation threw.
        /// </summary>
        private ProfileOperation auto_op;

        private IContainer components;
        private TextBox textBox1;
        private Button buttonNew;
        private Button buttonEdit;
        private Button buttonRemove;
        private ListBox listBoxProfiles;
        private Button buttonDone;
        private Button buttonHelp;

        /// <summary>
        /// List box entry holding a profile looked up by ID; the list box shows its ToString text,
        /// and because the list is Sorted, entries are ordered by that text.
        /// </summary>
        private class ProfileListBoxItem
        {
            internal Profile profile;

            internal ProfileListBoxItem(string id)
            {
                // The lookup result is kept as is; ToString turns a null profile into an empty
                // display string.
                this.profile = ProfileManager.GetProfile(id);
            }

            public override string ToString()
            {
                string display_string = string.Empty;

                if (this.profile != null)
                {
                    StringBuilder buf = new StringBuilder();

                    // For a display prefix P and name N the text becomes "P: N"; an empty prefix
                    // gives just N, with no leading colon.
                    buf.Append(ProfileManager.GetDisplayPrefix(this.profile));

                    if (buf.Length > 0)
                        buf.Append(": ");

                    buf.Append(this.profile.Name);

                    display_string = buf.ToString();

                }
                return display_string;

            }
        }

        /// <summary>
        /// Chooses the branch in PerformProfileOperation and the wording of error captions; None
        /// and ShipMethod have no description, so their captions are the application title alone.
        /// </summary>
        public enum ProfileOperation
        {
            None = 0,
            New,
            Edit,
            Remove,
            ShipMethod
        }

        /// <summary>
        /// Opens the dialog with no automatic operation.
        /// </summary>
        public ManageProfiles(Boolean isBatch) :
            this(isBatch, ProfileOperation.None)
        {
        }

        public ManageProfiles(Boolean isBatch, ProfileOperation auto_op) :
            base(HelpId.Pro_Shipper_Wiz_Manage_Profile)
        {
            InitializeComponent();

            this.isBatch = isBatch;
            this.auto_op = auto_op;

            // Escape triggers buttonDone, which closes the form with DialogResult.OK.
            this.CancelButton = buttonDone;

            // Resets ProfileManager's updated-sender-phone state before any edit in this dialog
            // can set it through SaveUpdatedSenderPhoneProfile.
            ProfileManager.ClearUpdatedSenderPhoneProfile();
        }

        /// <summary>
        /// Both web store provider versions map to the same name; any other type gives an empty
        /// string.
        /// </summary>
        private static string NameOf(ProviderType type)
        {
            switch (type)
            {
                case ProviderType.Xml:
                    return "XML";
                case ProviderType.Odbc:
                    return "ODBC";
                case ProviderType.WebStore:
                case ProviderType.WebStoreV2:
                    return "WebStore";
                default:
                    return String.Empty;
            }
        }
        #region Helper Functions

        /// <summary>
        /// Rebuilds the list from ProfileManager and resets button states; failures are shown
        /// through HandleException with the given op and are not rethrown, so callers carry on
        /// afterwards.
        /// </summary>
        private void RefreshProfileList(ProfileOperation op, bool showErrorDialog)
        {
            try
            {
                Profile[] profiles;
                using (new WaitCursor())
                {
                    // Both callers pass false for showErrorDialog.
                    profiles = ProfileManager.GetLatestProfiles(this.isBatch, showErrorDialog);

                    // Clearing the items also drops the current selection, which is why
                    // PerformProfileOperation reselects afterwards.
                    listBoxProfiles.Items.Clear();
                    foreach (Profile profile in profiles)
                    {
                        listBoxProfiles.Items.Add(new ProfileListBoxItem(profile.ID));
                    }

                    UpdateStatus();

                }
            }
            catch (Exception ex)
            {
                this.HandleException(op, ex);
            }
        }
        /// <summary>
        /// Example: New in native context shows "Create Profile: Login is required" under the
        /// caption "&lt;app title&gt; - Create Profile".
        /// </summary>
        internal static void LoginRequired(ProfileOperation op)
        {
            MessageBox.Show(GetDescription(op) + ": Login is required", GetCaption(op),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal static void UserChanged(ProfileOperation op)
        {
            MessageBox.Show("Logged-in user has changed, cannot " + GetDescription(op),
                GetCaption(op), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The wording switches between "Profile" and "Store" on DbApiBatch.isNativeContext; None
        /// and ShipMethod return an empty string.
        /// </summary>
        internal static string GetDescription(ProfileOperation op)
        {
            switch (op)
            {
                case ProfileOperation.New:
                    return DbApiBatch.isNativeContext ? "Create Profile" : "Create Store";
                case ProfileOperation.Edit:
                    return DbApiBatch.isNativeContext ?"Edit Profile": "Edit Store";
                case ProfileOperation.Remove:
                    return DbApiBatch.isNativeContext ? "Remove Profile": "Remove Store";
                default:
                    return string.Empty;
            }
        }

        internal static string GetCaption(ProfileOperation op)
        {
            string description = GetDescription(op);
            // With an empty description, the caption is the bare application title, with no
            // trailing " - ".
            return (string.IsNullOrEmpty(description)) ? res.WLS("GENERIC_APP_TITLE") :
                res.WLS("GENERIC_APP_TITLE") + " - " + description;
        }

        /// <summary>
        /// Logs the exception first, then picks a dialog by type. Batch server errors and generic
        /// messages use the owner when it is given, while login-required and user-changed warnings
        /// are always shown without an owner.
        /// </summary>
        internal static void ExceptionHandler(ProfileOperation op, Exception ex, System.Windows.Forms.IWin32Window owner)
        {
            SmuiOrig.SmuiApi.LogMessage(ex);

            if (ex is BatchServerException)
            {
                if (owner == null)
                    BatchServerErrorDialog.Display(ex);
                else
                    BatchServerErrorDialog.Display(ex, owner);
            }
            else if (ex is LoginRequiredException)
            {
                LoginRequired(op);
            }
            else if (ex is UserChangedException)
            {
                UserChanged(op);
            }
            else
            {
                if (owner == null)
                    MessageBox.Show(ex.Message, GetCaption(op),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(owner, ex.Message, GetCaption(op),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Passes a null owner, so batch server and generic error dialogs open unowned.
        /// </summary>
        internal static void ExceptionHandler(ProfileOperation op, Exception ex)
        {
            ManageProfiles.ExceptionHandler(op, ex, null);
        }

        private void HandleException(ProfileOperation op, Exception ex)
        {
            // Wraps this form's handle so error dialogs are owned by this form.
            ManageProfiles.ExceptionHandler(op, ex, new Win32WindowHandle(this.Handle));
        }

        private Profile GetSelectedProfile()
        {
            ProfileListBoxItem item = listBoxProfiles.SelectedItem as
                ProfileListBoxItem;
            // Null when nothing is selected or the selected item is not a ProfileListBoxItem.
            return (item == null) ? null : item.profile;
        }

        private ProviderType GetSelectedProviderType()
        {
            Profile profile = this.GetSelectedProfile();
            // ProviderType.None when there is no selection or the profile has no provider.
            return ((profile == null) || (profile.Provider == null)) ?
                ProviderType.None : profile.Provider.ProviderType;
        }

        /// <summary>
        /// The selection is captured before the action because the refresh rebuilds every item. An
        /// exception from the action itself propagates to the calling handler and skips the
        /// refresh, while a failure during the refresh is reported inside RefreshProfileList.
        /// </summary>
        private void PerformProfileOperation(ProfileOperation op)
        {
            Profile selectedProfile = GetSelectedProfile();

            bool cancel_manage_profile_dlg;

            switch (op)
            {
                case ProfileOperation.New:
                    
                    cancel_manage_profile_dlg = false;
                    NewProfile(out cancel_manage_profile_dlg);
                    // Set when the user accepts the plan-upgrade prompt; the form closes and the
                    // refresh and reselect steps are skipped.
                    if (cancel_manage_profile_dlg == true)
                    {
                        Close();
                        return;
                    }
                    break;
                case ProfileOperation.Edit:
                    EditProfile();
                    break;
                case ProfileOperation.Remove:
                    RemoveProfile();
                    break;
                case ProfileOperation.ShipMethod:
                    ShowShipMethodDefinitionPage();
                    break;
            }

            // When the restricted debug flag is true, the list is not reloaded and the reselect
            // runs against the existing items.
            if (!SmuiOrig.SmuiApi.GetRestrictedDebugRegBool("DBAPISkipRefreshProfileList"))
                this.RefreshProfileList(op, false);
            // Matching is by ID, so the same profile is found among the rebuilt items; a removed
            // profile matches nothing and the list stays unselected.
            this.SelectProfile(selectedProfile);
        }

        #endregion Helper Functions

        #region Event Handlers

        /// <summary>
        /// Each button handler fixes its operation first, so the catch can title the error dialog
        /// for that operation.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            ProfileOperation op = ProfileOperation.New;
            try
            {
                this.PerformProfileOperation(op);
            }
            catch (Exception ex)
            {
                this.HandleException(op, ex);
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            ProfileOperation op = ProfileOperation.Edit;
            try
            {
                this.PerformProfileOperation(op);
            }
            catch (Exception ex)
            {
                this.HandleException(op, ex);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            ProfileOperation op = ProfileOperation.Remove;
            try
            {
                this.PerformProfileOperation(op);
            }
            catch (Exception ex)
            {
                this.HandleException(op, ex);
            }
        }
        /// <summary>
        /// Requests the authenticator before the plan check. Without unlimited stores, two or more
        /// listed items block creation: with 1 item the source chooser opens, with 2 it does not.
        /// </summary>
        private  void NewProfile(out bool cancel_manage_profile_dlg)
        {
            cancel_manage_profile_dlg = false;

            //before create new profile always get Authentication.
            BatchServerInterface.Instance.GetAuthenticator(false);
            string message;
            if (!SmuiOrig.SmuiApi.CanCreateUnlimitedStores() && listBoxProfiles.Items.Count >= 2)
            {
                message = "Your current plan is limited to importing orders from a single profile.\n\nClick OK to upgrade to a plan that supports unlimited profiles or Cancel to remove additional profiles and continue using Orders with a single profile.";
                DialogResult choice;
                choice = MessageBox.Show(message, "Plan Limitation", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                // OK flags the caller to close this dialog and opens the upgrade page; Cancel only
                // returns, leaving the dialog open.
                if (choice == DialogResult.OK)
                {
                    cancel_manage_profile_dlg = true;
                    SmuiOrig.SmuiApi.ShipperShowAccountUpgradepage();
                }
                return;
            }

            ChooseStoreSource provider = new ChooseStoreSource(this.isBatch);
            // The dialog result is not checked; a created profile shows up through the refresh
            // PerformProfileOperation does next.
            provider.ShowDialog();
        }

        /// <summary>
        /// Returns silently when nothing is selected or the profile is not ready for edit. The
        /// wizard edits a clone, so the listed object is untouched, and providers matching no
        /// branch open nothing.
        /// </summary>
        private void EditProfile()
        {
            Profile profile = this.GetSelectedProfile();
            if (profile == null)
                return;
            if (!profile.IsReadyForEdit())
                return;

            Profile profileCopy = (Profile)profile.Clone();
            // The phone number is read before any wizard runs, to detect a change afterwards.
            var ori_phone = profileCopy.SenderPhoneNumber;

            try
            {
                if (profileCopy.Provider is DbApi.DataProviders.Odbc.OdbcProvider)
                {
                    new EditOdbcProfileWizard(this, profileCopy, isBatch).Start();
                }
                else if (profileCopy.Provider is DbApi.DataProviders.Xml.XmlProvider)
                {
                    new EditXmlProfileWizard(this, profileCopy, isBatch).Start();
                }
                else if (profileCopy.Provider is DbApi.DataProviders.WebStores.WebStoreProvider)
                {
                    new EditWebStoreProfileWizard(this, profileCopy, isBatch).Start();
                }
                else if (profileCopy.Provider is ManualEntryProvider)
                {
                    new EditManualEntryProfileWizard(this, profileCopy, isBatch).Start();
                }
            }
            finally
            {
                // Runs in finally, so a changed sender phone is recorded even if the wizard
                // throws.
                if (profileCopy.SenderPhoneNumber != ori_phone)
                    ProfileManager.SaveUpdatedSenderPhoneProfile(profileCopy);
            }
        }

        /// <summary>
        /// Selects the first item whose profile ID the given profile accepts through HasId; a null
        /// profile or no match leaves the selection unchanged.
        /// </summary>
        private void SelectProfile(Profile profile)
        {
            if (profile == null)
                return;
            for (int i = 0; i < listBoxProfiles.Items.Count; i++)
            {
                ProfileListBoxItem item =
                    (listBoxProfiles.Items[i] as ProfileListBoxItem);
                if ((item == null) || !profile.HasId(item.profile.ID))
                    continue;
                listBoxProfiles.SetSelected(i, true);
                return;
            }
        }

        /// <summary>
        /// Opens the matching edit wizard directly on its ship-method page using a clone. No
        /// IsReadyForEdit check or phone tracking applies here, and manual entry profiles match no
        /// branch.
        /// </summary>
        private void ShowShipMethodDefinitionPage()
        {
            Profile profile = this.GetSelectedProfile();
            if (profile == null)
                return;

            Profile profileCopy = (Profile)profile.Clone();
            if (profileCopy.Provider is DbApi.DataProviders.Odbc.OdbcProvider)
            {
                EditOdbcProfileWizard wizard = new EditOdbcProfileWizard(this, profileCopy, isBatch);
                wizard.ShowShipMethodPage();
            }
            else if (profileCopy.Provider is DbApi.DataProviders.Xml.XmlProvider)
            {
                EditXmlProfileWizard wizard = new EditXmlProfileWizard(this, profileCopy, isBatch);
                wizard.ShowShipMethodPage();
            }
            else if (profileCopy.Provider is DbApi.DataProviders.WebStores.WebStoreProvider)
            {
                EditWebStoreProfileWizard wizard = new EditWebStoreProfileWizard(this, profileCopy, isBatch);
                wizard.ShowShipMethodPage();
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the profile through ProfileManager and deletes the
        /// selected list item directly; UpdateStatus keeps Remove disabled for Manual providers.
        /// </summary>
        private void RemoveProfile()
        {
            Profile selectedProfile = GetSelectedProfile();
            if (selectedProfile == null)
                return;

            RemoveConfirmation confirmationDialog = new RemoveConfirmation();
            confirmationDialog.Message = String.Format("Are you sure you want to remove the profile \"{0}\"?  This action cannot be undone.",
                selectedProfile.Name);
            if (confirmationDialog.ShowDialog() == DialogResult.OK)
            {
                using (new WaitCursor())
                {
                    ProfileManager.RemoveProfile(selectedProfile);
                    // Removing the item here keeps the list current even when the debug flag skips
                    // the refresh.
                    listBoxProfiles.Items.RemoveAt(listBoxProfiles.SelectedIndex);
                }
            }
        }
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            ProfileOperation op = ProfileOperation.None;
            try
            {
                this.GoHelp();
            }
            catch (Exception ex)
            {
                this.HandleException(op, ex);
            }
        }

        /// <summary>
        /// buttonDone also carries DialogResult.OK from the designer.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void listBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateStatus();
        }

        /// <summary>
        /// Builds the display text of the auto-launch profile and selects the first item that
        /// FindString matches, a case-insensitive prefix match; with no match, the selection is
        /// unchanged.
        /// </summary>
        private void SelectAutoLaunchProfile()
        {
            Profile selectedProfile = ProfileManager.GetAutoLaunchSelectedProfile();

            ProfileListBoxItem profileListBoxItem = new
            ProfileListBoxItem(selectedProfile.ID);

            // A shorter display text can prefix-match a different profile's entry that begins with
            // the same text.
            int idx = listBoxProfiles.FindString(profileListBoxItem.ToString());

            if (idx != -1)
                listBoxProfiles.SelectedIndex = idx;
        }

        /// <summary>
        /// New is always enabled, Edit needs a selection, and Remove also needs the selected
        /// provider not to be Manual.
        /// </summary>
        private void UpdateStatus()
        {
            Boolean itemIsSelected = listBoxProfiles.SelectedIndex != -1;

            buttonNew.Enabled = true;
            buttonEdit.Enabled = itemIsSelected;
            buttonRemove.Enabled = itemIsSelected &&
                GetSelectedProviderType() != ProviderType.Manual;
        }

        /// <summary>
        /// Loads the list first so an auto operation can find its profile; errors use auto_op for
        /// the caption.
        /// </summary>
        private void ManageProfiles_Shown(object sender, EventArgs e)
        {
            try
            {
                this.RefreshProfileList(this.auto_op, false);

                if (this.auto_op != ProfileOperation.None)
                {

                    this.SelectAutoLaunchProfile();
                    this.PerformProfileOperation(this.auto_op);
                }

            }
            catch (Exception ex)
            {
                this.HandleException(this.auto_op, ex);
            }
            // Cleared after both success and failure, so no automatic operation is left pending.
            this.auto_op = ProfileOperation.None;
        }

        /// <summary>
        /// A double-click is handled exactly like the Edit button.
        /// </summary>
        private void listBoxProfiles_DoubleClick(object sender, EventArgs e)
        {
            ProfileOperation op = ProfileOperation.Edit;
            try
            {
                this.PerformProfileOperation(op);
            }
            catch (Exception ex)
            {
                this.HandleException(op, ex);
            }
        }
        #endregion Event Handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls inside the inherited panel1; Edit and Remove start disabled until
        /// UpdateStatus runs, and the list is sorted by display text.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.buttonNew = new Button();
            this.buttonEdit = new Button();
            this.buttonRemove = new Button();
            this.listBoxProfiles = new ListBox();
            this.buttonDone = new Button();
            this.buttonHelp = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonHelp);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Controls.Add(this.buttonDone);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.listBoxProfiles);
            this.panel1.Controls.Add(this.buttonRemove);
            this.panel1.Location = new Point(7, 12);
            this.panel1.Size = new Size(346, 258);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.buttonRemove, 0);
            this.panel1.Controls.SetChildIndex(this.listBoxProfiles, 0);
            this.panel1.Controls.SetChildIndex(this.buttonEdit, 0);
            this.panel1.Controls.SetChildIndex(this.buttonDone, 0);
            this.panel1.Controls.SetChildIndex(this.buttonNew, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.buttonHelp, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new Point(0, 213);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new Point(3, 3);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(334, 55);
            this.textBox1.TabIndex = 1;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "To create a new profile, click New to start from scratch.\r\nTo edit a profile, select a name and click Edit to make changes or Remove to delete.";
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new Point(3, 64);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(75, 23);
            this.buttonNew.TabIndex = 2;
            this.buttonNew.Text = "&New";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Location = new Point(93, 64);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new Size(75, 23);
            this.buttonEdit.TabIndex = 3;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Enabled = false;
            this.buttonRemove.Location = new Point(183, 64);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new Size(75, 23);
            this.buttonRemove.TabIndex = 5;
            this.buttonRemove.Text = "&Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            // 
            // listBoxProfiles
            // 
            this.listBoxProfiles.FormattingEnabled = true;
            this.listBoxProfiles.Location = new Point(3, 102);
            this.listBoxProfiles.Name = "listBoxProfiles";
            this.listBoxProfiles.Size = new Size(334, 95);
            this.listBoxProfiles.Sorted = true;
            this.listBoxProfiles.TabIndex = 1;
            this.listBoxProfiles.SelectedIndexChanged += new EventHandler(this.listBoxProfiles_SelectedIndexChanged);
            this.listBoxProfiles.DoubleClick += new EventHandler(this.listBoxProfiles_DoubleClick);
            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = DialogResult.OK;
            this.buttonDone.Location = new Point(228, 207);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new Size(75, 23);
            this.buttonDone.TabIndex = 7;
            this.buttonDone.Text = "&Done";
            this.buttonDone.UseVisualStyleBackColor = true;
            this.buttonDone.Click += new EventHandler(this.buttonDone_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = DbApi.Properties.Resources.help;
            this.buttonHelp.ImageAlign = ContentAlignment.BottomRight;
            this.buttonHelp.Location = new Point(313, 207);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(22, 23);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // ManageProfiles
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(365, 282);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "ManageProfiles";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Manage Profiles";
            this.Shown += new EventHandler(this.ManageProfiles_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
