/*
 * Implements a store-management window and the first pane of the new-store wizard. ManageStores
 * fills a sorted list box with profiles from ProfileManager, each shown through a
 * ProfileListBoxItem. The New, Edit and double-click actions all go through
 * PerformProfileOperation, which hides the form, starts the matching wizard, reloads the list and
 * reselects the earlier profile. The currentWizard field links the form to the last wizard it
 * started, so activation and closing are passed on to that wizard's current pane. Errors go
 * through the static ExceptionHandler, which picks a dialog by exception type. EditStore checks
 * and saves the store name, then picks the next pane from the wizard operation.
 */
using System;
using System.Text;
using System.Windows.Forms;

using DbApi;
using DbApi.Properties;
using DbApi.Profiles;
using DbApi.DataProviders;
using DbApi.DataProviders.Odbc;
using DbApi.DataProviders.Xml;
using DbApi.DataProviders.WebStores;
using SmuiOrig;


namespace DbApi.UI
{
    /// <summary>
    /// The optional auto_op lets the caller have one operation run automatically right after the
    /// form is first shown.
    /// </summary>
    public class ManageStores : BaseForm
    {
        /// <summary>
        /// None means no automatic launch. Both None and ShipMethod get empty text from
        /// GetDescription.
        /// </summary>
        public enum ProfileOperation
        {
            None,
            New,
            Edit,
            Remove,
            ShipMethod,
        };

        /// <summary>
        /// Looks up its Profile by id once, at construction. The list box displays and sorts
        /// entries by the ToString result.
        /// </summary>
        private class ProfileListBoxItem
        {
            internal Profile profile;

            internal ProfileListBoxItem(string id)
            {
                this.profile = ProfileManager.GetProfile(id);
            }

            public override string ToString()
            {
                string result = string.Empty;
                // A null profile gives an empty display string instead of throwing.
                if (this.profile != null)
                {
                    StringBuilder builder = new StringBuilder();
                    string profileName = this.profile.Name;
                    // For an inactive profile the marker goes first and any copy already inside
                    // the name is removed, so a name that already carries the marker shows it only
                    // once, ahead of the display prefix.
                    if (!this.profile.IsProfileActive)
                    {
                        builder.Append("Ιnactive:");
                        profileName = profileName.Replace("Ιnactive:", "");
                    }
                    builder.Append(ProfileManager.GetDisplayPrefix(this.profile));
                    // The ": " separator is added only when the marker or the prefix wrote
                    // something, so an active profile with an empty prefix shows just its name.
                    if (builder.Length > 0)
                    {
                        builder.Append(": ");
                    }
                    builder.Append(profileName);
                    result = builder.ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// Passed through to ProfileManager and to every wizard; the form itself never branches on
        /// it.
        /// </summary>
        private bool isBatch;
        /// <summary>
        /// The operation to run on the first Shown event. It is reset to None afterwards so it runs
        /// at most once.
        /// </summary>
        private ProfileOperation auto_op;
        /// <summary>
        /// Set by NewProfile and EditProfile and never cleared in this class, so once it is set,
        /// activation and closing keep being forwarded to its CurrentPane.
        /// </summary>
        private WizardController currentWizard;

        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private Button buttonNew;
        private Button buttonEdit;
        private ListBox listBoxProfiles;
        private Button buttonDone;
        private Button buttonHelp;

        public ManageStores(bool isBatch)
            : this(isBatch, ProfileOperation.None)
        {
        }

        public ManageStores(bool isBatch, ProfileOperation auto_op)
            : base(HelpId.Pro_Shipper_Wiz_Manage_Profile)
        {
            this.InitializeComponent();

            this.listBoxProfiles.Sorted = true;
            this.isBatch = isBatch;
            this.auto_op = auto_op;
            // Makes the Escape key act like clicking Done.
            this.CancelButton = buttonDone;
            // Resets ProfileManager's record of a profile whose sender phone changed; EditProfile
            // records one again through SaveUpdatedSenderPhoneProfile.
            ProfileManager.ClearUpdatedSenderPhoneProfile();
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Both web store versions share one label, and any type not listed gives an empty string.
        /// </summary>
        private static string NameOf(ProviderType type)
        {
            switch (type)
            {
                case ProviderType.Xml:
                    return "XML";
                case ProviderType.Odbc:
                    return " ODBC";
                case ProviderType.WebStore:
                case ProviderType.WebStoreV2:
                    return "WebStore";
            }
            return string.Empty;
        }

        /// <summary>
        /// Reloads the list from ProfileManager under a wait cursor, rebuilding each entry from the
        /// profile id, then updates the buttons. Failures are only logged, so callers cannot tell
        /// whether the list was rebuilt.
        /// </summary>
        private void RefreshProfileList(ProfileOperation op, bool showErrorDialog)
        {
            try
            {
                Profile[] profiles;
                using (new WaitCursor())
                {
                    profiles = ProfileManager.GetLatestProfiles(isBatch, showErrorDialog);

                    // Clearing the items drops the selection, so callers that need it back must
                    // call SelectProfile afterwards.
                    listBoxProfiles.Items.Clear();
                    foreach (Profile profile in profiles)
                    {
                        listBoxProfiles.Items.Add(new ProfileListBoxItem(profile.ID));
                    }
                    this.UpdateStatus();
                }
            }
            catch (Exception ex)
            {
                SmuiApi.LogMessage(ex);
            }
        }

        internal static void LoginRequired(ProfileOperation op)
        {
            MessageBox.Show(GetDescription(op) + ": Login is required", GetCaption(op), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal static void UserChanged(ProfileOperation op)
        {
            MessageBox.Show("Logged-in user has changed, cannot " + GetDescription(op), GetCaption(op), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns empty for None and ShipMethod, and GetCaption then leaves the suffix off the
        /// caption.
        /// </summary>
        internal static string GetDescription(ProfileOperation op)
        {
            switch (op)
            {
                case ProfileOperation.New:
                    return "Create Store";
                case ProfileOperation.Edit:
                    return "Edit Store";
                case ProfileOperation.Remove:
                    return "Remove Store";
            }
            return string.Empty;
        }

        internal static string GetCaption(ProfileOperation op)
        {
            // For example, Edit gives a caption ending in " - Edit Store".
            string title = GetDescription(op);
            if (string.IsNullOrEmpty(title))
            {
                return "ShipStation ODBC";
            }
            return "ShipStation ODBC - " + title;
        }

        /// <summary>
        /// Logs every exception, then shows exactly one dialog. Batch-server errors get their own
        /// dialog, login and user-change exceptions get fixed warnings, and any other exception
        /// shows its message as an error. When owner is given, it is the parent of the dialog.
        /// </summary>
        internal static void ExceptionHandler(ProfileOperation op, Exception ex, IWin32Window owner)
        {
            SmuiApi.LogMessage(ex);
            // The type checks run in this order, so an exception that matches more than one type
            // is handled by the first match.
            if (ex is BatchServerException) {
                if (owner == null)
                {
                    BatchServerErrorDialog.Display(ex);
                }
                else
                {
                    BatchServerErrorDialog.Display(ex, owner);
                }
                return;
            }
            if (ex is LoginRequiredException) {
                LoginRequired(op);
                return;
            }
            if (ex is UserChangedException) {
                UserChanged(op);
                return;
            }
            if (owner == null)
            {
                MessageBox.Show(ex.Message, GetCaption(op), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(owner, ex.Message, GetCaption(op), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal static void ExceptionHandler(ProfileOperation op, Exception ex)
        {
            ManageStores.ExceptionHandler(op, ex, null);
        }

        /// <summary>
        /// Uses this form's handle as the parent of any dialog.
        /// </summary>
        private void HandleException(ProfileOperation op, Exception ex)
        {
            ManageStores.ExceptionHandler(op, ex, new Win32WindowHandle(this.Handle));
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected entry is not a ProfileListBoxItem.
        /// </summary>
        private Profile GetSelectedProfile()
        {
            ProfileListBoxItem listItem = this.listBoxProfiles.SelectedItem as ProfileListBoxItem;
            if (listItem == null)
            {
                return null;
            }
            return listItem.profile;
        }

        private ProviderType GetSelectedProviderType()
        {
            Profile profile = this.GetSelectedProfile();
            // Returns None when there is no selected profile or the profile has no provider.
            if ((profile == null) || (profile.Provider == null)) {
                return ProviderType.None;
            }
            return profile.Provider.ProviderType;
        }

        /// <summary>
        /// Hides the form while the operation runs, then reloads the list and reselects the profile
        /// that was selected before. Errors inside are logged rather than rethrown, and the form is
        /// shown again in every case.
        /// </summary>
        private void PerformProfileOperation(ProfileOperation op)
        {
            this.Hide();
            try
            {
                // Read before the operation runs, because RefreshProfileList clears the selection.
                Profile profile = this.GetSelectedProfile();
                switch (op)
                {
                    case ProfileOperation.New:
                        this.NewProfile();
                        break;
                    case ProfileOperation.Edit:
                        this.EditProfile();
                        break;
                    case ProfileOperation.Remove:
                        this.RemoveProfile();
                        break;
                    case ProfileOperation.ShipMethod:
                        this.ShowShipMethodDefinitionPage();
                        break;
                }
                // Passes false as showErrorDialog to GetLatestProfiles.
                this.RefreshProfileList(op, false);
                this.SelectProfile(profile);
            }
            catch (Exception ex)
            {
                SmuiApi.LogMessage(ex);
            }
            this.Show();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            ProfileOperation operation = ProfileOperation.New;
            try
            {
                this.PerformProfileOperation(operation);
            }
            catch (Exception ex)
            {
                // Errors are reported with the New caption; the Edit, Remove and double-click
                // handlers follow the same pattern with their own operation.
                this.HandleException(operation, ex);
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            ProfileOperation operation = ProfileOperation.Edit;
            try
            {
                this.PerformProfileOperation(operation);
            }
            catch (Exception ex)
            {
                this.HandleException(operation, ex);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            ProfileOperation operation = ProfileOperation.Remove;
            try
            {
                this.PerformProfileOperation(operation);
            }
            catch (Exception ex)
            {
                this.HandleException(operation, ex);
            }
        }


        private void NewProfile()
        {
            // Always starts at the EditStore pane with the OdbcNewStore operation, which
            // EditStore.GetNextForm sends on to OdbcSelectExistingSS.
            currentWizard = new NewProfileWizard(this, ProviderType.Odbc, this.isBatch, WizardPaneId.EditStore, WizardOperation.OdbcNewStore, OdbcDataSourceType.Advanced);
            currentWizard.Start();
        }

        /// <summary>
        /// Opens the edit wizard that matches the provider's class; a provider of any other class
        /// starts no wizard.
        /// </summary>
        private void EditProfile()
        {
            Profile profile = this.GetSelectedProfile();
            if (profile == null)
            {
                return;
            }
            // The wizard receives the Clone result rather than the list entry's profile. The
            // sender phone number is read first so that a change can be detected afterwards.
            Profile targetProfile = (Profile)profile.Clone();
            string targetProfileSenderPhoneNumber = targetProfile.SenderPhoneNumber;

            try
            {
                if (targetProfile.Provider is OdbcProvider)
                {
                    currentWizard = new EditOdbcProfileWizard(this, targetProfile, this.isBatch);
                    currentWizard.Start();
                }
                else if (targetProfile.Provider is XmlProvider)
                {
                    currentWizard = new EditXmlProfileWizard(this, targetProfile, this.isBatch);
                    currentWizard.Start();
                }
                else if (targetProfile.Provider is WebStoreProvider)
                {
                    currentWizard = new EditWebStoreProfileWizard(this, targetProfile, this.isBatch);
                    currentWizard.Start();
                }
                else if (targetProfile.Provider is ManualEntryProvider)
                {
                    currentWizard = new EditManualEntryProfileWizard(this, targetProfile, this.isBatch);
                    currentWizard.Start();
                }
            }
            finally
            {
                // Runs whether Start returns or throws. A changed sender phone number is handed to
                // SaveUpdatedSenderPhoneProfile; an unchanged number saves nothing.
                if (targetProfile.SenderPhoneNumber != targetProfileSenderPhoneNumber)
                {
                    ProfileManager.SaveUpdatedSenderPhoneProfile(targetProfile);
                }
            }
        }

        /// <summary>
        /// Compares each entry's id using profile.HasId and selects the first match. A null profile
        /// or no match leaves nothing selected.
        /// </summary>
        private void SelectProfile(Profile profile)
        {
            if (profile != null)
            {
                for (int index = 0; index < this.listBoxProfiles.Items.Count; index++)
                {
                    ProfileListBoxItem listItem = this.listBoxProfiles.Items[index] as ProfileListBoxItem;
                    if ((listItem != null) && profile.HasId(listItem.profile.ID))
                    {
                        // SetSelected raises SelectedIndexChanged, which calls UpdateStatus and
                        // enables Edit.
                        this.listBoxProfiles.SetSelected(index, true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens only the ship-method page of the matching edit wizard on a cloned profile and does
        /// not store it in currentWizard. Manual-entry and other providers get nothing.
        /// </summary>
        private void ShowShipMethodDefinitionPage()
        {
            Profile profile = this.GetSelectedProfile();
            if (profile == null)
            {
                return;
            }
            Profile targetProfile = (Profile)profile.Clone();
            if (targetProfile.Provider is OdbcProvider)
            {
                new EditOdbcProfileWizard(this, targetProfile, this.isBatch).ShowShipMethodPage();
                return;
            }
            if (targetProfile.Provider is XmlProvider)
            {
                new EditXmlProfileWizard(this, targetProfile, this.isBatch).ShowShipMethodPage();
                return;
            }
            if (targetProfile.Provider is WebStoreProvider)
            {
                new EditWebStoreProfileWizard(this, targetProfile, this.isBatch).ShowShipMethodPage();
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the profile through ProfileManager and deletes the
        /// selected row directly; PerformProfileOperation reloads the whole list afterwards.
        /// </summary>
        private void RemoveProfile()
        {
            Profile profile = this.GetSelectedProfile();
            if (profile != null)
            {
                RemoveConfirmation remove = new RemoveConfirmation();
                remove.Message = string.Format("Are you sure you want to remove the profile \"{0}\"?  This action cannot be undone.", profile.Name);
                if (remove.ShowDialog() == DialogResult.OK)
                {
                    using (new WaitCursor())
                    {
                        ProfileManager.RemoveProfile(profile);
                        // Assumes the selection still points at the row the profile was read from.
                        this.listBoxProfiles.Items.RemoveAt(this.listBoxProfiles.SelectedIndex);
                    }
                }
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                this.GoHelp();
            }
            catch (Exception ex)
            {
                this.HandleException(ProfileOperation.None, ex);
            }
        }

        private void buttonDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void listBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateStatus();
        }

        /// <summary>
        /// FindString does a case-insensitive prefix match, so this selects the first row whose
        /// text starts with the auto-launch profile's display text. If no row matches, the
        /// selection is left unchanged.
        /// </summary>
        private void SelectAutoLaunchProfile()
        {
            Profile profile = ProfileManager.GetAutoLaunchSelectedProfile();
            ProfileListBoxItem listItem = new ProfileListBoxItem(profile.ID);
            int index = this.listBoxProfiles.FindString(listItem.ToString());
            if (index != -1)
            {
                this.listBoxProfiles.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Called after every reload and every selection change; Edit is enabled only while a row
        /// is selected.
        /// </summary>
        private void UpdateStatus()
        {
            bool has_selection = (listBoxProfiles.SelectedIndex != -1);

            buttonNew.Enabled = true;
            buttonEdit.Enabled = has_selection;
        }

        /// <summary>
        /// On first display, loads the list. If an automatic operation was requested, it selects
        /// the auto-launch profile and runs that operation.
        /// </summary>
        private void ManageProfiles_Shown(object sender, EventArgs e)
        {
            try
            {
                this.RefreshProfileList(this.auto_op, false);

                if (this.auto_op != ManageStores.ProfileOperation.None)
                {
                    this.SelectAutoLaunchProfile();
                    this.PerformProfileOperation(this.auto_op);
                }
            }
            catch (Exception ex)
            {
                ManageStores.ProfileOperation _op = this.auto_op;
                this.HandleException(_op, ex);
            }
            // only allow automatic launched operations to be executed once
            // see SS-630
            this.auto_op = ManageStores.ProfileOperation.None;
        }

        private void listBoxProfiles_DoubleClick(object sender, EventArgs e)
        {
            ManageStores.ProfileOperation operation = ManageStores.ProfileOperation.Edit;
            try {
                this.PerformProfileOperation(operation);
            }
            catch (Exception ex) {
                this.HandleException(operation, ex);
            }
        }

        /// <summary>
        /// While a wizard is tracked, closing this form also closes the wizard's current pane, and
        /// the caller gets DialogResult.No instead of the OK set on the Done button.
        /// </summary>
        private void OnClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (currentWizard != null)
            {
                currentWizard.CurrentPane.Close();
                string msg = string.Format("ManageStores Signal recieved Closing currentWizard ={0}", currentWizard.CurrentPane.GetType().ToString());
                SmuiApi.LogMessage(msg);
                this.DialogResult = DialogResult.No;
            }
        }

        /// <summary>
        /// Public entry point for bringing the store window forward. Both branches reload the list,
        /// then focus goes to the wizard's current pane if a wizard is tracked, otherwise to this
        /// form.
        /// </summary>
        public void ExplicitActivate() 
        {
            if (currentWizard != null)
            {
                this.RefreshProfileList(ManageStores.ProfileOperation.Edit, false); //odbc duplicate fix
                currentWizard.CurrentPane.Activate();
                string msg = string.Format("ManageStores Signal recieved Activating currentWizard ={0}", currentWizard.CurrentPane.GetType().ToString());
                SmuiApi.LogMessage(msg);
            }
            else
            {
                this.RefreshProfileList(ManageStores.ProfileOperation.Edit, false); //odbc duplicate fix
                this.Activate();
            }
        }

        /// <summary>
        /// Passes activation on to the wizard's current pane when one is tracked, so the pane stays
        /// in front of this form.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            if (currentWizard != null)
            {
                currentWizard.CurrentPane.Activate();
                string msg = string.Format("ManageStores Signal recieved Activating currentWizard ={0}", currentWizard.CurrentPane.GetType().ToString());
                SmuiApi.LogMessage(msg);
            }
            else
            {
                this.Activate();
            }

            
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.listBoxProfiles = new System.Windows.Forms.ListBox();
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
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
            this.panel1.Location = new System.Drawing.Point(7, 12);
            this.panel1.Size = new System.Drawing.Size(346, 258);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.listBoxProfiles, 0);
            this.panel1.Controls.SetChildIndex(this.buttonEdit, 0);
            this.panel1.Controls.SetChildIndex(this.buttonDone, 0);
            this.panel1.Controls.SetChildIndex(this.buttonNew, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.buttonHelp, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 232);
            this.textBoxWarning.Size = new System.Drawing.Size(346, 26);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(3, 3);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(334, 55);
            this.textBox1.TabIndex = 1;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "To create a new Store, click New.\r\nTo edit a Store, select a name and click Edit." +
                "";
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(5, 209);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(75, 23);
            this.buttonNew.TabIndex = 2;
            this.buttonNew.Text = "&New";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Location = new System.Drawing.Point(86, 209);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 3;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // listBoxProfiles
            // 
            this.listBoxProfiles.FormattingEnabled = true;
            this.listBoxProfiles.Location = new System.Drawing.Point(3, 63);
            this.listBoxProfiles.Name = "listBoxProfiles";
            this.listBoxProfiles.Size = new System.Drawing.Size(334, 134);
            this.listBoxProfiles.Sorted = true;
            this.listBoxProfiles.TabIndex = 1;
            this.listBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.listBoxProfiles_SelectedIndexChanged);
            this.listBoxProfiles.DoubleClick += new System.EventHandler(this.listBoxProfiles_DoubleClick);
            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDone.Location = new System.Drawing.Point(228, 209);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(75, 23);
            this.buttonDone.TabIndex = 7;
            this.buttonDone.Text = "&Done";
            this.buttonDone.UseVisualStyleBackColor = true;
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::DbApi.Properties.Resources.help;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonHelp.Location = new System.Drawing.Point(313, 209);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(22, 23);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ManageStores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 282);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ManageStores";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Manage Stores";
            this.Activated += new System.EventHandler(this.OnActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Shown += new System.EventHandler(this.ManageProfiles_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// First pane of the new-store wizard: it collects and checks the store name, then picks the
    /// next pane from the wizard operation.
    /// </summary>
    public class EditStore : WizardPane
    {
        /// <summary>
        /// Set with an as-cast, so it is null when the target profile's provider is not an
        /// OdbcProvider.
        /// </summary>
        OdbcProvider odbcProvider;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxMessage;
        private System.Windows.Forms.TextBox textBoxProfileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTop;
        public EditStore(WizardPaneId paneId, Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_New_Profile)
        {
            this.InitializeComponent();
            this.odbcProvider = targetProfile.Provider as OdbcProvider;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Exposes the name text box itself, not its text, so other code can work with the control
        /// directly.
        /// </summary>
        public TextBox ProfileName
        {
            get { return this.textBoxProfileName; }
        }
        
        /// <summary>
        /// Only Cancel, Help and Next are offered on this pane.
        /// </summary>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            return new NavigationButtons()
            {
                Back = false,
                Cancel = true,
                Help = true,
                Next = true,
                Done = false
            };
        }

        /// <summary>
        /// Keeps the current operation for the next pane and maps the operation to that pane. For
        /// example, OdbcNewStore, started by ManageStores.NewProfile, leads to
        /// OdbcSelectExistingSS; the three edit-store operations share OdbcLocateDataSourceSS; any
        /// other operation gives NOFORM.
        /// </summary>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {    
            nextOperation = base.Operation;
            switch (base.Operation)
            {
                case WizardOperation.XmlNewProfile:
                    return WizardPaneId.XmlSelectFile;
                case WizardOperation.OdbcNewProfile:
                    return WizardPaneId.OdbcSetDataSource;
                case WizardOperation.OdbcNewStore:
                    return WizardPaneId.OdbcSelectExistingSS;
                case WizardOperation.AccessEditStore:
                case WizardOperation.ExcelEditStore:
                case WizardOperation.TextCSVEditStore:
                    return WizardPaneId.OdbcLocateDataSourceSS;
                case WizardOperation.WebStoreNewProfile:
                    return WizardPaneId.WebStoreSelectType;
            }
            return WizardPaneId.NOFORM;
        }

        public override void SaveToProfile(Profile profile)
        {
            // Writes only the name into the profile.
            profile.Name = this.textBoxProfileName.Text;
        }

        /// <summary>
        /// Clears any earlier warning first, and only the first failing check shows its warning. A
        /// name made only of spaces passes the length check.
        /// </summary>
        public override bool IsValid()
        {
            this.HideWarning();
            if (this.textBoxProfileName.Text.Length == 0)
            {
                this.ShowWarning("Please enter a name for this Store.");
                return false;
            }
            // A false result from CheckForDuplicateProfileName rejects the name.
            if (!ProfileManager.CheckForDuplicateProfileName(this.textBoxProfileName.Text)) {

                this.ShowWarning("Please enter a different name for this Store");
                return false;
            }
            return true;
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.textBoxProfileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTop = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxProfileName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxTop);
            this.panel1.Controls.Add(this.textBoxMessage);
            this.panel1.Size = new System.Drawing.Size(336, 132);
            this.panel1.TabIndex = 1;
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxMessage, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxTop, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxProfileName, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 87);
            this.textBoxWarning.Size = new System.Drawing.Size(336, 45);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Location = new System.Drawing.Point(3, 27);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(327, 20);
            this.textBoxMessage.TabIndex = 0;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "Name your new Store and click Next.";
            // 
            // textBoxProfileName
            // 
            this.textBoxProfileName.Location = new System.Drawing.Point(101, 53);
            this.textBoxProfileName.MaxLength = 80;
            this.textBoxProfileName.Name = "textBoxProfileName";
            this.textBoxProfileName.Size = new System.Drawing.Size(219, 20);
            this.textBoxProfileName.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Store Name:";
            // 
            // textBoxTop
            // 
            this.textBoxTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTop.Location = new System.Drawing.Point(3, 3);
            this.textBoxTop.Multiline = true;
            this.textBoxTop.Name = "textBoxTop";
            this.textBoxTop.ReadOnly = true;
            this.textBoxTop.Size = new System.Drawing.Size(327, 19);
            this.textBoxTop.TabIndex = 1;
            this.textBoxTop.TabStop = false;
            this.textBoxTop.Text = "This Wizard will take you through the steps to create a new Store.";
            // 
            // EditStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 156);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "EditStore";
            this.Text = "New Store Wizard";

            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();

            
            this.ResumeLayout(false);

        }

        #endregion
    }
}
