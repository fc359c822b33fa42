/*
 * Shows the ODBC import field-mapping page of a wizard: the user picks a database table, and every
 * order, item, shipping, recipient and return-address field gets a combo box listing that table's
 * columns. GetDataSourceInfo loads the table list, SetupTabGroupDetails links each tab's combo
 * boxes to field ids, and ShowProfileData then selects the columns already stored in the profile.
 * LoadComboBoxesData refills every combo box whenever the table changes. PerformAutoMatch guesses
 * mappings by matching cleaned column names against fixed keyword lists. IsValid enforces the
 * required mappings, and SaveToProfile writes the table, the field map and copies of the code maps
 * into a target profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

using DbApi.Profiles;
using DbApi.DataProviders;
using DbApi.DataProviders.Odbc;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Keeps the OdbcProvider taken from the constructor's profile and edits it directly: the table
    /// name and the full-name and full-address flags change as the user works. The column
    /// selections stay only in the combo boxes until SaveToProfile reads them.
    /// </summary>
    public class MapFields : WizardPane
    {
        /// <summary>
        /// Builds the shared autoMatchChoices table once, before the first instance is used. Every
        /// pane reads it in PerformAutoMatch.
        /// </summary>
        static MapFields()
        {
            InitializeAutoMatchChoices();
        }

        /// <summary>
        /// The Class Constructor.
        /// </summary>
        public MapFields(WizardPaneId paneId, Profile profile, WizardOperation operation)
            : base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Map_Fields
            )
        {
            // The designer controls must exist before the tab-to-combo map is built and before any
            // data is shown.
            InitializeComponent();
            
            // Precondition: the profile's provider must be an OdbcProvider. PopulateControlData
            // reads odbcProvider.Import right away.
            this.odbcProvider = profile.Provider as OdbcProvider;

            // Fills the pane at construction, so it already shows the profile's data when first
            // displayed.
            PopulateControlData();

        } // end of constructor

        /// <summary>
        /// The IShipperForm interface implementation.
        /// </summary>
        public override void PopulateControlData()
        {
            // This order is required. GetDataSourceInfo sets dataSourceInfo, which
            // LoadComboBoxesData reads. SetupTabGroupDetails must fill tabGroupDetails before
            // ShowProfileData selects a table, because that selection runs LoadComboBoxesData,
            // which looks up the selected tab's group.
            GetDataSourceInfo();
            SetupTabGroupDetails();

            // Run before the radio buttons are set. The toggles below then clear whichever name or
            // address combo boxes this step selected but the stored flag leaves unused.
            ShowProfileData(TargetProfile);

            // An empty table text means no stored table name matched the list. Auto Match stays
            // off until comboBoxDbTables_SelectedIndexChanged turns it on.
            if(comboBoxDbTables.Text.Length == 0)
                buttonAutoMatch.Enabled = false;

            // Setting Checked raises radioButtonFullName's CheckedChanged, directly or when its
            // partner takes the check. Its handler writes the flag back and toggles the controls.
            if(odbcProvider.Import.UseFullName)
            {
                this.radioButtonFullName.Checked = true;
            }
            else
            {
                this.radioButtonFirstName.Checked = true;
            }
            // The designer checks Full Name by default, so setting Checked to true may raise no
            // event. This call enables and clears the right combo boxes in every case.
            ToggleFullnameControls(this.radioButtonFullName.Checked);

            // Same pattern as the name radios: radioButtonFullAddress is checked by default, so
            // the explicit toggle below is needed when UseFullAddress is already true.
            if(odbcProvider.Import.UseFullAddress)
            {
                this.radioButtonFullAddress.Checked = true;
            }
            else
            {
                this.radioButtonSeparateFields.Checked = true;
            }
            ToggleReturnAddressControls(this.radioButtonFullAddress.Checked);

        } // end of PopulateControlData()

        /// <summary>
        /// Form-specific showing of the Profile data.
        /// </summary>
        private void ShowProfileData(Profile profile)
        {
            // FindStringExact returns -1 when the stored table name is not in the list, so no
            // table is selected. A real index change raises SelectedIndexChanged, and that handler
            // already loads the columns.
            this.comboBoxDbTables.SelectedIndex = this.comboBoxDbTables.FindStringExact(odbcProvider.Import.DataSource.TableName);
            // Covers the case where the index did not change. LoadComboBoxesData returns early if
            // this table is already loaded, so the columns are never loaded twice.
            LoadComboBoxesData();

            // FieldMap values are the column texts that SaveToProfile stored. Each one is matched
            // exactly against the reloaded column list.
            foreach(TabGroupDetail tabGroup in tabGroupDetails.Values)
            {
                foreach(OdbcFieldId fieldId in odbcProvider.Import.FieldMap.Keys)
                {
                    ComboBox comboBox = null;
                    // Each field id is registered on only one tab, so only that tab's lookup
                    // succeeds. The other tabs skip the field.
                    if(tabGroup.ComboBoxNames.TryGetValue(fieldId, out comboBox))
                    {
                        // If the column no longer exists, FindStringExact gives -1 and the combo
                        // box is left empty. The field then drops out of the map at the next save.
                        comboBox.SelectedIndex = comboBox.FindStringExact(odbcProvider.Import.FieldMap[fieldId]);
                    }
                }
            }
        } // enf of ShowProfileData()

        /// <summary>
        /// The IShipperForm interface implementation.
        /// </summary>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            // OdbcNewProfile continues to another pane, so it gets Back and Next. Every other
            // operation finishes here and gets Save, Cancel and Help only.
            NavigationButtons retVal = new NavigationButtons();

            if(operation == WizardOperation.OdbcNewProfile)
            {
                retVal.Back = true;
                retVal.Next = true;
                retVal.Cancel = true;
                retVal.Help = true;
                retVal.Done = false;
                retVal.Save = false;
            }
            else
            {
                retVal.Save = true;
                retVal.Cancel = true;
                retVal.Help = true;
                retVal.Back = false;
                retVal.Next = false;
                retVal.Done = false;
            }

            return retVal;
        }

        /// <summary>
        /// The IShipperForm interface implementation.
        /// </summary>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            // The out value is always set to the postback operation, even when NOFORM is returned
            // and no further pane follows.
            nextOperation = WizardOperation.OdbcNewProfile_PostbackDataSource;

            // Only the new-profile flow goes on to the postback data-source pane. Any other
            // operation ends the wizard here.
            if(Operation == WizardOperation.OdbcNewProfile)
                return WizardPaneId.OdbcPostBackDataSource;

            return WizardPaneId.NOFORM;    // no follow-up dialog
        }

        /// <summary>
        /// The IShipperForm interface implementation.
        /// </summary>
        public override bool IsValid()
        {
            // Clears the previous warning, so only the first rule that fails now is shown.
            HideWarning();

            // Rules are checked in order, and the first failure shows its warning and returns
            // false. For example, with no table selected the user sees only the table message,
            // even if nothing is mapped.
            if(this.comboBoxDbTables.SelectedIndex < 0)
            {
                ShowWarning("Please select a Database Table.");
                return false;
            }

            // Index 0 of every loaded combo box is the placeholder that LoadComboBoxesData
            // inserts. Only an index above 0 counts as a real column.
            bool isMapped = false;
            ComboBox cbox = null;

            foreach(TabGroupDetail tabGroup in tabGroupDetails.Values)
            {
                foreach(OdbcFieldId colId in tabGroup.ComboBoxNames.Keys)
                {
                    cbox = tabGroup.ComboBoxNames[colId];
                    if(cbox.SelectedIndex > 0)
                        isMapped = true;
                }
                // Once any tab holds a mapped combo box, the remaining tabs are not examined.
                if(isMapped)
                    break;
            }
            
            if(!isMapped)
            {
                ShowWarning("Please map at least one of the table fields, especially the Order ID.");
                return false;
            }

            // "<= 0" treats both no selection (-1) and the "<Required>" placeholder (0) as
            // unmapped.
            if(this.comboBoxOrderId.SelectedIndex <= 0)
            {
                ShowWarning("Please map the Order ID to a field in the database table.");
                return false;
            }

            // A mapped Status column needs at least one entry in the status code map on this
            // pane's provider. The next four checks apply the same rule to Mailpiece, Service,
            // Tracking Service and Content Type.
            if(this.comboBoxStatus.SelectedIndex > 0 && odbcProvider.Import.StatusCodes.Count == 0)
            {
                ShowWarning("Please create mapping codes for Order Status by clicking on the Status button.");
                return false;
            }

            if(this.comboBoxMailPiece.SelectedIndex > 0 && odbcProvider.Import.MailpieceCodes.Count == 0)
            {
                ShowWarning("Please create mapping codes for the Mailpiece by clicking on the Mailpiece button.");
                return false;
            }

            if(this.comboBoxMailClass.SelectedIndex > 0 && odbcProvider.Import.MailClassCodes.Count == 0)
            {
                ShowWarning("Please create mapping codes for the Service by clicking on the Service Code button.");
                return false;
            }

            if(this.comboBoxTrackingService.SelectedIndex > 0 && odbcProvider.Import.TrackingServiceCodes.Count == 0)
            {
                ShowWarning("Please create mapping codes for the Tracking Services by clicking on the Tracking Service button.");
                return false;
            }

            if(this.comboBoxContentType.SelectedIndex > 0 && odbcProvider.Import.CustomsContentTypes.Count == 0)
            {
                ShowWarning("Please create mapping codes for the Customs Content Type by clicking on the Content Type button.");
                return false;
            }

            // Order Date is required only when the operation is OdbcEditProfile_ActivateProfile.
            // In other flows it may stay on its placeholder.
            if(Operation == WizardOperation.OdbcEditProfile_ActivateProfile && this.comboBoxOrderDate.SelectedIndex <= 0)
            {
                ShowWarning("Please map the Order Date to a field in the database table.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Auto Match needs a chosen table. Without one it disables itself instead of matching.
        /// </summary>
        private void buttonAutoMatch_Click(object sender, System.EventArgs e)
        {
            // Only comboBoxDbTables_SelectedIndexChanged turns the button back on.
            if(this.comboBoxDbTables.SelectedIndex < 0)
            {
                this.buttonAutoMatch.Enabled = false;
            }
            else
            {
                // Automapping is done here
                if(PerformAutoMatch())
                {
                    // Open Auto-matching Done form as a popup.
                    LaunchPopupForm(new AutoMatchingDone(WizardPaneId.OdbcAutoMatchingDone, TargetProfile, Operation));
                }
            }
        }

        /// <summary>
        /// Shows the pane modally and returns its DialogResult. buttonAutoMatch_Click ignores that
        /// result.
        /// </summary>
        private DialogResult LaunchPopupForm(WizardPane form)
        {
            return form.ShowDialog();
        }

        /// <summary>
        /// Each code button passes the profile and the current operation to
        /// CodeMappingDialogLauncher. IsValid later reads the matching code map on this pane's
        /// provider.
        /// </summary>
        private void buttonMailPiece_Click(object sender, System.EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchMailpieceCodesImportForm(TargetProfile, Operation);
        }

        private void buttonMailClass_Click(object sender, System.EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchMailClassCodesImportForm(TargetProfile, Operation);
        }

        private void buttonTrackingServices_Click(object sender, System.EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchTrackingCodesImportForm(TargetProfile, Operation);
        }

        private void buttonWeight_Click(object sender, System.EventArgs e)
        {
            // WeightUnit is passed by ref, so the launcher can replace the provider's package
            // weight unit in place.
            DefineWeightUnit.LaunchWeightUnitForm(ref odbcProvider.WeightUnit, WizardPaneId.OdbcWeightUnit, TargetProfile, Operation);
        }

        /// <summary>
        /// Selecting a table reloads the column lists of every tab. The Auto Match button is
        /// enabled here, but nothing in this handler disables it.
        /// </summary>
        private void comboBoxDbTables_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Runs before the enable check and does nothing when the text is empty or the table is
            // already loaded.
            LoadComboBoxesData();
            if(this.comboBoxDbTables.Text.Length > 0)
                this.buttonAutoMatch.Enabled = true;
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck. So choosing Separate Fields, which has
        /// no handler of its own, also arrives here with Checked false.
        /// </summary>
        private void radioButtonFullAddress_CheckedChanged(object sender, System.EventArgs e)
        {
            // Written to this pane's provider at once. SaveToProfile copies the flag from there
            // into the target profile.
            odbcProvider.Import.UseFullAddress = this.radioButtonFullAddress.Checked;
            ToggleReturnAddressControls(this.radioButtonFullAddress.Checked);
        }

        /// <summary>
        /// Like the address pair, choosing First Name unchecks Full Name, and that change runs this
        /// handler with false.
        /// </summary>
        private void radioButtonFullName_CheckedChanged(object sender, System.EventArgs e)
        {
            odbcProvider.Import.UseFullName = this.radioButtonFullName.Checked;
            ToggleFullnameControls(this.radioButtonFullName.Checked);
        }

        /// <summary>
        /// The IShipperForm interface implementation.
        /// </summary>
        public override void SaveToProfile(Profile profile)
        {
            // This local shadows the field. Below, plain odbcProvider is the target, and
            // this.odbcProvider is the source the pane has been editing.
            OdbcProvider odbcProvider = profile.Provider as OdbcProvider;

            // Set temp values.
            odbcProvider.Import.DataSource = (OdbcDataSource) this.odbcProvider.Import.DataSource.Clone();
            // Both flags come from this pane's provider, which the radio handlers keep current.
            odbcProvider.Import.UseFullAddress = this.odbcProvider.Import.UseFullAddress;
            odbcProvider.Import.UseFullName = this.odbcProvider.Import.UseFullName;

            // Save Values to profile.
            odbcProvider.Import.DataSource.TableName = comboBoxDbTables.Text.Trim();
            // The map is rebuilt from scratch, so fields that are now unmapped, or were cleared by
            // the toggles, drop out.
            odbcProvider.Import.FieldMap.Clear();

            ComboBox cbox = null;

            // Only boxes above the placeholder index are saved, under their field id with the
            // column name from cbox.Text. ShowProfileData later matches that name exactly.
            foreach(TabGroupDetail tabGroup in tabGroupDetails.Values)
            {
                foreach(OdbcFieldId colId in tabGroup.ComboBoxNames.Keys)
                {
                    cbox = tabGroup.ComboBoxNames[colId];
                    if(cbox.SelectedIndex > 0)
                        odbcProvider.Import.FieldMap.Add(colId, cbox.Text);
                }
            }

            // Each code map is copied into a new map instead of sharing the same instance between
            // the two providers.
            SaveCodesFromTo(this.odbcProvider.Import.MailpieceCodes, ref odbcProvider.Import.MailpieceCodes);
            SaveCodesFromTo(this.odbcProvider.Import.MailClassCodes, ref odbcProvider.Import.MailClassCodes);
            SaveCodesFromTo(this.odbcProvider.Import.TrackingServiceCodes, ref odbcProvider.Import.TrackingServiceCodes);
            SaveCodesFromTo(this.odbcProvider.Import.StatusCodes, ref odbcProvider.Import.StatusCodes);
            SaveCodesFromTo(this.odbcProvider.Import.CustomsContentTypes, ref odbcProvider.Import.CustomsContentTypes);

        } // end of SaveToProfile method

        /// <summary>
        /// Copies every key and value of from into a new StringMap, then replaces the caller's
        /// reference with it.
        /// </summary>
        private void SaveCodesFromTo(StringMap from, ref StringMap to)
        {
            // The copy is complete before to.Clear() runs, so the method still works when from and
            // to are the same map object.
            StringMap newStrMap = new StringMap();
            foreach(string key in from.Keys)
            {
                newStrMap.Add(key, from[key]);
            }
            // The old map object is emptied before the reference is replaced. Any other holder of
            // that instance sees it emptied as well.
            to.Clear();
            to = newStrMap;	// Use the = operator to assign so it won't share the same dictionary.
                            // Otherwise, they will affect each other when one changes.
        } // end of SaveCodesFromTo()


        /// <summary>
        /// Form specific method
        /// </summary>
        private void GetDataSourceInfo()
        {
            // The four import-side operations list tables from the import data source, and the two
            // postback operations use the postback data source. Any other operation leaves
            // dataSourceInfo as it was, which is null on a new pane.
            switch(Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile_ActivateProfile:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.OdbcNewStore:
                    this.dataSourceInfo = new DataSourceInfo(TargetProfile, this.odbcProvider.Import.DataSource);
                    dataSourceInfo.GetTableNames(true);
                    break;
                case WizardOperation.OdbcNewProfile_PostbackDataSource:
                case WizardOperation.OdbcEditProfile_DataPostbackMapping:
                    this.dataSourceInfo = new DataSourceInfo(TargetProfile, this.odbcProvider.Postback.DataSource);
                    dataSourceInfo.GetTableNames(true);
                    break;
            }
            // Rebuilds the table list from scratch, so names from a previous data source do not
            // remain.
            this.comboBoxDbTables.Items.Clear();
            this.comboBoxDbTables.Text = "";  // Must be done here to clear the old value from the last Database.
            // The new list has no selection. ShowProfileData selects the stored table afterwards.
            this.comboBoxDbTables.Items.AddRange(dataSourceInfo.TableNames.ToArray());

        } // end of GetDataSourceInfo()

        /// <summary>
        /// Form-specific method
        /// </summary>
        private void SetupTabGroupDetails()
        {
            // This would have to be done only once
            if(tabGroupDetails.Count > 0)
                return;

            // Runs only once per pane, because of the guard above. Pages are visited in tab order,
            // and every page gets a group, even one with no combo boxes.
            for(int i = 0; i < tabControlMapping.TabPages.Count; i++)
            {
                TabGroupDetail tabGroupDetail = new TabGroupDetail();
                // On the first pass this text is empty, because GetDataSourceInfo just cleared it.
                // The first LoadComboBoxesData with a real table name therefore sees a different
                // name and loads the columns.
                tabGroupDetail.DbTableName = this.comboBoxDbTables.Text.Trim();
                tabGroupDetail.Tab = tabControlMapping.TabPages[i];

                // Pages are matched by reference. Each field id must be added only once per page,
                // because Add throws on a duplicate key.
                if(tabGroupDetail.Tab == tabPageOrder)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderId, this.comboBoxOrderId);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderDate, this.comboBoxOrderDate);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ShipMethod, this.comboBoxShipMethod);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.PackageValue, this.comboBoxPackageValue);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Status, this.comboBoxStatus);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomsContentType, this.comboBoxContentType);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomsContentDescription, this.comboBoxContentDescription);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomsInternalTransactionNumber, this.comboBoxITN);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomsLicenseNumber, this.comboBoxLicense);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomsCertificateNumber, this.comboBoxCertificate);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomsInvoiceNumber, this.comboBoxInvoice);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomsImportLicenseNumber, this.comboBoxImportLicense);
                }
                else if(tabGroupDetail.Tab == tabPageItems)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemSKU, this.comboBoxItemSKU);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemName, this.comboBoxItemName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemQuantity, this.comboBoxItemQuantity);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemUnitPrice, this.comboBoxItemUnitPrice);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemUnitWeight, this.comboBoxItemUnitWeight);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemHsTariff, this.comboBoxItemHSTariff);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemCountryOfOrigin, this.comboBoxItemCountryOfOrigin);
                }
                else if(tabGroupDetail.Tab == tabPageShippingOptions)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Mailpiece, this.comboBoxMailPiece);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.MailClass, this.comboBoxMailClass);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.TrackingService, this.comboBoxTrackingService);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Weight, this.comboBoxWeight);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Length, this.comboBoxLength);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Width, this.comboBoxWidth);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Height, this.comboBoxHeight);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.PrintedMessage, this.comboBoxPrintMessage);
                }
                else if(tabGroupDetail.Tab == tabPageRecipient)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientFullName, this.comboBoxFullName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientFirstName, this.comboBoxFirstName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientLastName, this.comboBoxLastName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCompany, this.comboBoxCompany);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress1, this.comboBoxAddress1);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress2, this.comboBoxAddress2);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCity, this.comboBoxCity);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientState, this.comboBoxState);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientZip, this.comboBoxZIP);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCountry, this.comboBoxCountry);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientEmail, this.comboBoxEmail);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientPhone, this.comboBoxPhone);
                }
                else if (tabGroupDetail.Tab == tabPageReturnAddress)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ReturnAddressFreeForm, this.comboBoxRAFullAddress);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ReturnAddressName, this.comboBoxRAName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ReturnAddressCompany, this.comboBoxRACompany);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ReturnAddressLine1, this.comboBoxRAAddress1);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ReturnAddressLine2, this.comboBoxRAAddress2);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ReturnAddressCity, this.comboBoxRACity);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ReturnAddressState, this.comboBoxRAState);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ReturnAddressZip, this.comboBoxRAZip);
                }

                // Keyed by the page's designer Name, for example "tabPageOrder".
                // LoadComboBoxesData looks groups up through SelectedTab.Name, and
                // PerformAutoMatch compares these keys with literal names, so renaming a page
                // affects both.
                tabGroupDetails.Add(tabControlMapping.TabPages[i].Name, tabGroupDetail);
            }
        } // end of SetupTabGroupDetails method

        /// <summary>
        /// Returns the placeholder text for index 0 of a field's combo box: a marker for Order ID,
        /// Order Date and Status, or an empty string for every other field.
        /// </summary>
        private static string GetHintText(OdbcFieldId id)
        {
            switch(id)
            {
                case OdbcFieldId.OrderId:
                    return("<Required>");
                case OdbcFieldId.OrderDate:
                    return("<Required for Orders>");
                case OdbcFieldId.Status:
                    return("<Recommended for Orders>");
                default:
                    return(string.Empty);
            }
        }

        private void LoadComboBoxesData()
        {
            // An empty name returns at once, before tabGroupDetails or dataSourceInfo are touched.
            string tableName = this.comboBoxDbTables.Text.Trim();
            if(tableName.Length == 0)
                return;

            // Only the selected tab's group is checked. That is enough because the loop below
            // stamps the same table name on every group.
            TabGroupDetail tabGroupDetail = (TabGroupDetail)tabGroupDetails[tabControlMapping.SelectedTab.Name];
            // Skips reloading when this table is already loaded. A second call for the same table
            // therefore keeps the user's current selections.
            if(tabGroupDetail.DbTableName == tableName)
                return;

            tabGroupDetail.DbTableName = tableName;
            // The provider's table name is updated immediately, before any save.
            odbcProvider.Import.DataSource.TableName = tableName;

            // clone a new list for each case to avoid indirectly clear the original list.
            List<String> tableColumns = new List<String>();
            tableColumns.AddRange(dataSourceInfo.TableColumns(tableName));

            // When the table has no columns, the combo boxes keep whatever items and selections
            // they had.
            if(tableColumns != null && tableColumns.Count > 0)
            {
                string[] colNamesArray = tableColumns.ToArray();

                foreach(TabGroupDetail aTabGroup in tabGroupDetails.Values)
                {
                    aTabGroup.DbTableName = tableName;

                    foreach(OdbcFieldId id in aTabGroup.ComboBoxNames.Keys)
                    {
                        ComboBox cbox = aTabGroup.ComboBoxNames[id];
                        // Clearing the items also drops any earlier selection, so every field
                        // starts unmapped for the new table.
                        cbox.Items.Clear();
                        cbox.Items.AddRange(colNamesArray);

                        // The placeholder always takes index 0. That is why IsValid, SaveToProfile
                        // and PerformAutoMatch treat only an index above 0 as a mapped column.
                        string hintText = GetHintText(id);
                        if(string.IsNullOrEmpty(hintText))
                        {
                            cbox.Items.Insert(0, "<none>");
                            cbox.Text = "";
                        }
                        else
                        {
                            // The hint is both the first item and the shown text, so required
                            // fields display their marker until a column is picked.
                            cbox.Items.Insert(0, hintText);
                            cbox.Text = hintText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when two columns share exactly the same name. In that case it shows a
        /// warning and selects nothing. Otherwise it tries every registered field against every
        /// column and returns true, even when the table has no columns and nothing gets matched.
        /// </summary>
        public bool PerformAutoMatch()
        {
            bool successfulMatch = true;
            Dictionary<string,string> cleanTableMap = new Dictionary<string,string>();

            // Reads the columns of the table currently in comboBoxDbTables, which
            // LoadComboBoxesData has already put into the combo boxes.
            List<String> tableColumns = dataSourceInfo.TableColumns(comboBoxDbTables.Text.Trim());
            if(tableColumns.Count == 0)
                return successfulMatch;

            // Every run of word characters in the lowercased name is joined, and underscores are
            // removed afterwards. For example "Order-Date" becomes "orderdate" and "Ship_Method"
            // becomes "shipmethod".
            string regexPattern = @"\b\w*\b";
            foreach(string col in tableColumns)
            {
                // \w* can also match the empty string at a word boundary. Such matches append
                // nothing, so only real characters reach the builder.
                Match match = System.Text.RegularExpressions.Regex.Match(col.ToLower(), regexPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Compiled);

                if(match.Success)
                {
                    StringBuilder sb = new StringBuilder();
                    while(match.Success)
                    {
                        foreach(Capture capture in match.Captures)
                        {
                            sb.Append(capture.Value);
                        }
                        match = match.NextMatch();
                    }
                    // The duplicate test uses the original column name with the default
                    // case-sensitive comparison, so "ID" and "id" are treated as different
                    // columns.
                    if(!cleanTableMap.ContainsKey(col))
                    {
                        cleanTableMap.Add(col, sb.ToString().Replace("_", ""));
                    }
                    else
                    {
                        // Warn the user the table has columns of the same name.
                        // No point in continuing since this will be a problem for odbc.
                        successfulMatch = false;
                        string alert = "Two or more columns in your database table have the\nsame name. Auto-match will not work in this case.";
                        MessageBox.Show(alert, "Duplicate Columns", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return successfulMatch;
                    }
                }
            }
			
            // Tabs and fields are visited in registration order. A field with no matching column
            // keeps whatever it showed before.
            foreach(string colKey in this.tabGroupDetails.Keys)
            {
                // for each optionId in a tab group...
                foreach(OdbcFieldId optionId in this.tabGroupDetails[colKey].ComboBoxNames.Keys)
                {
                    // The indexer throws if a field id has no entry, so every field added in
                    // SetupTabGroupDetails needs an entry in InitializeAutoMatchChoices.
                    string[] availablChoices = autoMatchChoices[optionId];
                    // go through each available choice...
                    foreach(string matchString in availablChoices)
                    {
                        bool foundMatch = false;
                        // in the DB match map...
                        foreach(string colName in cleanTableMap.Keys)
                        {
                            // This is a substring test on the cleaned name. For example
                            // "ordertotalamount" contains "ordertotal", so that column is picked
                            // for Package Value. One column can satisfy several fields.
                            if(cleanTableMap[colName].IndexOf(matchString) >= 0)
                            {
                                // found a match, select it
                                ComboBox cbox = this.tabGroupDetails[colKey].ComboBoxNames[optionId];
                                // FindString selects the first item whose text begins with
                                // colName, ignoring case. Placeholder items start with "<", so
                                // they do not match a column name.
                                cbox.SelectedIndex = cbox.FindString(colName);
                                foundMatch = true;
                                break;
                            }
                        }
                        // Choices are tried in list order across all columns, so an earlier
                        // keyword wins over a later one even if the later one appears in an
                        // earlier column.
                        if(foundMatch)
                            break;
                    }
                }
                // set the defaults on customer section
                if(colKey == "tabPageRecipient")
                {
                    // Runs after this tab's fields are matched. A first-name or last-name match
                    // switches to separate name fields, and the full-name box is cleared so it is
                    // not saved.
                    if(this.comboBoxFirstName.SelectedIndex > 0 || this.comboBoxLastName.SelectedIndex > 0)
                    {
                        // if we have a match on either of the first/last name, we set first name option true
                        this.radioButtonFirstName.Checked = true;
                        // The radio change already triggers ToggleFullnameControls. This explicit
                        // clear still applies when the radio was already checked and no event
                        // fired.
                        this.comboBoxFullName.SelectedIndex = -1;
                    }
                    else
                    {
                        // otherwise, set full name option
                        this.radioButtonFullName.Checked = true;
                        this.comboBoxFirstName.SelectedIndex = -1;
                        this.comboBoxLastName.SelectedIndex = -1;
                    }
                }
                // Uses the same rule for the return address: a matched free-form column selects
                // Full Address and clears the separate fields, and otherwise the free-form box is
                // cleared.
                if(colKey == "tabPageReturnAddress")
                {
                    if(this.comboBoxRAFullAddress.SelectedIndex > 0)
                    {
                        this.radioButtonFullAddress.Checked = true;
                        this.comboBoxRAName.SelectedIndex = -1;
                        this.comboBoxRACompany.SelectedIndex = -1;
                        this.comboBoxRAAddress1.SelectedIndex = -1;
                        this.comboBoxRAAddress2.SelectedIndex = -1;
                        this.comboBoxRACity.SelectedIndex = -1;
                        this.comboBoxRAState.SelectedIndex = -1;
                        this.comboBoxRAZip.SelectedIndex = -1;
                    }
                    else
                    {
                        // Choosing Separate Fields unchecks Full Address, and that change runs
                        // radioButtonFullAddress_CheckedChanged, which updates the provider flag.
                        this.radioButtonSeparateFields.Checked = true;
                        this.comboBoxRAFullAddress.SelectedIndex = -1;
                    }
                }
            }
            // Reaching this point means no duplicate column names were found.
            return successfulMatch;
        } // end of PerformAutoMatch method

        /// <summary>
        /// Fills the static autoMatchChoices field and also returns it. The static constructor
        /// ignores the returned value.
        /// </summary>
        private static Dictionary<OdbcFieldId, string[]> InitializeAutoMatchChoices()
        {
            // A new dictionary is created each call, so calling this again replaces the table
            // instead of adding to it.
            autoMatchChoices = new Dictionary<OdbcFieldId, string[]>();
            // keys and values in autoMatchChoices need to be lowercased
            addMatch(OdbcFieldId.OrderId, new string[]{"orderid", "ordernumber", "ordernum"});
            // Keywords are compared case-sensitively against lowercased, cleaned column names, so
            // a keyword containing capitals would never match.
            addMatch(OdbcFieldId.OrderDate, new string[]{"orderdate"});
            addMatch(OdbcFieldId.ShipMethod, new string[]{"shipmethod"});
            // The order runs from specific to general. "OrderTotalAmount", cleaned to
            // "ordertotalamount", fails "orderamount" and "packagevalue" and then matches
            // "ordertotal".
            addMatch(OdbcFieldId.PackageValue, new string[]{"orderamount", "packagevalue", "ordertotal", "total", "amount", "value"});
            addMatch(OdbcFieldId.Status, new string[]{"orderstatus", "status"});
            addMatch(OdbcFieldId.CustomsContentType, new string[]{"contenttype"});
            addMatch(OdbcFieldId.CustomsContentDescription, new string[]{"description", "description"});
            addMatch(OdbcFieldId.CustomsInternalTransactionNumber, new string[]{"internaltransaction", "itn"});
            addMatch(OdbcFieldId.CustomsLicenseNumber, new string[]{"license"});
            addMatch(OdbcFieldId.CustomsCertificateNumber, new string[]{"certificate"});
            addMatch(OdbcFieldId.CustomsInvoiceNumber, new string[]{"invoice"});
            addMatch(OdbcFieldId.CustomsImportLicenseNumber, new string[]{"importlicense", "importlicensenumber"});
            addMatch(OdbcFieldId.OrderItemSKU, new string[]{"sku"});
            addMatch(OdbcFieldId.OrderItemName, new string[]{"itemname", "item"});
            addMatch(OdbcFieldId.OrderItemQuantity, new string[]{"quantity", "qty"});
            addMatch(OdbcFieldId.OrderItemUnitPrice, new string[]{"unitprice", "price"});
            addMatch(OdbcFieldId.OrderItemUnitWeight, new string[]{"unitweight"});
            addMatch(OdbcFieldId.OrderItemHsTariff, new string[]{"tariff"});
            addMatch(OdbcFieldId.OrderItemCountryOfOrigin, new string[]{"countryoforigin"});
            addMatch(OdbcFieldId.Mailpiece, new string[]{"mailpiece"});
            addMatch(OdbcFieldId.MailClass, new string[]{"mailclass"});
            addMatch(OdbcFieldId.TrackingService, new string[]{"trackingservice", "tracking"});
            addMatch(OdbcFieldId.Weight, new string[]{"weight"});
            addMatch(OdbcFieldId.Length, new string[]{"length"});
            addMatch(OdbcFieldId.Width, new string[]{"width"});
            addMatch(OdbcFieldId.Height, new string[]{"height"});
            addMatch(OdbcFieldId.PrintedMessage, new string[]{"message"});
            addMatch(OdbcFieldId.RecipientFullName, new string[]{"fullname"});
            addMatch(OdbcFieldId.RecipientFirstName, new string[]{"firstname"});
            addMatch(OdbcFieldId.RecipientLastName, new string[]{"lastname"});
            addMatch(OdbcFieldId.RecipientCompany, new string[]{"company"});
            // "address1" is tried before "address", so a column ending in 1 is preferred for the
            // first address line.
            addMatch(OdbcFieldId.RecipientAddress1, new string[]{"address1", "address"});
            addMatch(OdbcFieldId.RecipientAddress2, new string[]{"address2"});
            addMatch(OdbcFieldId.RecipientCity, new string[]{"city"});
            addMatch(OdbcFieldId.RecipientState, new string[]{"state"});
            addMatch(OdbcFieldId.RecipientZip, new string[]{"zipcode", "zip", "postalcode"});
            addMatch(OdbcFieldId.RecipientCountry, new string[]{"country"});
            addMatch(OdbcFieldId.RecipientEmail, new string[]{"email"});
            addMatch(OdbcFieldId.RecipientPhone, new string[]{"phone"});
            addMatch(OdbcFieldId.ReturnAddressFreeForm, new string[]{"returnaddressfulladdress", "returnfulladdress"});
            addMatch(OdbcFieldId.ReturnAddressName, new string[]{"returnaddressname", "returnname"});
            addMatch(OdbcFieldId.ReturnAddressCompany, new string[]{"returnaddresscompany", "returncompany"});
            // "returnaddress1" is tried before "returnaddress", like the recipient address lines.
            addMatch(OdbcFieldId.ReturnAddressLine1, new string[]{"returnaddress1", "returnaddress"});
            addMatch(OdbcFieldId.ReturnAddressLine2, new string[]{"returnaddress2"});
            addMatch(OdbcFieldId.ReturnAddressCity, new string[]{"returnaddresscity", "returncity"});
            addMatch(OdbcFieldId.ReturnAddressState, new string[]{"returnaddressstate", "returnstate"});
            addMatch(OdbcFieldId.ReturnAddressZip, new string[]{"returnaddresszipcode", "returnaddresszip", "returnaddresspostalcode", "returnzipcode", "returnzip", "returnpostalcode"});
            return autoMatchChoices;
        } // end of initializeAutoMatchChoices method

        /// <summary>
        /// Dictionary.Add throws on a repeated field id. Because this runs inside the static
        /// constructor, the exception would make the type unusable.
        /// </summary>
        private static void addMatch(OdbcFieldId fieldId, params string[] names)
        {
            // The array is stored as given, with no copy and no lowercasing.
            autoMatchChoices.Add(fieldId, names);
        }

        /// <summary>
        /// Only one return-address layout is active at a time. The inactive side is disabled and
        /// its selection cleared, so SaveToProfile, which keeps only indexes above 0, leaves it out
        /// of FieldMap.
        /// </summary>
        private void ToggleReturnAddressControls(bool fullAddress)
        {
            this.comboBoxRAFullAddress.Enabled = fullAddress;

            this.comboBoxRAName.Enabled = !fullAddress;
            this.comboBoxRACompany.Enabled = !fullAddress;
            this.comboBoxRAAddress1.Enabled = !fullAddress;
            this.comboBoxRAAddress2.Enabled = !fullAddress;
            this.comboBoxRACity.Enabled = !fullAddress;
            this.comboBoxRAState.Enabled = !fullAddress;
            this.comboBoxRAZip.Enabled = !fullAddress;

            // Clearing to -1 also removes any placeholder selection. The cleared boxes show
            // nothing until the layout is switched back and a column is chosen.
            if(fullAddress)
            {
                this.comboBoxRAName.SelectedIndex = -1;
                this.comboBoxRACompany.SelectedIndex = -1;
                this.comboBoxRAAddress1.SelectedIndex = -1;
                this.comboBoxRAAddress2.SelectedIndex = -1;
                this.comboBoxRACity.SelectedIndex = -1;
                this.comboBoxRAState.SelectedIndex = -1;
                this.comboBoxRAZip.SelectedIndex = -1;
            }
            else
                this.comboBoxRAFullAddress.SelectedIndex = -1;
        }

        /// <summary>
        /// Applies the same either-or rule to the recipient name: either one full-name column, or
        /// separate first-name and last-name columns.
        /// </summary>
        private void ToggleFullnameControls(bool fullName)
        {
            this.comboBoxFullName.Enabled = fullName;
            this.comboBoxFirstName.Enabled = !fullName;
            this.comboBoxLastName.Enabled = !fullName;

            if(fullName)
            {
                this.comboBoxFirstName.SelectedIndex = -1;
                this.comboBoxLastName.SelectedIndex = -1;   // keep the values hidden so they won't be saved into the profile.
            }
            else
                this.comboBoxFullName.SelectedIndex = -1;
        }

        private void linkLabelRecommended_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SmuiOrig.SmuiApi.DisplayHelp(HelpId.Pro_Shipper_Wiz_Recommended_for_Batch);
        }

        private void buttonContentType_Click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchCustomsContentTypeCodesImportForm(TargetProfile, Operation);
        }

        /// <summary>
        /// Like the package weight button, this passes ItemWeightUnit by ref so the launcher can
        /// replace the item unit weight setting in place.
        /// </summary>
        private void buttonItemUnitWeight_Click(object sender, EventArgs e)
        {
            DefineWeightUnit.LaunchWeightUnitForm(ref odbcProvider.ItemWeightUnit, WizardPaneId.OdbcItemWeightUnit, TargetProfile, Operation);
        }

        private void linkLabelAdvancedEditor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SmuiOrig.SmuiApi.LaunchRntUrl(res.WLS("RNT_BATCH_CUSTOM_QUERY_ADVANCED_EDITOR"));
        }

        private void buttonStatus_Click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchStatusCodesImportForm(TargetProfile, Operation);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless something assigns it. The base class is always disposed as
            // well.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlMapping = new System.Windows.Forms.TabControl();
            this.tabPageOrder = new System.Windows.Forms.TabPage();
            this.comboBoxImportLicense = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.comboBoxInvoice = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.comboBoxCertificate = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.comboBoxLicense = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBoxITN = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBoxContentDescription = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxContentType = new System.Windows.Forms.ComboBox();
            this.buttonContentType = new System.Windows.Forms.Button();
            this.comboBoxShipMethod = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.buttonStatus = new System.Windows.Forms.Button();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxOrderDate = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxPackageValue = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxOrderId = new System.Windows.Forms.ComboBox();
            this.tabPageItems = new System.Windows.Forms.TabPage();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBoxItemCountryOfOrigin = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBoxItemHSTariff = new System.Windows.Forms.ComboBox();
            this.buttonItemUnitWeight = new System.Windows.Forms.Button();
            this.comboBoxItemUnitWeight = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBoxItemUnitPrice = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.comboBoxItemQuantity = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.comboBoxItemName = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.comboBoxItemSKU = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.tabPageShippingOptions = new System.Windows.Forms.TabPage();
            this.buttonWeight = new System.Windows.Forms.Button();
            this.buttonTrackingServices = new System.Windows.Forms.Button();
            this.buttonMailClass = new System.Windows.Forms.Button();
            this.buttonMailPiece = new System.Windows.Forms.Button();
            this.comboBoxPrintMessage = new System.Windows.Forms.ComboBox();
            this.comboBoxHeight = new System.Windows.Forms.ComboBox();
            this.comboBoxWidth = new System.Windows.Forms.ComboBox();
            this.comboBoxLength = new System.Windows.Forms.ComboBox();
            this.comboBoxWeight = new System.Windows.Forms.ComboBox();
            this.comboBoxTrackingService = new System.Windows.Forms.ComboBox();
            this.comboBoxMailClass = new System.Windows.Forms.ComboBox();
            this.comboBoxMailPiece = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPageRecipient = new System.Windows.Forms.TabPage();
            this.radioButtonFullName = new System.Windows.Forms.RadioButton();
            this.comboBoxFullName = new System.Windows.Forms.ComboBox();
            this.radioButtonFirstName = new System.Windows.Forms.RadioButton();
            this.pictureBoxDivider = new System.Windows.Forms.PictureBox();
            this.comboBoxPhone = new System.Windows.Forms.ComboBox();
            this.comboBoxEmail = new System.Windows.Forms.ComboBox();
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.comboBoxZIP = new System.Windows.Forms.ComboBox();
            this.comboBoxState = new System.Windows.Forms.ComboBox();
            this.comboBoxCity = new System.Windows.Forms.ComboBox();
            this.comboBoxAddress2 = new System.Windows.Forms.ComboBox();
            this.comboBoxAddress1 = new System.Windows.Forms.ComboBox();
            this.comboBoxCompany = new System.Windows.Forms.ComboBox();
            this.comboBoxLastName = new System.Windows.Forms.ComboBox();
            this.comboBoxFirstName = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPageReturnAddress = new System.Windows.Forms.TabPage();
            this.radioButtonSeparateFields = new System.Windows.Forms.RadioButton();
            this.radioButtonFullAddress = new System.Windows.Forms.RadioButton();
            this.comboBoxRAFullAddress = new System.Windows.Forms.ComboBox();
            this.comboBoxRAZip = new System.Windows.Forms.ComboBox();
            this.comboBoxRAState = new System.Windows.Forms.ComboBox();
            this.comboBoxRACity = new System.Windows.Forms.ComboBox();
            this.comboBoxRAAddress2 = new System.Windows.Forms.ComboBox();
            this.comboBoxRAAddress1 = new System.Windows.Forms.ComboBox();
            this.comboBoxRACompany = new System.Windows.Forms.ComboBox();
            this.comboBoxRAName = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.buttonAutoMatch = new System.Windows.Forms.Button();
            this.comboBoxDbTables = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelAdvancedEditor = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.tabControlMapping.SuspendLayout();
            this.tabPageOrder.SuspendLayout();
            this.tabPageItems.SuspendLayout();
            this.tabPageShippingOptions.SuspendLayout();
            this.tabPageRecipient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDivider)).BeginInit();
            this.tabPageReturnAddress.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkLabelAdvancedEditor);
            this.panel1.Controls.Add(this.tabControlMapping);
            this.panel1.Controls.Add(this.buttonAutoMatch);
            this.panel1.Controls.Add(this.comboBoxDbTables);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.panel1.Size = new System.Drawing.Size(582, 797);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.comboBoxDbTables, 0);
            this.panel1.Controls.SetChildIndex(this.buttonAutoMatch, 0);
            this.panel1.Controls.SetChildIndex(this.tabControlMapping, 0);
            this.panel1.Controls.SetChildIndex(this.linkLabelAdvancedEditor, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 728);
            this.textBoxWarning.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.textBoxWarning.Size = new System.Drawing.Size(582, 69);
            this.textBoxWarning.TabIndex = 5;
            // 
            // tabControlMapping
            // 
            this.tabControlMapping.Controls.Add(this.tabPageOrder);
            this.tabControlMapping.Controls.Add(this.tabPageItems);
            this.tabControlMapping.Controls.Add(this.tabPageShippingOptions);
            this.tabControlMapping.Controls.Add(this.tabPageRecipient);
            this.tabControlMapping.Controls.Add(this.tabPageReturnAddress);
            this.tabControlMapping.Location = new System.Drawing.Point(0, 69);
            this.tabControlMapping.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabControlMapping.Name = "tabControlMapping";
            this.tabControlMapping.SelectedIndex = 0;
            this.tabControlMapping.Size = new System.Drawing.Size(560, 615);
            this.tabControlMapping.TabIndex = 3;
            this.tabControlMapping.Tag = "";
            // 
            // tabPageOrder
            // 
            this.tabPageOrder.Controls.Add(this.comboBoxImportLicense);
            this.tabPageOrder.Controls.Add(this.label40);
            this.tabPageOrder.Controls.Add(this.panel2);
            this.tabPageOrder.Controls.Add(this.label32);
            this.tabPageOrder.Controls.Add(this.comboBoxInvoice);
            this.tabPageOrder.Controls.Add(this.label31);
            this.tabPageOrder.Controls.Add(this.comboBoxCertificate);
            this.tabPageOrder.Controls.Add(this.label30);
            this.tabPageOrder.Controls.Add(this.comboBoxLicense);
            this.tabPageOrder.Controls.Add(this.label29);
            this.tabPageOrder.Controls.Add(this.comboBoxITN);
            this.tabPageOrder.Controls.Add(this.label20);
            this.tabPageOrder.Controls.Add(this.comboBoxContentDescription);
            this.tabPageOrder.Controls.Add(this.label2);
            this.tabPageOrder.Controls.Add(this.comboBoxContentType);
            this.tabPageOrder.Controls.Add(this.buttonContentType);
            this.tabPageOrder.Controls.Add(this.comboBoxShipMethod);
            this.tabPageOrder.Controls.Add(this.label28);
            this.tabPageOrder.Controls.Add(this.buttonStatus);
            this.tabPageOrder.Controls.Add(this.comboBoxStatus);
            this.tabPageOrder.Controls.Add(this.label9);
            this.tabPageOrder.Controls.Add(this.comboBoxOrderDate);
            this.tabPageOrder.Controls.Add(this.label3);
            this.tabPageOrder.Controls.Add(this.comboBoxPackageValue);
            this.tabPageOrder.Controls.Add(this.label4);
            this.tabPageOrder.Controls.Add(this.comboBoxOrderId);
            this.tabPageOrder.Location = new System.Drawing.Point(4, 29);
            this.tabPageOrder.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageOrder.Name = "tabPageOrder";
            this.tabPageOrder.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageOrder.Size = new System.Drawing.Size(552, 582);
            this.tabPageOrder.TabIndex = 3;
            this.tabPageOrder.Text = "Order";
            this.tabPageOrder.UseVisualStyleBackColor = true;
            // 
            // comboBoxImportLicense
            // 
            this.comboBoxImportLicense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImportLicense.FormattingEnabled = true;
            this.comboBoxImportLicense.Location = new System.Drawing.Point(210, 531);
            this.comboBoxImportLicense.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxImportLicense.Name = "comboBoxImportLicense";
            this.comboBoxImportLicense.Size = new System.Drawing.Size(289, 28);
            this.comboBoxImportLicense.TabIndex = 25;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(38, 535);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(131, 20);
            this.label40.TabIndex = 24;
            this.label40.Text = "Import License #:";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(135, 254);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(386, 0);
            this.panel2.TabIndex = 11;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(10, 245);
            this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(118, 20);
            this.label32.TabIndex = 10;
            this.label32.Text = "Customs Fields";
            // 
            // comboBoxInvoice
            // 
            this.comboBoxInvoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInvoice.FormattingEnabled = true;
            this.comboBoxInvoice.Location = new System.Drawing.Point(210, 489);
            this.comboBoxInvoice.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxInvoice.Name = "comboBoxInvoice";
            this.comboBoxInvoice.Size = new System.Drawing.Size(289, 28);
            this.comboBoxInvoice.TabIndex = 23;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(38, 494);
            this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(76, 20);
            this.label31.TabIndex = 22;
            this.label31.Text = "Invoice #:";
            // 
            // comboBoxCertificate
            // 
            this.comboBoxCertificate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCertificate.FormattingEnabled = true;
            this.comboBoxCertificate.Location = new System.Drawing.Point(210, 448);
            this.comboBoxCertificate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxCertificate.Name = "comboBoxCertificate";
            this.comboBoxCertificate.Size = new System.Drawing.Size(289, 28);
            this.comboBoxCertificate.TabIndex = 21;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(38, 452);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(98, 20);
            this.label30.TabIndex = 20;
            this.label30.Text = "Certificate #:";
            // 
            // comboBoxLicense
            // 
            this.comboBoxLicense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLicense.FormattingEnabled = true;
            this.comboBoxLicense.Location = new System.Drawing.Point(210, 406);
            this.comboBoxLicense.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxLicense.Name = "comboBoxLicense";
            this.comboBoxLicense.Size = new System.Drawing.Size(289, 28);
            this.comboBoxLicense.TabIndex = 19;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(38, 411);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(81, 20);
            this.label29.TabIndex = 18;
            this.label29.Text = "License #:";
            // 
            // comboBoxITN
            // 
            this.comboBoxITN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxITN.FormattingEnabled = true;
            this.comboBoxITN.Location = new System.Drawing.Point(210, 365);
            this.comboBoxITN.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxITN.Name = "comboBoxITN";
            this.comboBoxITN.Size = new System.Drawing.Size(289, 28);
            this.comboBoxITN.TabIndex = 17;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(38, 369);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(167, 20);
            this.label20.TabIndex = 16;
            this.label20.Text = "Internal Transaction #:";
            // 
            // comboBoxContentDescription
            // 
            this.comboBoxContentDescription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContentDescription.FormattingEnabled = true;
            this.comboBoxContentDescription.Location = new System.Drawing.Point(210, 323);
            this.comboBoxContentDescription.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxContentDescription.Name = "comboBoxContentDescription";
            this.comboBoxContentDescription.Size = new System.Drawing.Size(289, 28);
            this.comboBoxContentDescription.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 328);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(154, 20);
            this.label2.TabIndex = 14;
            this.label2.Text = "Content Description:";
            // 
            // comboBoxContentType
            // 
            this.comboBoxContentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContentType.FormattingEnabled = true;
            this.comboBoxContentType.Location = new System.Drawing.Point(210, 282);
            this.comboBoxContentType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxContentType.Name = "comboBoxContentType";
            this.comboBoxContentType.Size = new System.Drawing.Size(289, 28);
            this.comboBoxContentType.TabIndex = 13;
            // 
            // buttonContentType
            // 
            this.buttonContentType.Location = new System.Drawing.Point(38, 280);
            this.buttonContentType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonContentType.Name = "buttonContentType";
            this.buttonContentType.Size = new System.Drawing.Size(153, 35);
            this.buttonContentType.TabIndex = 12;
            this.buttonContentType.Text = "Content Type";
            this.buttonContentType.UseVisualStyleBackColor = true;
            this.buttonContentType.Click += new System.EventHandler(this.buttonContentType_Click);
            // 
            // comboBoxShipMethod
            // 
            this.comboBoxShipMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShipMethod.FormattingEnabled = true;
            this.comboBoxShipMethod.Location = new System.Drawing.Point(210, 115);
            this.comboBoxShipMethod.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxShipMethod.Name = "comboBoxShipMethod";
            this.comboBoxShipMethod.Size = new System.Drawing.Size(289, 28);
            this.comboBoxShipMethod.TabIndex = 5;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(38, 120);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(103, 20);
            this.label28.TabIndex = 4;
            this.label28.Text = "Ship Method:";
            // 
            // buttonStatus
            // 
            this.buttonStatus.Location = new System.Drawing.Point(38, 197);
            this.buttonStatus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(153, 35);
            this.buttonStatus.TabIndex = 8;
            this.buttonStatus.Text = "Status";
            this.buttonStatus.UseVisualStyleBackColor = true;
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(210, 198);
            this.comboBoxStatus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(289, 28);
            this.comboBoxStatus.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(38, 78);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(92, 20);
            this.label9.TabIndex = 2;
            this.label9.Text = "Order Date:";
            // 
            // comboBoxOrderDate
            // 
            this.comboBoxOrderDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderDate.DropDownWidth = 160;
            this.comboBoxOrderDate.FormattingEnabled = true;
            this.comboBoxOrderDate.Location = new System.Drawing.Point(210, 74);
            this.comboBoxOrderDate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxOrderDate.Name = "comboBoxOrderDate";
            this.comboBoxOrderDate.Size = new System.Drawing.Size(289, 28);
            this.comboBoxOrderDate.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 37);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Order ID:";
            // 
            // comboBoxPackageValue
            // 
            this.comboBoxPackageValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPackageValue.FormattingEnabled = true;
            this.comboBoxPackageValue.Location = new System.Drawing.Point(210, 157);
            this.comboBoxPackageValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxPackageValue.Name = "comboBoxPackageValue";
            this.comboBoxPackageValue.Size = new System.Drawing.Size(289, 28);
            this.comboBoxPackageValue.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 162);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "Package Value:";
            // 
            // comboBoxOrderId
            // 
            this.comboBoxOrderId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderId.DropDownWidth = 160;
            this.comboBoxOrderId.FormattingEnabled = true;
            this.comboBoxOrderId.Location = new System.Drawing.Point(210, 32);
            this.comboBoxOrderId.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxOrderId.Name = "comboBoxOrderId";
            this.comboBoxOrderId.Size = new System.Drawing.Size(289, 28);
            this.comboBoxOrderId.TabIndex = 1;
            // 
            // tabPageItems
            // 
            this.tabPageItems.Controls.Add(this.label39);
            this.tabPageItems.Controls.Add(this.comboBoxItemCountryOfOrigin);
            this.tabPageItems.Controls.Add(this.label38);
            this.tabPageItems.Controls.Add(this.comboBoxItemHSTariff);
            this.tabPageItems.Controls.Add(this.buttonItemUnitWeight);
            this.tabPageItems.Controls.Add(this.comboBoxItemUnitWeight);
            this.tabPageItems.Controls.Add(this.label37);
            this.tabPageItems.Controls.Add(this.comboBoxItemUnitPrice);
            this.tabPageItems.Controls.Add(this.label36);
            this.tabPageItems.Controls.Add(this.comboBoxItemQuantity);
            this.tabPageItems.Controls.Add(this.label35);
            this.tabPageItems.Controls.Add(this.comboBoxItemName);
            this.tabPageItems.Controls.Add(this.label33);
            this.tabPageItems.Controls.Add(this.comboBoxItemSKU);
            this.tabPageItems.Controls.Add(this.panel3);
            this.tabPageItems.Controls.Add(this.label34);
            this.tabPageItems.Location = new System.Drawing.Point(4, 29);
            this.tabPageItems.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageItems.Name = "tabPageItems";
            this.tabPageItems.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageItems.Size = new System.Drawing.Size(552, 582);
            this.tabPageItems.TabIndex = 4;
            this.tabPageItems.Text = "Items";
            this.tabPageItems.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(38, 369);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(131, 20);
            this.label39.TabIndex = 74;
            this.label39.Text = "Country of Origin:";
            // 
            // comboBoxItemCountryOfOrigin
            // 
            this.comboBoxItemCountryOfOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemCountryOfOrigin.DropDownWidth = 160;
            this.comboBoxItemCountryOfOrigin.FormattingEnabled = true;
            this.comboBoxItemCountryOfOrigin.Location = new System.Drawing.Point(210, 365);
            this.comboBoxItemCountryOfOrigin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxItemCountryOfOrigin.Name = "comboBoxItemCountryOfOrigin";
            this.comboBoxItemCountryOfOrigin.Size = new System.Drawing.Size(289, 28);
            this.comboBoxItemCountryOfOrigin.TabIndex = 73;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(38, 328);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(76, 20);
            this.label38.TabIndex = 72;
            this.label38.Text = "HS Tariff:";
            // 
            // comboBoxItemHSTariff
            // 
            this.comboBoxItemHSTariff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemHSTariff.DropDownWidth = 160;
            this.comboBoxItemHSTariff.FormattingEnabled = true;
            this.comboBoxItemHSTariff.Location = new System.Drawing.Point(210, 323);
            this.comboBoxItemHSTariff.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxItemHSTariff.Name = "comboBoxItemHSTariff";
            this.comboBoxItemHSTariff.Size = new System.Drawing.Size(289, 28);
            this.comboBoxItemHSTariff.TabIndex = 71;
            // 
            // buttonItemUnitWeight
            // 
            this.buttonItemUnitWeight.Location = new System.Drawing.Point(38, 280);
            this.buttonItemUnitWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonItemUnitWeight.Name = "buttonItemUnitWeight";
            this.buttonItemUnitWeight.Size = new System.Drawing.Size(153, 35);
            this.buttonItemUnitWeight.TabIndex = 69;
            this.buttonItemUnitWeight.Text = "Unit Weight";
            this.buttonItemUnitWeight.UseVisualStyleBackColor = true;
            this.buttonItemUnitWeight.Click += new System.EventHandler(this.buttonItemUnitWeight_Click);
            // 
            // comboBoxItemUnitWeight
            // 
            this.comboBoxItemUnitWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemUnitWeight.FormattingEnabled = true;
            this.comboBoxItemUnitWeight.Location = new System.Drawing.Point(210, 282);
            this.comboBoxItemUnitWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxItemUnitWeight.Name = "comboBoxItemUnitWeight";
            this.comboBoxItemUnitWeight.Size = new System.Drawing.Size(289, 28);
            this.comboBoxItemUnitWeight.TabIndex = 70;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(38, 162);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(81, 20);
            this.label37.TabIndex = 68;
            this.label37.Text = "Unit Price:";
            // 
            // comboBoxItemUnitPrice
            // 
            this.comboBoxItemUnitPrice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemUnitPrice.DropDownWidth = 160;
            this.comboBoxItemUnitPrice.FormattingEnabled = true;
            this.comboBoxItemUnitPrice.Location = new System.Drawing.Point(210, 157);
            this.comboBoxItemUnitPrice.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxItemUnitPrice.Name = "comboBoxItemUnitPrice";
            this.comboBoxItemUnitPrice.Size = new System.Drawing.Size(289, 28);
            this.comboBoxItemUnitPrice.TabIndex = 67;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(38, 120);
            this.label36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(72, 20);
            this.label36.TabIndex = 66;
            this.label36.Text = "Quantity:";
            // 
            // comboBoxItemQuantity
            // 
            this.comboBoxItemQuantity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemQuantity.DropDownWidth = 160;
            this.comboBoxItemQuantity.FormattingEnabled = true;
            this.comboBoxItemQuantity.Location = new System.Drawing.Point(210, 115);
            this.comboBoxItemQuantity.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxItemQuantity.Name = "comboBoxItemQuantity";
            this.comboBoxItemQuantity.Size = new System.Drawing.Size(289, 28);
            this.comboBoxItemQuantity.TabIndex = 65;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(38, 78);
            this.label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(55, 20);
            this.label35.TabIndex = 64;
            this.label35.Text = "Name:";
            // 
            // comboBoxItemName
            // 
            this.comboBoxItemName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemName.DropDownWidth = 160;
            this.comboBoxItemName.FormattingEnabled = true;
            this.comboBoxItemName.Location = new System.Drawing.Point(210, 74);
            this.comboBoxItemName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxItemName.Name = "comboBoxItemName";
            this.comboBoxItemName.Size = new System.Drawing.Size(289, 28);
            this.comboBoxItemName.TabIndex = 63;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(38, 37);
            this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(46, 20);
            this.label33.TabIndex = 62;
            this.label33.Text = "SKU:";
            // 
            // comboBoxItemSKU
            // 
            this.comboBoxItemSKU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemSKU.DropDownWidth = 160;
            this.comboBoxItemSKU.FormattingEnabled = true;
            this.comboBoxItemSKU.Location = new System.Drawing.Point(210, 32);
            this.comboBoxItemSKU.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxItemSKU.Name = "comboBoxItemSKU";
            this.comboBoxItemSKU.Size = new System.Drawing.Size(289, 28);
            this.comboBoxItemSKU.TabIndex = 61;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(135, 254);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(386, 0);
            this.panel3.TabIndex = 60;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 245);
            this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(118, 20);
            this.label34.TabIndex = 59;
            this.label34.Text = "Customs Fields";
            // 
            // tabPageShippingOptions
            // 
            this.tabPageShippingOptions.Controls.Add(this.buttonWeight);
            this.tabPageShippingOptions.Controls.Add(this.buttonTrackingServices);
            this.tabPageShippingOptions.Controls.Add(this.buttonMailClass);
            this.tabPageShippingOptions.Controls.Add(this.buttonMailPiece);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxPrintMessage);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxHeight);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxWidth);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxLength);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxWeight);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxTrackingService);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxMailClass);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxMailPiece);
            this.tabPageShippingOptions.Controls.Add(this.label8);
            this.tabPageShippingOptions.Controls.Add(this.label7);
            this.tabPageShippingOptions.Controls.Add(this.label6);
            this.tabPageShippingOptions.Controls.Add(this.label5);
            this.tabPageShippingOptions.Location = new System.Drawing.Point(4, 29);
            this.tabPageShippingOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageShippingOptions.Name = "tabPageShippingOptions";
            this.tabPageShippingOptions.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageShippingOptions.Size = new System.Drawing.Size(552, 582);
            this.tabPageShippingOptions.TabIndex = 0;
            this.tabPageShippingOptions.Text = "Shipping Options";
            this.tabPageShippingOptions.UseVisualStyleBackColor = true;
            // 
            // buttonWeight
            // 
            this.buttonWeight.Location = new System.Drawing.Point(38, 155);
            this.buttonWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonWeight.Name = "buttonWeight";
            this.buttonWeight.Size = new System.Drawing.Size(153, 35);
            this.buttonWeight.TabIndex = 15;
            this.buttonWeight.Text = "Package Weight";
            this.buttonWeight.UseVisualStyleBackColor = true;
            this.buttonWeight.Click += new System.EventHandler(this.buttonWeight_Click);
            // 
            // buttonTrackingServices
            // 
            this.buttonTrackingServices.Location = new System.Drawing.Point(38, 114);
            this.buttonTrackingServices.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonTrackingServices.Name = "buttonTrackingServices";
            this.buttonTrackingServices.Size = new System.Drawing.Size(153, 35);
            this.buttonTrackingServices.TabIndex = 11;
            this.buttonTrackingServices.Text = "Tracking Service";
            this.buttonTrackingServices.UseVisualStyleBackColor = true;
            this.buttonTrackingServices.Click += new System.EventHandler(this.buttonTrackingServices_Click);
            // 
            // buttonMailClass
            // 
            this.buttonMailClass.Location = new System.Drawing.Point(38, 72);
            this.buttonMailClass.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonMailClass.Name = "buttonMailClass";
            this.buttonMailClass.Size = new System.Drawing.Size(153, 35);
            this.buttonMailClass.TabIndex = 9;
            this.buttonMailClass.Text = "Service Code";
            this.buttonMailClass.UseVisualStyleBackColor = true;
            this.buttonMailClass.Click += new System.EventHandler(this.buttonMailClass_Click);
            // 
            // buttonMailPiece
            // 
            this.buttonMailPiece.Location = new System.Drawing.Point(38, 31);
            this.buttonMailPiece.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonMailPiece.Name = "buttonMailPiece";
            this.buttonMailPiece.Size = new System.Drawing.Size(153, 35);
            this.buttonMailPiece.TabIndex = 7;
            this.buttonMailPiece.Text = "Mailpiece";
            this.buttonMailPiece.UseVisualStyleBackColor = true;
            this.buttonMailPiece.Click += new System.EventHandler(this.buttonMailPiece_Click);
            // 
            // comboBoxPrintMessage
            // 
            this.comboBoxPrintMessage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrintMessage.FormattingEnabled = true;
            this.comboBoxPrintMessage.Location = new System.Drawing.Point(210, 323);
            this.comboBoxPrintMessage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxPrintMessage.Name = "comboBoxPrintMessage";
            this.comboBoxPrintMessage.Size = new System.Drawing.Size(289, 28);
            this.comboBoxPrintMessage.TabIndex = 24;
            // 
            // comboBoxHeight
            // 
            this.comboBoxHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHeight.FormattingEnabled = true;
            this.comboBoxHeight.Location = new System.Drawing.Point(210, 282);
            this.comboBoxHeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxHeight.Name = "comboBoxHeight";
            this.comboBoxHeight.Size = new System.Drawing.Size(289, 28);
            this.comboBoxHeight.TabIndex = 22;
            // 
            // comboBoxWidth
            // 
            this.comboBoxWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWidth.FormattingEnabled = true;
            this.comboBoxWidth.Location = new System.Drawing.Point(210, 240);
            this.comboBoxWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxWidth.Name = "comboBoxWidth";
            this.comboBoxWidth.Size = new System.Drawing.Size(289, 28);
            this.comboBoxWidth.TabIndex = 20;
            // 
            // comboBoxLength
            // 
            this.comboBoxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLength.FormattingEnabled = true;
            this.comboBoxLength.Location = new System.Drawing.Point(210, 198);
            this.comboBoxLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxLength.Name = "comboBoxLength";
            this.comboBoxLength.Size = new System.Drawing.Size(289, 28);
            this.comboBoxLength.TabIndex = 18;
            // 
            // comboBoxWeight
            // 
            this.comboBoxWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeight.FormattingEnabled = true;
            this.comboBoxWeight.Location = new System.Drawing.Point(210, 157);
            this.comboBoxWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxWeight.Name = "comboBoxWeight";
            this.comboBoxWeight.Size = new System.Drawing.Size(289, 28);
            this.comboBoxWeight.TabIndex = 16;
            // 
            // comboBoxTrackingService
            // 
            this.comboBoxTrackingService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrackingService.FormattingEnabled = true;
            this.comboBoxTrackingService.Location = new System.Drawing.Point(210, 115);
            this.comboBoxTrackingService.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxTrackingService.Name = "comboBoxTrackingService";
            this.comboBoxTrackingService.Size = new System.Drawing.Size(289, 28);
            this.comboBoxTrackingService.TabIndex = 12;
            // 
            // comboBoxMailClass
            // 
            this.comboBoxMailClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMailClass.FormattingEnabled = true;
            this.comboBoxMailClass.Location = new System.Drawing.Point(210, 74);
            this.comboBoxMailClass.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxMailClass.Name = "comboBoxMailClass";
            this.comboBoxMailClass.Size = new System.Drawing.Size(289, 28);
            this.comboBoxMailClass.TabIndex = 10;
            // 
            // comboBoxMailPiece
            // 
            this.comboBoxMailPiece.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMailPiece.FormattingEnabled = true;
            this.comboBoxMailPiece.Location = new System.Drawing.Point(210, 32);
            this.comboBoxMailPiece.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxMailPiece.Name = "comboBoxMailPiece";
            this.comboBoxMailPiece.Size = new System.Drawing.Size(289, 28);
            this.comboBoxMailPiece.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(38, 328);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(114, 20);
            this.label8.TabIndex = 23;
            this.label8.Text = "Print Message:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(38, 286);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(156, 20);
            this.label7.TabIndex = 21;
            this.label7.Text = "Package Height (in.):";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 245);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(146, 20);
            this.label6.TabIndex = 19;
            this.label6.Text = "Package Width (in):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 203);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(155, 20);
            this.label5.TabIndex = 17;
            this.label5.Text = "Package Length (in):";
            // 
            // tabPageRecipient
            // 
            this.tabPageRecipient.Controls.Add(this.radioButtonFullName);
            this.tabPageRecipient.Controls.Add(this.comboBoxFullName);
            this.tabPageRecipient.Controls.Add(this.radioButtonFirstName);
            this.tabPageRecipient.Controls.Add(this.pictureBoxDivider);
            this.tabPageRecipient.Controls.Add(this.comboBoxPhone);
            this.tabPageRecipient.Controls.Add(this.comboBoxEmail);
            this.tabPageRecipient.Controls.Add(this.comboBoxCountry);
            this.tabPageRecipient.Controls.Add(this.comboBoxZIP);
            this.tabPageRecipient.Controls.Add(this.comboBoxState);
            this.tabPageRecipient.Controls.Add(this.comboBoxCity);
            this.tabPageRecipient.Controls.Add(this.comboBoxAddress2);
            this.tabPageRecipient.Controls.Add(this.comboBoxAddress1);
            this.tabPageRecipient.Controls.Add(this.comboBoxCompany);
            this.tabPageRecipient.Controls.Add(this.comboBoxLastName);
            this.tabPageRecipient.Controls.Add(this.comboBoxFirstName);
            this.tabPageRecipient.Controls.Add(this.label19);
            this.tabPageRecipient.Controls.Add(this.label18);
            this.tabPageRecipient.Controls.Add(this.label17);
            this.tabPageRecipient.Controls.Add(this.label16);
            this.tabPageRecipient.Controls.Add(this.label15);
            this.tabPageRecipient.Controls.Add(this.label14);
            this.tabPageRecipient.Controls.Add(this.label13);
            this.tabPageRecipient.Controls.Add(this.label12);
            this.tabPageRecipient.Controls.Add(this.label11);
            this.tabPageRecipient.Controls.Add(this.label10);
            this.tabPageRecipient.Location = new System.Drawing.Point(4, 29);
            this.tabPageRecipient.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageRecipient.Name = "tabPageRecipient";
            this.tabPageRecipient.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageRecipient.Size = new System.Drawing.Size(552, 582);
            this.tabPageRecipient.TabIndex = 1;
            this.tabPageRecipient.Text = "Recipient";
            this.tabPageRecipient.UseVisualStyleBackColor = true;
            // 
            // radioButtonFullName
            // 
            this.radioButtonFullName.AutoSize = true;
            this.radioButtonFullName.Checked = true;
            this.radioButtonFullName.Location = new System.Drawing.Point(12, 34);
            this.radioButtonFullName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButtonFullName.Name = "radioButtonFullName";
            this.radioButtonFullName.Size = new System.Drawing.Size(109, 24);
            this.radioButtonFullName.TabIndex = 5;
            this.radioButtonFullName.TabStop = true;
            this.radioButtonFullName.Text = "Full Name:";
            this.radioButtonFullName.UseVisualStyleBackColor = true;
            this.radioButtonFullName.CheckedChanged += new System.EventHandler(this.radioButtonFullName_CheckedChanged);
            // 
            // comboBoxFullName
            // 
            this.comboBoxFullName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFullName.FormattingEnabled = true;
            this.comboBoxFullName.Location = new System.Drawing.Point(210, 32);
            this.comboBoxFullName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxFullName.Name = "comboBoxFullName";
            this.comboBoxFullName.Size = new System.Drawing.Size(289, 28);
            this.comboBoxFullName.TabIndex = 6;
            // 
            // radioButtonFirstName
            // 
            this.radioButtonFirstName.AutoSize = true;
            this.radioButtonFirstName.ForeColor = System.Drawing.Color.DarkBlue;
            this.radioButtonFirstName.Location = new System.Drawing.Point(12, 75);
            this.radioButtonFirstName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButtonFirstName.Name = "radioButtonFirstName";
            this.radioButtonFirstName.Size = new System.Drawing.Size(115, 24);
            this.radioButtonFirstName.TabIndex = 7;
            this.radioButtonFirstName.Text = "First Name:";
            this.radioButtonFirstName.UseVisualStyleBackColor = true;
            // 
            // pictureBoxDivider
            // 
            this.pictureBoxDivider.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDivider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDivider.Location = new System.Drawing.Point(38, 163);
            this.pictureBoxDivider.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBoxDivider.Name = "pictureBoxDivider";
            this.pictureBoxDivider.Size = new System.Drawing.Size(462, 0);
            this.pictureBoxDivider.TabIndex = 41;
            this.pictureBoxDivider.TabStop = false;
            // 
            // comboBoxPhone
            // 
            this.comboBoxPhone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhone.FormattingEnabled = true;
            this.comboBoxPhone.Location = new System.Drawing.Point(210, 511);
            this.comboBoxPhone.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxPhone.Name = "comboBoxPhone";
            this.comboBoxPhone.Size = new System.Drawing.Size(288, 28);
            this.comboBoxPhone.TabIndex = 28;
            // 
            // comboBoxEmail
            // 
            this.comboBoxEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEmail.FormattingEnabled = true;
            this.comboBoxEmail.Location = new System.Drawing.Point(210, 469);
            this.comboBoxEmail.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxEmail.Name = "comboBoxEmail";
            this.comboBoxEmail.Size = new System.Drawing.Size(288, 28);
            this.comboBoxEmail.TabIndex = 26;
            // 
            // comboBoxCountry
            // 
            this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountry.FormattingEnabled = true;
            this.comboBoxCountry.Location = new System.Drawing.Point(210, 428);
            this.comboBoxCountry.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(288, 28);
            this.comboBoxCountry.TabIndex = 24;
            // 
            // comboBoxZIP
            // 
            this.comboBoxZIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZIP.FormattingEnabled = true;
            this.comboBoxZIP.Location = new System.Drawing.Point(210, 386);
            this.comboBoxZIP.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxZIP.Name = "comboBoxZIP";
            this.comboBoxZIP.Size = new System.Drawing.Size(288, 28);
            this.comboBoxZIP.TabIndex = 22;
            // 
            // comboBoxState
            // 
            this.comboBoxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxState.FormattingEnabled = true;
            this.comboBoxState.Location = new System.Drawing.Point(210, 345);
            this.comboBoxState.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxState.Name = "comboBoxState";
            this.comboBoxState.Size = new System.Drawing.Size(288, 28);
            this.comboBoxState.TabIndex = 20;
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new System.Drawing.Point(210, 303);
            this.comboBoxCity.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new System.Drawing.Size(288, 28);
            this.comboBoxCity.TabIndex = 18;
            // 
            // comboBoxAddress2
            // 
            this.comboBoxAddress2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddress2.FormattingEnabled = true;
            this.comboBoxAddress2.Location = new System.Drawing.Point(210, 262);
            this.comboBoxAddress2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxAddress2.Name = "comboBoxAddress2";
            this.comboBoxAddress2.Size = new System.Drawing.Size(288, 28);
            this.comboBoxAddress2.TabIndex = 16;
            // 
            // comboBoxAddress1
            // 
            this.comboBoxAddress1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddress1.FormattingEnabled = true;
            this.comboBoxAddress1.Location = new System.Drawing.Point(210, 220);
            this.comboBoxAddress1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxAddress1.Name = "comboBoxAddress1";
            this.comboBoxAddress1.Size = new System.Drawing.Size(288, 28);
            this.comboBoxAddress1.TabIndex = 14;
            // 
            // comboBoxCompany
            // 
            this.comboBoxCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompany.FormattingEnabled = true;
            this.comboBoxCompany.Location = new System.Drawing.Point(210, 178);
            this.comboBoxCompany.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxCompany.Name = "comboBoxCompany";
            this.comboBoxCompany.Size = new System.Drawing.Size(288, 28);
            this.comboBoxCompany.TabIndex = 12;
            // 
            // comboBoxLastName
            // 
            this.comboBoxLastName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLastName.FormattingEnabled = true;
            this.comboBoxLastName.Location = new System.Drawing.Point(210, 115);
            this.comboBoxLastName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxLastName.Name = "comboBoxLastName";
            this.comboBoxLastName.Size = new System.Drawing.Size(289, 28);
            this.comboBoxLastName.TabIndex = 10;
            // 
            // comboBoxFirstName
            // 
            this.comboBoxFirstName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFirstName.FormattingEnabled = true;
            this.comboBoxFirstName.Location = new System.Drawing.Point(210, 74);
            this.comboBoxFirstName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxFirstName.Name = "comboBoxFirstName";
            this.comboBoxFirstName.Size = new System.Drawing.Size(289, 28);
            this.comboBoxFirstName.TabIndex = 8;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(38, 515);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 20);
            this.label19.TabIndex = 27;
            this.label19.Text = "Phone:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(38, 474);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(52, 20);
            this.label18.TabIndex = 25;
            this.label18.Text = "Email:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(38, 432);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(68, 20);
            this.label17.TabIndex = 23;
            this.label17.Text = "Country:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(38, 391);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(128, 20);
            this.label16.TabIndex = 21;
            this.label16.Text = "ZIP/Postal Code:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(38, 349);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(52, 20);
            this.label15.TabIndex = 19;
            this.label15.Text = "State:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(38, 308);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(39, 20);
            this.label14.TabIndex = 17;
            this.label14.Text = "City:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(38, 266);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(85, 20);
            this.label13.TabIndex = 15;
            this.label13.Text = "Address 2:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(38, 225);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(85, 20);
            this.label12.TabIndex = 13;
            this.label12.Text = "Address 1:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(38, 183);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 20);
            this.label11.TabIndex = 11;
            this.label11.Text = "Company:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(38, 120);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 20);
            this.label10.TabIndex = 9;
            this.label10.Text = "Last Name:";
            // 
            // tabPageReturnAddress
            // 
            this.tabPageReturnAddress.Controls.Add(this.radioButtonSeparateFields);
            this.tabPageReturnAddress.Controls.Add(this.radioButtonFullAddress);
            this.tabPageReturnAddress.Controls.Add(this.comboBoxRAFullAddress);
            this.tabPageReturnAddress.Controls.Add(this.comboBoxRAZip);
            this.tabPageReturnAddress.Controls.Add(this.comboBoxRAState);
            this.tabPageReturnAddress.Controls.Add(this.comboBoxRACity);
            this.tabPageReturnAddress.Controls.Add(this.comboBoxRAAddress2);
            this.tabPageReturnAddress.Controls.Add(this.comboBoxRAAddress1);
            this.tabPageReturnAddress.Controls.Add(this.comboBoxRACompany);
            this.tabPageReturnAddress.Controls.Add(this.comboBoxRAName);
            this.tabPageReturnAddress.Controls.Add(this.label21);
            this.tabPageReturnAddress.Controls.Add(this.label22);
            this.tabPageReturnAddress.Controls.Add(this.label23);
            this.tabPageReturnAddress.Controls.Add(this.label24);
            this.tabPageReturnAddress.Controls.Add(this.label25);
            this.tabPageReturnAddress.Controls.Add(this.label26);
            this.tabPageReturnAddress.Controls.Add(this.label27);
            this.tabPageReturnAddress.Location = new System.Drawing.Point(4, 29);
            this.tabPageReturnAddress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageReturnAddress.Name = "tabPageReturnAddress";
            this.tabPageReturnAddress.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageReturnAddress.Size = new System.Drawing.Size(552, 582);
            this.tabPageReturnAddress.TabIndex = 2;
            this.tabPageReturnAddress.Text = "Return Address";
            this.tabPageReturnAddress.UseVisualStyleBackColor = true;
            // 
            // radioButtonSeparateFields
            // 
            this.radioButtonSeparateFields.AutoSize = true;
            this.radioButtonSeparateFields.Location = new System.Drawing.Point(12, 75);
            this.radioButtonSeparateFields.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButtonSeparateFields.Name = "radioButtonSeparateFields";
            this.radioButtonSeparateFields.Size = new System.Drawing.Size(146, 24);
            this.radioButtonSeparateFields.TabIndex = 7;
            this.radioButtonSeparateFields.Text = "Separate Fields";
            this.radioButtonSeparateFields.UseVisualStyleBackColor = true;
            // 
            // radioButtonFullAddress
            // 
            this.radioButtonFullAddress.AutoSize = true;
            this.radioButtonFullAddress.Checked = true;
            this.radioButtonFullAddress.Location = new System.Drawing.Point(12, 34);
            this.radioButtonFullAddress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButtonFullAddress.Name = "radioButtonFullAddress";
            this.radioButtonFullAddress.Size = new System.Drawing.Size(126, 24);
            this.radioButtonFullAddress.TabIndex = 6;
            this.radioButtonFullAddress.TabStop = true;
            this.radioButtonFullAddress.Text = "Full Address:";
            this.radioButtonFullAddress.UseVisualStyleBackColor = true;
            this.radioButtonFullAddress.CheckedChanged += new System.EventHandler(this.radioButtonFullAddress_CheckedChanged);
            // 
            // comboBoxRAFullAddress
            // 
            this.comboBoxRAFullAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRAFullAddress.FormattingEnabled = true;
            this.comboBoxRAFullAddress.Location = new System.Drawing.Point(210, 32);
            this.comboBoxRAFullAddress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxRAFullAddress.Name = "comboBoxRAFullAddress";
            this.comboBoxRAFullAddress.Size = new System.Drawing.Size(289, 28);
            this.comboBoxRAFullAddress.TabIndex = 8;
            // 
            // comboBoxRAZip
            // 
            this.comboBoxRAZip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRAZip.FormattingEnabled = true;
            this.comboBoxRAZip.Location = new System.Drawing.Point(210, 365);
            this.comboBoxRAZip.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxRAZip.Name = "comboBoxRAZip";
            this.comboBoxRAZip.Size = new System.Drawing.Size(289, 28);
            this.comboBoxRAZip.TabIndex = 15;
            // 
            // comboBoxRAState
            // 
            this.comboBoxRAState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRAState.FormattingEnabled = true;
            this.comboBoxRAState.Location = new System.Drawing.Point(210, 323);
            this.comboBoxRAState.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxRAState.Name = "comboBoxRAState";
            this.comboBoxRAState.Size = new System.Drawing.Size(289, 28);
            this.comboBoxRAState.TabIndex = 14;
            // 
            // comboBoxRACity
            // 
            this.comboBoxRACity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRACity.FormattingEnabled = true;
            this.comboBoxRACity.Location = new System.Drawing.Point(210, 282);
            this.comboBoxRACity.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxRACity.Name = "comboBoxRACity";
            this.comboBoxRACity.Size = new System.Drawing.Size(289, 28);
            this.comboBoxRACity.TabIndex = 13;
            // 
            // comboBoxRAAddress2
            // 
            this.comboBoxRAAddress2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRAAddress2.FormattingEnabled = true;
            this.comboBoxRAAddress2.Location = new System.Drawing.Point(210, 240);
            this.comboBoxRAAddress2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxRAAddress2.Name = "comboBoxRAAddress2";
            this.comboBoxRAAddress2.Size = new System.Drawing.Size(289, 28);
            this.comboBoxRAAddress2.TabIndex = 12;
            // 
            // comboBoxRAAddress1
            // 
            this.comboBoxRAAddress1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRAAddress1.FormattingEnabled = true;
            this.comboBoxRAAddress1.Location = new System.Drawing.Point(210, 198);
            this.comboBoxRAAddress1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxRAAddress1.Name = "comboBoxRAAddress1";
            this.comboBoxRAAddress1.Size = new System.Drawing.Size(289, 28);
            this.comboBoxRAAddress1.TabIndex = 11;
            // 
            // comboBoxRACompany
            // 
            this.comboBoxRACompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRACompany.FormattingEnabled = true;
            this.comboBoxRACompany.Location = new System.Drawing.Point(210, 157);
            this.comboBoxRACompany.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxRACompany.Name = "comboBoxRACompany";
            this.comboBoxRACompany.Size = new System.Drawing.Size(289, 28);
            this.comboBoxRACompany.TabIndex = 10;
            // 
            // comboBoxRAName
            // 
            this.comboBoxRAName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRAName.FormattingEnabled = true;
            this.comboBoxRAName.Location = new System.Drawing.Point(210, 115);
            this.comboBoxRAName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxRAName.Name = "comboBoxRAName";
            this.comboBoxRAName.Size = new System.Drawing.Size(289, 28);
            this.comboBoxRAName.TabIndex = 9;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(38, 369);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(128, 20);
            this.label21.TabIndex = 7;
            this.label21.Text = "ZIP/Postal Code:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(38, 328);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(52, 20);
            this.label22.TabIndex = 6;
            this.label22.Text = "State:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(38, 286);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(39, 20);
            this.label23.TabIndex = 5;
            this.label23.Text = "City:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(38, 245);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(85, 20);
            this.label24.TabIndex = 4;
            this.label24.Text = "Address 2:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(38, 203);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(85, 20);
            this.label25.TabIndex = 3;
            this.label25.Text = "Address 1:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(38, 162);
            this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 20);
            this.label26.TabIndex = 2;
            this.label26.Text = "Company:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(38, 120);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(55, 20);
            this.label27.TabIndex = 1;
            this.label27.Text = "Name:";
            // 
            // buttonAutoMatch
            // 
            this.buttonAutoMatch.Location = new System.Drawing.Point(447, 23);
            this.buttonAutoMatch.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonAutoMatch.Name = "buttonAutoMatch";
            this.buttonAutoMatch.Size = new System.Drawing.Size(112, 35);
            this.buttonAutoMatch.TabIndex = 2;
            this.buttonAutoMatch.Text = "Auto Match";
            this.buttonAutoMatch.UseVisualStyleBackColor = true;
            this.buttonAutoMatch.Click += new System.EventHandler(this.buttonAutoMatch_Click);
            // 
            // comboBoxDbTables
            // 
            this.comboBoxDbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDbTables.FormattingEnabled = true;
            this.comboBoxDbTables.Location = new System.Drawing.Point(0, 25);
            this.comboBoxDbTables.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxDbTables.Name = "comboBoxDbTables";
            this.comboBoxDbTables.Size = new System.Drawing.Size(436, 28);
            this.comboBoxDbTables.TabIndex = 1;
            this.comboBoxDbTables.SelectedIndexChanged += new System.EventHandler(this.comboBoxDbTables_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Source";
            // 
            // linkLabelAdvancedEditor
            // 
            this.linkLabelAdvancedEditor.AutoSize = true;
            this.linkLabelAdvancedEditor.LinkArea = new System.Windows.Forms.LinkArea(42, 15);
            this.linkLabelAdvancedEditor.Location = new System.Drawing.Point(6, 695);
            this.linkLabelAdvancedEditor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelAdvancedEditor.Name = "linkLabelAdvancedEditor";
            this.linkLabelAdvancedEditor.Size = new System.Drawing.Size(446, 24);
            this.linkLabelAdvancedEditor.TabIndex = 4;
            this.linkLabelAdvancedEditor.TabStop = true;
            this.linkLabelAdvancedEditor.Text = "To write a custom database query, use the Advanced Editor.";
            this.linkLabelAdvancedEditor.UseCompatibleTextRendering = true;
            this.linkLabelAdvancedEditor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdvancedEditor_LinkClicked);
            // 
            // MapFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 832);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(9, 12, 9, 12);
            this.Name = "MapFields";
            this.Text = "Import Field Mapping";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControlMapping.ResumeLayout(false);
            this.tabPageOrder.ResumeLayout(false);
            this.tabPageOrder.PerformLayout();
            this.tabPageItems.ResumeLayout(false);
            this.tabPageItems.PerformLayout();
            this.tabPageShippingOptions.ResumeLayout(false);
            this.tabPageShippingOptions.PerformLayout();
            this.tabPageRecipient.ResumeLayout(false);
            this.tabPageRecipient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDivider)).EndInit();
            this.tabPageReturnAddress.ResumeLayout(false);
            this.tabPageReturnAddress.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Stays null here, which is why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The text of this combo box is the only source of the table name for LoadComboBoxesData,
        /// PerformAutoMatch and SaveToProfile.
        /// </summary>
        private ComboBox comboBoxDbTables;
        private Label label1;
        private Button buttonAutoMatch;
        /// <summary>
        /// Its page order sets the order of tabGroupDetails. Its SelectedTab decides which group
        /// LoadComboBoxesData checks for an already loaded table.
        /// </summary>
        private TabControl tabControlMapping;
        private TabPage tabPageShippingOptions;
        private TabPage tabPageRecipient;
        private TabPage tabPageReturnAddress;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private ComboBox comboBoxPrintMessage;
        private ComboBox comboBoxHeight;
        private ComboBox comboBoxWidth;
        private ComboBox comboBoxLength;
        private ComboBox comboBoxWeight;
        private ComboBox comboBoxTrackingService;
        private ComboBox comboBoxMailClass;
        private ComboBox comboBoxMailPiece;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label19;
        private Label label18;
        private Label label17;
        private ComboBox comboBoxPhone;
        private ComboBox comboBoxEmail;
        private ComboBox comboBoxCountry;
        private ComboBox comboBoxZIP;
        private ComboBox comboBoxState;
        private ComboBox comboBoxCity;
        private ComboBox comboBoxAddress2;
        private ComboBox comboBoxAddress1;
        private ComboBox comboBoxCompany;
        private ComboBox comboBoxLastName;
        private ComboBox comboBoxFirstName;
        private ComboBox comboBoxRAZip;
        private ComboBox comboBoxRAState;
        private ComboBox comboBoxRACity;
        private ComboBox comboBoxRAAddress2;
        private ComboBox comboBoxRAAddress1;
        private ComboBox comboBoxRACompany;
        private ComboBox comboBoxRAName;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private ComboBox comboBoxRAFullAddress;
        private Button buttonWeight;
        private Button buttonTrackingServices;
        private Button buttonMailClass;
        private Button buttonMailPiece;
        /// <summary>
        /// Each radio pair shares its tab page, so checking one unchecks the other. Only the Full
        /// Address and Full Name radios have CheckedChanged handlers.
        /// </summary>
        private RadioButton radioButtonFullAddress;
        private RadioButton radioButtonSeparateFields;
        private PictureBox pictureBoxDivider;
        private RadioButton radioButtonFirstName;
        private RadioButton radioButtonFullName;
        private ComboBox comboBoxFullName;
        private TabPage tabPageOrder;
        private TabPage tabPageItems;
        private LinkLabel linkLabelAdvancedEditor;

        //
        // Form specific member variables and methods
        //

        private DataSourceInfo dataSourceInfo = null;
        /// <summary>
        /// Set once in the constructor from the profile's provider. Table name, layout flags and
        /// code maps are read from and written to this object while the pane is open.
        /// </summary>
        private OdbcProvider odbcProvider = null;

		/// <summary>
		/// Maps each field id to lowercase keywords in priority order. It is shared by all
		/// instances and filled once by the static constructor.
		/// </summary>
		private static Dictionary<OdbcFieldId, string[]> autoMatchChoices;
		
        /// <summary>
        /// Maps each tab page Name to its group of field-id-to-combo-box entries. It is filled once
        /// by SetupTabGroupDetails, and IsValid, SaveToProfile, ShowProfileData and
        /// PerformAutoMatch all walk it.
        /// </summary>
        private Dictionary<string, TabGroupDetail> tabGroupDetails = new Dictionary<string, TabGroupDetail>();
        private Panel panel2;
        private Label label32;
        private ComboBox comboBoxInvoice;
        private Label label31;
        private ComboBox comboBoxCertificate;
        private Label label30;
        private ComboBox comboBoxLicense;
        private Label label29;
        private ComboBox comboBoxITN;
        private Label label20;
        private ComboBox comboBoxContentDescription;
        private Label label2;
        private ComboBox comboBoxContentType;
        private Button buttonContentType;
        private ComboBox comboBoxShipMethod;
        private Label label28;
        private Button buttonStatus;
        /// <summary>
        /// A mapped status column makes IsValid require at least one status code mapping.
        /// </summary>
        private ComboBox comboBoxStatus;
        private Label label9;
        private ComboBox comboBoxOrderDate;
        private Label label3;
        private ComboBox comboBoxPackageValue;
        private Label label4;
        /// <summary>
        /// IsValid requires this box to have a real column (index above 0) before the pane can be
        /// accepted.
        /// </summary>
        private ComboBox comboBoxOrderId;
        private Label label37;
        private ComboBox comboBoxItemUnitPrice;
        private Label label36;
        private ComboBox comboBoxItemQuantity;
        private Label label35;
        private ComboBox comboBoxItemName;
        private Label label33;
        private ComboBox comboBoxItemSKU;
        private Panel panel3;
        private Label label34;
        private Label label39;
        private ComboBox comboBoxItemCountryOfOrigin;
        private Label label38;
        private ComboBox comboBoxItemHSTariff;
        private Button buttonItemUnitWeight;
        private ComboBox comboBoxItemUnitWeight;
        private ComboBox comboBoxImportLicense;
        private Label label40;
    }
}
