/*
 * Wizard pane that asks for the file or folder location of an ODBC data source. The wizard
 * operation picks which data source is edited: the four ODBC new/edit operations use Import, and
 * every other operation uses Postback. Browse offers a file dialog filtered by source type, or a
 * folder picker for CSV sources. IsValid checks that the entered path exists as a file or a
 * folder, as the data source requires. GetNextForm writes the location into the target profile and
 * always moves on to the connection-confirmation pane.
 */
using DbApi.DataProviders.Odbc;
using DbApi.Profiles;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DbApi.UI.WizardPanes
{
    public class LocateOdbcDataSource : WizardPane
    {
        /// <summary>
        /// Taken from the constructor's profile with an as-cast, so it is null for a non-ODBC
        /// provider; PopulateControlData, Browse and IsValid read it.
        /// </summary>
        private OdbcProvider odbcProvider;

        private IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Button buttonBrowse;
        private TextBox textBoxLocation;
        private PictureBox pictureBoxHeaderWarning;
        private TextBox textBoxHeaderWarning;

        public LocateOdbcDataSource(WizardPaneId paneId, Profile profile, WizardOperation operation)
            : base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Locate_Odbc_DataSource)
        {
            InitializeComponent();
            this.odbcProvider = profile.Provider as OdbcProvider;

            PopulateControlData();
        }

        /// <summary>
        /// The same button set for every operation: Back, Next, Cancel and Help shown; Done and
        /// Save hidden.
        /// </summary>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            NavigationButtons navigationButtons = new NavigationButtons();
            navigationButtons.Back = true;
            navigationButtons.Next = true;
            navigationButtons.Cancel = true;
            navigationButtons.Help = true;
            navigationButtons.Done = false;
            navigationButtons.Save = false;

            return navigationButtons;
        }

        /// <summary>
        /// Keeps the current operation and saves before returning, so the next pane reads the new
        /// location from the profile.
        /// </summary>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            nextOperation = Operation;

            SaveToProfile(TargetProfile);

            return WizardPaneId.OdbcConfirmConnection;
        }

        /// <summary>
        /// For non-import operations without a Postback data source, nothing is changed and the
        /// header note keeps its designer default, which is visible.
        /// </summary>
        public override void PopulateControlData()
        {
            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                    ShowHeaderWarning(this.odbcProvider.Import.DataSource.ShouldHaveHeaderRow);
                    break;

                default:
                    if (odbcProvider.Postback.DataSource != null)
                    {
                        ShowHeaderWarning(this.odbcProvider.Postback.DataSource.ShouldHaveHeaderRow);
                    }
                    break;
            }
        }

        private void ShowHeaderWarning(Boolean show)
        {
            pictureBoxHeaderWarning.Visible = show;
            textBoxHeaderWarning.Visible = show;
        }

        /// <summary>
        /// Gets the ODBC provider from the given profile through InitializeDataProvider rather than
        /// using the field, then writes the location into the data source chosen by operation.
        /// </summary>
        public override void SaveToProfile(Profile profile)
        {
            OdbcProvider odbcProvider = profile.InitializeDataProvider(
                ProviderType.Odbc, null) as OdbcProvider;

            OdbcDataSource dataSource;
            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                    dataSource = odbcProvider.Import.DataSource;
                    break;

                default:
                    dataSource = odbcProvider.Postback.DataSource;
                    break;
            }

            dataSource.DataSourceFile = textBoxLocation.Text;
            // Column headers are always assumed, in line with the header-row note shown on the
            // pane; the DSN is cleared so the data source carries only the location.
            dataSource.HasColumnHeaders = true;
            dataSource.Dsn = string.Empty;
        }

        /// <summary>
        /// Picks the same data source as SaveToProfile, then a filter from its type; CSV sources
        /// use a folder picker instead of a file dialog.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            string filter;
            bool dataSourceIsFile = true;

            OdbcDataSource dataSource;
            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                    dataSource = odbcProvider.Import.DataSource;
                    break;

                default:
                    dataSource = odbcProvider.Postback.DataSource;
                    break;
            }

            switch (dataSource.DataSourceType)
            {
                case OdbcDataSourceType.MsExcel:
                    filter = "MS Excel (*.xls, *.xlsx)|*.xls;*.xlsx";
                    break;

                case OdbcDataSourceType.CsvFile:
                    filter = "CSV File (*.csv)|*.csv|Text File (*.txt)|*.txt";
                    dataSourceIsFile = false;
                    break;

                case OdbcDataSourceType.MsAccess:
                    filter = "MS Access (*.mdb)|*.mdb";
                    break;

                case OdbcDataSourceType.MsAccess2007:
                    filter = "MS Access 2007 (*.accdb)|*.accdb|MS Access (*.mdb)|*.mdb";
                    break;

                default:
                    filter = "";
                    break;
            }

            if (dataSourceIsFile)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = "Locate ODBC Data Source File";
                // Example: MsAccess gives "MS Access (*.mdb)|*.mdb|All files|*.*"; an unlisted
                // type gives only "All files|*.*".
                openFileDialog.Filter = filter.Length > 0 ? filter + "|All files|*.*" : "All files|*.*";
                DialogResult result = openFileDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    textBoxLocation.Text = openFileDialog.FileName;
                }
            }
            else
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                // Opens the picker at the typed path when one is present.
                if (this.textBoxLocation.Text.Length > 0)
                {
                    folderBrowserDialog.SelectedPath = this.textBoxLocation.Text;
                }
                DialogResult result = folderBrowserDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    textBoxLocation.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// An empty location fails before any disk check. Whether a folder or a file must exist is
        /// decided by the IsFolderBased flag of the data source this operation edits.
        /// </summary>
        public override bool IsValid()
        {
            // Clears any earlier warning so only the result of this check is shown.
            this.HideWarning();
            bool status = true;

            if (textBoxLocation.Text.Length == 0)
            {
                this.ShowWarning("Please enter the filename of the data source.");
                status = false;
            }
            else
            {
                // Starts from Import and switches to Postback only for non-import operations, and
                // only when a Postback data source exists.
                OdbcDataSource dataSource = odbcProvider.Import.DataSource;
                switch (Operation)
                {
                    case WizardOperation.OdbcNewProfile:
                    case WizardOperation.OdbcEditProfile:
                    case WizardOperation.OdbcEditProfile_DataOriginODBC:
                    case WizardOperation.OdbcEditProfile_DataOriginMapping:
                        break;

                    default:
                        if (odbcProvider.Postback.DataSource != null)
                        {
                            dataSource = odbcProvider.Postback.DataSource;
                        }
                        break;
                }

                if (dataSource.IsFolderBased)
                {
                    if (!System.IO.Directory.Exists(textBoxLocation.Text))
                    {
                        this.ShowWarning("That folder location does not exist.");
                        status = false;
                    }
                }
                else
                {
                    if (!System.IO.File.Exists(textBoxLocation.Text))
                    {
                        this.ShowWarning("That data source file does not exist.");
                        status = false;
                    }
                }
            }

            // True only when the location is non-empty and the required file or folder exists.
            return status;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls inside the inherited panel1; the header note's icon and text are
        /// left visible by default.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.textBoxLocation = new TextBox();
            this.buttonBrowse = new Button();
            this.pictureBoxHeaderWarning = new PictureBox();
            this.textBoxHeaderWarning = new TextBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxHeaderWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBoxHeaderWarning);
            this.panel1.Controls.Add(this.textBoxHeaderWarning);
            this.panel1.Controls.Add(this.buttonBrowse);
            this.panel1.Controls.Add(this.textBoxLocation);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new Point(13, 13);
            this.panel1.Size = new Size(357, 175);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxLocation, 0);
            this.panel1.Controls.SetChildIndex(this.buttonBrowse, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxHeaderWarning, 0);
            this.panel1.Controls.SetChildIndex(this.pictureBoxHeaderWarning, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new Point(0, 130);
            this.textBoxWarning.Size = new Size(357, 45);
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
            this.pictureBoxHeaderWarning.Image = DbApi.Properties.Resources.WarningHS;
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
            // LocateOdbcDataSource
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(382, 200);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "LocateOdbcDataSource";
            this.Text = "Locate ODBC Data Source";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxHeaderWarning)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
