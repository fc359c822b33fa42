/*
 * Lets the user pick a database table and map its columns to postback fields on a Package tab and
 * a Recipient tab, then stores that mapping in a profile's ODBC provider. The constructor builds
 * the controls and calls PopulateControlData, which loads table names through DataSourceInfo,
 * links each tab to its field-id-to-ComboBox map in tabGroupDetails, fills every mapping list with
 * the table's columns and selects the saved columns. Choosing another table refills all mapping
 * lists. IsValid checks the selections, and SaveToProfile writes the table, the rebuilt field map
 * and both code maps into the profile it is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DbApi.DataProviders;
using DbApi.DataProviders.Odbc;
using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
	/// <summary>
	/// Wizard pane for postback field mapping; it reads and writes odbcProvider's Postback settings
	/// directly while the pane is open, not only on save.
	/// </summary>
	public class PostbackDataPane : WizardPane
	{
		/// <summary>
		/// Chosen by GetDataSourceInfo from the import or postback data source according to
		/// Operation; it supplies both the table list and each table's columns.
		/// </summary>
		private DataSourceInfo dataSourceInfo;
		private OdbcProvider odbcProvider;

		/// <summary>
		/// Keyed by tab page Name. Each entry holds the table whose columns were last loaded and
		/// the OdbcFieldId-to-ComboBox map for the controls on that tab.
		/// </summary>
		private Dictionary<string, TabGroupDetail> tabGroupDetails = new Dictionary<string, TabGroupDetail>();

		private IContainer components;

		private TextBox textBox1;

		private ComboBox comboBoxDbTables;

		private Label label1;

		private TabControl tabControlMapping;

		private TabPage tabPagePackage;

		private TabPage tabPageRecipient;

		private ComboBox comboBoxOrderId;

		private Label label3;

		private Label label8;

		private Label label7;

		private Label label6;

		private Label label5;

		private ComboBox comboBoxInsuredValue;

		private ComboBox comboBoxCostCode;

		private ComboBox comboBoxPostageAmount;

		private ComboBox comboBoxTransactionId;

		private ComboBox comboBoxPrintDate;

		private ComboBox comboBoxMailDate;

		private ComboBox comboBoxTrackingNumber;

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

		private ComboBox comboBoxFullName;

		private Label label20;

		private Label label4;

		private ComboBox comboBoxWeight;

		private ComboBox comboBoxStatus;

		private ComboBox comboBoxInsuranceFee;

		private Button buttonOrderId;

		private Button buttonWeight;

		private Button buttonPrintDate;

		private Button buttonMailDate;

		private Button buttonMailClass;

		private Button buttonMailPiece;

		private ComboBox comboBoxFirstName;

		private RadioButton radioButtonFirstName;

		private RadioButton radioButtonFullName;

		private PictureBox pictureBox1;

		/// <summary>
		/// Vertical shift applied once when the views note is hidden; GetDataSourceInfo sets it to
		/// 0 afterwards so a later call moves nothing further.
		/// </summary>
		private int topOffset = 20;

		private TextBox textBoxNote1;

		private Label label9;

		private ComboBox comboBoxPrintedMessage;

		/// <summary>
		/// InitializeComponent must run first because PopulateControlData reads and fills the
		/// controls it creates.
		/// </summary>
		public PostbackDataPane(WizardPaneId paneId, Profile profile, WizardOperation operation)
			: base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Postback_Data)
		{
			InitializeComponent();
			this.odbcProvider = profile.Provider as OdbcProvider;
			this.PopulateControlData();
		}

		/// <summary>
		/// Order matters: the table list must exist before ShowProfileData can select the saved
		/// table, and SetupTabGroupDetails must have built the field maps before columns can be
		/// loaded into them.
		/// </summary>
		public override void PopulateControlData()
		{
			this.GetDataSourceInfo();
			this.SetupTabGroupDetails();
			this.ShowProfileData();
			// Checking the first-name radio unchecks the full-name radio, which raises
			// radioButtonFullName_CheckedChanged and so also sets UseFullName.
			if (this.odbcProvider.Postback.UseFullName)
			{
				this.radioButtonFullName.Checked = true;
			}
			else
			{
				this.radioButtonFirstName.Checked = true;
			}
			// Needed when full name stays checked, because it is already checked by default and no
			// CheckedChanged event fires. It also clears the disabled side's restored selection.
			this.ToggleFullnameControls(this.radioButtonFullName.Checked);
		}

		private void ShowProfileData()
		{
			// FindStringExact gives -1 when the saved table is not listed, leaving no table
			// selected. A new index raises SelectedIndexChanged, which loads the columns; the
			// explicit load below then returns early because the table name already matches.
			this.comboBoxDbTables.SelectedIndex = this.comboBoxDbTables.FindStringExact(this.odbcProvider.Postback.DataSource.TableName);
			this.LoadComboBoxesData();
			foreach (TabGroupDetail value in tabGroupDetails.Values)
			{
				// Each saved field id is looked up on both tabs; a saved column that is no longer
				// in the list gets index -1.
				foreach (OdbcFieldId key in odbcProvider.Postback.FieldMap.Keys)
				{
					ComboBox value2 = null;
					if (value.ComboBoxNames.TryGetValue(key, out value2))
					{
						value2.SelectedIndex = value2.FindStringExact(odbcProvider.Postback.FieldMap[key]);
					}
				}
			}
		}

		public override NavigationButtons GetNavButtons(WizardOperation operation)
		{
			// The new-profile postback step moves on with Back and Next; every other operation
			// edits in place and offers Save.
			NavigationButtons result = default(NavigationButtons);
			if (operation == WizardOperation.OdbcNewProfile_PostbackDataSource)
			{
				result.Back = true;
				result.Next = true;
				result.Cancel = true;
				result.Help = true;
				result.Done = false;
				result.Save = false;
			}
			else
			{
				result.Save = true;
				result.Cancel = true;
				result.Help = true;
				result.Back = false;
				result.Next = false;
				result.Done = false;
			}
			return result;
		}

		public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
		{
			// Only the new-profile flow continues to another pane; all other operations end here
			// with NOFORM.
			nextOperation = WizardOperation.OdbcNewProfile_PostbackDataSource;
			if (Operation == WizardOperation.OdbcNewProfile_PostbackDataSource)
			{
				return WizardPaneId.ReturnAddressHiddenPostage;
			}
			return WizardPaneId.NOFORM;
		}

		public override bool IsValid()
		{
			base.HideWarning();
			if (this.comboBoxDbTables.SelectedIndex < 0)
			{
				base.ShowWarning("Please select a Database Table.");
				return false;
			}
			// Prevent the same mapping column being used in two or more tabs
			Dictionary<int, bool> hash = new Dictionary<int, bool>();
			foreach (TabGroupDetail value in tabGroupDetails.Values)
			{
				foreach (OdbcFieldId key in value.ComboBoxNames.Keys)
				{
					ComboBox comboBox = value.ComboBoxNames[key];
					// Index 0 is the hint entry and -1 is no selection, so only real columns are
					// counted.
					if (comboBox.SelectedIndex > 0)
					{
						bool mapped;
						if (hash.TryGetValue(comboBox.SelectedIndex, out mapped))
						{
							ShowWarning(string.Format("[{0}] is mapped multiple times.  A table column may be mapped only once.", comboBox.Text));
							return false;
						}
						hash.Add(comboBox.SelectedIndex, true);
					}
				}
			}
			// Require that there be at least one mapping and
			// that it is to the Order ID
			if (hash.Count == 0)
			{
				base.ShowWarning("Please map at least one of the table fields, especially the Order ID.");
				return false;
			}
			// Catches both no selection (-1) and the "<Required>" hint (0).
			if (this.comboBoxOrderId.SelectedIndex <= 0)
			{
				base.ShowWarning("Please map the Order ID to a field in the database table.");
				return false;
			}
			// The code maps are checked on odbcProvider, not on TargetProfile.
			if (this.comboBoxMailPiece.SelectedIndex > 0 && this.odbcProvider.Postback.MailpieceCodes.Count == 0)
			{
				base.ShowWarning("Please create mapping codes for the Mailpiece by clicking on the Mailpiece button.");
				return false;
			}
			if (this.comboBoxMailClass.SelectedIndex > 0 && this.odbcProvider.Postback.MailClassCodes.Count == 0)
			{
				base.ShowWarning("Please create mapping codes for the Service by clicking on the Service Code button.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Shown modally; the click handlers ignore the result.
		/// </summary>
		private DialogResult LaunchPopup(Form form)
		{
			return form.ShowDialog();
		}

		private void buttonOrderId_Click(object sender, EventArgs e)
		{
			LaunchPopup(new OrderIdOptions(WizardPaneId.OdbcOrderIdOptions, this.TargetProfile, this.Operation));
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
			LaunchPopup(new DateTimeFormat(WizardPaneId.OdbcMailDateFormat, this.TargetProfile, this.Operation));
		}

		private void buttonPrintDate_Click(object sender, EventArgs e)
		{
			LaunchPopup(new DateTimeFormat(WizardPaneId.OdbcPrintDateFormat, this.TargetProfile, this.Operation));
		}

		private void buttonWeight_Click(object sender, EventArgs e)
		{
			// The weight unit field is passed by ref, so the launcher can replace odbcProvider's
			// value in place.
			DefineWeightUnit.LaunchWeightUnitForm(ref odbcProvider.WeightUnit, WizardPaneId.OdbcWeightUnit, TargetProfile, Operation);
		}

		/// <summary>
		/// Also fires when ShowProfileData selects the saved table from code.
		/// </summary>
		private void comboBoxDbTables_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadComboBoxesData();
		}

		private void radioButtonFullName_CheckedChanged(object sender, EventArgs e)
		{
			odbcProvider.Postback.UseFullName = radioButtonFullName.Checked;
			ToggleFullnameControls(radioButtonFullName.Checked);
		}

		/// <summary>
		/// Here profile is the destination and TargetProfile's provider the source, despite the
		/// local names. The data source is taken from the source's Clone, and its table name is
		/// then replaced with the current selection.
		/// </summary>
		public override void SaveToProfile(Profile profile)
		{
			OdbcProvider odbcSourceProvider = profile.Provider as OdbcProvider;
			OdbcProvider odbcTargetProvider = TargetProfile.Provider as OdbcProvider;
			odbcSourceProvider.Postback.DataSource = (OdbcDataSource)odbcTargetProvider.Postback.DataSource.Clone();
			odbcSourceProvider.Postback.DataSource.TableName = comboBoxDbTables.Text.Trim();
			// Clear the FieldMap and account for two things
			//    1. Not populated Comboboxes ( i.e. can't select)
			//    2. The meta mapping <none> has been selected
			odbcSourceProvider.Postback.UseFullName = radioButtonFullName.Checked;
			odbcSourceProvider.Postback.FieldMap.Clear();
			foreach (TabGroupDetail value in tabGroupDetails.Values)
			{
				foreach (OdbcFieldId key in value.ComboBoxNames.Keys)
				{
					ComboBox comboBox = value.ComboBoxNames[key];
					// Disabled name lists were set to -1 by ToggleFullnameControls, so they drop
					// out here along with hint selections; each stored value is the column text.
					if (comboBox.SelectedIndex > 0)
					{
						odbcSourceProvider.Postback.FieldMap.Add(key, comboBox.Text);
					}
				}
			}
			// The code maps are rebuilt entry by entry into new StringMap instances before being
			// assigned to the destination.
			StringMap dict1 = new StringMap();
			foreach (string dict in odbcTargetProvider.Postback.MailpieceCodes.Keys)
			{
				dict1.Add(dict, odbcTargetProvider.Postback.MailpieceCodes[dict]);
			}
			odbcSourceProvider.Postback.MailpieceCodes.Clear();
			odbcSourceProvider.Postback.MailpieceCodes = dict1;
			StringMap dict2 = new StringMap();
			foreach (string dict in odbcTargetProvider.Postback.MailClassCodes.Keys)
			{
				dict2.Add(dict, odbcTargetProvider.Postback.MailClassCodes[dict]);
			}
			odbcSourceProvider.Postback.MailClassCodes.Clear();
			odbcSourceProvider.Postback.MailClassCodes = dict2;
		}

		private void GetDataSourceInfo()
		{
			switch (Operation)
			{
			case WizardOperation.OdbcNewProfile:
			case WizardOperation.OdbcEditProfile_DataOriginMapping:
				dataSourceInfo = new DataSourceInfo(TargetProfile, odbcProvider.Import.DataSource);
				// GetTableNames' result decides whether the note about omitted views is shown; if
				// it is false, the table label, list and tab control move up by topOffset (20 at
				// first) to fill the gap.
				if (dataSourceInfo.GetTableNames(false))
				{
					textBoxNote1.Visible = true;
				}
				else
				{
					textBoxNote1.Visible = false;
					comboBoxDbTables.Top -= topOffset;
					label1.Top -= topOffset;
					tabControlMapping.Top -= topOffset;
					topOffset = 0;
				}
				break;
			case WizardOperation.OdbcNewProfile_PostbackDataSource:
			case WizardOperation.OdbcEditProfile_DataPostbackMapping:
				dataSourceInfo = new DataSourceInfo(TargetProfile, odbcProvider.Postback.DataSource);
				if (dataSourceInfo.GetTableNames(false))
				{
					textBoxNote1.Visible = true;
				}
				else
				{
					textBoxNote1.Visible = false;
					comboBoxDbTables.Top -= topOffset;
					label1.Top -= topOffset;
					tabControlMapping.Top -= topOffset;
					topOffset = 0;
				}
				break;
			}
			// The list is rebuilt from scratch so a repeated call does not duplicate table names.
			comboBoxDbTables.Items.Clear();
			comboBoxDbTables.Text = string.Empty;
			comboBoxDbTables.Items.AddRange(dataSourceInfo.TableNames.ToArray());
		}

		private void SetupTabGroupDetails()
		{
			// Guards against a second PopulateControlData, where Dictionary.Add would throw on the
			// existing tab names.
			if (tabGroupDetails.Count > 0)
				return;
			for (int i = 0; i < tabControlMapping.TabPages.Count; i++)
			{
				TabGroupDetail tabGroupDetail = new TabGroupDetail();
				// The table list text was just cleared by GetDataSourceInfo, so this starts empty
				// and the first real table always triggers a load.
				tabGroupDetail.DbTableName = comboBoxDbTables.Text.Trim();
				tabGroupDetail.Tab = tabControlMapping.TabPages[i];
				if (tabGroupDetail.Tab == tabPagePackage)
				{
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.OrderId, comboBoxOrderId);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Mailpiece, comboBoxMailPiece);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.MailClass, comboBoxMailClass);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.TrackingNumber, comboBoxTrackingNumber);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.MailDate, comboBoxMailDate);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.PrintDate, comboBoxPrintDate);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.TransactionId, comboBoxTransactionId);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.PostageAmount, comboBoxPostageAmount);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.CostCode, comboBoxCostCode);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.InsuredValue, comboBoxInsuredValue);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.InsuranceFee, comboBoxInsuranceFee);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Status, comboBoxStatus);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.Weight, comboBoxWeight);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.PrintedMessage, comboBoxPrintedMessage);
				}
				else
				{
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientFullName, comboBoxFullName);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientFirstName, comboBoxFirstName);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientLastName, comboBoxLastName);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCompany, comboBoxCompany);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress1, comboBoxAddress1);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientAddress2, comboBoxAddress2);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCity, comboBoxCity);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientState, comboBoxState);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientZip, comboBoxZIP);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientCountry, comboBoxCountry);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientEmail, comboBoxEmail);
					tabGroupDetail.ComboBoxNames.Add(OdbcFieldId.RecipientPhone, comboBoxPhone);
				}
				tabGroupDetails.Add(tabControlMapping.TabPages[i].Name, tabGroupDetail);
			}
		}

		private void LoadComboBoxesData()
		{
			string text = comboBoxDbTables.Text.Trim();
			if (text.Length == 0)
				return;
			// All groups share the same table name after a load, so checking the selected tab is
			// enough; reselecting the same table keeps the current mappings.
			TabGroupDetail tabGroupDetail = tabGroupDetails[tabControlMapping.SelectedTab.Name];
			if (tabGroupDetail.DbTableName == text)
				return;
			tabGroupDetail.DbTableName = text;
			// The provider's table name is updated before columns are fetched, so it changes even
			// when the table has no columns and the lists keep their old items.
			this.odbcProvider.Postback.DataSource.TableName = text;
			List<string> tableColumns = this.dataSourceInfo.TableColumns(text);
			if (tableColumns == null || tableColumns.Count <= 0)
				return;
			string[] array = tableColumns.ToArray();
			foreach (TabGroupDetail value in tabGroupDetails.Values)
			{
				value.DbTableName = text;
				foreach (OdbcFieldId key in value.ComboBoxNames.Keys)
				{
					ComboBox comboBox;
					if (value.ComboBoxNames.TryGetValue(key, out comboBox))
					{
						comboBox.Text = string.Empty;
						comboBox.Items.Clear();
						string hint = GetHint(key);
						if (string.IsNullOrEmpty(hint))
						{
							comboBox.Items.Insert(0, "<none>");
							comboBox.Text = string.Empty;
						}
						else
						{
							comboBox.Items.Insert(0, hint);
							comboBox.Text = hint;
						}
						comboBox.Items.AddRange(array);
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
				return "<none>";
			}
		}

		/// <summary>
		/// Full name and first/last name are mutually exclusive: the inactive side is disabled and
		/// its selection cleared to -1, so SaveToProfile leaves its field ids out of the field map.
		/// </summary>
		private void ToggleFullnameControls(bool fullName)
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
		/// Disposes the designer component container, if any, before the base pane.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; panel1 and textBoxWarning come from the base pane. Full name starts
		/// checked and is the only radio button wired to CheckedChanged, and every mapping list is
		/// DropDownList, so users can only pick listed items.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlMapping = new System.Windows.Forms.TabControl();
			this.tabPagePackage = new System.Windows.Forms.TabPage();
			this.comboBoxPrintedMessage = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonWeight = new System.Windows.Forms.Button();
			this.buttonPrintDate = new System.Windows.Forms.Button();
			this.buttonMailDate = new System.Windows.Forms.Button();
			this.buttonMailClass = new System.Windows.Forms.Button();
			this.buttonMailPiece = new System.Windows.Forms.Button();
			this.buttonOrderId = new System.Windows.Forms.Button();
			this.comboBoxWeight = new System.Windows.Forms.ComboBox();
			this.comboBoxStatus = new System.Windows.Forms.ComboBox();
			this.comboBoxInsuranceFee = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxInsuredValue = new System.Windows.Forms.ComboBox();
			this.comboBoxCostCode = new System.Windows.Forms.ComboBox();
			this.comboBoxPostageAmount = new System.Windows.Forms.ComboBox();
			this.comboBoxTransactionId = new System.Windows.Forms.ComboBox();
			this.comboBoxPrintDate = new System.Windows.Forms.ComboBox();
			this.comboBoxMailDate = new System.Windows.Forms.ComboBox();
			this.comboBoxTrackingNumber = new System.Windows.Forms.ComboBox();
			this.comboBoxMailClass = new System.Windows.Forms.ComboBox();
			this.comboBoxMailPiece = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxOrderId = new System.Windows.Forms.ComboBox();
			this.tabPageRecipient = new System.Windows.Forms.TabPage();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.radioButtonFirstName = new System.Windows.Forms.RadioButton();
			this.radioButtonFullName = new System.Windows.Forms.RadioButton();
			this.comboBoxFirstName = new System.Windows.Forms.ComboBox();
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
			this.comboBoxFullName = new System.Windows.Forms.ComboBox();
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
			this.comboBoxDbTables = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBoxNote1 = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.tabControlMapping.SuspendLayout();
			this.tabPagePackage.SuspendLayout();
			this.tabPageRecipient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabControlMapping);
			this.panel1.Controls.Add(this.comboBoxDbTables);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.textBoxNote1);
			this.panel1.Location = new System.Drawing.Point(12, 9);
			this.panel1.Size = new System.Drawing.Size(377, 534);
			this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
			this.panel1.Controls.SetChildIndex(this.textBoxNote1, 0);
			this.panel1.Controls.SetChildIndex(this.textBox1, 0);
			this.panel1.Controls.SetChildIndex(this.label1, 0);
			this.panel1.Controls.SetChildIndex(this.comboBoxDbTables, 0);
			this.panel1.Controls.SetChildIndex(this.tabControlMapping, 0);
			// 
			// textBoxWarning
			// 
			this.textBoxWarning.Location = new System.Drawing.Point(0, 498);
			this.textBoxWarning.Size = new System.Drawing.Size(377, 36);
			// 
			// tabControlMapping
			// 
			this.tabControlMapping.Controls.Add(this.tabPagePackage);
			this.tabControlMapping.Controls.Add(this.tabPageRecipient);
			this.tabControlMapping.Location = new System.Drawing.Point(6, 98);
			this.tabControlMapping.Name = "tabControlMapping";
			this.tabControlMapping.SelectedIndex = 0;
			this.tabControlMapping.Size = new System.Drawing.Size(371, 398);
			this.tabControlMapping.TabIndex = 4;
			this.tabControlMapping.Tag = "";
			// 
			// tabPagePackage
			// 
			this.tabPagePackage.Controls.Add(this.comboBoxPrintedMessage);
			this.tabPagePackage.Controls.Add(this.label9);
			this.tabPagePackage.Controls.Add(this.buttonWeight);
			this.tabPagePackage.Controls.Add(this.buttonPrintDate);
			this.tabPagePackage.Controls.Add(this.buttonMailDate);
			this.tabPagePackage.Controls.Add(this.buttonMailClass);
			this.tabPagePackage.Controls.Add(this.buttonMailPiece);
			this.tabPagePackage.Controls.Add(this.buttonOrderId);
			this.tabPagePackage.Controls.Add(this.comboBoxWeight);
			this.tabPagePackage.Controls.Add(this.comboBoxStatus);
			this.tabPagePackage.Controls.Add(this.comboBoxInsuranceFee);
			this.tabPagePackage.Controls.Add(this.label20);
			this.tabPagePackage.Controls.Add(this.label4);
			this.tabPagePackage.Controls.Add(this.comboBoxInsuredValue);
			this.tabPagePackage.Controls.Add(this.comboBoxCostCode);
			this.tabPagePackage.Controls.Add(this.comboBoxPostageAmount);
			this.tabPagePackage.Controls.Add(this.comboBoxTransactionId);
			this.tabPagePackage.Controls.Add(this.comboBoxPrintDate);
			this.tabPagePackage.Controls.Add(this.comboBoxMailDate);
			this.tabPagePackage.Controls.Add(this.comboBoxTrackingNumber);
			this.tabPagePackage.Controls.Add(this.comboBoxMailClass);
			this.tabPagePackage.Controls.Add(this.comboBoxMailPiece);
			this.tabPagePackage.Controls.Add(this.label8);
			this.tabPagePackage.Controls.Add(this.label7);
			this.tabPagePackage.Controls.Add(this.label6);
			this.tabPagePackage.Controls.Add(this.label5);
			this.tabPagePackage.Controls.Add(this.label3);
			this.tabPagePackage.Controls.Add(this.comboBoxOrderId);
			this.tabPagePackage.Location = new System.Drawing.Point(4, 22);
			this.tabPagePackage.Name = "tabPagePackage";
			this.tabPagePackage.Padding = new System.Windows.Forms.Padding(3);
			this.tabPagePackage.Size = new System.Drawing.Size(363, 372);
			this.tabPagePackage.TabIndex = 0;
			this.tabPagePackage.Text = "Package";
			this.tabPagePackage.UseVisualStyleBackColor = true;
			// 
			// comboBoxPrintedMessage
			// 
			this.comboBoxPrintedMessage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPrintedMessage.FormattingEnabled = true;
			this.comboBoxPrintedMessage.Location = new System.Drawing.Point(124, 341);
			this.comboBoxPrintedMessage.Name = "comboBoxPrintedMessage";
			this.comboBoxPrintedMessage.Size = new System.Drawing.Size(205, 21);
			this.comboBoxPrintedMessage.TabIndex = 32;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(23, 344);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(77, 13);
			this.label9.TabIndex = 31;
			this.label9.Text = "Print Message:";
			// 
			// buttonWeight
			// 
			this.buttonWeight.Location = new System.Drawing.Point(26, 314);
			this.buttonWeight.Name = "buttonWeight";
			this.buttonWeight.Size = new System.Drawing.Size(92, 23);
			this.buttonWeight.TabIndex = 29;
			this.buttonWeight.Text = "Weight";
			this.buttonWeight.UseVisualStyleBackColor = true;
			this.buttonWeight.Click += new System.EventHandler(this.buttonWeight_Click);
			// 
			// buttonPrintDate
			// 
			this.buttonPrintDate.Location = new System.Drawing.Point(26, 140);
			this.buttonPrintDate.Name = "buttonPrintDate";
			this.buttonPrintDate.Size = new System.Drawing.Size(92, 23);
			this.buttonPrintDate.TabIndex = 15;
			this.buttonPrintDate.Text = "Print Date";
			this.buttonPrintDate.UseVisualStyleBackColor = true;
			this.buttonPrintDate.Click += new System.EventHandler(this.buttonPrintDate_Click);
			// 
			// buttonMailDate
			// 
			this.buttonMailDate.Location = new System.Drawing.Point(26, 115);
			this.buttonMailDate.Name = "buttonMailDate";
			this.buttonMailDate.Size = new System.Drawing.Size(92, 23);
			this.buttonMailDate.TabIndex = 13;
			this.buttonMailDate.Text = "Mail Date";
			this.buttonMailDate.UseVisualStyleBackColor = true;
			this.buttonMailDate.Click += new System.EventHandler(this.buttonMailDate_Click);
			// 
			// buttonMailClass
			// 
			this.buttonMailClass.Location = new System.Drawing.Point(26, 65);
			this.buttonMailClass.Name = "buttonMailClass";
			this.buttonMailClass.Size = new System.Drawing.Size(92, 23);
			this.buttonMailClass.TabIndex = 9;
			this.buttonMailClass.Text = "Service Code";
			this.buttonMailClass.UseVisualStyleBackColor = true;
			this.buttonMailClass.Click += new System.EventHandler(this.buttonMailClass_Click);
			// 
			// buttonMailPiece
			// 
			this.buttonMailPiece.Location = new System.Drawing.Point(26, 40);
			this.buttonMailPiece.Name = "buttonMailPiece";
			this.buttonMailPiece.Size = new System.Drawing.Size(92, 23);
			this.buttonMailPiece.TabIndex = 7;
			this.buttonMailPiece.Text = "Mailpiece";
			this.buttonMailPiece.UseVisualStyleBackColor = true;
			this.buttonMailPiece.Click += new System.EventHandler(this.buttonMailPiece_Click);
			// 
			// buttonOrderId
			// 
			this.buttonOrderId.Location = new System.Drawing.Point(26, 15);
			this.buttonOrderId.Name = "buttonOrderId";
			this.buttonOrderId.Size = new System.Drawing.Size(92, 23);
			this.buttonOrderId.TabIndex = 5;
			this.buttonOrderId.Text = "Order Id";
			this.buttonOrderId.UseVisualStyleBackColor = true;
			this.buttonOrderId.Click += new System.EventHandler(this.buttonOrderId_Click);
			// 
			// comboBoxWeight
			// 
			this.comboBoxWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWeight.FormattingEnabled = true;
			this.comboBoxWeight.Location = new System.Drawing.Point(124, 316);
			this.comboBoxWeight.Name = "comboBoxWeight";
			this.comboBoxWeight.Size = new System.Drawing.Size(205, 21);
			this.comboBoxWeight.TabIndex = 30;
			// 
			// comboBoxStatus
			// 
			this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStatus.FormattingEnabled = true;
			this.comboBoxStatus.Location = new System.Drawing.Point(124, 291);
			this.comboBoxStatus.Name = "comboBoxStatus";
			this.comboBoxStatus.Size = new System.Drawing.Size(205, 21);
			this.comboBoxStatus.TabIndex = 28;
			// 
			// comboBoxInsuranceFee
			// 
			this.comboBoxInsuranceFee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInsuranceFee.FormattingEnabled = true;
			this.comboBoxInsuranceFee.Location = new System.Drawing.Point(124, 266);
			this.comboBoxInsuranceFee.Name = "comboBoxInsuranceFee";
			this.comboBoxInsuranceFee.Size = new System.Drawing.Size(205, 21);
			this.comboBoxInsuranceFee.TabIndex = 26;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(23, 291);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(40, 13);
			this.label20.TabIndex = 27;
			this.label20.Text = "Status:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(23, 269);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(78, 13);
			this.label4.TabIndex = 25;
			this.label4.Text = "Insurance Fee:";
			// 
			// comboBoxInsuredValue
			// 
			this.comboBoxInsuredValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInsuredValue.FormattingEnabled = true;
			this.comboBoxInsuredValue.Location = new System.Drawing.Point(124, 242);
			this.comboBoxInsuredValue.Name = "comboBoxInsuredValue";
			this.comboBoxInsuredValue.Size = new System.Drawing.Size(205, 21);
			this.comboBoxInsuredValue.TabIndex = 24;
			// 
			// comboBoxCostCode
			// 
			this.comboBoxCostCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCostCode.FormattingEnabled = true;
			this.comboBoxCostCode.Location = new System.Drawing.Point(124, 217);
			this.comboBoxCostCode.Name = "comboBoxCostCode";
			this.comboBoxCostCode.Size = new System.Drawing.Size(205, 21);
			this.comboBoxCostCode.TabIndex = 22;
			// 
			// comboBoxPostageAmount
			// 
			this.comboBoxPostageAmount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPostageAmount.FormattingEnabled = true;
			this.comboBoxPostageAmount.Location = new System.Drawing.Point(124, 192);
			this.comboBoxPostageAmount.Name = "comboBoxPostageAmount";
			this.comboBoxPostageAmount.Size = new System.Drawing.Size(205, 21);
			this.comboBoxPostageAmount.TabIndex = 20;
			// 
			// comboBoxTransactionId
			// 
			this.comboBoxTransactionId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTransactionId.FormattingEnabled = true;
			this.comboBoxTransactionId.Location = new System.Drawing.Point(124, 167);
			this.comboBoxTransactionId.Name = "comboBoxTransactionId";
			this.comboBoxTransactionId.Size = new System.Drawing.Size(205, 21);
			this.comboBoxTransactionId.TabIndex = 18;
			// 
			// comboBoxPrintDate
			// 
			this.comboBoxPrintDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPrintDate.FormattingEnabled = true;
			this.comboBoxPrintDate.Location = new System.Drawing.Point(124, 142);
			this.comboBoxPrintDate.Name = "comboBoxPrintDate";
			this.comboBoxPrintDate.Size = new System.Drawing.Size(205, 21);
			this.comboBoxPrintDate.TabIndex = 16;
			// 
			// comboBoxMailDate
			// 
			this.comboBoxMailDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMailDate.FormattingEnabled = true;
			this.comboBoxMailDate.Location = new System.Drawing.Point(124, 117);
			this.comboBoxMailDate.Name = "comboBoxMailDate";
			this.comboBoxMailDate.Size = new System.Drawing.Size(205, 21);
			this.comboBoxMailDate.TabIndex = 14;
			// 
			// comboBoxTrackingNumber
			// 
			this.comboBoxTrackingNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTrackingNumber.FormattingEnabled = true;
			this.comboBoxTrackingNumber.Location = new System.Drawing.Point(124, 92);
			this.comboBoxTrackingNumber.Name = "comboBoxTrackingNumber";
			this.comboBoxTrackingNumber.Size = new System.Drawing.Size(205, 21);
			this.comboBoxTrackingNumber.TabIndex = 12;
			// 
			// comboBoxMailClass
			// 
			this.comboBoxMailClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMailClass.FormattingEnabled = true;
			this.comboBoxMailClass.Location = new System.Drawing.Point(124, 67);
			this.comboBoxMailClass.Name = "comboBoxMailClass";
			this.comboBoxMailClass.Size = new System.Drawing.Size(205, 21);
			this.comboBoxMailClass.TabIndex = 10;
			// 
			// comboBoxMailPiece
			// 
			this.comboBoxMailPiece.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMailPiece.FormattingEnabled = true;
			this.comboBoxMailPiece.Location = new System.Drawing.Point(124, 42);
			this.comboBoxMailPiece.Name = "comboBoxMailPiece";
			this.comboBoxMailPiece.Size = new System.Drawing.Size(205, 21);
			this.comboBoxMailPiece.TabIndex = 8;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(23, 245);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(75, 13);
			this.label8.TabIndex = 23;
			this.label8.Text = "Insured Value:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(23, 220);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(59, 13);
			this.label7.TabIndex = 21;
			this.label7.Text = "Cost Code:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(23, 195);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 13);
			this.label6.TabIndex = 19;
			this.label6.Text = "Postage Amount:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(23, 170);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 13);
			this.label5.TabIndex = 17;
			this.label5.Text = "Transaction ID:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(23, 95);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "Tracking Number:";
			// 
			// comboBoxOrderId
			// 
			this.comboBoxOrderId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOrderId.DropDownWidth = 160;
			this.comboBoxOrderId.FormattingEnabled = true;
			this.comboBoxOrderId.Location = new System.Drawing.Point(124, 17);
			this.comboBoxOrderId.Name = "comboBoxOrderId";
			this.comboBoxOrderId.Size = new System.Drawing.Size(205, 21);
			this.comboBoxOrderId.TabIndex = 6;
			// 
			// tabPageRecipient
			// 
			this.tabPageRecipient.Controls.Add(this.pictureBox1);
			this.tabPageRecipient.Controls.Add(this.radioButtonFirstName);
			this.tabPageRecipient.Controls.Add(this.radioButtonFullName);
			this.tabPageRecipient.Controls.Add(this.comboBoxFirstName);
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
			this.tabPageRecipient.Controls.Add(this.comboBoxFullName);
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
			this.tabPageRecipient.Size = new System.Drawing.Size(363, 372);
			this.tabPageRecipient.TabIndex = 1;
			this.tabPageRecipient.Text = "Recipient";
			this.tabPageRecipient.UseVisualStyleBackColor = true;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(26, 100);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(301, 2);
			this.pictureBox1.TabIndex = 40;
			this.pictureBox1.TabStop = false;
			// 
			// radioButtonFirstName
			// 
			this.radioButtonFirstName.AutoSize = true;
			this.radioButtonFirstName.Location = new System.Drawing.Point(9, 43);
			this.radioButtonFirstName.Name = "radioButtonFirstName";
			this.radioButtonFirstName.Size = new System.Drawing.Size(78, 17);
			this.radioButtonFirstName.TabIndex = 7;
			this.radioButtonFirstName.Text = "First Name:";
			this.radioButtonFirstName.UseVisualStyleBackColor = true;
			// 
			// radioButtonFullName
			// 
			this.radioButtonFullName.AutoSize = true;
			this.radioButtonFullName.Checked = true;
			this.radioButtonFullName.Location = new System.Drawing.Point(9, 18);
			this.radioButtonFullName.Name = "radioButtonFullName";
			this.radioButtonFullName.Size = new System.Drawing.Size(75, 17);
			this.radioButtonFullName.TabIndex = 5;
			this.radioButtonFullName.TabStop = true;
			this.radioButtonFullName.Text = "Full Name:";
			this.radioButtonFullName.UseVisualStyleBackColor = true;
			this.radioButtonFullName.CheckedChanged += new System.EventHandler(this.radioButtonFullName_CheckedChanged);
			// 
			// comboBoxFirstName
			// 
			this.comboBoxFirstName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFirstName.FormattingEnabled = true;
			this.comboBoxFirstName.Location = new System.Drawing.Point(124, 42);
			this.comboBoxFirstName.Name = "comboBoxFirstName";
			this.comboBoxFirstName.Size = new System.Drawing.Size(205, 21);
			this.comboBoxFirstName.TabIndex = 8;
			// 
			// comboBoxPhone
			// 
			this.comboBoxPhone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPhone.FormattingEnabled = true;
			this.comboBoxPhone.Location = new System.Drawing.Point(124, 316);
			this.comboBoxPhone.Name = "comboBoxPhone";
			this.comboBoxPhone.Size = new System.Drawing.Size(205, 21);
			this.comboBoxPhone.TabIndex = 28;
			// 
			// comboBoxEmail
			// 
			this.comboBoxEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEmail.FormattingEnabled = true;
			this.comboBoxEmail.Location = new System.Drawing.Point(124, 291);
			this.comboBoxEmail.Name = "comboBoxEmail";
			this.comboBoxEmail.Size = new System.Drawing.Size(205, 21);
			this.comboBoxEmail.TabIndex = 26;
			// 
			// comboBoxCountry
			// 
			this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCountry.FormattingEnabled = true;
			this.comboBoxCountry.Location = new System.Drawing.Point(124, 266);
			this.comboBoxCountry.Name = "comboBoxCountry";
			this.comboBoxCountry.Size = new System.Drawing.Size(205, 21);
			this.comboBoxCountry.TabIndex = 24;
			// 
			// comboBoxZIP
			// 
			this.comboBoxZIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxZIP.FormattingEnabled = true;
			this.comboBoxZIP.Location = new System.Drawing.Point(124, 242);
			this.comboBoxZIP.Name = "comboBoxZIP";
			this.comboBoxZIP.Size = new System.Drawing.Size(205, 21);
			this.comboBoxZIP.TabIndex = 22;
			// 
			// comboBoxState
			// 
			this.comboBoxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxState.FormattingEnabled = true;
			this.comboBoxState.Location = new System.Drawing.Point(124, 217);
			this.comboBoxState.Name = "comboBoxState";
			this.comboBoxState.Size = new System.Drawing.Size(205, 21);
			this.comboBoxState.TabIndex = 20;
			// 
			// comboBoxCity
			// 
			this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCity.FormattingEnabled = true;
			this.comboBoxCity.Location = new System.Drawing.Point(124, 192);
			this.comboBoxCity.Name = "comboBoxCity";
			this.comboBoxCity.Size = new System.Drawing.Size(205, 21);
			this.comboBoxCity.TabIndex = 18;
			// 
			// comboBoxAddress2
			// 
			this.comboBoxAddress2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAddress2.FormattingEnabled = true;
			this.comboBoxAddress2.Location = new System.Drawing.Point(124, 167);
			this.comboBoxAddress2.Name = "comboBoxAddress2";
			this.comboBoxAddress2.Size = new System.Drawing.Size(205, 21);
			this.comboBoxAddress2.TabIndex = 16;
			// 
			// comboBoxAddress1
			// 
			this.comboBoxAddress1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAddress1.FormattingEnabled = true;
			this.comboBoxAddress1.Location = new System.Drawing.Point(124, 142);
			this.comboBoxAddress1.Name = "comboBoxAddress1";
			this.comboBoxAddress1.Size = new System.Drawing.Size(205, 21);
			this.comboBoxAddress1.TabIndex = 14;
			// 
			// comboBoxCompany
			// 
			this.comboBoxCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCompany.FormattingEnabled = true;
			this.comboBoxCompany.Location = new System.Drawing.Point(124, 117);
			this.comboBoxCompany.Name = "comboBoxCompany";
			this.comboBoxCompany.Size = new System.Drawing.Size(205, 21);
			this.comboBoxCompany.TabIndex = 12;
			// 
			// comboBoxLastName
			// 
			this.comboBoxLastName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLastName.FormattingEnabled = true;
			this.comboBoxLastName.Location = new System.Drawing.Point(124, 67);
			this.comboBoxLastName.Name = "comboBoxLastName";
			this.comboBoxLastName.Size = new System.Drawing.Size(205, 21);
			this.comboBoxLastName.TabIndex = 10;
			// 
			// comboBoxFullName
			// 
			this.comboBoxFullName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFullName.FormattingEnabled = true;
			this.comboBoxFullName.Location = new System.Drawing.Point(124, 17);
			this.comboBoxFullName.Name = "comboBoxFullName";
			this.comboBoxFullName.Size = new System.Drawing.Size(205, 21);
			this.comboBoxFullName.TabIndex = 6;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(26, 319);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(41, 13);
			this.label19.TabIndex = 27;
			this.label19.Text = "Phone:";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(26, 294);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(35, 13);
			this.label18.TabIndex = 25;
			this.label18.Text = "Email:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(26, 269);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(46, 13);
			this.label17.TabIndex = 23;
			this.label17.Text = "Country:";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(26, 245);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(95, 13);
			this.label16.TabIndex = 21;
			this.label16.Text = "ZIP / Postal Code:";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(26, 220);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(35, 13);
			this.label15.TabIndex = 19;
			this.label15.Text = "State:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(26, 195);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(27, 13);
			this.label14.TabIndex = 17;
			this.label14.Text = "City:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(26, 170);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(57, 13);
			this.label13.TabIndex = 15;
			this.label13.Text = "Address 2:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(26, 145);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(57, 13);
			this.label12.TabIndex = 13;
			this.label12.Text = "Address 1:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(26, 120);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(54, 13);
			this.label11.TabIndex = 11;
			this.label11.Text = "Company:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(26, 70);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(61, 13);
			this.label10.TabIndex = 9;
			this.label10.Text = "Last Name:";
			// 
			// comboBoxDbTables
			// 
			this.comboBoxDbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDbTables.FormattingEnabled = true;
			this.comboBoxDbTables.Location = new System.Drawing.Point(110, 65);
			this.comboBoxDbTables.Name = "comboBoxDbTables";
			this.comboBoxDbTables.Size = new System.Drawing.Size(229, 21);
			this.comboBoxDbTables.TabIndex = 1;
			this.comboBoxDbTables.SelectedIndexChanged += new System.EventHandler(this.comboBoxDbTables_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Database Table:";
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(3, 2);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(370, 27);
			this.textBox1.TabIndex = 0;
			this.textBox1.TabStop = false;
			this.textBox1.Text = "Use the tabs to select targets for postback data.  Note: for CSV files,\r\npostbacks" +
    " can only append a new record and not update a record.";
			// 
			// textBoxNote1
			// 
			this.textBoxNote1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxNote1.Location = new System.Drawing.Point(3, 33);
			this.textBoxNote1.Multiline = true;
			this.textBoxNote1.Name = "textBoxNote1";
			this.textBoxNote1.ReadOnly = true;
			this.textBoxNote1.Size = new System.Drawing.Size(370, 27);
			this.textBoxNote1.TabIndex = 5;
			this.textBoxNote1.Text = "Note: Database \"views\" are not allowed for postback and have been omitted from t" +
    "he table list.";
			// 
			// PostbackDataPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(401, 575);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "PostbackDataPane";
			this.Text = "Postback Field Mapping";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tabControlMapping.ResumeLayout(false);
			this.tabPagePackage.ResumeLayout(false);
			this.tabPagePackage.PerformLayout();
			this.tabPageRecipient.ResumeLayout(false);
			this.tabPageRecipient.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
