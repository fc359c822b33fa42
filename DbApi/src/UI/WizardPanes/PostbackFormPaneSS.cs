/*
 * Lets the user pick a database table and map each postback field, on a Package tab and a
 * Recipient tab, to one of its columns, then writes those choices into a profile. Construction
 * reads table names from the data source chosen by the wizard operation, builds one
 * field-to-combo-box group per tab, loads the column list into every field box and selects the
 * columns already held in the provider's postback field map. IsValid rejects a missing table, a
 * column used twice, an unmapped order ID and a mapped status with no status codes. SaveToProfile
 * copies the table name, field map and code maps from TargetProfile's provider into the given
 * profile.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


using DbApi;
using DbApi.Profiles;
using DbApi.DataProviders.Odbc;


namespace DbApi.UI.WizardPanes
{
    public partial class PostbackFormPaneSS : WizardPane
    {
        /// <summary>
        /// Set by GetDataSourceInfo from the import or postback data source, depending on the
        /// operation; it supplies the table names and, in LoadComboBoxesData, the column list.
        /// </summary>
        DataSourceInfo dataSourceInfo;

        /// <summary>
        /// Cast with "as", yet read below with no null check, so the profile must hold an
        /// OdbcProvider.
        /// </summary>
        OdbcProvider odbcProvider;
        /// <summary>
        /// Keyed by tab page Name; each value maps an OdbcFieldId to the combo box that holds its
        /// column. Built once by SetupTabGroupDetails.
        /// </summary>
        Dictionary<string, TabGroupDetail> tabGroupDetails = new Dictionary<string, TabGroupDetail>();
        /// <summary>
        /// Pixels the table selector, its label and the tab control move up when the note is
        /// hidden; reset to 0 afterwards so a repeat call moves nothing, e.g. the tab control goes
        /// from Top 98 to 78 only once.
        /// </summary>
        int topOffset = 20;

        public PostbackFormPaneSS(WizardPaneId paneId, Profile profile, WizardOperation operation)
            : base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Postback_Data)
        {
            // Must run first, because PopulateControlData works on the designer-created controls.
            InitializeComponent();
            this.odbcProvider = profile.Provider as OdbcProvider;
            this.StartPosition = FormStartPosition.CenterScreen;

            this.PopulateControlData();
        }

        public override void PopulateControlData()
        {
            // load all the dropdowns with table and column names and populate
            // all appropriate controls with the existing target map values   
            GetDataSourceInfo();
            // Must come before ShowProfileData: LoadComboBoxesData looks up the selected tab in
            // tabGroupDetails, and an empty dictionary would throw KeyNotFoundException there.
            SetupTabGroupDetails();
            ShowProfileData();
        }

        private void ShowProfileData()
        {
            // this must be done first so that after this call the
            // fields are already loaded with the appropriate column names.
            int idx = comboBoxDbTables.FindStringExact(this.odbcProvider.Postback.DataSource.TableName);
            // Changing SelectedIndex raises comboBoxDbTables_SelectedIndexChanged, which already
            // loads the columns; the call below then returns early because the tab's DbTableName
            // already matches. With -1 (stored table not listed) no table is selected, the text is
            // empty and loading returns at once.
            comboBoxDbTables.SelectedIndex = idx;

            LoadComboBoxesData();

            /*  populate the comboboxes on all the tabs  */
            ComboBox fieldComboBox;
            // Each stored field is looked up in each group; fields with no box on either tab are
            // skipped. A stored column missing from the list gives index -1, leaving that box with
            // no selection.
            foreach (TabGroupDetail tgd in tabGroupDetails.Values)
            {
                foreach (OdbcFieldId fieldId in this.odbcProvider.Postback.FieldMap.Keys)
                {
                    fieldComboBox = null;
                    if (tgd.ComboBoxNames.TryGetValue(fieldId, out fieldComboBox))
                    {
                        fieldComboBox.SelectedIndex = fieldComboBox.FindStringExact(this.odbcProvider.Postback.FieldMap[fieldId]);
                    }
                }
            }
        }

        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            NavigationButtons navButtons = new NavigationButtons();

            // Creating a new profile or store ends here with Done and allows Back; any other
            // operation edits an existing setup and offers Save instead.
            if (operation == WizardOperation.OdbcNewProfile_PostbackDataSource
               || operation == WizardOperation.OdbcNewStore_PostbackDataSource)
            {
                navButtons.Back = true;
                navButtons.Next = false;
                navButtons.Cancel = true;
                navButtons.Help = true;
                navButtons.Done = true;
                navButtons.Save = false;
            }
            else
            {
                navButtons.Save = true;
                navButtons.Cancel = true;
                navButtons.Help = true;
                navButtons.Back = false;
                navButtons.Next = false;
                navButtons.Done = false;
            }

            return navButtons;
        }

        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            // Only set because an out parameter needs a value.
            nextOperation = WizardOperation.OdbcNewProfile_PostbackDataSource;  // arbitrary

            // A new profile goes on to the ReturnAddressHiddenPostage pane, a new store finishes
            // with Done, and every other operation has no next pane.
            if (this.Operation == WizardOperation.OdbcNewProfile_PostbackDataSource)
            {
                return WizardPaneId.ReturnAddressHiddenPostage;
            }
            if (this.Operation == WizardOperation.OdbcNewStore_PostbackDataSource)
            {
                return WizardPaneId.Done;
            }

            return WizardPaneId.NOFORM;
        }

        public override bool IsValid()
        {
            // Clears any earlier warning, so it disappears once every check passes.
            HideWarning();

            if (this.comboBoxDbTables.SelectedIndex < 0)
            {
                this.ShowWarning("Please select a Database Table.");
                return false;
            }

            // check for duplicates among any group
            Dictionary<int, bool> valueDupDict = new Dictionary<int, bool>();
            // Only receives the out value; membership is all that is tested.
            bool dummy;
                        
            ComboBox cb;
            foreach (TabGroupDetail tgd in tabGroupDetails.Values)
            {
                // The loop variable named error is a field id.
                foreach (OdbcFieldId error in tgd.ComboBoxNames.Keys)
                {
                    cb = tgd.ComboBoxNames[error];
                    
                    if (cb.SelectedIndex > 0) // ignore <none>
                    {
                        if (valueDupDict.TryGetValue(cb.SelectedIndex, out dummy))
                        {
                            ShowWarning(string.Format("[{0}] is mapped multiple times.  A table column may be mapped only once.", cb.Text));
                            return false;
                        }
                        valueDupDict.Add(cb.SelectedIndex, true);
                    }
                }
            }

            // No box has a column selected at all.
            if (valueDupDict.Count == 0)
            {
                this.ShowWarning("Please map all required fields.");
                return false;
            }

            // Index 0 is the "<Required>" hint and -1 is no selection; both count as unmapped.
            if (this.comboBoxOrderId.SelectedIndex <= 0)
            {
                this.ShowWarning("Please map the Order ID to a field in the database table.");
                return false;
            }
            // A mapped Status column needs entries in Import.StatusCodesPBSS, the map the Order
            // Status button's dialog is meant to fill, per this warning.
            if (this.comboBoxStatus.SelectedIndex > 0 && this.odbcProvider.Import.StatusCodesPBSS.Count == 0)
            {
                this.ShowWarning("Please create mapping codes for Order Status by clicking on the Order Status button.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows the dialog modally and blocks until it closes; the button handlers discard the
        /// result.
        /// </summary>
        private DialogResult LaunchPopup(Form form)
        {
            return form.ShowDialog();
        }

        private void buttonOrderId_Click(object sender, EventArgs e)
        {
            OrderIdOptions dlg = new OrderIdOptions(WizardPaneId.OdbcOrderIdOptions, this.TargetProfile, this.Operation);

            this.LaunchPopup(dlg);
        }

        private void buttonMailPiece_Click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchMailpieceCodesPostbackForm(this.TargetProfile, this.Operation);
        }

        private void buttonMailClass_Click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchMailClassCodesPostbackForm(this.TargetProfile, this.Operation);
        }

        private void buttonMailDate_Click(object sender, EventArgs e)
        {
            DateTimeFormat dlg = new DateTimeFormat(WizardPaneId.OdbcMailDateFormat, this.TargetProfile, this.Operation);

            this.LaunchPopup(dlg);
        }

        private void buttonPrintDate_Click(object sender, EventArgs e)
        {
            DateTimeFormat dlg = new DateTimeFormat(WizardPaneId.OdbcPrintDateFormat, this.TargetProfile, this.Operation);

            this.LaunchPopup(dlg);
        }

        private void buttonWeight_Click(object sender, EventArgs e)
        {
            DefineWeightUnit.LaunchWeightUnitForm(
                ref this.odbcProvider.WeightUnit, WizardPaneId.OdbcWeightUnit, this.TargetProfile, this.Operation);
        }

        /// <summary>
        /// A new table reloads every field box with its columns, dropping any earlier selections.
        /// </summary>
        private void comboBoxDbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadComboBoxesData();
        }

        /// <summary>
        /// Reads from TargetProfile's provider, the one the popup dialogs are given, and writes
        /// into the profile passed in.
        /// </summary>
        public override void SaveToProfile(Profile profile)
        {
            OdbcProvider profileProvider = profile.Provider as OdbcProvider;
            OdbcProvider targetProvider = this.TargetProfile.Provider as OdbcProvider;

            // The data source is replaced by a clone of the target's, and only then is its
            // TableName overwritten with the chosen table.
            profileProvider.Postback.DataSource = (OdbcDataSource)targetProvider.Postback.DataSource.Clone();
            profileProvider.Postback.DataSource.TableName = this.comboBoxDbTables.Text.Trim();
            profileProvider.Postback.UseFullName = true;

            // Rebuilt from scratch, so a field left at its hint or with no selection has no entry
            // at all.
            profileProvider.Postback.FieldMap.Clear();
            ComboBox cb;
            foreach (TabGroupDetail tgd in tabGroupDetails.Values)
            {
                foreach (OdbcFieldId fieldId in tgd.ComboBoxNames.Keys)
                {
                    cb = tgd.ComboBoxNames[fieldId];
                    if (cb.SelectedIndex > 0)  // ignore <none>
                    {
                        profileProvider.Postback.FieldMap.Add(fieldId, cb.Text);
                    }
                }
            }

            // Each code map is copied into a new StringMap before the old one is cleared, so this
            // still works when profile and TargetProfile share a provider; clearing first would
            // empty the source.
            StringMap map = new StringMap();


            foreach (string key in targetProvider.Postback.MailpieceCodes.Keys)
            {
                map.Add(key, targetProvider.Postback.MailpieceCodes[key]);
            }

            profileProvider.Postback.MailpieceCodes.Clear();
            profileProvider.Postback.MailpieceCodes = map;

            map = new StringMap();
            foreach (string key in targetProvider.Postback.MailClassCodes.Keys)
            {
                map.Add(key, targetProvider.Postback.MailClassCodes[key]);
            }

            profileProvider.Postback.MailClassCodes.Clear();
            profileProvider.Postback.MailClassCodes = map;

            /*   Status codes - Postback */

            SaveCodesFromTo(targetProvider.Import.StatusCodesPBSS, ref profileProvider.Import.StatusCodesPBSS);
            
        }

        /// <summary>
        /// Operations that create a store or edit its data-origin mapping read tables from the
        /// import data source; the three postback operations read from the postback data source.
        /// </summary>
        private void GetDataSourceInfo()
        {
            // Determine which datasource to use...
            if (Operation == WizardOperation.OdbcNewStore
               || Operation == WizardOperation.OdbcEditStore_DataOriginMapping)
            {
                this.dataSourceInfo = new DataSourceInfo(this.TargetProfile, this.odbcProvider.Import.DataSource);
                // When GetTableNames returns true the note stays visible; otherwise it is hidden
                // and the controls below move up into its space.
                if (this.dataSourceInfo.GetTableNames(false))
                {
                    this.textBoxNote1.Visible = true;
                }
                else
                {
                    this.textBoxNote1.Visible = false;
                    this.comboBoxDbTables.Top -= this.topOffset;
                    this.label1.Top -= this.topOffset;
                    this.tabControlMapping.Top -= this.topOffset;
                    this.topOffset = 0;
                }
            }
            else if (Operation == WizardOperation.OdbcNewStore_PostbackDataSource
                     || Operation == WizardOperation.OdbcNewProfile_PostbackDataSource
                     || Operation == WizardOperation.OdbcEditStore_DataPostbackMapping)
            {
                this.dataSourceInfo = new DataSourceInfo(this.TargetProfile, this.odbcProvider.Postback.DataSource);
                if (this.dataSourceInfo.GetTableNames(false))
                {
                    this.textBoxNote1.Visible = true;
                }
                else
                {
                    this.textBoxNote1.Visible = false;
                    this.comboBoxDbTables.Top -= this.topOffset;
                    this.label1.Top -= this.topOffset;
                    this.tabControlMapping.Top -= this.topOffset;
                    this.topOffset = 0;
                }
            }
            // Clearing the text as well as the items keeps no stale table name, which
            // LoadComboBoxesData would otherwise treat as a selection.
            this.comboBoxDbTables.Items.Clear();
            this.comboBoxDbTables.Text = "";
            this.comboBoxDbTables.Items.AddRange(this.dataSourceInfo.TableNames.ToArray());
        }

        /// <summary>
        /// Returns at once when already built, since a second round of Dictionary.Add calls would
        /// throw on duplicate keys. Every tab that is not the package tab is filled as the
        /// recipient tab.
        /// </summary>
        private void SetupTabGroupDetails()
        {
            if (this.tabGroupDetails.Count > 0)
            {
                return;
            }

         
            for (int x = 0; x < this.tabControlMapping.TabPages.Count; x++)
            {
                TabGroupDetail tabDetail = new TabGroupDetail();

                // Still empty on the first build, so the first table chosen always counts as new
                // in LoadComboBoxesData.
                tabDetail.DbTableName = this.comboBoxDbTables.Text.Trim();
                tabDetail.Tab = this.tabControlMapping.TabPages[x];
                if (tabDetail.Tab == this.tabPagePackage)
                {
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.OrderId, this.comboBoxOrderId);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.MailClass, this.comboBoxServiceCode);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.TrackingNumber, this.comboBoxTrackingNumber);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.MailDate, this.comboBoxMailDate);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.PrintDate, this.comboBoxPrintDate);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.PostageAmount, this.comboBoxShippingAmount);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.CostCode, this.comboBoxCostCode);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.InsuredValue, this.comboBoxInsuredValue);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.InsuranceFee, this.comboBoxInsuranceFee);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.Status, this.comboBoxStatus);
                
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.Carrier, this.comboBoxCarrierCode);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.PackageType, this.comboBoxPackageType);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.ConfirmationService, this.comboBoxConfirmationService);
                
                } 
                else // recipient
                {
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientFullName, this.comboBoxFullName);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCompany, this.comboBoxCompany);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress1, this.comboBoxAddress1);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress2, this.comboBoxAddress2);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCity, this.comboBoxCity);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientState, this.comboBoxState);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientZip, this.comboBoxZIP);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCountry, this.comboBoxCountry);                
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientPhone, this.comboBoxPhone);
                    tabDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress3, this.comboBoxAddress3);
                }

                tabGroupDetails.Add(tabControlMapping.TabPages[x].Name, tabDetail);
            }
        }

        /// <summary>
        /// Only the selected tab's DbTableName is checked, which is enough because every group is
        /// stamped with the same name in the loop below. The chosen table is also written into the
        /// provider's postback data source right away, ahead of any save.
        /// </summary>
        private void LoadComboBoxesData()
        {
            string dbTableName = this.comboBoxDbTables.Text.Trim();

            if (dbTableName.Length == 0)
            {
                return;
            }
            // check if this tab was already loaded for this table
            TabGroupDetail tabDetail = this.tabGroupDetails[this.tabControlMapping.SelectedTab.Name];
            if (tabDetail.DbTableName == dbTableName)
            {
                return;
            }

            tabDetail.DbTableName = dbTableName;
            this.odbcProvider.Postback.DataSource.TableName = dbTableName;
            List<string> columns = dataSourceInfo.TableColumns(dbTableName);
            // With a null or empty column list the boxes keep their previous items, yet the
            // selected tab already carries the new name, so a later call for the same table
            // returns early.
            if (columns != null && columns.Count > 0)
            {
                string[] columnsArray = columns.ToArray();
                foreach (TabGroupDetail ctg in this.tabGroupDetails.Values)
                {
                    ctg.DbTableName = dbTableName;
                    foreach (OdbcFieldId id in ctg.ComboBoxNames.Keys)
                    {
                        ComboBox cb;
                        if (ctg.ComboBoxNames.TryGetValue(id, out cb))
                        {
                            cb.Text = "";
                            cb.Items.Clear();
                            string hint = GetHint(id);
                            // GetHint never returns empty, so the else branch always runs. Either
                            // way the hint becomes item 0, and column i of the list ends up at
                            // index i + 1, which IsValid and SaveToProfile read through
                            // SelectedIndex > 0.
                            if (string.IsNullOrEmpty(hint))
                            {
                                cb.Items.Insert(0, "<none>");
                                cb.Text = "";
                            }
                            else
                            {
                                cb.Items.Insert(0, hint);
                                cb.Text = hint;
                            }
                            cb.Items.AddRange(columnsArray);
                        }
                    }
                }
            }
        }

        private string GetHint(OdbcFieldId id)
        {
            switch (id)
            {
                case OdbcFieldId.OrderId:
                    return "<Required>";
                default:
                    break;
            }

            return "<none>";
        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void comboBoxInsuredValue_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the status code mapping dialog against TargetProfile.
        /// </summary>
        private void PBOrderStatus_click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchPBStatusImportForm(this.TargetProfile, this.Operation);
        }

        /// <summary>
        /// Builds the copy before clearing the target, so it also works when from and to are the
        /// same map; ref lets the new map replace the caller's field.
        /// </summary>
        private void SaveCodesFromTo(StringMap from, ref StringMap to)
        {
            StringMap temp = new StringMap();

            foreach (string key in from.Keys)
            {
                temp.Add(key, from[key]);
            }

            to.Clear();
            to = temp;

        }
    }
}
