using System;
using System.Windows.Forms;
using DbApi.Profiles;
using DbApi.DataProviders.Odbc;
using SmuiOrig;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Summary description for CodeMappingForm.
    /// </summary>
    public abstract partial class CodeMappingForm : System.Windows.Forms.Form
    {
        #region GLOBALS
        /// <summary>
        /// Fixed for the dialog's lifetime. It decides import versus postback mode in the
        /// constructor and is passed on when saving.
        /// </summary>
        protected WizardOperation operation;
	    protected Profile profile;  
        protected OdbcProvider odbcProvider;
        protected HelpId helpId;
        protected string helpUrl;

        /// <summary>
        /// Column header titles. Index 0 titles list column 1. The service form uses index 1 for
        /// column 2, so it needs at least two entries.
        /// </summary>
        protected string[] columnValueTitles;

        /// <summary>
        /// The constructor replaces this with the caller's map. Save clears and refills that same
        /// instance, so the caller sees the result without a return value.
        /// </summary>
        protected StringMap mapping = new StringMap();
        protected bool isImport;

        // Track state to know when to prompt for saving changes, or adding a new item.
        private bool listViewFocused = false;
        /// <summary>
        /// Set only by adding or deleting rows and cleared only by SaveData. It enables Save and
        /// triggers the save prompt on close.
        /// </summary>
        private bool isDirty = false;
        #endregion GLOBALS
    
        #region Constructors

        /// <summary>
        /// Don't use this constructor except for Design mode.
        /// </summary>
        public CodeMappingForm()          
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs with every field empty, so Add, Delete and Save all start disabled.
            UpdateStatus();
        }

        /// <summary>
        /// InitializeComponent must run first because UpdateStatus reads the controls. The profile
        /// must not be null because its Provider is read.
        /// </summary>
        protected CodeMappingForm(string[] columnValueTitles, StringMap userMapping, Profile profile, WizardOperation operation, 
            HelpId helpId, string helpUrl)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.columnValueTitles = columnValueTitles;

            // keep a reference to the user's mapping
            this.mapping = userMapping;
            this.profile = profile;
            // Null when the profile's provider is not an OdbcProvider.
            this.odbcProvider = profile.Provider as OdbcProvider;
            this.operation = operation;
            this.helpId = helpId;
            this.helpUrl = helpUrl;
            // Only these ODBC operations (the import mapping panes') map user codes to values.
            // Every other operation is treated as postback.
            switch (operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile_ActivateProfile:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.OdbcNewStore:
                case WizardOperation.OdbcEditStore_DataOriginMapping:
                    isImport = true;
                    break;
                default:
                    isImport = false;
                    break;
            }
            this.isDirty = false;
            // Runs before the derived constructor fills the list. Each AddToListView call
            // refreshes the buttons again.
            UpdateStatus();
            return;
        }
        #endregion Constructors

        #region abstract and overriden methods

        /// <summary>
        /// Save the contents to the data source (eg, a Profile or Store).
        /// </summary>
        protected abstract void Save();

        /// <summary>
        /// Adjust the visibility or contents of controls based on what we are mapping.
        /// </summary>
        protected abstract void TweakControls();

        /// <summary>
        /// Called when the user clicks the Add Button.  Use AddNewColumns() to populate the list view.
        /// </summary>
        protected abstract void AddNewItem();

        /// <summary>
        /// Does not set isDirty, so rows loaded from an existing map leave the form clean. Only a
        /// new row that is added also gets selected and scrolled into view. Because the list sorts
        /// ascending, that row may not be last.
        /// </summary>
        protected virtual void AddToListView(string column1, string column2, string column3 = null)
        {
            ListViewItem item;
            if (string.IsNullOrEmpty(column3))
            {
                // An empty third value gives a two-column row. The service form's third column
                // then shows nothing.
                item = new ListViewItem(new string[] { column1, column2 });
            }
            else
            {
                item = new ListViewItem(new string[] { column1, column2, column3 });
            }
                        
            listViewCodes.Items.Add(item);
            item.Selected = true;
            item.Focused = true;
            item.EnsureVisible();
            UpdateStatus();
            return;
        }

        /// <summary>
        /// Given a list view item, retrieves the text from the column containing displayable names,
        /// e.g. "Parcel Post" or "Fragile" -- the display names that the end users see.
        /// </summary>
        /// <param name="lvi">The list view item to pull display name text from.</param>
        /// <returns>The text that the end user sees in the UI.</returns>
        protected abstract string GetDisplayName(ListViewItem lvi);

        #endregion abstract and overriden methods

        #region Interface methods

        /// <summary>
        /// Both a text and an index are required, so a selected empty item counts as no selection.
        /// </summary>
        protected bool HasValidSelection(ComboBox box)
        {
            return box != null
                && (!String.IsNullOrEmpty(box.Text))
                && (box.SelectedIndex >= 0);
        }

        /// <summary>
        /// Recomputes every button from the current state. Call it after any change to the fields,
        /// the list or isDirty.
        /// </summary>
        protected void UpdateStatus()
        {
            bool isCodeEmpty = String.IsNullOrEmpty(textBoxNewCode.Text);
            bool cboSelected = HasValidSelection(comboBoxMapsTo1);
            // The second combo only matters when TweakControls has left it visible.
            if (comboBoxMapsTo2.Visible)
            {
                cboSelected = cboSelected && HasValidSelection(comboBoxMapsTo2);
            }
            buttonAdd.Enabled = !isCodeEmpty && cboSelected && !IsDuplicate();
            // Checking the button's own focus is meant to keep Delete enabled while focus is on
            // the Delete button rather than the list.
            buttonDelete.Enabled = (listViewFocused || buttonDelete.Focused) && (listViewCodes.SelectedItems.Count > 0);
            buttonSave.Enabled = isDirty;
        }

        /// <summary>
        /// If import, make sure the Code value does not already exist in the list view.
        /// Otherwise, ItemCode is a postback value, and only the display name (user-defined)
        /// must be unique.
        /// </summary>
        /// <returns></returns>
        protected bool IsDuplicate()
        {
            // Import checks the code in column 0. Postback checks the first combo's text against
            // column 1.
            if (isImport)
            {
                return IsDuplicateColumn(textBoxNewCode.Text, 0);
            }
            else
            {
                return IsDuplicateColumn(comboBoxMapsTo1.Text, 1);
            }
        }

        /// <summary>
        /// Uses exact, case-sensitive comparison, so "gnd" and "GND" are both accepted. Every row
        /// has at least two subitems, so indexes 0 and 1 are always present.
        /// </summary>
        protected bool IsDuplicateColumn(string columnValue, int columnIdx)
        {
            foreach (ListViewItem item in listViewCodes.Items)
            {
                if (columnValue == item.SubItems[columnIdx].Text)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Interface methods

        #region Private methods

        /// <summary>
        /// Acts only on a single selection; the list has MultiSelect off. The row is removed and
        /// marked dirty only on OK.
        /// </summary>
        private void RemoveSelectedCodes()
        {
            if(listViewCodes.SelectedItems.Count == 1)
            {
                ListViewItem selectedItem = GetSelectedItem();
                string msg = String.Format("Delete Code '{0}' from list?", listViewCodes.SelectedItems[0].Text);

                DialogResult result = MessageBox.Show(msg, "Delete Item(s)", 
                    MessageBoxButtons.OKCancel);

                if (result == DialogResult.OK)
                {
                    selectedItem.Remove();
                    isDirty = true;
                    UpdateStatus();
                }
            }
        }

        /// <summary>
        /// Returns null unless exactly one row is selected.
        /// </summary>
        protected ListViewItem GetSelectedItem()
        {
            if (listViewCodes.SelectedItems.Count == 1)
                return listViewCodes.SelectedItems[0];
            return null;
        }

        // Add a row with a user-defined ItemCode and choice of display names.
        protected void AddNewColumns(string column1, string column2, string column3 = null)
        {
            // A row is skipped only when both of the first two values are empty.
            if (String.IsNullOrEmpty(column1) && String.IsNullOrEmpty(column2))
            {
                return;
            }
            if (String.IsNullOrEmpty(column3))
            {
                AddToListView(column1, column2, null);
            }
            else
            {
                AddToListView(column1, column2, column3);
            }
            // Selecting the code text lets the next code typed replace it.
            textBoxNewCode.Focus();
            textBoxNewCode.SelectAll();
            // Set after AddToListView has already refreshed the buttons. buttonAdd_Click therefore
            // calls UpdateStatus again so Save picks this up.
            isDirty = true;
        }

        /// <summary>
        /// If Save throws, isDirty stays set and the close prompt still appears.
        /// </summary>
        private void SaveData()
        {
            Save();
            isDirty = false;
        }

        /// <summary>
        /// A help id takes precedence. The URL is used only when the id is None.
        /// </summary>
        private void GoHelp()
        {
            if (helpId != HelpId.None)
            {
                SmuiApi.DisplayHelp(helpId);
            }
            else
            {
                SmuiApi.LaunchRntUrl(helpUrl);
            }
        }
        #endregion Private methods

        #region Event handlers
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            AddNewItem();
            UpdateStatus();
            return;
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            RemoveSelectedCodes();
            return;
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // Add is enabled only for a complete, non-duplicate entry, so this adds exactly what
            // Add would.
            if (buttonAdd.Enabled)
            {
                // if the user types a new name and clicks save without
                // adding it, we should at least attempt to save the name.
                AddNewItem();
            }
            SaveData();
            // The row just added now counts as a duplicate and isDirty is false, so FormClosing
            // normally asks nothing.
            this.Close();
            return;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult closes the dialog, and FormClosing then handles prompting.
            return;
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            GoHelp();
            return;
        }

        private void listViewCodes_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateStatus();
            return;
        }

        private void textBoxNewCode_TextChanged(object sender, System.EventArgs e)
        {
            UpdateStatus();
            return;
        }

        private void comboBoxMapsTo1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The service list must be rebuilt before UpdateStatus so Add reflects the cleared
            // second combo.
            UpdateServiceCodes();
            UpdateStatus();
            return;
        }

        private void comboBoxMapsTo2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateStatus();
            return;
        }

        /// <summary>
        /// Hook for forms whose second combo depends on the first.
        /// </summary>
        protected virtual void UpdateServiceCodes()
        {
            //NoOp 
        }

        private void listViewCodes_Enter(object sender, System.EventArgs e)
        {
            listViewFocused = true;
            UpdateStatus();
        }

        private void listViewCodes_Leave(object sender, System.EventArgs e)
        {
            listViewFocused = false;
            UpdateStatus();
        }

        private void CodeMappingForm_Activated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Asks first about a pending entry, then about unsaved rows. Answering Yes to the first
        /// sets isDirty, so the save prompt follows. Cancel on either keeps the dialog open.
        /// </summary>
        private void CodeMappingForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (buttonAdd.Enabled)
            {
                string msg = String.Format("Add Code '{0}' before closing?", textBoxNewCode.Text);
                DialogResult result = MessageBox.Show(msg, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);

                if (result == DialogResult.Yes)
                {
                    AddNewItem();
                }
                // No discards the typed entry. Only Cancel stops the close and skips the save
                // prompt.
                e.Cancel = (result == DialogResult.Cancel);
            }

            if (!e.Cancel && this.isDirty)
            {
                DialogResult result = MessageBox.Show("Save Code changes before closing?",
                    Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                switch(result)
                {
                    case DialogResult.Yes:
                        SaveData();
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }


        #endregion Event handlers

        protected virtual string GetUserCode(System.Windows.Forms.ListViewItem lvi)
        {
            return lvi.SubItems[0].Text;
        }

        /// <summary>
        /// Runs after all constructors, so the list is already filled when columns are adjusted.
        /// </summary>
        private void CodeMappingForm_Load(object sender, EventArgs e)
        {
            TweakControls();
        }
    }
}
