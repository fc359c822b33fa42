/*
 * Lets the user pick the kind of ODBC data source to create, then routes to the next pane:
 * Advanced leads to OdbcAdvanced and every file kind leads to OdbcLocateDataSource. The profile's
 * provider is used as an OdbcProvider, and the operation decides whether the import or the
 * postback data source is read and written. The constructor stores the provider and controller
 * before calling PopulateControlData, which needs both to preselect a radio button. On Next the
 * choice is written to the data source and, when the controller is a NewProfileWizard, to its
 * DataSourceType as well.
 */
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.Odbc;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// "Create a new data source" of SetOdbcDataSource: the kind of data source to create. A file
    /// (Excel workbook, CSV folder, Access database) is located next and its connection string
    /// confirmed; Advanced opens the ODBC control panel to make a DSN and then selects it.
    /// </summary>
    public class NewOdbcPane : WizardPane
    {
        private readonly OdbcProvider odbcProvider;

        /// <summary>
        /// The wizard running this pane. A new-profile wizard remembers the chosen type in its
        /// DataSourceType and starts this pane on it.
        /// </summary>
        private readonly WizardController controller;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.RadioButton radioButtonExcel;
        private System.Windows.Forms.RadioButton radioButtonCsv;
        private System.Windows.Forms.RadioButton radioButtonAccess;
        private System.Windows.Forms.RadioButton radioButtonAdvanced;

        public NewOdbcPane(WizardPaneId paneId, Profile targetProfile, WizardOperation operation, WizardController controller)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Create_New_Odbc_DataSource)
        {
            InitializeComponent();

            this.odbcProvider = targetProfile.Provider as OdbcProvider;
            this.controller = controller;

            PopulateControlData();
        }

        /// <summary>
        /// Same split as LocateOdbcDataSource: the import data source for the listed operations,
        /// the postback one for every other.
        /// </summary>
        private OdbcDataSource GetDataSource(OdbcProvider provider)
        {
            // Example: OdbcEditProfile_DataOriginMapping reads provider.Import.DataSource, while
            // OdbcEditProfile_DataPostbackODBC falls to the default and reads
            // provider.Postback.DataSource.
            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                    return provider.Import.DataSource;

                default:
                    return provider.Postback.DataSource;
            }
        }

        /// <summary>
        /// The buttons are tested in order and Advanced is the fall-through, so a pane with no
        /// button checked reports Advanced.
        /// </summary>
        private OdbcDataSourceType SelectedType
        {
            get
            {
                if (radioButtonExcel.Checked) return OdbcDataSourceType.MsExcel;
                if (radioButtonCsv.Checked) return OdbcDataSourceType.CsvFile;
                // The Access button always maps to MsAccess2007, so a source stored as MsAccess is
                // shown with Access checked and becomes MsAccess2007 once saved.
                if (radioButtonAccess.Checked) return OdbcDataSourceType.MsAccess2007;
                return OdbcDataSourceType.Advanced;
            }
        }

        /// <summary>
        /// Starts on the data source's own type, or, while it has none, on the type the new-profile
        /// wizard was started with.
        /// </summary>
        public override void PopulateControlData()
        {
            OdbcDataSourceType type = GetDataSource(odbcProvider).DataSourceType;
            // This is null when the pane runs under any other wizard, which then supplies no
            // fallback type.
            NewProfileWizard newProfileWizard = controller as NewProfileWizard;
            if (type == OdbcDataSourceType.Undefined && newProfileWizard != null)
            {
                type = newProfileWizard.DataSourceType;
            }

            switch (type)
            {
                case OdbcDataSourceType.MsExcel:
                    radioButtonExcel.Checked = true;
                    break;
                case OdbcDataSourceType.CsvFile:
                    radioButtonCsv.Checked = true;
                    break;
                case OdbcDataSourceType.MsAccess:
                case OdbcDataSourceType.MsAccess2007:
                    radioButtonAccess.Checked = true;
                    break;
                // Reached for Advanced, for any type not listed above, and for Undefined when no
                // new-profile wizard supplies a type, so all of these start on the Advanced
                // button.
                default:
                    radioButtonAdvanced.Checked = true;
                    break;
            }
        }

        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            return new NavigationButtons()
            {
                Back = true,
                Next = true,
                Cancel = true,
                Help = true,
                Done = false,
                Save = false
            };
        }

        /// <summary>
        /// The type is written first, so the locate pane offers the matching files.
        /// </summary>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            nextOperation = Operation;
            // SaveToProfile runs on every Next, before the branch, so the data source already
            // holds SelectedType when either following pane opens.
            SaveToProfile(TargetProfile);

            if (SelectedType == OdbcDataSourceType.Advanced)
            {
                return WizardPaneId.OdbcAdvanced;
            }
            return WizardPaneId.OdbcLocateDataSource;
        }

        public override void SaveToProfile(Profile profile)
        {
            // Writes through the provider of the profile passed in, not the cached odbcProvider,
            // and picks the import or postback side by the same Operation rule used when reading.
            GetDataSource(profile.Provider as OdbcProvider).DataSourceType = SelectedType;

            NewProfileWizard newProfileWizard = controller as NewProfileWizard;
            if (newProfileWizard != null)
            {
                // Recording the choice on the wizard lets PopulateControlData restore it if this
                // pane is built again while the data source type is still Undefined.
                newProfileWizard.DataSourceType = SelectedType;
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.radioButtonExcel = new System.Windows.Forms.RadioButton();
            this.radioButtonCsv = new System.Windows.Forms.RadioButton();
            this.radioButtonAccess = new System.Windows.Forms.RadioButton();
            this.radioButtonAdvanced = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonAdvanced);
            this.panel1.Controls.Add(this.radioButtonAccess);
            this.panel1.Controls.Add(this.radioButtonCsv);
            this.panel1.Controls.Add(this.radioButtonExcel);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Size = new System.Drawing.Size(330, 175);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.radioButtonExcel, 0);
            this.panel1.Controls.SetChildIndex(this.radioButtonCsv, 0);
            this.panel1.Controls.SetChildIndex(this.radioButtonAccess, 0);
            this.panel1.Controls.SetChildIndex(this.radioButtonAdvanced, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 130);
            this.textBoxWarning.Size = new System.Drawing.Size(330, 45);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(4, 4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(320, 32);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Select the kind of data source to create and click Next.";
            // 
            // radioButtonExcel
            // 
            this.radioButtonExcel.AutoSize = true;
            this.radioButtonExcel.Location = new System.Drawing.Point(37, 40);
            this.radioButtonExcel.Name = "radioButtonExcel";
            this.radioButtonExcel.Size = new System.Drawing.Size(170, 17);
            this.radioButtonExcel.TabIndex = 1;
            this.radioButtonExcel.Text = "Microsoft Excel workbook";
            this.radioButtonExcel.UseVisualStyleBackColor = true;
            // 
            // radioButtonCsv
            // 
            this.radioButtonCsv.AutoSize = true;
            this.radioButtonCsv.Location = new System.Drawing.Point(37, 62);
            this.radioButtonCsv.Name = "radioButtonCsv";
            this.radioButtonCsv.Size = new System.Drawing.Size(190, 17);
            this.radioButtonCsv.TabIndex = 2;
            this.radioButtonCsv.Text = "CSV or text files in a folder";
            this.radioButtonCsv.UseVisualStyleBackColor = true;
            // 
            // radioButtonAccess
            // 
            this.radioButtonAccess.AutoSize = true;
            this.radioButtonAccess.Location = new System.Drawing.Point(37, 84);
            this.radioButtonAccess.Name = "radioButtonAccess";
            this.radioButtonAccess.Size = new System.Drawing.Size(170, 17);
            this.radioButtonAccess.TabIndex = 3;
            this.radioButtonAccess.Text = "Microsoft Access database";
            this.radioButtonAccess.UseVisualStyleBackColor = true;
            // 
            // radioButtonAdvanced
            // 
            this.radioButtonAdvanced.AutoSize = true;
            this.radioButtonAdvanced.Location = new System.Drawing.Point(37, 106);
            this.radioButtonAdvanced.Name = "radioButtonAdvanced";
            this.radioButtonAdvanced.Size = new System.Drawing.Size(250, 17);
            this.radioButtonAdvanced.TabIndex = 4;
            this.radioButtonAdvanced.Text = "Advanced (create a DSN in the ODBC control panel)";
            this.radioButtonAdvanced.UseVisualStyleBackColor = true;
            // 
            // NewOdbcPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 200);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "NewOdbcPane";
            this.Text = "Create New Data Source";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
