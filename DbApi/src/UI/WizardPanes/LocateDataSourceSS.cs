/*
 * Wizard pane where the user chooses the file or folder that holds an ODBC data source, which is
 * written to the profile's Import or Postback data source depending on the wizard operation. The
 * constructor sets the Import source type from the operation and shows or hides the header-row
 * note. Browse opens a file or folder picker by source type, saves the location into TargetProfile
 * and builds the ConfirmOdbcConnectionSS dialog that the Connection String link shows. IsValid
 * checks that the location exists. GetNextForm saves again, builds the dialog if none exists,
 * copies its origConnectionString into the matching active connection string and chooses the next
 * pane from the operation.
 */
using DbApi.DataProviders.Odbc;
using DbApi.Profiles;
using DbApi.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DbApi.UI.WizardPanes
{
    public class LocateDataSourceSS : WizardPane
    {
        #region Class Members

        /// <summary>
        /// Taken from the profile given to the constructor; it is null if that provider is not
        /// ODBC, and SetSourceType dereferences it right away.
        /// </summary>
        private OdbcProvider odbcProvider;
        /// <summary>
        /// Built for the location chosen (Browse, or GetNextForm for a typed one). GetNextForm
        /// reads its origConnectionString.
        /// </summary>
        private ConfirmOdbcConnectionSS objDlg;

        private IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Button buttonBrowse;
        /// <summary>
        /// Holds the path, either typed or filled in by Browse. SaveToProfile copies it into the
        /// data source and IsValid checks that it exists.
        /// </summary>
        private TextBox textBoxLocation;
        private PictureBox pictureBoxHeaderWarning;
        private TextBox textBoxHeaderWarning;
        /// <summary>
        /// Disabled by PopulateControlData and enabled only after Browse returns OK, so a
        /// hand-typed path cannot open the connection dialog through this link.
        /// </summary>
        private LinkLabel linkLabelAdvCS;

        #endregion

        #region Class Construction

        public LocateDataSourceSS(WizardPaneId paneId, Profile profile, WizardOperation operation)
            : base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Locate_Odbc_DataSource)
        {
            // The controls must exist before PopulateControlData toggles them, and odbcProvider
            // must be set before it, because SetSourceType writes through it.
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            this.odbcProvider = profile.Provider as OdbcProvider;
            PopulateControlData();
        }

        #endregion

        #region Wizard Pane Overrides

        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            // The operation argument is ignored; every operation gets Back, Next, Cancel and Help,
            // and never Done or Save.
            return new NavigationButtons
                {
                    Back = true,
                    Next = true,
                    Cancel = true,
                    Help = true,
                    Done = false,
                    Save = false
                };
        }

        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            nextOperation = Operation;
            SaveToProfile(TargetProfile);
            // An objDlg left by an earlier Browse is reused as is, so later edits to the text box
            // do not rebuild it here.
            if (objDlg == null)
                objDlg = new ConfirmOdbcConnectionSS(WizardPaneId.OdbcConfirmConnectionSS, TargetProfile, WizardOperation.OdbcNewStore);

            // For example, OdbcNewStore sets the Import connection string and goes to
            // OdbcMapFieldsSS, and OdbcNewStore_PostbackDataSource sets the Postback one and goes
            // to OdbcPostbackDataSS. Unlisted operations such as OdbcEditProfile fall to the
            // default branch, which sets no connection string.
            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                    this.odbcProvider.Import.DataSource.ActiveConnectionString = this.objDlg.origConnectionString;
                    return WizardPaneId.OdbcMapFields;
                case WizardOperation.OdbcNewStore:
                case WizardOperation.AccessEditStore:
                case WizardOperation.ExcelEditStore:
                case WizardOperation.TextCSVEditStore:
                    this.odbcProvider.Import.DataSource.ActiveConnectionString = this.objDlg.origConnectionString;
                    return WizardPaneId.OdbcMapFieldsSS;
                case WizardOperation.OdbcNewProfile_PostbackDataSource:
                    this.odbcProvider.Postback.DataSource.ActiveConnectionString = this.objDlg.origConnectionString;
                    return WizardPaneId.OdbcPostbackData;
                case WizardOperation.OdbcNewStore_PostbackDataSource:
                    this.odbcProvider.Postback.DataSource.ActiveConnectionString = this.objDlg.origConnectionString;
                    return WizardPaneId.OdbcPostbackDataSS;
                default:
                    return WizardPaneId.OdbcMapFieldsSS;
            }
        }

        /// <summary>
        /// Only the three edit-store operations map to a concrete file type. Every other operation,
        /// postback ones included, sets the Import source to Advanced. The Import source is written
        /// even when the pane edits Postback.
        /// </summary>
        private void SetSourceType()
        {
            switch (Operation)
            {
                case WizardOperation.TextCSVEditStore:
                    odbcProvider.Import.DataSource.DataSourceType = OdbcDataSourceType.CsvFile;
                    break;
                case WizardOperation.AccessEditStore:
                    odbcProvider.Import.DataSource.DataSourceType = OdbcDataSourceType.MsAccess;
                    break;
                case WizardOperation.ExcelEditStore:
                    odbcProvider.Import.DataSource.DataSourceType = OdbcDataSourceType.MsExcel;
                    break;
                default:
                    odbcProvider.Import.DataSource.DataSourceType = OdbcDataSourceType.Advanced;
                    break;
            }
        }

        public override void PopulateControlData()
        {
            SetSourceType();

            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.AccessEditStore:
                case WizardOperation.ExcelEditStore:
                case WizardOperation.TextCSVEditStore:
                    // The import-side operations listed here use the same grouping as
                    // GetDataSource and SaveToProfile.
                    ShowHeaderWarning(odbcProvider.Import.DataSource.ShouldHaveHeaderRow);
                    break;

                default:
                    // When there is no Postback data source, the header-row note keeps whatever
                    // visibility it already had.
                    if (odbcProvider.Postback.DataSource != null)
                    {
                        ShowHeaderWarning(odbcProvider.Postback.DataSource.ShouldHaveHeaderRow);
                    }
                    break;
            }

            // Kept off until Browse picks a location, since objDlg is only built there or in
            // GetNextForm.
            linkLabelAdvCS.Enabled = false;
        }

        private void ShowHeaderWarning(bool show)
        {
            pictureBoxHeaderWarning.Visible = show;
            textBoxHeaderWarning.Visible = show;
        }

        /// <summary>
        /// Can return null on the postback side; buttonBrowse_Click and IsValid both test for that
        /// before using the result.
        /// </summary>
        private OdbcDataSource GetDataSource()
        {
            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.AccessEditStore:
                case WizardOperation.ExcelEditStore:
                case WizardOperation.TextCSVEditStore:
                    return odbcProvider.Import.DataSource;

                default:
                    return odbcProvider.Postback.DataSource;
            }
        }

        /// <summary>
        /// The operation list below must match the ones in PopulateControlData and
        /// GetDataSource, or save, browse and validation would act on different sources.
        /// </summary>
        public override void SaveToProfile(Profile profile)
        {
            // Gets the provider from the profile passed in rather than from the odbcProvider
            // field.
            OdbcProvider odbcProvider = profile.InitializeDataProvider(ProviderType.Odbc, null) as OdbcProvider;
            OdbcDataSource dataSource;

            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.AccessEditStore:
                case WizardOperation.ExcelEditStore:
                case WizardOperation.TextCSVEditStore:
                    dataSource = odbcProvider.Import.DataSource;
                    break;

                default:
                    dataSource = odbcProvider.Postback.DataSource;
                    break;
            }

            // Header rows are forced on, and Dsn is emptied so that no earlier DSN stays with this
            // file location.
            dataSource.DataSourceFile = textBoxLocation.Text;
            dataSource.HasColumnHeaders = true;
            dataSource.Dsn = string.Empty;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            string fileTypeFilter;
            bool selectFile = true;

            OdbcDataSource dataSource = GetDataSource();

            // A null data source is treated as Advanced, which gives an empty filter and an "All
            // files" only picker. For example, MsExcel gives "MS Excel (*.xls,
            // *.xlsx)|*.xls;*.xlsx|All files|*.*".
            switch (dataSource != null ? dataSource.DataSourceType : OdbcDataSourceType.Advanced)
            {
                case OdbcDataSourceType.MsExcel:
                    fileTypeFilter = "MS Excel (*.xls, *.xlsx)|*.xls;*.xlsx";
                    break;

                case OdbcDataSourceType.CsvFile:
                    fileTypeFilter = "CSV File (*.csv)|*.csv|Text File (*.txt)|*.txt";
                    // CSV and text sources are chosen as a folder, so the folder browser is used
                    // instead of the file picker.
                    selectFile = false;
                    break;

                case OdbcDataSourceType.MsAccess:
                    fileTypeFilter = "MS Access (*.mdb)|*.mdb";
                    break;

                case OdbcDataSourceType.MsAccess2007:
                    fileTypeFilter = "MS Access 2007 (*.accdb)|*.accdb|MS Access (*.mdb)|*.mdb";
                    break;

                default:
                    fileTypeFilter = "";
                    break;
            }

            if (selectFile)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Locate ODBC Data Source File";
                // "All files" is always appended, so a file with any extension can still be
                // chosen.
                dlg.Filter = fileTypeFilter.Length > 0 ? fileTypeFilter + "|All files|*.*" : "All files|*.*";
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    textBoxLocation.Text = dlg.FileName;
                    linkLabelAdvCS.Enabled = true;
                }
            }
            else
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                // Starts the folder browser at the current text so the user can adjust an existing
                // location.
                if (textBoxLocation.Text.Length > 0)
                {
                    dlg.SelectedPath = textBoxLocation.Text;
                }
                DialogResult result = dlg.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    textBoxLocation.Text = dlg.SelectedPath;
                    linkLabelAdvCS.Enabled = true;
                }
            }
            // Enabled stays true after any earlier successful pick, so even a cancelled browse
            // after that saves again and rebuilds objDlg with the unchanged location.
            if (linkLabelAdvCS.Enabled)
            {
                // The connection dialog is built for the location chosen. Always built for
                // OdbcNewStore, whatever this pane's Operation is.
                SaveToProfile(TargetProfile);
                objDlg = new ConfirmOdbcConnectionSS(WizardPaneId.OdbcConfirmConnectionSS, TargetProfile, WizardOperation.OdbcNewStore);
            }
        }

        public override bool IsValid()
        {
            // Clears any message from an earlier check before running this one.
            HideWarning();

            if (textBoxLocation.Text.Length == 0)
            {
                ShowWarning("Please enter the filename of the data source.");
                return false;
            }
            else if (GetDataSource() != null && GetDataSource().IsFolderBased)
            {
                // Validate the folder exists
                if (!Directory.Exists(textBoxLocation.Text))
                {
                    ShowWarning("That folder location does not exist.");
                    return false;
                }
            }
            else
            {
                // Validation the file exists
                if (!File.Exists(textBoxLocation.Text))
                {
                    ShowWarning("That data source file does not exist.");
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Control Events

        private void ConnectionString_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // objDlg is non-null whenever the link is enabled, because the same Browse branch that
            // enables it also builds the dialog.
            objDlg.ShowDialog();
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, if there is one, before the base class cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 and textBoxWarning come from the WizardPane base. Each SetChildIndex call with 0
        /// moves a control to the front, so linkLabelAdvCS, set last, ends on top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.textBoxLocation = new TextBox();
            this.buttonBrowse = new Button();
            this.pictureBoxHeaderWarning = new PictureBox();
            this.textBoxHeaderWarning = new TextBox();
            this.linkLabelAdvCS = new LinkLabel();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxHeaderWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkLabelAdvCS);
            this.panel1.Controls.Add(this.pictureBoxHeaderWarning);
            this.panel1.Controls.Add(this.textBoxHeaderWarning);
            this.panel1.Controls.Add(this.buttonBrowse);
            this.panel1.Controls.Add(this.textBoxLocation);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new Point(13, 13);
            this.panel1.Size = new Size(372, 216);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxLocation, 0);
            this.panel1.Controls.SetChildIndex(this.buttonBrowse, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxHeaderWarning, 0);
            this.panel1.Controls.SetChildIndex(this.pictureBoxHeaderWarning, 0);
            this.panel1.Controls.SetChildIndex(this.linkLabelAdvCS, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new Point(0, 171);
            this.textBoxWarning.Size = new Size(372, 45);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new Point(3, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(341, 13);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Click Browse to select the location of the data.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.DarkBlue;
            this.label1.Location = new Point(3, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Location:";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new Point(6, 45);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new Size(253, 20);
            this.textBoxLocation.TabIndex = 2;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new Point(268, 45);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(75, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "&Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            // 
            // pictureBoxHeaderWarning
            // 
            this.pictureBoxHeaderWarning.Image = Properties.Resources.WarningHS;
            this.pictureBoxHeaderWarning.Location = new Point(6, 80);
            this.pictureBoxHeaderWarning.Name = "pictureBoxHeaderWarning";
            this.pictureBoxHeaderWarning.Size = new Size(16, 16);
            this.pictureBoxHeaderWarning.TabIndex = 0;
            this.pictureBoxHeaderWarning.TabStop = false;
            // 
            // textBoxHeaderWarning
            // 
            this.textBoxHeaderWarning.BorderStyle = BorderStyle.None;
            this.textBoxHeaderWarning.Location = new Point(28, 80);
            this.textBoxHeaderWarning.Multiline = true;
            this.textBoxHeaderWarning.Name = "textBoxHeaderWarning";
            this.textBoxHeaderWarning.ReadOnly = true;
            this.textBoxHeaderWarning.Size = new Size(315, 42);
            this.textBoxHeaderWarning.TabIndex = 1;
            this.textBoxHeaderWarning.TabStop = false;
            this.textBoxHeaderWarning.Text = "Note: Microsoft Excel and Text/CSV files are required to have a header row with column names for them to function correctly.";
            // 
            // linkLabelAdvCS
            // 
            this.linkLabelAdvCS.AutoSize = true;
            this.linkLabelAdvCS.Location = new Point(6, 136);
            this.linkLabelAdvCS.Name = "linkLabelAdvCS";
            this.linkLabelAdvCS.Size = new Size(149, 13);
            this.linkLabelAdvCS.TabIndex = 4;
            this.linkLabelAdvCS.TabStop = true;
            this.linkLabelAdvCS.Text = "Connection String (Advanced)";
            this.linkLabelAdvCS.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ConnectionString_LinkClicked);
            // 
            // LocateDataSourceSS
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(397, 241);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "LocateDataSourceSS";
            this.Text = "Locate ODBC Data Source";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxHeaderWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
