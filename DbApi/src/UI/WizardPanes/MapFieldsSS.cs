using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;

using Smuidb = SmuiOrig;
using DbApi.Profiles;
using DbApi.DataProviders.Odbc;
using System.ComponentModel;
using System.Data.OleDb;

namespace DbApi.UI.WizardPanes
{
    public class MapFieldsSS : WizardPane
    {
        /// <summary>
        /// Column and table lookups for the data source chosen by GetDataSourceInfo; reset on every
        /// PopulateControlData and read by LoadComboBoxesData and PerformAutoMatch.
        /// </summary>
        private DataSourceInfo dataSourceInfo = null;
        /// <summary>
        /// The profile's provider cast to ODBC. Its Import settings are read on load, changed live
        /// by the name radio buttons and the table selector, and copied out in SaveToProfile.
        /// </summary>
        private OdbcProvider odbcProvider = null;
        /// <summary>
        /// Keyword choices per field for Auto Match, shared by every instance and filled once by
        /// the static constructor.
        /// </summary>
        private static Dictionary<OdbcFieldId, string[]> autoMatchChoices;
        /// <summary>
        /// Keyed by tab page Name. Each entry holds that tab's field-id-to-combo map and the table
        /// its combos were last filled from; built once by SetupTabGroupDetails.
        /// </summary>
        private Dictionary<string, TabGroupDetail> tabGroupDetails = new Dictionary<string, TabGroupDetail>();
        private IContainer components;
        /// <summary>
        /// The table selector; its trimmed Text is the table name used for column loading,
        /// validation, Auto Match and saving.
        /// </summary>
        private ComboBox comboBoxDbTables;
        private Label label1;
        private Button buttonAutoMatch;
        /// <summary>
        /// Its tab pages define the groups in tabGroupDetails, and SelectedTab decides which
        /// group's DbTableName guards reloading.
        /// </summary>
        private TabControl tabControlMapping;
        private TabPage tabPageShippingOptions;
        private TabPage tabPageRecipient;
        private TabPage tabPageBilling;
        private ComboBox comboBoxHeight;
        private ComboBox comboBoxWidth;
        private ComboBox comboBoxLength;
        private ComboBox comboBoxWeight;
        private ComboBox comboBoxInsuranceProvider;
        private ComboBox comboBoxMailClass;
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
        private ComboBox comboBoxBuyerZip;
        private ComboBox comboBoxBuyerState;
        private ComboBox comboBoxBuyerCity;
        private ComboBox comboBoxBuyerAddress2;
        private ComboBox comboBoxBuyerAddress1;
        private ComboBox comboBoxBuyerCompany;
        private ComboBox comboBoxBuyerLastName;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label BillingAddress2;
        private Label BillingAddress1;
        private Label BillingCompany;
        private Label label27;
        private ComboBox comboBoxBuyerFullName;
        private Button buttonWeight;
        private RadioButton radioButtonBillingFullNme;
        private RadioButton radioButtonBillingFName;
        private PictureBox pictureBoxDivider;
        private RadioButton radioButtonFirstName;
        private RadioButton radioButtonFullName;
        private ComboBox comboBoxFullName;
        private TabPage tabPageOrder;
        private TabPage tabPageItems;
        private LinkLabel linkLabelAdvancedEditor;
        private ComboBox comboBoxOrderSource;
        private Label label31;
        private ComboBox comboBoxGiftMessage;
        private Label label30;
        private ComboBox comboGiftIndicator;
        private ComboBox comboBoxInternalNotes;
        private Label label20;
        private ComboBox comboBoxCustomerNotes;
        private Label label2;
        private ComboBox comboBoxHoldUntilDate;
        private ComboBox comboBoxShipByDate;
        private Label label28;
        private Button buttonStatus;
        private ComboBox comboBoxStatus;
        private Label label9;
        private ComboBox comboBoxOrderDate;
        private Label label3;
        private ComboBox comboBoxOrderId;
        private Label label37;
        private ComboBox comboBoxItemUnitPrice;
        private Label label36;
        private ComboBox comboBoxItemQuantity;
        private Label label35;
        private ComboBox comboBoxItemName;
        private Label label33;
        private ComboBox comboBoxItemSKU;
        private Label label39;
        private ComboBox comboBoxItemCountryOfOrigin;
        private Label label38;
        private ComboBox comboBoxItemHSTariff;
        private Button buttonItemUnitWeight;
        private ComboBox comboBoxItemUnitWeight;
        private ComboBox comboBoxCustomField3;
        private Label label40;
        private ComboBox comboBoxCustomField2;
        private Label label32;
        private ComboBox comboBoxCustomField1;
        private Label label29;
        private Button button1;
        private Label label4;
        private Label label44;
        private ComboBox comboBoxUPC;
        private Label label43;
        private ComboBox comboBoxFulFillmentSKU;
        private Label label42;
        private ComboBox comboBoxImageUrl;
        private Label label34;
        private ComboBox comboBoxUnitShipping;
        private Label label41;
        private ComboBox comboBoxUnitTax;
        private Label label46;
        private ComboBox comboBoxInsuranceValue;
        private Button PackageHeight;
        private Button PackageWidth;
        private Button PackageLength;
        private ComboBox comboBoxNDO;
        private ComboBox comboBoxContentType;
        private ComboBox comboBoxCustomerUsername;
        private Label label47;
        private ComboBox comboBoxResidential;
        private ComboBox comboBoxAddress3;
        private Label label7;
        private ComboBox comboBoxBuyerAddress3;
        private Label BillingAddress3;
        private ComboBox comboBoxBillingParty;
        private ComboBox comboBoxBuyerCountry;
        private Label label49;
        private ComboBox comboBoxBillingToCountry;
        private Label label53;
        private ComboBox comboBoxBillingToZip;
        private Label label52;
        private ComboBox comboBoxBillingAccountNum;
        private Label label51;
        private ComboBox comboBoxPaymentMethod;
        private Label label58;
        private ComboBox comboBoxTaxAmount;
        private Label label57;
        private ComboBox comboBoxShippingAmntPaid;
        private Label label56;
        private ComboBox comboBoxTotalAmntPaid;
        private Label label55;
        private ComboBox comboBoxPaymentDate;
        private Label label54;
        private ComboBox comboBoxBuyerName;
        private Button InsuranceProvider;
        private Button button2;
        private Label label5;
        private Button btnResidential;
        /// <summary>
        /// The combo bound to OdbcFieldId.Height in the shipping options group.
        /// </summary>
        private ComboBox comboBoxHt;
        private Button button3;
        private Button button4;
        private ToolTip ImportToolTip;
      
        /// <summary>
        /// Runs once before any instance exists, so PerformAutoMatch always finds autoMatchChoices
        /// filled.
        /// </summary>
        static MapFieldsSS()
        {
            InitializeAutoMatchChoices();
        }

        public MapFieldsSS(WizardPaneId paneId, Profile profile, WizardOperation operation)
            : base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Map_Fields)
        {
            // The controls must exist before PopulateControlData reads or fills them.
            this.InitializeComponent();
            
            // Kept as the working provider; the same object is later read by SaveToProfile as the
            // source of the copy.
            odbcProvider = profile.Provider as OdbcProvider;

            PopulateControlData();
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Order matters: the table list must be filled and the tab map built before
        /// ShowProfileData, because selecting the saved table raises
        /// comboBoxDbTables_SelectedIndexChanged, which loads columns through tabGroupDetails.
        /// </summary>
        public override void PopulateControlData()
        {
            GetDataSourceInfo();
            SetupTabGroupDetails();
            ShowProfileData(TargetProfile);

            // No saved table was found in the list, so Auto Match stays off until the user picks
            // one.
            if (comboBoxDbTables.Text.Length == 0)
            {
                buttonAutoMatch.Enabled = false;
            }

            // One flag, UseFullName, picks the radio in both the recipient and billing pairs. The
            // designer starts both full-name radios checked, so when the flag is true no
            // CheckedChanged event fires; the two toggle calls below set the enabled and cleared
            // combos in either case.
            if (odbcProvider.Import.UseFullName == true)
            {
                radioButtonFullName.Checked = true;
                radioButtonBillingFullNme.Checked = true;
            }
            else
            {
                radioButtonFirstName.Checked = true;
                radioButtonBillingFName.Checked = true;
            }
            //Default Radio Button Change Method
            ToggleFullnameControls(radioButtonBillingFullNme.Checked);
            ToggleFullnameControlsRecipient(radioButtonFullName.Checked);
        }

        /// <summary>
        /// Selects the saved table, which through the selection event fills every combo with its
        /// columns, then reselects each saved column by exact text. The profile argument is not
        /// read; all values come from the working odbcProvider.
        /// </summary>
        private void ShowProfileData(Profile profile)
        {
            //DbTables
            this.comboBoxDbTables.SelectedIndex = this.comboBoxDbTables.FindStringExact(odbcProvider.Import.DataSource.TableName);

            // Usually returns at once: if the selection event already loaded this table, the
            // DbTableName guard stops a second fill that would reset selections.
            LoadComboBoxesData();

            ComboBox cb;
            foreach (TabGroupDetail tabGroupDetail in tabGroupDetails.Values)
            {
                // Each saved FieldMap key is tried on every tab; TryGetValue skips keys that
                // belong to another tab or have no combo on this pane.
                foreach (OdbcFieldId key in odbcProvider.Import.FieldMap.Keys)
                {
                    cb = null;
                    if (tabGroupDetail.ComboBoxNames.TryGetValue(key, out cb))
                    {
                        // A saved column name no longer in the table makes FindStringExact return
                        // -1, so that field shows as unmapped and IsValid treats it so.
                        cb.SelectedIndex = cb.FindStringExact(odbcProvider.Import.FieldMap[key]);
                    }
                }
            }
        }

        /// <summary>
        /// New-profile and new-store runs are steps in a chain and get Back and Next; any other
        /// operation edits an existing profile and gets Save instead.
        /// </summary>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            NavigationButtons buttons = new NavigationButtons();

            if (operation == WizardOperation.OdbcNewProfile ||
                operation == WizardOperation.OdbcNewStore)
            {
                buttons.Back = true;
                buttons.Next = true;
                buttons.Cancel = true;
                buttons.Help = true;
                buttons.Done = false;
                buttons.Save = false;
            }
            else
            {
                buttons.Save = true;
                buttons.Cancel = true;
                buttons.Help = true;
                buttons.Back = false;
                buttons.Next = false;
                buttons.Done = false;
            }
            return buttons;
        }

        /// <summary>
        /// nextOperation is set to the postback operation on every path, even when NOFORM is
        /// returned. Example: Operation OdbcNewStore returns OdbcPostBackDataSourceSS with
        /// nextOperation OdbcNewStore_PostbackDataSource.
        /// </summary>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            nextOperation = WizardOperation.OdbcNewStore_PostbackDataSource;

            if (Operation == WizardOperation.OdbcNewProfile)
            {
                return WizardPaneId.OdbcPostBackDataSource;
            }
            else if (Operation == WizardOperation.OdbcNewStore)
            {
                return WizardPaneId.OdbcPostBackDataSourceSS;
            }
            return WizardPaneId.NOFORM;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure shows its warning and returns false:
        /// table chosen, at least one field mapped, order number, code maps for coded fields, order
        /// date, address 1, city, ZIP, then the name fields for the chosen name mode. Index 0 is
        /// the placeholder, so a field counts as mapped only when SelectedIndex is above zero.
        /// </summary>
        public override bool IsValid()
        {
            HideWarning();
            //Database Tables
            if (comboBoxDbTables.SelectedIndex < 0)
            {
                ShowWarning("Please select a Database Table.");
                return false;
            }

            bool mappedFields = false;
            ComboBox comboBox;
            // Stops scanning tabs as soon as one mapped combo is found anywhere.
            foreach (TabGroupDetail tabGroupDetail in tabGroupDetails.Values)
            {
                foreach (OdbcFieldId key in tabGroupDetail.ComboBoxNames.Keys)
                {
                    comboBox = tabGroupDetail.ComboBoxNames[key];
                    if (comboBox.SelectedIndex > 0)
                    {
                        mappedFields = true;
                    }
                }
                if (mappedFields)
                {
                    break;
                }
            }

            if (!mappedFields)
            {
                ShowWarning("Please map all required fields.");
                return false;
            }

            // The order number is always required, even when other fields are already mapped.
            if (comboBoxOrderId.SelectedIndex <= 0)
            {
                ShowWarning("Please map the Order # to a field in the database table.");
                return false;
            }

            // A coded field mapped to a column also needs a non-empty code map, filled through the
            // button beside it; an unmapped coded field needs none. Example: Status mapped with no
            // status codes fails here.
            if (comboBoxStatus.SelectedIndex > 0)
            {
                if (odbcProvider.Import.StatusCodesSS.Count == 0)
                {

                    ShowWarning("Please create mapping codes for Order Status by clicking on the Order Status button.");
                    return false;
                }
            }
            if (comboGiftIndicator.SelectedIndex > 0)
            {
                if (odbcProvider.Import.GiftIndicators.Count == 0)
                {
                    ShowWarning("Please create mapping codes for Gift Indicator by clicking on the Gift indicator button.");
                    return false;
                }
            }
            if (comboBoxInsuranceProvider.SelectedIndex > 0)
            {
                if (odbcProvider.Import.InsuranceProviderCodes.Count == 0)
                {
                    ShowWarning("Please create mapping codes for Insurance Provider by clicking on the Insurance Provider button.");
                    return false;
                }
            }
            if (comboBoxContentType.SelectedIndex > 0)
            {
                if (odbcProvider.Import.CustomsContentTypesSS.Count == 0)
                {
                    ShowWarning("Please create mapping codes for Content Type by clicking on the Content Type button.");
                    return false;
                }
            }
            if (comboBoxNDO.SelectedIndex > 0)
            {
                if (odbcProvider.Import.NonDeliveryOptions.Count == 0)
                {
                    ShowWarning("Please create mapping codes for Non-Delivery Options by clicking on the Non-Delivery Options button.");
                    return false;
                }
            }
            if (comboBoxResidential.SelectedIndex > 0)
            {
                if (odbcProvider.Import.ResidentialCodes.Count == 0)
                {
                    ShowWarning("Please create mapping codes for Residential Type by clicking on the Residential button.");
                    return false;
                }
            }
            if (comboBoxBillingParty.SelectedIndex > 0)
            {
                if (odbcProvider.Import.BillingPartyCodes.Count == 0)
                {
                    ShowWarning("Please create mapping codes for Billing Party by clicking on the Billing Party button.");
                    return false;
                }
            }
            if (comboBoxOrderDate.SelectedIndex <= 0)
            {
                ShowWarning("Please map the Order Date to a field in the database table.");
                return false;
            }

            if (comboBoxAddress1.SelectedIndex <= 0)
            {
                ShowWarning("Please map the Address 1 to a field in the database table.");
                return false;
            }

            if (comboBoxCity.SelectedIndex <= 0)
            {
                ShowWarning("Please map the City to a field in the database table.");
                return false;
            }

            if (comboBoxZIP.SelectedIndex <= 0)
            {
                ShowWarning("Please map the Zip to a field in the database table.");
                return false;
            }

            // Full-name mode requires only the full name; first/last mode requires both first and
            // last name.
            if (radioButtonFullName.Checked)
            {
                if (comboBoxFullName.SelectedIndex <= 0)
                {
                    ShowWarning("Please map the FullName to a field in the database table.");
                    return false;
                }
            }
            else
            {
                if (comboBoxFirstName.SelectedIndex <= 0)
                {
                    ShowWarning("Please map the FirstName to a field in the database table.");
                    return false;
                }
                if (comboBoxLastName.SelectedIndex <= 0)
                {
                    ShowWarning("Please map the Last Name to a field in the database table.");
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// A negative index means no table, so the button is turned off instead of matching. The
        /// completion popup appears whenever PerformAutoMatch returns true, which includes a table
        /// with no columns.
        /// </summary>
        private void buttonAutoMatch_Click(object sender, EventArgs e)
        {
            if (comboBoxDbTables.SelectedIndex < 0)
            {
                buttonAutoMatch.Enabled = false;
                return;
            }

            if (PerformAutoMatch())
            {
                LaunchPopupForm(new AutoMatchingDone(WizardPaneId.OdbcAutoMatchingDone,
                    TargetProfile, this.Operation));
            }
        }

        /// <summary>
        /// Shown modally, so Auto Match handling waits until the popup closes.
        /// </summary>
        private DialogResult LaunchPopupForm(WizardPane form)
        {
            return form.ShowDialog();
        }
        private void buttonMailPiece_Click(object sender, System.EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchMailpieceCodesImportForm(
                TargetProfile, this.Operation);
        }

        private void buttonMailClass_Click(object sender, System.EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchMailClassCodesImportForm(
                TargetProfile, this.Operation);
        }

        private void buttonTrackingServices_Click(object sender, System.EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchTrackingCodesImportForm(
                TargetProfile, this.Operation);
        }

        /// <summary>
        /// The unit field is passed by ref so the dialog can assign the provider's weight unit
        /// directly.
        /// </summary>
        private void buttonWeight_Click(object sender, System.EventArgs e)
        {
            DefineWeightUnit.LaunchWeightUnitForm(ref odbcProvider.WeightUnit,
                WizardPaneId.OdbcWeightUnit, TargetProfile, this.Operation);
        }

        /// <summary>
        /// Reloads column lists for the newly chosen table; LoadComboBoxesData resets every mapping
        /// to its placeholder when the table changes.
        /// </summary>
        private void comboBoxDbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadComboBoxesData();
            if (comboBoxDbTables.Text.Length > 0)
            {
                buttonAutoMatch.Enabled = true;
            }
        }

        private void radioButtonFullAddress_CheckedChanged(object sender, EventArgs e)
        {
            odbcProvider.Import.UseFullAddress = radioButtonBillingFullNme.Checked;

            ToggleReturnAddressControls(radioButtonBillingFullNme.Checked);
        }

        /// <summary>
        /// Writes the recipient name mode into Import.UseFullName. The first-name radio has no
        /// handler, but unchecking the full-name radio raises this event too, so one handler covers
        /// both choices of the pair.
        /// </summary>
        private void radioButtonFullName_CheckedChanged(object sender, EventArgs e)
        {
            odbcProvider.Import.UseFullName = radioButtonFullName.Checked;
            ToggleFullnameControlsRecipient(radioButtonFullName.Checked);
        }
        /// <summary>
        /// Writes the billing name mode into the same UseFullName flag as the recipient pair, so
        /// whichever pair changes last decides the saved value.
        /// </summary>
        private void radioButtonFullNameBilling_CheckedChanged(object sender, EventArgs e)
        {
            odbcProvider.Import.UseFullName = radioButtonBillingFullNme.Checked;
            ToggleFullnameControls(radioButtonBillingFullNme.Checked);
        }
        /// <summary>
        /// The local odbcProvider is the target profile's provider and hides the field;
        /// this.odbcProvider is the pane's working provider.
        /// </summary>
        public override void SaveToProfile(Profile profile)
        {
            OdbcProvider odbcProvider = profile.Provider as OdbcProvider;
            // Cloned so the target does not share the working data source object; the table name
            // from the selector then overrides the one in the clone.
            odbcProvider.Import.DataSource = (OdbcDataSource)this.odbcProvider.Import.DataSource.Clone();
            odbcProvider.Import.UseFullAddress = this.odbcProvider.Import.UseFullAddress;
            odbcProvider.Import.UseFullName = this.odbcProvider.Import.UseFullName;
            odbcProvider.Import.DataSource.TableName = comboBoxDbTables.Text.Trim();

            // Rebuilt from scratch so fields the user set back to the placeholder are dropped.
            // Each field id belongs to one tab only, so Add meets no duplicate key after Clear.
            odbcProvider.Import.FieldMap.Clear();

            ComboBox comboBox;
            foreach (TabGroupDetail tabGroupDetail in tabGroupDetails.Values)
            {
                foreach (OdbcFieldId key in tabGroupDetail.ComboBoxNames.Keys)
                {
                    comboBox = tabGroupDetail.ComboBoxNames[key];
                    if (comboBox.SelectedIndex > 0)
                    {
                        // Stored as field id to column name, the value ShowProfileData later finds
                        // by exact match.
                        odbcProvider.Import.FieldMap.Add(key, comboBox.Text); 
                    }
                }
            }

            // Each code map is copied from the working provider into the target, not shared
            // between them.
            SaveCodesFromTo(this.odbcProvider.Import.MailpieceCodes, ref odbcProvider.Import.MailpieceCodes);
            SaveCodesFromTo(this.odbcProvider.Import.MailClassCodes, ref odbcProvider.Import.MailClassCodes);
            SaveCodesFromTo(this.odbcProvider.Import.TrackingServiceCodes, ref odbcProvider.Import.TrackingServiceCodes);
            SaveCodesFromTo(this.odbcProvider.Import.StatusCodesSS, ref odbcProvider.Import.StatusCodesSS);
            SaveCodesFromTo(this.odbcProvider.Import.CustomsContentTypesSS, ref odbcProvider.Import.CustomsContentTypesSS);
            SaveCodesFromTo(this.odbcProvider.Import.InsuranceProviderCodes, ref odbcProvider.Import.InsuranceProviderCodes);
            SaveCodesFromTo(this.odbcProvider.Import.ResidentialCodes, ref odbcProvider.Import.ResidentialCodes);
            SaveCodesFromTo(this.odbcProvider.Import.NonDeliveryOptions, ref odbcProvider.Import.NonDeliveryOptions);
            SaveCodesFromTo(this.odbcProvider.Import.BillingPartyCodes, ref odbcProvider.Import.BillingPartyCodes);
            SaveCodesFromTo(this.odbcProvider.Import.GiftIndicators, ref odbcProvider.Import.GiftIndicators);
        }

        /// <summary>
        /// Copies into a new map before clearing the target, so the entries survive even when from
        /// and to are the same map; to then refers to the new copy. Example: from {A: 1} and to {B:
        /// 2} end with to set to a new map holding only A: 1.
        /// </summary>
        private void SaveCodesFromTo(StringMap from, ref StringMap to)
        {
            StringMap tmpMap = new StringMap();
            foreach (string key in from.Keys) 
            {
                tmpMap.Add(key, from[key]);
            }

            to.Clear();
            to = tmpMap;
        }

        /// <summary>
        /// Postback operations read tables from the postback data source, the rest from the import
        /// one; any other operation leaves dataSourceInfo as it was. The selector is then emptied
        /// and refilled, so its selection is restored later by ShowProfileData.
        /// </summary>
        private void GetDataSourceInfo()
        {
            switch (Operation)
            {
                case WizardOperation.OdbcNewStore:
                case WizardOperation.AccessEditStore:
                case WizardOperation.ExcelEditStore:
                case WizardOperation.TextCSVEditStore:
                case WizardOperation.OdbcEditStore_ActivateStore:
                case WizardOperation.OdbcEditStore_DataOriginMapping:
                    dataSourceInfo = new DataSourceInfo(TargetProfile,
                        odbcProvider.Import.DataSource);
                    dataSourceInfo.GetTableNames(true);
                    break;
                case WizardOperation.OdbcNewStore_PostbackDataSource:
                case WizardOperation.OdbcEditStore_DataPostbackMapping:
                    dataSourceInfo = new DataSourceInfo(TargetProfile,
                        odbcProvider.Postback.DataSource);
                    dataSourceInfo.GetTableNames(true);
                    break;
            }
            comboBoxDbTables.Items.Clear();
            comboBoxDbTables.Text = "";
            comboBoxDbTables.Items.AddRange(dataSourceInfo.TableNames.ToArray());
        }

        /// <summary>
        /// Runs once per pane; a non-empty map means an earlier PopulateControlData built it. Each
        /// tab starts with the table shown now, which is empty on first load, so the first table
        /// selection counts as a change and loads columns.
        /// </summary>
        private void SetupTabGroupDetails()
        {
            if (tabGroupDetails.Count > 0)
            {
                return;
            }
            TabGroupDetail tabGroupDetail;
            ComboBox[] comboBoxes;

            // Visits tab pages in designer order; a page not named below still gets an entry, with
            // an empty combo map.
            for (int i = 0; i < tabControlMapping.TabPages.Count; i++)
            {
                tabGroupDetail = new TabGroupDetail();
                tabGroupDetail.DbTableName = comboBoxDbTables.Text.Trim();
                tabGroupDetail.Tab = tabControlMapping.TabPages[i];

                if (tabGroupDetail.Tab == tabPageOrder)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderId, comboBoxOrderId);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderDate, comboBoxOrderDate);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ShipByDate, comboBoxShipByDate);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Status, comboBoxStatus);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.HoldUntilDate, comboBoxHoldUntilDate);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomerNotes, comboBoxCustomerNotes);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.InternalNotes, comboBoxInternalNotes);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.GiftIndicator, comboGiftIndicator);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.GiftMessage, comboBoxGiftMessage);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderSource, comboBoxOrderSource);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomField1, comboBoxCustomField1);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomField2, comboBoxCustomField2);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CustomField3, comboBoxCustomField3);
                }
                else if (tabGroupDetail.Tab == tabPageItems)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemSKU, comboBoxItemSKU);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemName, comboBoxItemName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemQuantity, comboBoxItemQuantity);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemUnitPrice, comboBoxItemUnitPrice);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemUnitTax, comboBoxUnitTax);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemUnitShipping, comboBoxUnitShipping);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemUnitWeight, comboBoxItemUnitWeight);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemImageURL, comboBoxImageUrl);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemFulfillmentSKU, comboBoxFulFillmentSKU);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemUPC, comboBoxUPC);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemHsTariff, comboBoxItemHSTariff);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderItemCountryOfOrigin, comboBoxItemCountryOfOrigin);
                }
                else if (tabGroupDetail.Tab == tabPageShippingOptions)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.MailClass, comboBoxMailClass);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.InsuranceProvider, comboBoxInsuranceProvider);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.InsuranceValue, comboBoxInsuranceValue);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Weight, comboBoxWeight);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Length, comboBoxLength);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Width, comboBoxWidth);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Height, comboBoxHt);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.ContentType, comboBoxContentType);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.NonDeliveryOption, comboBoxNDO);
                }
                else if (tabGroupDetail.Tab == tabPageRecipient)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientFullName, comboBoxFullName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientFirstName, comboBoxFirstName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientLastName, comboBoxLastName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCompany, comboBoxCompany);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress1, comboBoxAddress1);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress2, comboBoxAddress2);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress3, comboBoxAddress3);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCity, comboBoxCity);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientState, comboBoxState);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientZip, comboBoxZIP);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCountry, comboBoxCountry);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientEmail, comboBoxEmail);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientPhone, comboBoxPhone);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientResidential, comboBoxResidential);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCustomerUsername, comboBoxCustomerUsername);
                }
                else if (tabGroupDetail.Tab == tabPageBilling)
                {
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingPaymentDate, comboBoxPaymentDate);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingTotalAmountPaid, comboBoxTotalAmntPaid);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingShippingAmountPaid, comboBoxShippingAmntPaid);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingTaxAmount, comboBoxTaxAmount);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingPaymentMethod, comboBoxPaymentMethod);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingFullName, comboBoxBuyerFullName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingFirstName, comboBoxBuyerName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingLastName, comboBoxBuyerLastName);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingCompany, comboBoxBuyerCompany);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingAddress1, comboBoxBuyerAddress1);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingAddress2, comboBoxBuyerAddress2);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingAddress3, comboBoxBuyerAddress3);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingBuyerCity, comboBoxBuyerCity);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingBuyerState, comboBoxBuyerState);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingBuyerZIPPostalCode, comboBoxBuyerZip);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingBuyerCountry, comboBoxBuyerCountry);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingParty, comboBoxBillingParty);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingAccountNum, comboBoxBillingAccountNum);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingToZIP, comboBoxBillingToZip);
                    tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.BillingToCountry, comboBoxBillingToCountry);
                }
                // Keyed by tab Name, the same string LoadComboBoxesData gets from SelectedTab.Name
                // and PerformAutoMatch compares with its literals.
                tabGroupDetails.Add(tabControlMapping.TabPages[i].Name, tabGroupDetail);
            }
        }

        //Setting the HintText for fields
        private static string GetHintText(OdbcFieldId id)
        {
            switch (id)
            {
                case OdbcFieldId.OrderId:
                    return "<Required>";

                case OdbcFieldId.OrderDate:
                    return "<Required>";

                case OdbcFieldId.RecipientFullName:
                    return "<Required>";

                case OdbcFieldId.RecipientFirstName:
                    return "<Required>";

                case OdbcFieldId.RecipientLastName:
                    return "<Required>";

                case OdbcFieldId.RecipientAddress1:
                    return "<Required>";

                case OdbcFieldId.RecipientCity:
                    return "<Required>";

                case OdbcFieldId.RecipientZip:
                    return "<Required>";

                case OdbcFieldId.Status:
                    return "<Recommended>";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Fills every combo on every tab with the selected table's columns, then inserts the
        /// placeholder at index 0, so a real column always sits at index 1 or more.
        /// </summary>
        private void LoadComboBoxesData()
        {
            string tableName = comboBoxDbTables.Text.Trim();
            // With no table chosen there are no columns to load, and the tab lookup below is never
            // reached.
            if (tableName.Length == 0)
            {
                return;
            }

            // Only the visible tab's last table is checked, but the loop below sets DbTableName on
            // every tab, so one check covers all. Reloading the same table is skipped so current
            // selections are kept.
            TabGroupDetail tabGroupDetail = tabGroupDetails[tabControlMapping.SelectedTab.Name];
            if (tabGroupDetail.DbTableName == tableName)
            {
                return;
            }
            tabGroupDetail.DbTableName = tableName;
            // The working provider's table name follows the selector at once, before saving.
            this.odbcProvider.Import.DataSource.TableName = tableName;

            List<string> fields = new List<string>();
            fields.AddRange(dataSourceInfo.TableColumns(tableName));
            if (fields != null && fields.Count > 0)
            {
                string[] columns = fields.ToArray();
                ComboBox comboBox;
                string text;
                foreach (TabGroupDetail TabGroupDetail in tabGroupDetails.Values)
                {
                    TabGroupDetail.DbTableName = tableName;
                    foreach (OdbcFieldId key in TabGroupDetail.ComboBoxNames.Keys)
                    {
                        comboBox = TabGroupDetail.ComboBoxNames[key];
                        comboBox.Items.Clear();
                        comboBox.Items.AddRange(columns);


                        text = GetHintText(key);
                        if (String.IsNullOrEmpty(text))
                        {
                            comboBox.Items.Insert(0, "<none>");
                            comboBox.Text = "";
                        }
                        else
                        {
                            comboBox.Items.Insert(0, text);
                            comboBox.Text = text;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when two columns share a name; otherwise true, even if nothing
        /// matched. Each column name is first turned into a token: lowercase, all word runs joined,
        /// underscores removed. Then for each field on each tab, its choices are tried in order,
        /// and the first column, in column order, whose token contains the choice is selected.
        /// </summary>
        public bool PerformAutoMatch()
        {
            bool okay = true;

            Dictionary<string, string> columnTokens = new Dictionary<string, string>();
            List<string> columns = dataSourceInfo.TableColumns(comboBoxDbTables.Text.Trim());
            // A table with no columns changes nothing and still reports success.
            if (columns.Count == 0)
            {
                return okay;
            }

            // \w covers letters, digits and underscore, so spaces and punctuation such as '-' or
            // '#' fall between matches and are dropped. Example: "Ship_By Date" yields "ship_by"
            // and "date", joined to "ship_bydate", then "shipbydate".
            string pattern = @"\b\w*\b";
            Match match;
            StringBuilder token;
            foreach (string column in columns)
            {
                match = Regex.Match(column.ToLower(), pattern,
                    RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    token = new StringBuilder();
                    // Walks every match, including empty ones at word edges; an empty match
                    // appends nothing.
                    while (match.Success)
                    {
                        foreach (Match m in match.Captures)
                        {
                            token.Append(m.Value);
                        }
                        match = match.NextMatch();
                    }
                    // Keyed by the raw column name; the first repeated name stops Auto Match
                    // before any combo is touched.
                    if (!columnTokens.ContainsKey(column))
                    {
                        columnTokens.Add(column, token.ToString().Replace("_", ""));
                    }
                    else
                    {
                        okay = false;
                        string text = "Two or more columns in your database table have the\nsame name. Auto-match will not work in this case.";
                        MessageBox.Show(text, "Duplicate Columns", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return okay;
                    }
                }
            }

            string[] names;
            bool matched;
            ComboBox comboBox;
            foreach (string tabKey in tabGroupDetails.Keys)
            {
                foreach (OdbcFieldId odbcId in tabGroupDetails[tabKey].ComboBoxNames.Keys)
                {
                    // Every field id placed on a tab has an entry in autoMatchChoices, so this
                    // lookup finds a list.
                    names = autoMatchChoices[odbcId];
                    foreach (string tokenMatch in names)
                    {
                        matched = false;
                        // Substring test, not equality: the choice "zip" is found inside a token
                        // such as "billingtozip", so the column order decides which column a
                        // general choice lands on.
                        foreach (string columnKey in columnTokens.Keys)
                        {
                            if (columnTokens[columnKey].IndexOf(tokenMatch) >= 0)
                            {
                                comboBox = tabGroupDetails[tabKey].ComboBoxNames[odbcId];
                                // FindString returns the first item starting with the column name;
                                // item 0 is the placeholder, so a found column has index 1 or
                                // more.
                                comboBox.SelectedIndex = comboBox.FindString(columnKey);
                                matched = true;
                                break;
                            }
                        }
                        if (matched)
                            break;
                    }
                }

                // After the recipient tab is matched, its name mode follows the result: any first
                // or last name match selects first/last mode and clears full name, otherwise
                // full-name mode clears first and last. Setting Checked raises the radio handler,
                // which also updates UseFullName and the enabled combos.
                if (tabKey == "tabPageRecipient")
                {
                    if (comboBoxFirstName.SelectedIndex > 0 || comboBoxLastName.SelectedIndex > 0)
                    {
                        this.radioButtonFirstName.Checked = true;
                        this.comboBoxFullName.SelectedIndex = -1;
                    }
                    else
                    {
                        this.radioButtonFullName.Checked = true;
                        this.comboBoxFirstName.SelectedIndex = -1;
                        this.comboBoxLastName.SelectedIndex = -1;
                    }
                }
                // Same rule for the billing name fields, using the buyer first, last and full name
                // combos.
                if (tabKey == "tabPageBilling")
                {
                    if (comboBoxBuyerName.SelectedIndex > 0 || comboBoxBuyerLastName.SelectedIndex > 0)
                    {
                        this.radioButtonBillingFName.Checked = true;
                        this.comboBoxBuyerFullName.SelectedIndex = -1;
                    }
                    else
                    {
                        this.radioButtonBillingFullNme.Checked = true;
                        this.comboBoxBuyerName.SelectedIndex = -1;
                        this.comboBoxBuyerLastName.SelectedIndex = -1;
                    }
                }
            }
            return okay;
        }

        /// <summary>
        /// Fills the static keyword table and returns the same dictionary it stored. Dictionary.Add
        /// throws on a repeated field id, which would fail the static constructor, so each id
        /// appears once. Choices are compared with lowercase tokens that hold no spaces or
        /// underscores.
        /// </summary>
        private static Dictionary<OdbcFieldId, string[]> InitializeAutoMatchChoices()
        {
            autoMatchChoices = new Dictionary<OdbcFieldId, string[]>();

            // Note: these are in order.  If a value is found, the other fields are ignored
            addMatch(OdbcFieldId.OrderId, "orderid", "ordernumber", "ordernum");
            addMatch(OdbcFieldId.OrderDate, "orderdate", "date");
            addMatch(OdbcFieldId.ShipMethod, "shipmethod", "mailclass");
            addMatch(OdbcFieldId.PackageValue, "orderamount", "packagevalue", "ordertotal", "total", "amount", "value");
            addMatch(OdbcFieldId.Status, "orderstatus", "status");
            addMatch(OdbcFieldId.CustomsContentType, "contenttype");
            addMatch(OdbcFieldId.CustomsContentDescription, "description", "description");
            addMatch(OdbcFieldId.CustomsInternalTransactionNumber, "internaltransaction", "itn");
            addMatch(OdbcFieldId.CustomsLicenseNumber, "license");
            addMatch(OdbcFieldId.CustomsCertificateNumber, "certificate");
            addMatch(OdbcFieldId.CustomsInvoiceNumber, "invoice");

            addMatch(OdbcFieldId.OrderItemSKU, "sku");
            addMatch(OdbcFieldId.OrderItemName, "itemname", "item");
            addMatch(OdbcFieldId.OrderItemQuantity, "quantity", "qty");
            addMatch(OdbcFieldId.OrderItemUnitPrice, "unitprice", "price");
            addMatch(OdbcFieldId.OrderItemUnitWeight, "unitweight");
            addMatch(OdbcFieldId.OrderItemHsTariff, "tariff");
            addMatch(OdbcFieldId.OrderItemCountryOfOrigin, "countryoforigin");
            addMatch(OdbcFieldId.OrderItemUnitTax, "unittax", "itemunittax");
            addMatch(OdbcFieldId.OrderItemUnitShipping, "unitshipping", "itemunitshippingamount");
            addMatch(OdbcFieldId.OrderItemImageURL, "imageurl", "itemimageurl");

            addMatch(OdbcFieldId.Mailpiece, "mailpiece");
            addMatch(OdbcFieldId.MailClass, "mailclass");
            addMatch(OdbcFieldId.TrackingService, "trackingservice", "tracking");

            addMatch(OdbcFieldId.Weight, "weight");
            addMatch(OdbcFieldId.Length, "length");
            addMatch(OdbcFieldId.Width, "width");
            addMatch(OdbcFieldId.Height, "height");
            addMatch(OdbcFieldId.PrintedMessage, "message");

            addMatch(OdbcFieldId.RecipientFullName, "recipientfullname", "fullname");
            addMatch(OdbcFieldId.RecipientFirstName, "recipientfirstname", "firstname");
            addMatch(OdbcFieldId.RecipientLastName, "recipientlastname", "lastname");
            addMatch(OdbcFieldId.RecipientCompany, "recipientcompany", "company");
            addMatch(OdbcFieldId.RecipientAddress1, "recipientaddress1", "address1", "addressline1");
            addMatch(OdbcFieldId.RecipientAddress2, "recipientaddress2", "address2", "addressline2");
            addMatch(OdbcFieldId.RecipientAddress3, "recipientaddress3", "address3", "addressline3");
            addMatch(OdbcFieldId.RecipientCity, "recipientcity", "city");
            addMatch(OdbcFieldId.RecipientState, "recipientstate", "state");
            addMatch(OdbcFieldId.RecipientZip, "recipientzip", "zipcode", "postalcode", "zip");
            addMatch(OdbcFieldId.RecipientCountry, "recipientcountry", "country");
            addMatch(OdbcFieldId.RecipientEmail, "recipientemail", "email");
            addMatch(OdbcFieldId.RecipientPhone, "recipientphone", "phone");
            addMatch(OdbcFieldId.ShipByDate, "shipbydate");
            addMatch(OdbcFieldId.HoldUntilDate, "holduntildate");
            addMatch(OdbcFieldId.CustomerNotes, "customernotes");
            addMatch(OdbcFieldId.InternalNotes, "internalnotes");
            addMatch(OdbcFieldId.GiftIndicator, "giftindicator", "gift");
            addMatch(OdbcFieldId.GiftMessage, "giftmessage");
            addMatch(OdbcFieldId.OrderSource, "ordersource");
            addMatch(OdbcFieldId.CustomField1, "customfield1");
            addMatch(OdbcFieldId.CustomField2, "customfield2");
            addMatch(OdbcFieldId.CustomField3, "customfield3");

            addMatch(OdbcFieldId.OrderItemFulfillmentSKU, "fulfillmentsku");
            addMatch(OdbcFieldId.OrderItemUPC, "upc");
            addMatch(OdbcFieldId.ShipMethodRequested, "shipmethodrequested", "shipmethod");
            addMatch(OdbcFieldId.InsuranceProvider, "insuranceprovider");
            addMatch(OdbcFieldId.InsuranceValue, "insurancevalue");
            addMatch(OdbcFieldId.TotalWeight, "totalweight");
            addMatch(OdbcFieldId.PackageLength, "packagelength");
            addMatch(OdbcFieldId.PackageWidth, "packagewidth");
            addMatch(OdbcFieldId.PackageHeight, "packageheight");
            addMatch(OdbcFieldId.ContentType, "contenttype");
            addMatch(OdbcFieldId.NonDeliveryOption, "non-deliveryoption", "nondeliveryoption");
            addMatch(OdbcFieldId.RecipientResidential, "recipientresidential", "residential");
            addMatch(OdbcFieldId.RecipientCustomerUsername, "customerusername", "username");
            addMatch(OdbcFieldId.BillingPaymentDate, "paymentdate");
            addMatch(OdbcFieldId.BillingTotalAmountPaid, "totalamountpaid", "totalpaid");
            addMatch(OdbcFieldId.BillingShippingAmountPaid, "shippingamountpaid");
            addMatch(OdbcFieldId.BillingTaxAmount, "taxamount", "billingtaxamount", "shippingtaxamount", "BillingTaxAmount", "totaltaxamount", "totaltax");
            addMatch(OdbcFieldId.BillingPaymentMethod, "billingpaymentmethod", "paymentmethod");
            addMatch(OdbcFieldId.BillingFullName, "buyerfullname", "billingfullname");
            addMatch(OdbcFieldId.BillingFirstName, "buyerfirstname", "billingfirstname");
            addMatch(OdbcFieldId.BillingLastName, "buyerlastname", "billinglastname");
            addMatch(OdbcFieldId.BillingCompany, "buyercompany", "billingcompany");
            addMatch(OdbcFieldId.BillingAddress1, "buyeraddress1", "billingaddress1", "address1", "addressline1");
            addMatch(OdbcFieldId.BillingAddress2, "buyeraddress2", "billingaddress2", "address2", "addressline2");
            addMatch(OdbcFieldId.BillingAddress3, "buyeraddress3", "billingaddress3", "address3", "addressline3");
            addMatch(OdbcFieldId.BillingBuyerCity, "buyercity", "billingcity", "city");
            addMatch(OdbcFieldId.BillingBuyerState, "buyerstate", "billingstate", "state");
            addMatch(OdbcFieldId.BillingBuyerZIPPostalCode, "buyerzip", "zipcode", "zip", "postalcode");
            addMatch(OdbcFieldId.BillingBuyerCountry, "buyercountry", "billingcountry", "billingtocountry", "country");
            addMatch(OdbcFieldId.BillingParty, "billingparty");
            addMatch(OdbcFieldId.BillingAccountNum, "billingaccount", "billingaccountnumber", "account#", "billingaccountnumber", "billingaccount#");
            addMatch(OdbcFieldId.BillingToZIP, "billingtozip", "billingzip");
            addMatch(OdbcFieldId.BillingToCountry, "buyercountry", "billingcountry", "billingtocountry", "country");

            return autoMatchChoices;
        }

        /// <summary>
        /// Stores the choices array as given; params gathers the trailing strings into that array.
        /// </summary>
        private static void addMatch(OdbcFieldId fieldId, params string[] names)
        {
            autoMatchChoices.Add(fieldId, names);
        }

        private void ToggleReturnAddressControls(bool fullAddress)
        {
            comboBoxBuyerFullName.Enabled = fullAddress;
            comboBoxBuyerName.Enabled = !fullAddress;
            comboBoxBuyerLastName.Enabled = !fullAddress;
            comboBoxBuyerCompany.Enabled = !fullAddress;
            comboBoxBuyerAddress1.Enabled = !fullAddress;
            comboBoxBuyerAddress2.Enabled = !fullAddress;
            comboBoxBuyerCity.Enabled = !fullAddress;
            comboBoxBuyerState.Enabled = !fullAddress;
            comboBoxBuyerZip.Enabled = !fullAddress;
            if (fullAddress)
            {
                comboBoxBuyerLastName.SelectedIndex = -1;
                comboBoxBuyerCompany.SelectedIndex = -1;
                comboBoxBuyerAddress1.SelectedIndex = -1;
                comboBoxBuyerAddress2.SelectedIndex = -1;
                comboBoxBuyerCity.SelectedIndex = -1;
                comboBoxBuyerState.SelectedIndex = -1;
                comboBoxBuyerZip.SelectedIndex = -1;
            }
            else
            {
                comboBoxBuyerFullName.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Enables only the combos of the chosen recipient name mode and sets the others to index
        /// -1, which SaveToProfile and IsValid treat as unmapped.
        /// </summary>
        private void ToggleFullnameControlsRecipient(bool fullName)
        {
            comboBoxFullName.Enabled = fullName;
            comboBoxFirstName.Enabled = !fullName;
            comboBoxLastName.Enabled = !fullName;
            if (fullName)
            {
                comboBoxFirstName.SelectedIndex = -1;
                comboBoxLastName.SelectedIndex = -1;
            }
            else
            {
                comboBoxFullName.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Same rule for billing: buyer full name versus buyer first and last name.
        /// </summary>
        private void ToggleFullnameControls(Boolean fullName)
        {
            comboBoxBuyerFullName.Enabled = fullName;
            comboBoxBuyerName.Enabled = !fullName;
            comboBoxBuyerLastName.Enabled = !fullName;

            if (fullName)
            {
                comboBoxBuyerName.SelectedIndex = -1;
                comboBoxBuyerLastName.SelectedIndex = -1;
            }
            else
            {
                comboBoxBuyerFullName.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Opens the help topic for fields recommended for batch use.
        /// </summary>
        private void linkLabelRecommended_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Smuidb.SmuiApi.DisplayHelp(HelpId.Pro_Shipper_Wiz_Recommended_for_Batch);
        }

        /// <summary>
        /// Opens the content-type code dialog; IsValid requires these codes whenever Content Type
        /// is mapped.
        /// </summary>
        private void buttonContentType_Click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchCustomsContentTypeCodesSSImportForm(
                TargetProfile, this.Operation);
        }

        /// <summary>
        /// Passed by ref so the dialog can assign the item weight unit, kept apart from the order
        /// weight unit.
        /// </summary>
        private void buttonItemUnitWeight_Click(object sender, EventArgs e)
        {
            DefineWeightUnit.LaunchWeightUnitForm(ref odbcProvider.ItemWeightUnit, 
                WizardPaneId.OdbcItemWeightUnit, TargetProfile, this.Operation);
        }

        private void linkLabelAdvancedEditor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Smuidb.SmuiApi.DisplayHelp(HelpId.Pro_Shipper_Wiz_CustomQueryStatus);
        }

        /// <summary>
        /// Opens the status code dialog; IsValid requires these codes whenever Order Status is
        /// mapped.
        /// </summary>
        private void buttonStatus_Click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchStatusCodesSSImportForm(
                TargetProfile, this.Operation);
        }

        /// <summary>
        /// The length, width and height buttons all edit the one DimensionUnit field, so the three
        /// dimensions share a single unit.
        /// </summary>
        private void PackageHeight_Click(object sender, EventArgs e)
        {
            DefineMeasurementUnit.LaunchMeasurementUnitForm(ref odbcProvider.DimensionUnit, 
                WizardPaneId.OdbcMeasurmentUnitSS, TargetProfile, this.Operation);
        }

        private void PackageWidth_Click(object sender, EventArgs e)
        {
            DefineMeasurementUnit.LaunchMeasurementUnitForm(ref odbcProvider.DimensionUnit, 
                WizardPaneId.OdbcMeasurmentUnitSS, TargetProfile, this.Operation);
        }

        private void PackageLength_Click(object sender, EventArgs e)
        {
            DefineMeasurementUnit.LaunchMeasurementUnitForm(ref odbcProvider.DimensionUnit, 
                WizardPaneId.OdbcMeasurmentUnitSS, TargetProfile, this.Operation);
        }

        /// <summary>
        /// Opens the gift indicator code dialog; IsValid requires these codes whenever Gift
        /// Indicator is mapped.
        /// </summary>
        private void GiftIndicator_Click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchGiftIndicatorImportForm(
                TargetProfile, this.Operation);
        }

        /// <summary>
        /// Opens the insurance provider code dialog, checked by IsValid when Insurance Provider is
        /// mapped.
        /// </summary>
        private void Select_InsuranceProvider(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchInsuranceProviderImportForm(
                TargetProfile, this.Operation);
        }

        /// <summary>
        /// Opens the residential code dialog, checked by IsValid when Residential is mapped.
        /// </summary>
        private void residentialbtn_click(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchResidentialImportForm(
                TargetProfile, this.Operation);
        }

        /// <summary>
        /// Opens the non-delivery option code dialog, checked by IsValid when that field is mapped.
        /// </summary>
        private void NDO_clik(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchNDOImportForm(
                TargetProfile, this.Operation);
        }

        /// <summary>
        /// Opens the billing party code dialog, checked by IsValid when Billing Party is mapped.
        /// </summary>
        private void BillingParty_btnClick(object sender, EventArgs e)
        {
            CodeMappingDialogLauncher.LaunchBillingPartyImportForm(
                TargetProfile, this.Operation);
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base class cleans
        /// up.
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
        /// Builds the layout: five tab pages in the order Order, Items, Shipping Options,
        /// Recipient, Billing, which is the order SetupTabGroupDetails visits, and whose Name
        /// values are the keys PerformAutoMatch compares. Every mapping combo is a DropDownList, so
        /// only listed items can be picked. panel1 and textBoxWarning are inherited from
        /// WizardPane, and only the two full-name radios carry CheckedChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlMapping = new System.Windows.Forms.TabControl();
            this.tabPageOrder = new System.Windows.Forms.TabPage();
            this.comboBoxCustomField3 = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.comboBoxCustomField2 = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.comboBoxCustomField1 = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxOrderSource = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.comboBoxGiftMessage = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.comboGiftIndicator = new System.Windows.Forms.ComboBox();
            this.comboBoxInternalNotes = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBoxCustomerNotes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxHoldUntilDate = new System.Windows.Forms.ComboBox();
            this.comboBoxShipByDate = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.buttonStatus = new System.Windows.Forms.Button();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxOrderDate = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxOrderId = new System.Windows.Forms.ComboBox();
            this.tabPageItems = new System.Windows.Forms.TabPage();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBoxUPC = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.comboBoxFulFillmentSKU = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.comboBoxImageUrl = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.comboBoxUnitShipping = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.comboBoxUnitTax = new System.Windows.Forms.ComboBox();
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
            this.tabPageShippingOptions = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.InsuranceProvider = new System.Windows.Forms.Button();
            this.comboBoxNDO = new System.Windows.Forms.ComboBox();
            this.comboBoxContentType = new System.Windows.Forms.ComboBox();
            this.PackageHeight = new System.Windows.Forms.Button();
            this.PackageWidth = new System.Windows.Forms.Button();
            this.PackageLength = new System.Windows.Forms.Button();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBoxInsuranceValue = new System.Windows.Forms.ComboBox();
            this.buttonWeight = new System.Windows.Forms.Button();
            this.comboBoxHt = new System.Windows.Forms.ComboBox();
            this.comboBoxWidth = new System.Windows.Forms.ComboBox();
            this.comboBoxLength = new System.Windows.Forms.ComboBox();
            this.comboBoxWeight = new System.Windows.Forms.ComboBox();
            this.comboBoxInsuranceProvider = new System.Windows.Forms.ComboBox();
            this.comboBoxMailClass = new System.Windows.Forms.ComboBox();
            this.tabPageRecipient = new System.Windows.Forms.TabPage();
            this.btnResidential = new System.Windows.Forms.Button();
            this.comboBoxCustomerUsername = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.comboBoxResidential = new System.Windows.Forms.ComboBox();
            this.comboBoxAddress3 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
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
            this.tabPageBilling = new System.Windows.Forms.TabPage();
            this.button4 = new System.Windows.Forms.Button();
            this.comboBoxBuyerName = new System.Windows.Forms.ComboBox();
            this.comboBoxPaymentMethod = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.comboBoxTaxAmount = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.comboBoxShippingAmntPaid = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.comboBoxTotalAmntPaid = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.comboBoxPaymentDate = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.comboBoxBillingToCountry = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.comboBoxBillingToZip = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.comboBoxBillingAccountNum = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.comboBoxBillingParty = new System.Windows.Forms.ComboBox();
            this.comboBoxBuyerCountry = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.comboBoxBuyerAddress3 = new System.Windows.Forms.ComboBox();
            this.BillingAddress3 = new System.Windows.Forms.Label();
            this.radioButtonBillingFName = new System.Windows.Forms.RadioButton();
            this.radioButtonBillingFullNme = new System.Windows.Forms.RadioButton();
            this.comboBoxBuyerFullName = new System.Windows.Forms.ComboBox();
            this.comboBoxBuyerZip = new System.Windows.Forms.ComboBox();
            this.comboBoxBuyerState = new System.Windows.Forms.ComboBox();
            this.comboBoxBuyerCity = new System.Windows.Forms.ComboBox();
            this.comboBoxBuyerAddress2 = new System.Windows.Forms.ComboBox();
            this.comboBoxBuyerAddress1 = new System.Windows.Forms.ComboBox();
            this.comboBoxBuyerCompany = new System.Windows.Forms.ComboBox();
            this.comboBoxBuyerLastName = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.BillingAddress2 = new System.Windows.Forms.Label();
            this.BillingAddress1 = new System.Windows.Forms.Label();
            this.BillingCompany = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.comboBoxHeight = new System.Windows.Forms.ComboBox();
            this.buttonAutoMatch = new System.Windows.Forms.Button();
            this.comboBoxDbTables = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelAdvancedEditor = new System.Windows.Forms.LinkLabel();
            this.ImportToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.tabControlMapping.SuspendLayout();
            this.tabPageOrder.SuspendLayout();
            this.tabPageItems.SuspendLayout();
            this.tabPageShippingOptions.SuspendLayout();
            this.tabPageRecipient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDivider)).BeginInit();
            this.tabPageBilling.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkLabelAdvancedEditor);
            this.panel1.Controls.Add(this.tabControlMapping);
            this.panel1.Controls.Add(this.buttonAutoMatch);
            this.panel1.Controls.Add(this.comboBoxDbTables);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(385, 699);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.comboBoxDbTables, 0);
            this.panel1.Controls.SetChildIndex(this.buttonAutoMatch, 0);
            this.panel1.Controls.SetChildIndex(this.tabControlMapping, 0);
            this.panel1.Controls.SetChildIndex(this.linkLabelAdvancedEditor, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 661);
            this.textBoxWarning.Size = new System.Drawing.Size(385, 38);
            this.textBoxWarning.TabIndex = 5;
            // 
            // tabControlMapping
            // 
            this.tabControlMapping.Controls.Add(this.tabPageOrder);
            this.tabControlMapping.Controls.Add(this.tabPageItems);
            this.tabControlMapping.Controls.Add(this.tabPageShippingOptions);
            this.tabControlMapping.Controls.Add(this.tabPageRecipient);
            this.tabControlMapping.Controls.Add(this.tabPageBilling);
            this.tabControlMapping.Location = new System.Drawing.Point(0, 45);
            this.tabControlMapping.Name = "tabControlMapping";
            this.tabControlMapping.SelectedIndex = 0;
            this.tabControlMapping.Size = new System.Drawing.Size(415, 590);
            this.tabControlMapping.TabIndex = 68;
            this.tabControlMapping.Tag = "";
            // 
            // tabPageOrder
            // 
            this.tabPageOrder.Controls.Add(this.comboBoxCustomField3);
            this.tabPageOrder.Controls.Add(this.label40);
            this.tabPageOrder.Controls.Add(this.comboBoxCustomField2);
            this.tabPageOrder.Controls.Add(this.label32);
            this.tabPageOrder.Controls.Add(this.comboBoxCustomField1);
            this.tabPageOrder.Controls.Add(this.label29);
            this.tabPageOrder.Controls.Add(this.button1);
            this.tabPageOrder.Controls.Add(this.label4);
            this.tabPageOrder.Controls.Add(this.comboBoxOrderSource);
            this.tabPageOrder.Controls.Add(this.label31);
            this.tabPageOrder.Controls.Add(this.comboBoxGiftMessage);
            this.tabPageOrder.Controls.Add(this.label30);
            this.tabPageOrder.Controls.Add(this.comboGiftIndicator);
            this.tabPageOrder.Controls.Add(this.comboBoxInternalNotes);
            this.tabPageOrder.Controls.Add(this.label20);
            this.tabPageOrder.Controls.Add(this.comboBoxCustomerNotes);
            this.tabPageOrder.Controls.Add(this.label2);
            this.tabPageOrder.Controls.Add(this.comboBoxHoldUntilDate);
            this.tabPageOrder.Controls.Add(this.comboBoxShipByDate);
            this.tabPageOrder.Controls.Add(this.label28);
            this.tabPageOrder.Controls.Add(this.buttonStatus);
            this.tabPageOrder.Controls.Add(this.comboBoxStatus);
            this.tabPageOrder.Controls.Add(this.label9);
            this.tabPageOrder.Controls.Add(this.comboBoxOrderDate);
            this.tabPageOrder.Controls.Add(this.label3);
            this.tabPageOrder.Controls.Add(this.comboBoxOrderId);
            this.tabPageOrder.Location = new System.Drawing.Point(4, 22);
            this.tabPageOrder.Name = "tabPageOrder";
            this.tabPageOrder.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOrder.Size = new System.Drawing.Size(407, 564);
            this.tabPageOrder.TabIndex = 3;
            this.tabPageOrder.Text = "Order";
            this.tabPageOrder.UseVisualStyleBackColor = true;
            // 
            // comboBoxCustomField3
            // 
            this.comboBoxCustomField3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomField3.FormattingEnabled = true;
            this.comboBoxCustomField3.Location = new System.Drawing.Point(140, 345);
            this.comboBoxCustomField3.Name = "comboBoxCustomField3";
            this.comboBoxCustomField3.Size = new System.Drawing.Size(194, 21);
            this.comboBoxCustomField3.TabIndex = 25;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(25, 352);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(79, 13);
            this.label40.TabIndex = 24;
            this.label40.Text = "Custom Field 3:";
            this.ImportToolTip.SetToolTip(this.label40, "This field allows for any custom data to be associated with the order.");
            // 
            // comboBoxCustomField2
            // 
            this.comboBoxCustomField2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomField2.FormattingEnabled = true;
            this.comboBoxCustomField2.Location = new System.Drawing.Point(140, 318);
            this.comboBoxCustomField2.Name = "comboBoxCustomField2";
            this.comboBoxCustomField2.Size = new System.Drawing.Size(194, 21);
            this.comboBoxCustomField2.TabIndex = 23;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(25, 325);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(79, 13);
            this.label32.TabIndex = 22;
            this.label32.Text = "Custom Field 2:";
            this.ImportToolTip.SetToolTip(this.label32, "This field allows for any custom data to be associated with the order.");
            // 
            // comboBoxCustomField1
            // 
            this.comboBoxCustomField1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomField1.FormattingEnabled = true;
            this.comboBoxCustomField1.Location = new System.Drawing.Point(140, 291);
            this.comboBoxCustomField1.Name = "comboBoxCustomField1";
            this.comboBoxCustomField1.Size = new System.Drawing.Size(194, 21);
            this.comboBoxCustomField1.TabIndex = 21;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(25, 298);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(79, 13);
            this.label29.TabIndex = 20;
            this.label29.Text = "Custom Field 1:";
            this.ImportToolTip.SetToolTip(this.label29, "This field allows for any custom data to be associated with the order.");
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(25, 210);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(102, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "Gift Indicator:";
            this.ImportToolTip.SetToolTip(this.button1, "Specifies whether or not the order is a gift.");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.GiftIndicator_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Hold Until Date:";
            this.ImportToolTip.SetToolTip(this.label4, "For orders on hold, the date the order is to be moved back to awaiting shipment.");
            // 
            // comboBoxOrderSource
            // 
            this.comboBoxOrderSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderSource.FormattingEnabled = true;
            this.comboBoxOrderSource.Location = new System.Drawing.Point(140, 264);
            this.comboBoxOrderSource.Name = "comboBoxOrderSource";
            this.comboBoxOrderSource.Size = new System.Drawing.Size(194, 21);
            this.comboBoxOrderSource.TabIndex = 19;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(25, 271);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(73, 13);
            this.label31.TabIndex = 18;
            this.label31.Text = "Order Source:";
            this.ImportToolTip.SetToolTip(this.label31, "The marketplace or source of the order.");
            // 
            // comboBoxGiftMessage
            // 
            this.comboBoxGiftMessage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGiftMessage.FormattingEnabled = true;
            this.comboBoxGiftMessage.Location = new System.Drawing.Point(140, 237);
            this.comboBoxGiftMessage.Name = "comboBoxGiftMessage";
            this.comboBoxGiftMessage.Size = new System.Drawing.Size(194, 21);
            this.comboBoxGiftMessage.TabIndex = 17;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(25, 244);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(72, 13);
            this.label30.TabIndex = 16;
            this.label30.Text = "Gift Message:";
            this.ImportToolTip.SetToolTip(this.label30, "Gift message left by the customer when placing the order.");
            // 
            // comboGiftIndicator
            // 
            this.comboGiftIndicator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGiftIndicator.FormattingEnabled = true;
            this.comboGiftIndicator.Location = new System.Drawing.Point(140, 210);
            this.comboGiftIndicator.Name = "comboGiftIndicator";
            this.comboGiftIndicator.Size = new System.Drawing.Size(194, 21);
            this.comboGiftIndicator.TabIndex = 15;
            // 
            // comboBoxInternalNotes
            // 
            this.comboBoxInternalNotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInternalNotes.FormattingEnabled = true;
            this.comboBoxInternalNotes.Location = new System.Drawing.Point(140, 183);
            this.comboBoxInternalNotes.Name = "comboBoxInternalNotes";
            this.comboBoxInternalNotes.Size = new System.Drawing.Size(194, 21);
            this.comboBoxInternalNotes.TabIndex = 13;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(25, 190);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(76, 13);
            this.label20.TabIndex = 12;
            this.label20.Text = "Internal Notes:";
            this.ImportToolTip.SetToolTip(this.label20, "Private notes that are only visible to the seller.");
            // 
            // comboBoxCustomerNotes
            // 
            this.comboBoxCustomerNotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomerNotes.FormattingEnabled = true;
            this.comboBoxCustomerNotes.Location = new System.Drawing.Point(140, 156);
            this.comboBoxCustomerNotes.Name = "comboBoxCustomerNotes";
            this.comboBoxCustomerNotes.Size = new System.Drawing.Size(194, 21);
            this.comboBoxCustomerNotes.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 162);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Customer Notes:";
            this.ImportToolTip.SetToolTip(this.label2, "Notes left by the customer when placing the order.");
            // 
            // comboBoxHoldUntilDate
            // 
            this.comboBoxHoldUntilDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHoldUntilDate.FormattingEnabled = true;
            this.comboBoxHoldUntilDate.Location = new System.Drawing.Point(140, 129);
            this.comboBoxHoldUntilDate.Name = "comboBoxHoldUntilDate";
            this.comboBoxHoldUntilDate.Size = new System.Drawing.Size(194, 21);
            this.comboBoxHoldUntilDate.TabIndex = 9;
            // 
            // comboBoxShipByDate
            // 
            this.comboBoxShipByDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShipByDate.FormattingEnabled = true;
            this.comboBoxShipByDate.Location = new System.Drawing.Point(140, 75);
            this.comboBoxShipByDate.Name = "comboBoxShipByDate";
            this.comboBoxShipByDate.Size = new System.Drawing.Size(194, 21);
            this.comboBoxShipByDate.TabIndex = 5;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(25, 78);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(72, 13);
            this.label28.TabIndex = 4;
            this.label28.Text = "Ship By Date:";
            this.ImportToolTip.SetToolTip(this.label28, "The date the order is to be shipped before or on.");
            // 
            // buttonStatus
            // 
            this.buttonStatus.Location = new System.Drawing.Point(25, 102);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(102, 23);
            this.buttonStatus.TabIndex = 6;
            this.buttonStatus.Text = "Order Status";
            this.ImportToolTip.SetToolTip(this.buttonStatus, "The order’s status.");
            this.buttonStatus.UseVisualStyleBackColor = true;
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(140, 102);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(194, 21);
            this.comboBoxStatus.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Order Date:";
            this.ImportToolTip.SetToolTip(this.label9, "The date the order was placed.");
            // 
            // comboBoxOrderDate
            // 
            this.comboBoxOrderDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderDate.DropDownWidth = 160;
            this.comboBoxOrderDate.FormattingEnabled = true;
            this.comboBoxOrderDate.Location = new System.Drawing.Point(140, 48);
            this.comboBoxOrderDate.Name = "comboBoxOrderDate";
            this.comboBoxOrderDate.Size = new System.Drawing.Size(194, 21);
            this.comboBoxOrderDate.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Order #:";
            this.ImportToolTip.SetToolTip(this.label3, "The order number for the order.");
            // 
            // comboBoxOrderId
            // 
            this.comboBoxOrderId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderId.DropDownWidth = 160;
            this.comboBoxOrderId.FormattingEnabled = true;
            this.comboBoxOrderId.Location = new System.Drawing.Point(140, 21);
            this.comboBoxOrderId.Name = "comboBoxOrderId";
            this.comboBoxOrderId.Size = new System.Drawing.Size(194, 21);
            this.comboBoxOrderId.TabIndex = 1;
            // 
            // tabPageItems
            // 
            this.tabPageItems.Controls.Add(this.label44);
            this.tabPageItems.Controls.Add(this.comboBoxUPC);
            this.tabPageItems.Controls.Add(this.label43);
            this.tabPageItems.Controls.Add(this.comboBoxFulFillmentSKU);
            this.tabPageItems.Controls.Add(this.label42);
            this.tabPageItems.Controls.Add(this.comboBoxImageUrl);
            this.tabPageItems.Controls.Add(this.label34);
            this.tabPageItems.Controls.Add(this.comboBoxUnitShipping);
            this.tabPageItems.Controls.Add(this.label41);
            this.tabPageItems.Controls.Add(this.comboBoxUnitTax);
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
            this.tabPageItems.Location = new System.Drawing.Point(4, 22);
            this.tabPageItems.Name = "tabPageItems";
            this.tabPageItems.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageItems.Size = new System.Drawing.Size(407, 564);
            this.tabPageItems.TabIndex = 4;
            this.tabPageItems.Text = "Items";
            this.tabPageItems.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(25, 267);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(32, 13);
            this.label44.TabIndex = 44;
            this.label44.Text = "UPC:";
            this.ImportToolTip.SetToolTip(this.label44, "The universal product code for the product ordered.");
            // 
            // comboBoxUPC
            // 
            this.comboBoxUPC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUPC.DropDownWidth = 160;
            this.comboBoxUPC.FormattingEnabled = true;
            this.comboBoxUPC.Location = new System.Drawing.Point(140, 264);
            this.comboBoxUPC.Name = "comboBoxUPC";
            this.comboBoxUPC.Size = new System.Drawing.Size(194, 21);
            this.comboBoxUPC.TabIndex = 45;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(25, 240);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(84, 13);
            this.label43.TabIndex = 42;
            this.label43.Text = "FulFillment SKU:";
            this.ImportToolTip.SetToolTip(this.label43, "The SKU that the fulfillment provider requires to identify the product ordered.");
            // 
            // comboBoxFulFillmentSKU
            // 
            this.comboBoxFulFillmentSKU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFulFillmentSKU.DropDownWidth = 160;
            this.comboBoxFulFillmentSKU.FormattingEnabled = true;
            this.comboBoxFulFillmentSKU.Location = new System.Drawing.Point(140, 237);
            this.comboBoxFulFillmentSKU.Name = "comboBoxFulFillmentSKU";
            this.comboBoxFulFillmentSKU.Size = new System.Drawing.Size(194, 21);
            this.comboBoxFulFillmentSKU.TabIndex = 43;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(25, 213);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(64, 13);
            this.label42.TabIndex = 40;
            this.label42.Text = "Image URL:";
            this.ImportToolTip.SetToolTip(this.label42, "The public URL to the product image.");
            // 
            // comboBoxImageUrl
            // 
            this.comboBoxImageUrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageUrl.DropDownWidth = 160;
            this.comboBoxImageUrl.FormattingEnabled = true;
            this.comboBoxImageUrl.Location = new System.Drawing.Point(140, 210);
            this.comboBoxImageUrl.Name = "comboBoxImageUrl";
            this.comboBoxImageUrl.Size = new System.Drawing.Size(194, 21);
            this.comboBoxImageUrl.TabIndex = 41;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(25, 159);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(73, 13);
            this.label34.TabIndex = 36;
            this.label34.Text = "Unit Shipping:";
            this.ImportToolTip.SetToolTip(this.label34, "The shipping price of a single item.");
            // 
            // comboBoxUnitShipping
            // 
            this.comboBoxUnitShipping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnitShipping.DropDownWidth = 160;
            this.comboBoxUnitShipping.FormattingEnabled = true;
            this.comboBoxUnitShipping.Location = new System.Drawing.Point(140, 156);
            this.comboBoxUnitShipping.Name = "comboBoxUnitShipping";
            this.comboBoxUnitShipping.Size = new System.Drawing.Size(194, 21);
            this.comboBoxUnitShipping.TabIndex = 37;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(25, 132);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(50, 13);
            this.label41.TabIndex = 34;
            this.label41.Text = "Unit Tax:";
            this.ImportToolTip.SetToolTip(this.label41, "The tax price of a single item");
            // 
            // comboBoxUnitTax
            // 
            this.comboBoxUnitTax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnitTax.DropDownWidth = 160;
            this.comboBoxUnitTax.FormattingEnabled = true;
            this.comboBoxUnitTax.Location = new System.Drawing.Point(140, 129);
            this.comboBoxUnitTax.Name = "comboBoxUnitTax";
            this.comboBoxUnitTax.Size = new System.Drawing.Size(194, 21);
            this.comboBoxUnitTax.TabIndex = 35;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(25, 321);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(88, 13);
            this.label39.TabIndex = 48;
            this.label39.Text = "Country of Origin:";
            this.ImportToolTip.SetToolTip(this.label39, "The 2-character country code where the item originated.");
            // 
            // comboBoxItemCountryOfOrigin
            // 
            this.comboBoxItemCountryOfOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemCountryOfOrigin.DropDownWidth = 160;
            this.comboBoxItemCountryOfOrigin.FormattingEnabled = true;
            this.comboBoxItemCountryOfOrigin.Location = new System.Drawing.Point(140, 318);
            this.comboBoxItemCountryOfOrigin.Name = "comboBoxItemCountryOfOrigin";
            this.comboBoxItemCountryOfOrigin.Size = new System.Drawing.Size(194, 21);
            this.comboBoxItemCountryOfOrigin.TabIndex = 49;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(25, 294);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(52, 13);
            this.label38.TabIndex = 46;
            this.label38.Text = "HS Tariff:";
            this.ImportToolTip.SetToolTip(this.label38, "The Harmonized Commodity Code for the item.");
            // 
            // comboBoxItemHSTariff
            // 
            this.comboBoxItemHSTariff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemHSTariff.DropDownWidth = 160;
            this.comboBoxItemHSTariff.FormattingEnabled = true;
            this.comboBoxItemHSTariff.Location = new System.Drawing.Point(140, 291);
            this.comboBoxItemHSTariff.Name = "comboBoxItemHSTariff";
            this.comboBoxItemHSTariff.Size = new System.Drawing.Size(194, 21);
            this.comboBoxItemHSTariff.TabIndex = 47;
            // 
            // buttonItemUnitWeight
            // 
            this.buttonItemUnitWeight.Location = new System.Drawing.Point(25, 182);
            this.buttonItemUnitWeight.Name = "buttonItemUnitWeight";
            this.buttonItemUnitWeight.Size = new System.Drawing.Size(102, 23);
            this.buttonItemUnitWeight.TabIndex = 38;
            this.buttonItemUnitWeight.Text = "Unit Weight";
            this.ImportToolTip.SetToolTip(this.buttonItemUnitWeight, "The weight of a single item.");
            this.buttonItemUnitWeight.UseVisualStyleBackColor = true;
            this.buttonItemUnitWeight.Click += new System.EventHandler(this.buttonItemUnitWeight_Click);
            // 
            // comboBoxItemUnitWeight
            // 
            this.comboBoxItemUnitWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemUnitWeight.FormattingEnabled = true;
            this.comboBoxItemUnitWeight.Location = new System.Drawing.Point(140, 183);
            this.comboBoxItemUnitWeight.Name = "comboBoxItemUnitWeight";
            this.comboBoxItemUnitWeight.Size = new System.Drawing.Size(194, 21);
            this.comboBoxItemUnitWeight.TabIndex = 39;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(25, 105);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(56, 13);
            this.label37.TabIndex = 32;
            this.label37.Text = "Unit Price:";
            this.ImportToolTip.SetToolTip(this.label37, "The sell price of a single item.");
            // 
            // comboBoxItemUnitPrice
            // 
            this.comboBoxItemUnitPrice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemUnitPrice.DropDownWidth = 160;
            this.comboBoxItemUnitPrice.FormattingEnabled = true;
            this.comboBoxItemUnitPrice.Location = new System.Drawing.Point(140, 102);
            this.comboBoxItemUnitPrice.Name = "comboBoxItemUnitPrice";
            this.comboBoxItemUnitPrice.Size = new System.Drawing.Size(194, 21);
            this.comboBoxItemUnitPrice.TabIndex = 33;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(25, 78);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(49, 13);
            this.label36.TabIndex = 30;
            this.label36.Text = "Quantity:";
            this.ImportToolTip.SetToolTip(this.label36, "The quantity of the product ordered.");
            // 
            // comboBoxItemQuantity
            // 
            this.comboBoxItemQuantity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemQuantity.DropDownWidth = 160;
            this.comboBoxItemQuantity.FormattingEnabled = true;
            this.comboBoxItemQuantity.Location = new System.Drawing.Point(140, 75);
            this.comboBoxItemQuantity.Name = "comboBoxItemQuantity";
            this.comboBoxItemQuantity.Size = new System.Drawing.Size(194, 21);
            this.comboBoxItemQuantity.TabIndex = 31;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(25, 51);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(38, 13);
            this.label35.TabIndex = 28;
            this.label35.Text = "Name:";
            this.ImportToolTip.SetToolTip(this.label35, "The name of the product ordered.");
            // 
            // comboBoxItemName
            // 
            this.comboBoxItemName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemName.DropDownWidth = 160;
            this.comboBoxItemName.FormattingEnabled = true;
            this.comboBoxItemName.Location = new System.Drawing.Point(140, 48);
            this.comboBoxItemName.Name = "comboBoxItemName";
            this.comboBoxItemName.Size = new System.Drawing.Size(194, 21);
            this.comboBoxItemName.TabIndex = 29;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(25, 24);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(32, 13);
            this.label33.TabIndex = 26;
            this.label33.Text = "SKU:";
            this.ImportToolTip.SetToolTip(this.label33, "The SKU for the product ordered.");
            // 
            // comboBoxItemSKU
            // 
            this.comboBoxItemSKU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemSKU.DropDownWidth = 160;
            this.comboBoxItemSKU.FormattingEnabled = true;
            this.comboBoxItemSKU.Location = new System.Drawing.Point(140, 21);
            this.comboBoxItemSKU.Name = "comboBoxItemSKU";
            this.comboBoxItemSKU.Size = new System.Drawing.Size(194, 21);
            this.comboBoxItemSKU.TabIndex = 27;
            // 
            // tabPageShippingOptions
            // 
            this.tabPageShippingOptions.Controls.Add(this.button3);
            this.tabPageShippingOptions.Controls.Add(this.label5);
            this.tabPageShippingOptions.Controls.Add(this.button2);
            this.tabPageShippingOptions.Controls.Add(this.InsuranceProvider);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxNDO);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxContentType);
            this.tabPageShippingOptions.Controls.Add(this.PackageHeight);
            this.tabPageShippingOptions.Controls.Add(this.PackageWidth);
            this.tabPageShippingOptions.Controls.Add(this.PackageLength);
            this.tabPageShippingOptions.Controls.Add(this.label46);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxInsuranceValue);
            this.tabPageShippingOptions.Controls.Add(this.buttonWeight);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxHt);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxWidth);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxLength);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxWeight);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxInsuranceProvider);
            this.tabPageShippingOptions.Controls.Add(this.comboBoxMailClass);
            this.tabPageShippingOptions.Location = new System.Drawing.Point(4, 22);
            this.tabPageShippingOptions.Name = "tabPageShippingOptions";
            this.tabPageShippingOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageShippingOptions.Size = new System.Drawing.Size(407, 564);
            this.tabPageShippingOptions.TabIndex = 0;
            this.tabPageShippingOptions.Text = "Shipping Options";
            this.tabPageShippingOptions.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(6, 237);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(118, 23);
            this.button3.TabIndex = 66;
            this.button3.Text = "Non-Delivery Options";
            this.ImportToolTip.SetToolTip(this.button3, "The non-delivery option for the international package. Note that if not specified" +
        ", the default value will be return to sender.");
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.NDO_clik);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 50;
            this.label5.Text = "Ship Method:";
            this.ImportToolTip.SetToolTip(this.label5, "The shipping service selected by the customer when placing the order.");
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(6, 211);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(118, 23);
            this.button2.TabIndex = 64;
            this.button2.Text = "Content Type";
            this.ImportToolTip.SetToolTip(this.button2, "The content type of the international package.");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.buttonContentType_Click);
            // 
            // InsuranceProvider
            // 
            this.InsuranceProvider.Location = new System.Drawing.Point(3, 43);
            this.InsuranceProvider.Name = "InsuranceProvider";
            this.InsuranceProvider.Size = new System.Drawing.Size(118, 23);
            this.InsuranceProvider.TabIndex = 52;
            this.InsuranceProvider.Text = "Insurance Provider";
            this.ImportToolTip.SetToolTip(this.InsuranceProvider, "The insurance provider that is to be used for the order.");
            this.InsuranceProvider.UseVisualStyleBackColor = true;
            this.InsuranceProvider.Click += new System.EventHandler(this.Select_InsuranceProvider);
            // 
            // comboBoxNDO
            // 
            this.comboBoxNDO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNDO.FormattingEnabled = true;
            this.comboBoxNDO.Location = new System.Drawing.Point(140, 239);
            this.comboBoxNDO.Name = "comboBoxNDO";
            this.comboBoxNDO.Size = new System.Drawing.Size(194, 21);
            this.comboBoxNDO.TabIndex = 67;
            // 
            // comboBoxContentType
            // 
            this.comboBoxContentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContentType.FormattingEnabled = true;
            this.comboBoxContentType.Location = new System.Drawing.Point(140, 211);
            this.comboBoxContentType.Name = "comboBoxContentType";
            this.comboBoxContentType.Size = new System.Drawing.Size(194, 21);
            this.comboBoxContentType.TabIndex = 65;
            // 
            // PackageHeight
            // 
            this.PackageHeight.Location = new System.Drawing.Point(6, 183);
            this.PackageHeight.Name = "PackageHeight";
            this.PackageHeight.Size = new System.Drawing.Size(118, 23);
            this.PackageHeight.TabIndex = 62;
            this.PackageHeight.Text = "Package Height";
            this.ImportToolTip.SetToolTip(this.PackageHeight, "The height of the package.");
            this.PackageHeight.UseVisualStyleBackColor = true;
            this.PackageHeight.Click += new System.EventHandler(this.PackageHeight_Click);
            // 
            // PackageWidth
            // 
            this.PackageWidth.Location = new System.Drawing.Point(6, 155);
            this.PackageWidth.Name = "PackageWidth";
            this.PackageWidth.Size = new System.Drawing.Size(118, 23);
            this.PackageWidth.TabIndex = 60;
            this.PackageWidth.Text = "Package Width";
            this.ImportToolTip.SetToolTip(this.PackageWidth, "The width of the package.");
            this.PackageWidth.UseVisualStyleBackColor = true;
            this.PackageWidth.Click += new System.EventHandler(this.PackageWidth_Click);
            // 
            // PackageLength
            // 
            this.PackageLength.Location = new System.Drawing.Point(6, 127);
            this.PackageLength.Name = "PackageLength";
            this.PackageLength.Size = new System.Drawing.Size(118, 23);
            this.PackageLength.TabIndex = 58;
            this.PackageLength.Text = "Package Length";
            this.ImportToolTip.SetToolTip(this.PackageLength, "The length of the package.");
            this.PackageLength.UseVisualStyleBackColor = true;
            this.PackageLength.Click += new System.EventHandler(this.PackageLength_Click);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(3, 74);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(87, 13);
            this.label46.TabIndex = 54;
            this.label46.Text = "Insurance Value:";
            this.ImportToolTip.SetToolTip(this.label46, "The amount of insurance that is to be purchased for the order.");
            // 
            // comboBoxInsuranceValue
            // 
            this.comboBoxInsuranceValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInsuranceValue.FormattingEnabled = true;
            this.comboBoxInsuranceValue.Location = new System.Drawing.Point(140, 71);
            this.comboBoxInsuranceValue.Name = "comboBoxInsuranceValue";
            this.comboBoxInsuranceValue.Size = new System.Drawing.Size(194, 21);
            this.comboBoxInsuranceValue.TabIndex = 55;
            // 
            // buttonWeight
            // 
            this.buttonWeight.Location = new System.Drawing.Point(6, 99);
            this.buttonWeight.Name = "buttonWeight";
            this.buttonWeight.Size = new System.Drawing.Size(118, 23);
            this.buttonWeight.TabIndex = 56;
            this.buttonWeight.Text = "Total Weight";
            this.ImportToolTip.SetToolTip(this.buttonWeight, "The total weight of the order.");
            this.buttonWeight.UseVisualStyleBackColor = true;
            this.buttonWeight.Click += new System.EventHandler(this.buttonWeight_Click);
            // 
            // comboBoxHt
            // 
            this.comboBoxHt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHt.FormattingEnabled = true;
            this.comboBoxHt.Location = new System.Drawing.Point(140, 183);
            this.comboBoxHt.Name = "comboBoxHt";
            this.comboBoxHt.Size = new System.Drawing.Size(194, 21);
            this.comboBoxHt.TabIndex = 63;
            // 
            // comboBoxWidth
            // 
            this.comboBoxWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWidth.FormattingEnabled = true;
            this.comboBoxWidth.Location = new System.Drawing.Point(140, 155);
            this.comboBoxWidth.Name = "comboBoxWidth";
            this.comboBoxWidth.Size = new System.Drawing.Size(194, 21);
            this.comboBoxWidth.TabIndex = 61;
            // 
            // comboBoxLength
            // 
            this.comboBoxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLength.FormattingEnabled = true;
            this.comboBoxLength.Location = new System.Drawing.Point(140, 127);
            this.comboBoxLength.Name = "comboBoxLength";
            this.comboBoxLength.Size = new System.Drawing.Size(194, 21);
            this.comboBoxLength.TabIndex = 59;
            // 
            // comboBoxWeight
            // 
            this.comboBoxWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeight.FormattingEnabled = true;
            this.comboBoxWeight.Location = new System.Drawing.Point(140, 99);
            this.comboBoxWeight.Name = "comboBoxWeight";
            this.comboBoxWeight.Size = new System.Drawing.Size(194, 21);
            this.comboBoxWeight.TabIndex = 57;
            // 
            // comboBoxInsuranceProvider
            // 
            this.comboBoxInsuranceProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInsuranceProvider.FormattingEnabled = true;
            this.comboBoxInsuranceProvider.Location = new System.Drawing.Point(140, 43);
            this.comboBoxInsuranceProvider.Name = "comboBoxInsuranceProvider";
            this.comboBoxInsuranceProvider.Size = new System.Drawing.Size(194, 21);
            this.comboBoxInsuranceProvider.TabIndex = 53;
            // 
            // comboBoxMailClass
            // 
            this.comboBoxMailClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMailClass.FormattingEnabled = true;
            this.comboBoxMailClass.Location = new System.Drawing.Point(140, 15);
            this.comboBoxMailClass.Name = "comboBoxMailClass";
            this.comboBoxMailClass.Size = new System.Drawing.Size(194, 21);
            this.comboBoxMailClass.TabIndex = 51;
            // 
            // tabPageRecipient
            // 
            this.tabPageRecipient.Controls.Add(this.btnResidential);
            this.tabPageRecipient.Controls.Add(this.comboBoxCustomerUsername);
            this.tabPageRecipient.Controls.Add(this.label47);
            this.tabPageRecipient.Controls.Add(this.comboBoxResidential);
            this.tabPageRecipient.Controls.Add(this.comboBoxAddress3);
            this.tabPageRecipient.Controls.Add(this.label7);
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
            this.tabPageRecipient.Location = new System.Drawing.Point(4, 22);
            this.tabPageRecipient.Name = "tabPageRecipient";
            this.tabPageRecipient.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRecipient.Size = new System.Drawing.Size(407, 564);
            this.tabPageRecipient.TabIndex = 1;
            this.tabPageRecipient.Text = "Recipient";
            this.tabPageRecipient.UseVisualStyleBackColor = true;
            // 
            // btnResidential
            // 
            this.btnResidential.Location = new System.Drawing.Point(25, 387);
            this.btnResidential.Name = "btnResidential";
            this.btnResidential.Size = new System.Drawing.Size(75, 23);
            this.btnResidential.TabIndex = 95;
            this.btnResidential.Text = "Residential";
            this.ImportToolTip.SetToolTip(this.btnResidential, "Specifies whether the recipient address is residential.");
            this.btnResidential.UseVisualStyleBackColor = true;
            this.btnResidential.Click += new System.EventHandler(this.residentialbtn_click);
            // 
            // comboBoxCustomerUsername
            // 
            this.comboBoxCustomerUsername.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomerUsername.FormattingEnabled = true;
            this.comboBoxCustomerUsername.Location = new System.Drawing.Point(140, 414);
            this.comboBoxCustomerUsername.Name = "comboBoxCustomerUsername";
            this.comboBoxCustomerUsername.Size = new System.Drawing.Size(193, 21);
            this.comboBoxCustomerUsername.TabIndex = 98;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(25, 417);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(105, 13);
            this.label47.TabIndex = 97;
            this.label47.Text = "Customer Username:";
            this.ImportToolTip.SetToolTip(this.label47, "The customer’s username.");
            // 
            // comboBoxResidential
            // 
            this.comboBoxResidential.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResidential.FormattingEnabled = true;
            this.comboBoxResidential.Location = new System.Drawing.Point(140, 387);
            this.comboBoxResidential.Name = "comboBoxResidential";
            this.comboBoxResidential.Size = new System.Drawing.Size(193, 21);
            this.comboBoxResidential.TabIndex = 96;
            // 
            // comboBoxAddress3
            // 
            this.comboBoxAddress3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddress3.FormattingEnabled = true;
            this.comboBoxAddress3.Location = new System.Drawing.Point(140, 197);
            this.comboBoxAddress3.Name = "comboBoxAddress3";
            this.comboBoxAddress3.Size = new System.Drawing.Size(193, 21);
            this.comboBoxAddress3.TabIndex = 81;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 200);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 80;
            this.label7.Text = "Address 3:";
            this.ImportToolTip.SetToolTip(this.label7, "The third line of the recipient’s address.");
            // 
            // radioButtonFullName
            // 
            this.radioButtonFullName.AutoSize = true;
            this.radioButtonFullName.Checked = true;
            this.radioButtonFullName.Location = new System.Drawing.Point(8, 22);
            this.radioButtonFullName.Name = "radioButtonFullName";
            this.radioButtonFullName.Size = new System.Drawing.Size(75, 17);
            this.radioButtonFullName.TabIndex = 5;
            this.radioButtonFullName.TabStop = true;
            this.radioButtonFullName.Text = "Full Name:";
            this.ImportToolTip.SetToolTip(this.radioButtonFullName, "The recipient’s full name.");
            this.radioButtonFullName.UseVisualStyleBackColor = true;
            this.radioButtonFullName.CheckedChanged += new System.EventHandler(this.radioButtonFullName_CheckedChanged);
            // 
            // comboBoxFullName
            // 
            this.comboBoxFullName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFullName.FormattingEnabled = true;
            this.comboBoxFullName.Location = new System.Drawing.Point(140, 21);
            this.comboBoxFullName.Name = "comboBoxFullName";
            this.comboBoxFullName.Size = new System.Drawing.Size(194, 21);
            this.comboBoxFullName.TabIndex = 69;
            // 
            // radioButtonFirstName
            // 
            this.radioButtonFirstName.AutoSize = true;
            this.radioButtonFirstName.ForeColor = System.Drawing.Color.Black;
            this.radioButtonFirstName.Location = new System.Drawing.Point(8, 49);
            this.radioButtonFirstName.Name = "radioButtonFirstName";
            this.radioButtonFirstName.Size = new System.Drawing.Size(78, 17);
            this.radioButtonFirstName.TabIndex = 70;
            this.radioButtonFirstName.Text = "First Name:";
            this.ImportToolTip.SetToolTip(this.radioButtonFirstName, "The recipient’s first name.");
            this.radioButtonFirstName.UseVisualStyleBackColor = true;
            // 
            // pictureBoxDivider
            // 
            this.pictureBoxDivider.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDivider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDivider.Location = new System.Drawing.Point(25, 106);
            this.pictureBoxDivider.Name = "pictureBoxDivider";
            this.pictureBoxDivider.Size = new System.Drawing.Size(309, 1);
            this.pictureBoxDivider.TabIndex = 41;
            this.pictureBoxDivider.TabStop = false;
            // 
            // comboBoxPhone
            // 
            this.comboBoxPhone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhone.FormattingEnabled = true;
            this.comboBoxPhone.Location = new System.Drawing.Point(140, 360);
            this.comboBoxPhone.Name = "comboBoxPhone";
            this.comboBoxPhone.Size = new System.Drawing.Size(193, 21);
            this.comboBoxPhone.TabIndex = 94;
            // 
            // comboBoxEmail
            // 
            this.comboBoxEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEmail.FormattingEnabled = true;
            this.comboBoxEmail.Location = new System.Drawing.Point(140, 333);
            this.comboBoxEmail.Name = "comboBoxEmail";
            this.comboBoxEmail.Size = new System.Drawing.Size(193, 21);
            this.comboBoxEmail.TabIndex = 92;
            // 
            // comboBoxCountry
            // 
            this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountry.FormattingEnabled = true;
            this.comboBoxCountry.Location = new System.Drawing.Point(140, 306);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(193, 21);
            this.comboBoxCountry.TabIndex = 90;
            // 
            // comboBoxZIP
            // 
            this.comboBoxZIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZIP.FormattingEnabled = true;
            this.comboBoxZIP.Location = new System.Drawing.Point(140, 279);
            this.comboBoxZIP.Name = "comboBoxZIP";
            this.comboBoxZIP.Size = new System.Drawing.Size(193, 21);
            this.comboBoxZIP.TabIndex = 88;
            // 
            // comboBoxState
            // 
            this.comboBoxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxState.FormattingEnabled = true;
            this.comboBoxState.Location = new System.Drawing.Point(140, 252);
            this.comboBoxState.Name = "comboBoxState";
            this.comboBoxState.Size = new System.Drawing.Size(193, 21);
            this.comboBoxState.TabIndex = 86;
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new System.Drawing.Point(140, 225);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new System.Drawing.Size(193, 21);
            this.comboBoxCity.TabIndex = 84;
            // 
            // comboBoxAddress2
            // 
            this.comboBoxAddress2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddress2.FormattingEnabled = true;
            this.comboBoxAddress2.Location = new System.Drawing.Point(140, 170);
            this.comboBoxAddress2.Name = "comboBoxAddress2";
            this.comboBoxAddress2.Size = new System.Drawing.Size(193, 21);
            this.comboBoxAddress2.TabIndex = 79;
            // 
            // comboBoxAddress1
            // 
            this.comboBoxAddress1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddress1.FormattingEnabled = true;
            this.comboBoxAddress1.Location = new System.Drawing.Point(140, 143);
            this.comboBoxAddress1.Name = "comboBoxAddress1";
            this.comboBoxAddress1.Size = new System.Drawing.Size(193, 21);
            this.comboBoxAddress1.TabIndex = 77;
            // 
            // comboBoxCompany
            // 
            this.comboBoxCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompany.FormattingEnabled = true;
            this.comboBoxCompany.Location = new System.Drawing.Point(140, 116);
            this.comboBoxCompany.Name = "comboBoxCompany";
            this.comboBoxCompany.Size = new System.Drawing.Size(193, 21);
            this.comboBoxCompany.TabIndex = 75;
            // 
            // comboBoxLastName
            // 
            this.comboBoxLastName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLastName.FormattingEnabled = true;
            this.comboBoxLastName.Location = new System.Drawing.Point(140, 75);
            this.comboBoxLastName.Name = "comboBoxLastName";
            this.comboBoxLastName.Size = new System.Drawing.Size(194, 21);
            this.comboBoxLastName.TabIndex = 73;
            // 
            // comboBoxFirstName
            // 
            this.comboBoxFirstName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFirstName.FormattingEnabled = true;
            this.comboBoxFirstName.Location = new System.Drawing.Point(140, 48);
            this.comboBoxFirstName.Name = "comboBoxFirstName";
            this.comboBoxFirstName.Size = new System.Drawing.Size(194, 21);
            this.comboBoxFirstName.TabIndex = 71;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(25, 363);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 13);
            this.label19.TabIndex = 93;
            this.label19.Text = "Phone:";
            this.ImportToolTip.SetToolTip(this.label19, "The customer’s phone number.");
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(25, 336);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 13);
            this.label18.TabIndex = 91;
            this.label18.Text = "Email:";
            this.ImportToolTip.SetToolTip(this.label18, "The customer’s email address.");
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(25, 309);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(46, 13);
            this.label17.TabIndex = 89;
            this.label17.Text = "Country:";
            this.ImportToolTip.SetToolTip(this.label17, "The recipient’s country.");
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(25, 282);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(89, 13);
            this.label16.TabIndex = 87;
            this.label16.Text = "ZIP/Postal Code:";
            this.ImportToolTip.SetToolTip(this.label16, "The recipient’s ZIP or postal code.");
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(25, 255);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 13);
            this.label15.TabIndex = 85;
            this.label15.Text = "State:";
            this.ImportToolTip.SetToolTip(this.label15, "The recipient’s state.");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(25, 228);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 13);
            this.label14.TabIndex = 82;
            this.label14.Text = "City:";
            this.ImportToolTip.SetToolTip(this.label14, "The recipient’s city.");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(25, 173);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(57, 13);
            this.label13.TabIndex = 78;
            this.label13.Text = "Address 2:";
            this.ImportToolTip.SetToolTip(this.label13, "The second line of the recipient’s address.");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(25, 146);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 76;
            this.label12.Text = "Address 1:";
            this.ImportToolTip.SetToolTip(this.label12, "The first line of the recipient’s address.");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(25, 119);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 13);
            this.label11.TabIndex = 74;
            this.label11.Text = "Company:";
            this.ImportToolTip.SetToolTip(this.label11, "The recipient’s company name.");
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(25, 78);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 13);
            this.label10.TabIndex = 72;
            this.label10.Text = "Last Name:";
            this.ImportToolTip.SetToolTip(this.label10, "The recipient’s last name.");
            // 
            // tabPageBilling
            // 
            this.tabPageBilling.Controls.Add(this.button4);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerName);
            this.tabPageBilling.Controls.Add(this.comboBoxPaymentMethod);
            this.tabPageBilling.Controls.Add(this.label58);
            this.tabPageBilling.Controls.Add(this.comboBoxTaxAmount);
            this.tabPageBilling.Controls.Add(this.label57);
            this.tabPageBilling.Controls.Add(this.comboBoxShippingAmntPaid);
            this.tabPageBilling.Controls.Add(this.label56);
            this.tabPageBilling.Controls.Add(this.comboBoxTotalAmntPaid);
            this.tabPageBilling.Controls.Add(this.label55);
            this.tabPageBilling.Controls.Add(this.comboBoxPaymentDate);
            this.tabPageBilling.Controls.Add(this.label54);
            this.tabPageBilling.Controls.Add(this.comboBoxBillingToCountry);
            this.tabPageBilling.Controls.Add(this.label53);
            this.tabPageBilling.Controls.Add(this.comboBoxBillingToZip);
            this.tabPageBilling.Controls.Add(this.label52);
            this.tabPageBilling.Controls.Add(this.comboBoxBillingAccountNum);
            this.tabPageBilling.Controls.Add(this.label51);
            this.tabPageBilling.Controls.Add(this.comboBoxBillingParty);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerCountry);
            this.tabPageBilling.Controls.Add(this.label49);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerAddress3);
            this.tabPageBilling.Controls.Add(this.BillingAddress3);
            this.tabPageBilling.Controls.Add(this.radioButtonBillingFName);
            this.tabPageBilling.Controls.Add(this.radioButtonBillingFullNme);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerFullName);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerZip);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerState);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerCity);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerAddress2);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerAddress1);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerCompany);
            this.tabPageBilling.Controls.Add(this.comboBoxBuyerLastName);
            this.tabPageBilling.Controls.Add(this.label21);
            this.tabPageBilling.Controls.Add(this.label22);
            this.tabPageBilling.Controls.Add(this.label23);
            this.tabPageBilling.Controls.Add(this.BillingAddress2);
            this.tabPageBilling.Controls.Add(this.BillingAddress1);
            this.tabPageBilling.Controls.Add(this.BillingCompany);
            this.tabPageBilling.Controls.Add(this.label27);
            this.tabPageBilling.Location = new System.Drawing.Point(4, 22);
            this.tabPageBilling.Name = "tabPageBilling";
            this.tabPageBilling.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBilling.Size = new System.Drawing.Size(407, 564);
            this.tabPageBilling.TabIndex = 2;
            this.tabPageBilling.Text = "Billing";
            this.tabPageBilling.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(26, 434);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 131;
            this.button4.Text = "Billing Party";
            this.ImportToolTip.SetToolTip(this.button4, "The party that is to be billed for the shipping. Note that not all carriers suppo" +
        "rt this option.");
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.BillingParty_btnClick);
            // 
            // comboBoxBuyerName
            // 
            this.comboBoxBuyerName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerName.FormattingEnabled = true;
            this.comboBoxBuyerName.Location = new System.Drawing.Point(140, 168);
            this.comboBoxBuyerName.Name = "comboBoxBuyerName";
            this.comboBoxBuyerName.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerName.TabIndex = 112;
            // 
            // comboBoxPaymentMethod
            // 
            this.comboBoxPaymentMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPaymentMethod.FormattingEnabled = true;
            this.comboBoxPaymentMethod.Location = new System.Drawing.Point(140, 114);
            this.comboBoxPaymentMethod.Name = "comboBoxPaymentMethod";
            this.comboBoxPaymentMethod.Size = new System.Drawing.Size(194, 21);
            this.comboBoxPaymentMethod.TabIndex = 108;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(25, 117);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(90, 13);
            this.label58.TabIndex = 107;
            this.label58.Text = "Payment Method:";
            this.ImportToolTip.SetToolTip(this.label58, "The method of payment.");
            // 
            // comboBoxTaxAmount
            // 
            this.comboBoxTaxAmount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTaxAmount.FormattingEnabled = true;
            this.comboBoxTaxAmount.Location = new System.Drawing.Point(140, 87);
            this.comboBoxTaxAmount.Name = "comboBoxTaxAmount";
            this.comboBoxTaxAmount.Size = new System.Drawing.Size(194, 21);
            this.comboBoxTaxAmount.TabIndex = 106;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(25, 90);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(67, 13);
            this.label57.TabIndex = 105;
            this.label57.Text = "Tax Amount:";
            this.ImportToolTip.SetToolTip(this.label57, "The total tax amount for the order.");
            // 
            // comboBoxShippingAmntPaid
            // 
            this.comboBoxShippingAmntPaid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShippingAmntPaid.FormattingEnabled = true;
            this.comboBoxShippingAmntPaid.Location = new System.Drawing.Point(140, 60);
            this.comboBoxShippingAmntPaid.Name = "comboBoxShippingAmntPaid";
            this.comboBoxShippingAmntPaid.Size = new System.Drawing.Size(194, 21);
            this.comboBoxShippingAmntPaid.TabIndex = 104;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(25, 63);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(114, 13);
            this.label56.TabIndex = 103;
            this.label56.Text = "Shipping Amount Paid:";
            this.ImportToolTip.SetToolTip(this.label56, "Shipping amount paid by the customer, if any.");
            // 
            // comboBoxTotalAmntPaid
            // 
            this.comboBoxTotalAmntPaid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTotalAmntPaid.FormattingEnabled = true;
            this.comboBoxTotalAmntPaid.Location = new System.Drawing.Point(140, 33);
            this.comboBoxTotalAmntPaid.Name = "comboBoxTotalAmntPaid";
            this.comboBoxTotalAmntPaid.Size = new System.Drawing.Size(194, 21);
            this.comboBoxTotalAmntPaid.TabIndex = 102;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(25, 36);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(97, 13);
            this.label55.TabIndex = 101;
            this.label55.Text = "Total Amount Paid:";
            this.ImportToolTip.SetToolTip(this.label55, "The total amount paid for the order.");
            // 
            // comboBoxPaymentDate
            // 
            this.comboBoxPaymentDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPaymentDate.FormattingEnabled = true;
            this.comboBoxPaymentDate.Location = new System.Drawing.Point(140, 6);
            this.comboBoxPaymentDate.Name = "comboBoxPaymentDate";
            this.comboBoxPaymentDate.Size = new System.Drawing.Size(194, 21);
            this.comboBoxPaymentDate.TabIndex = 100;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(25, 9);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(77, 13);
            this.label54.TabIndex = 99;
            this.label54.Text = "Payment Date:";
            this.ImportToolTip.SetToolTip(this.label54, "The date the order was paid for.");
            // 
            // comboBoxBillingToCountry
            // 
            this.comboBoxBillingToCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBillingToCountry.FormattingEnabled = true;
            this.comboBoxBillingToCountry.Location = new System.Drawing.Point(140, 517);
            this.comboBoxBillingToCountry.Name = "comboBoxBillingToCountry";
            this.comboBoxBillingToCountry.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBillingToCountry.TabIndex = 138;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(25, 520);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(76, 13);
            this.label53.TabIndex = 137;
            this.label53.Text = "Billing Country:";
            this.ImportToolTip.SetToolTip(this.label53, "The country of the billing party.");
            // 
            // comboBoxBillingToZip
            // 
            this.comboBoxBillingToZip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBillingToZip.FormattingEnabled = true;
            this.comboBoxBillingToZip.Location = new System.Drawing.Point(140, 490);
            this.comboBoxBillingToZip.Name = "comboBoxBillingToZip";
            this.comboBoxBillingToZip.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBillingToZip.TabIndex = 136;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(25, 493);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(55, 13);
            this.label52.TabIndex = 135;
            this.label52.Text = "Billing Zip:";
            this.ImportToolTip.SetToolTip(this.label52, "The ZIP or Postal Code of the billing party.");
            // 
            // comboBoxBillingAccountNum
            // 
            this.comboBoxBillingAccountNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBillingAccountNum.FormattingEnabled = true;
            this.comboBoxBillingAccountNum.Location = new System.Drawing.Point(140, 463);
            this.comboBoxBillingAccountNum.Name = "comboBoxBillingAccountNum";
            this.comboBoxBillingAccountNum.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBillingAccountNum.TabIndex = 134;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(25, 466);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(90, 13);
            this.label51.TabIndex = 133;
            this.label51.Text = "Billing Account #:";
            this.ImportToolTip.SetToolTip(this.label51, "The billing account # for the billing party.");
            // 
            // comboBoxBillingParty
            // 
            this.comboBoxBillingParty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBillingParty.FormattingEnabled = true;
            this.comboBoxBillingParty.Location = new System.Drawing.Point(140, 436);
            this.comboBoxBillingParty.Name = "comboBoxBillingParty";
            this.comboBoxBillingParty.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBillingParty.TabIndex = 132;
            // 
            // comboBoxBuyerCountry
            // 
            this.comboBoxBuyerCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerCountry.FormattingEnabled = true;
            this.comboBoxBuyerCountry.Location = new System.Drawing.Point(140, 409);
            this.comboBoxBuyerCountry.Name = "comboBoxBuyerCountry";
            this.comboBoxBuyerCountry.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerCountry.TabIndex = 130;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(25, 412);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(46, 13);
            this.label49.TabIndex = 129;
            this.label49.Text = "Country:";
            this.ImportToolTip.SetToolTip(this.label49, "The buyer’s country.");
            // 
            // comboBoxBuyerAddress3
            // 
            this.comboBoxBuyerAddress3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerAddress3.FormattingEnabled = true;
            this.comboBoxBuyerAddress3.Location = new System.Drawing.Point(140, 303);
            this.comboBoxBuyerAddress3.Name = "comboBoxBuyerAddress3";
            this.comboBoxBuyerAddress3.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerAddress3.TabIndex = 122;
            // 
            // BillingAddress3
            // 
            this.BillingAddress3.AutoSize = true;
            this.BillingAddress3.Location = new System.Drawing.Point(25, 306);
            this.BillingAddress3.Name = "BillingAddress3";
            this.BillingAddress3.Size = new System.Drawing.Size(57, 13);
            this.BillingAddress3.TabIndex = 121;
            this.BillingAddress3.Text = "Address 3:";
            this.ImportToolTip.SetToolTip(this.BillingAddress3, "The third line of the billing address.");
            // 
            // radioButtonBillingFName
            // 
            this.radioButtonBillingFName.AutoSize = true;
            this.radioButtonBillingFName.Location = new System.Drawing.Point(8, 169);
            this.radioButtonBillingFName.Name = "radioButtonBillingFName";
            this.radioButtonBillingFName.Size = new System.Drawing.Size(78, 17);
            this.radioButtonBillingFName.TabIndex = 111;
            this.radioButtonBillingFName.Text = "First Name:";
            this.ImportToolTip.SetToolTip(this.radioButtonBillingFName, "The buyer’s first name.");
            // 
            // radioButtonBillingFullNme
            // 
            this.radioButtonBillingFullNme.AutoSize = true;
            this.radioButtonBillingFullNme.Checked = true;
            this.radioButtonBillingFullNme.Location = new System.Drawing.Point(8, 142);
            this.radioButtonBillingFullNme.Name = "radioButtonBillingFullNme";
            this.radioButtonBillingFullNme.Size = new System.Drawing.Size(75, 17);
            this.radioButtonBillingFullNme.TabIndex = 109;
            this.radioButtonBillingFullNme.TabStop = true;
            this.radioButtonBillingFullNme.Text = "Full Name:";
            this.ImportToolTip.SetToolTip(this.radioButtonBillingFullNme, "The buyer’s full name.");
            this.radioButtonBillingFullNme.UseVisualStyleBackColor = true;
            this.radioButtonBillingFullNme.CheckedChanged += new System.EventHandler(this.radioButtonFullNameBilling_CheckedChanged);
            // 
            // comboBoxBuyerFullName
            // 
            this.comboBoxBuyerFullName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerFullName.FormattingEnabled = true;
            this.comboBoxBuyerFullName.Location = new System.Drawing.Point(140, 141);
            this.comboBoxBuyerFullName.Name = "comboBoxBuyerFullName";
            this.comboBoxBuyerFullName.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerFullName.TabIndex = 110;
            // 
            // comboBoxBuyerZip
            // 
            this.comboBoxBuyerZip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerZip.FormattingEnabled = true;
            this.comboBoxBuyerZip.Location = new System.Drawing.Point(140, 382);
            this.comboBoxBuyerZip.Name = "comboBoxBuyerZip";
            this.comboBoxBuyerZip.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerZip.TabIndex = 128;
            // 
            // comboBoxBuyerState
            // 
            this.comboBoxBuyerState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerState.FormattingEnabled = true;
            this.comboBoxBuyerState.Location = new System.Drawing.Point(140, 355);
            this.comboBoxBuyerState.Name = "comboBoxBuyerState";
            this.comboBoxBuyerState.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerState.TabIndex = 126;
            // 
            // comboBoxBuyerCity
            // 
            this.comboBoxBuyerCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerCity.FormattingEnabled = true;
            this.comboBoxBuyerCity.Location = new System.Drawing.Point(140, 328);
            this.comboBoxBuyerCity.Name = "comboBoxBuyerCity";
            this.comboBoxBuyerCity.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerCity.TabIndex = 124;
            // 
            // comboBoxBuyerAddress2
            // 
            this.comboBoxBuyerAddress2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerAddress2.FormattingEnabled = true;
            this.comboBoxBuyerAddress2.Location = new System.Drawing.Point(140, 276);
            this.comboBoxBuyerAddress2.Name = "comboBoxBuyerAddress2";
            this.comboBoxBuyerAddress2.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerAddress2.TabIndex = 120;
            // 
            // comboBoxBuyerAddress1
            // 
            this.comboBoxBuyerAddress1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerAddress1.FormattingEnabled = true;
            this.comboBoxBuyerAddress1.Location = new System.Drawing.Point(140, 249);
            this.comboBoxBuyerAddress1.Name = "comboBoxBuyerAddress1";
            this.comboBoxBuyerAddress1.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerAddress1.TabIndex = 118;
            // 
            // comboBoxBuyerCompany
            // 
            this.comboBoxBuyerCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerCompany.FormattingEnabled = true;
            this.comboBoxBuyerCompany.Location = new System.Drawing.Point(140, 222);
            this.comboBoxBuyerCompany.Name = "comboBoxBuyerCompany";
            this.comboBoxBuyerCompany.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerCompany.TabIndex = 116;
            // 
            // comboBoxBuyerLastName
            // 
            this.comboBoxBuyerLastName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuyerLastName.FormattingEnabled = true;
            this.comboBoxBuyerLastName.Location = new System.Drawing.Point(140, 195);
            this.comboBoxBuyerLastName.Name = "comboBoxBuyerLastName";
            this.comboBoxBuyerLastName.Size = new System.Drawing.Size(194, 21);
            this.comboBoxBuyerLastName.TabIndex = 114;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(25, 385);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(89, 13);
            this.label21.TabIndex = 127;
            this.label21.Text = "ZIP/Postal Code:";
            this.ImportToolTip.SetToolTip(this.label21, "The buyer’s ZIP or postal code.");
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(25, 358);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(35, 13);
            this.label22.TabIndex = 125;
            this.label22.Text = "State:";
            this.ImportToolTip.SetToolTip(this.label22, "The buyer’s state.");
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(25, 331);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(27, 13);
            this.label23.TabIndex = 123;
            this.label23.Text = "City:";
            this.ImportToolTip.SetToolTip(this.label23, "The buyer’s city.");
            // 
            // BillingAddress2
            // 
            this.BillingAddress2.AutoSize = true;
            this.BillingAddress2.Location = new System.Drawing.Point(25, 279);
            this.BillingAddress2.Name = "BillingAddress2";
            this.BillingAddress2.Size = new System.Drawing.Size(57, 13);
            this.BillingAddress2.TabIndex = 119;
            this.BillingAddress2.Text = "Address 2:";
            this.ImportToolTip.SetToolTip(this.BillingAddress2, "The second line of the billing address.");
            // 
            // BillingAddress1
            // 
            this.BillingAddress1.AutoSize = true;
            this.BillingAddress1.Location = new System.Drawing.Point(25, 252);
            this.BillingAddress1.Name = "BillingAddress1";
            this.BillingAddress1.Size = new System.Drawing.Size(57, 13);
            this.BillingAddress1.TabIndex = 117;
            this.BillingAddress1.Text = "Address 1:";
            this.ImportToolTip.SetToolTip(this.BillingAddress1, "The first line of the billing address");
            // 
            // BillingCompany
            // 
            this.BillingCompany.AutoSize = true;
            this.BillingCompany.Location = new System.Drawing.Point(25, 225);
            this.BillingCompany.Name = "BillingCompany";
            this.BillingCompany.Size = new System.Drawing.Size(54, 13);
            this.BillingCompany.TabIndex = 115;
            this.BillingCompany.Text = "Company:";
            this.ImportToolTip.SetToolTip(this.BillingCompany, "The buyer’s company name.");
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(25, 198);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(61, 13);
            this.label27.TabIndex = 113;
            this.label27.Text = "Last Name:";
            this.ImportToolTip.SetToolTip(this.label27, "The buyer’s last name.");
            // 
            // comboBoxHeight
            // 
            this.comboBoxHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHeight.FormattingEnabled = true;
            this.comboBoxHeight.Location = new System.Drawing.Point(826, 239);
            this.comboBoxHeight.Name = "comboBoxHeight";
            this.comboBoxHeight.Size = new System.Drawing.Size(194, 21);
            this.comboBoxHeight.TabIndex = 22;
            // 
            // buttonAutoMatch
            // 
            this.buttonAutoMatch.Location = new System.Drawing.Point(298, 15);
            this.buttonAutoMatch.Name = "buttonAutoMatch";
            this.buttonAutoMatch.Size = new System.Drawing.Size(75, 23);
            this.buttonAutoMatch.TabIndex = 2;
            this.buttonAutoMatch.Text = "Auto Match";
            this.buttonAutoMatch.UseVisualStyleBackColor = true;
            this.buttonAutoMatch.Click += new System.EventHandler(this.buttonAutoMatch_Click);
            // 
            // comboBoxDbTables
            // 
            this.comboBoxDbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDbTables.FormattingEnabled = true;
            this.comboBoxDbTables.Location = new System.Drawing.Point(0, 16);
            this.comboBoxDbTables.Name = "comboBoxDbTables";
            this.comboBoxDbTables.Size = new System.Drawing.Size(292, 21);
            this.comboBoxDbTables.TabIndex = 1;
            this.comboBoxDbTables.SelectedIndexChanged += new System.EventHandler(this.comboBoxDbTables_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Source";
            // 
            // linkLabelAdvancedEditor
            // 
            this.linkLabelAdvancedEditor.AutoSize = true;
            this.linkLabelAdvancedEditor.LinkArea = new System.Windows.Forms.LinkArea(42, 15);
            this.linkLabelAdvancedEditor.Location = new System.Drawing.Point(4, 638);
            this.linkLabelAdvancedEditor.Name = "linkLabelAdvancedEditor";
            this.linkLabelAdvancedEditor.Size = new System.Drawing.Size(307, 17);
            this.linkLabelAdvancedEditor.TabIndex = 4;
            this.linkLabelAdvancedEditor.TabStop = true;
            this.linkLabelAdvancedEditor.Text = "To write a custom database query, use the Advanced Editor.";
            this.linkLabelAdvancedEditor.UseCompatibleTextRendering = true;
            this.linkLabelAdvancedEditor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdvancedEditor_LinkClicked);
            // 
            // MapFieldsSS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 746);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MapFieldsSS";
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
            this.tabPageBilling.ResumeLayout(false);
            this.tabPageBilling.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
