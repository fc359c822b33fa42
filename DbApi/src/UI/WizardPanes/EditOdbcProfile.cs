/*
 * Lets a user edit or duplicate an ODBC profile from a single wizard pane that summarises the
 * profile's import (data origin) source, its optional postback source, their field maps and a
 * custom-queries option. The constructor builds the controls, caches the profile's OdbcProvider
 * and fills the controls through ReloadDialogData. The link handlers hand control to the parent
 * wizard through a delegate to open sub-panes for each setting. The checkbox handlers write
 * straight into the cached provider. The wizard then asks IsValid, SaveToProfile and GetNextForm,
 * which leads on to the return-address pane.
 */
using System;
using System.Windows.Forms;
using DbApi.Profiles;
using DbApi.DataProviders.Odbc;
using SmuiOrig;
using System.Text;
using DbApi.DataProviders;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Wizard pane for editing or duplicating ODBC profiles
    /// </summary>
    public class EditOdbcProfile : WizardPane
    {
        /// <summary>
        /// Tooltip display time passed to ToolTip.Show, in milliseconds, so each hover tooltip
        /// stays up for five seconds.
        /// </summary>
        private const int ToolTipDuration = 5000;
        
        /// <summary>
        /// Callback into the parent wizard that opens a sub-pane; every LinkClicked handler invokes
        /// it without a null check, so SetParentDialogDelegate must run before any link is clicked.
        /// </summary>
        private DelegateLoadDialog parentLoadDialogDelegate;

        /// <summary>
        /// Provider the handlers, IsValid and the tooltips read and change; it is set once in the
        /// constructor from the profile passed in.
        /// </summary>
        private OdbcProvider odbcProvider;

        /// <summary>
        /// Designer container that owns the tooltip so that Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxDataOrigin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabelDataOriginMapping;
        private System.Windows.Forms.LinkLabel linkLabelDataOriginOdbc;
        private System.Windows.Forms.GroupBox groupBoxDataPostback;
        private System.Windows.Forms.LinkLabel linkLabelDataPostbackMapping;
        private System.Windows.Forms.LinkLabel linkLabelDataPostbackOdbc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Reflects whether import and postback share one connection string; clicking it copies the
        /// import source into postback.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSame;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.LinkLabel linkLabelProfileName;
        /// <summary>
        /// Acts as the caption of the postback group box, which has no text of its own, and turns
        /// postback on or off.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxDataPostback;
        private System.Windows.Forms.GroupBox groupBoxCustomQueries;
        private System.Windows.Forms.CheckBox checkBoxCustomQueries;
        private System.Windows.Forms.Button buttonBrowseCustomQueries;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Constructor
        /// </summary>
        public EditOdbcProfile (WizardPaneId paneId, Profile profile, WizardOperation operation):
            base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Edit_Profile)
        {
            // Controls must exist before ReloadDialogData writes into them.
            InitializeComponent();

            // The as-cast yields null when the provider is not ODBC; ReloadDialogData checks the
            // type itself, but the handlers use this field directly.
            odbcProvider = profile.Provider as OdbcProvider;

            ReloadDialogData();

            // set the window title name depending on operation
            if (operation == WizardOperation.OdbcEditProfile)
            {
                // Overrides the designer title; any operation other than OdbcEditProfile is
                // treated as duplication.
                Text = "Edit Profile";
            }
            else
            {
                Text = "Duplicate Profile";
            }
        }

        /// <summary>
        /// RETURNS the return address as a single string
        /// </summary>
        private string GetReturnAddress()
        {
            StringBuilder s;
            string   delimiter;

            switch (TargetProfile.ReturnAddressMode)
            {
                case ReturnAddressMode.UsePostageMeterAddress:
                    return DbApiBatch.GetMeterAddressString();

                case ReturnAddressMode.UseStaticAddress:
                    s = new StringBuilder();

                    delimiter = "";
                    // Joins the lines with ", " between them but not before the first, e.g. lines
                    // "A", "B", "C" give "A, B, C"; an empty list gives "".
                    foreach (string return_address_line in TargetProfile.ReturnAddress)
                    {
                        s.Append(delimiter);
                        s.Append(return_address_line);

                        if (delimiter.Length == 0) delimiter = ", ";
                    }

                    return s.ToString();

                case ReturnAddressMode.NotSet: // this should never happen
                default:
                    return "(not set)";
            }
        }

        /// <summary>
        /// Retrieves profile settings and fills in wizard dialog fields
        /// </summary>
        public void ReloadDialogData ()
        {
            // Reads from TargetProfile rather than the cached field, so it also shows changes that
            // sub-panes made to the profile.
            linkLabelProfileName.Text = TargetProfile.Name;

            // ODBC
            if (TargetProfile.Provider is OdbcProvider)
            {
                OdbcProvider odbcProvider = TargetProfile.Provider as OdbcProvider;

                // Show the data source.  It can be either a DSN or a File DSN with a file path

                if (odbcProvider.Import.DataSource.Dsn != null
                    && odbcProvider.Import.DataSource.Dsn.Length > 0)
                {
                    // A DSN was specified
                    linkLabelDataOriginOdbc.Text = odbcProvider.Import.DataSource.Dsn;
                }
                else
                {
                    // A file DSN must have been specified
                    linkLabelDataOriginOdbc.Text = odbcProvider.Import.DataSource.DataSourceFile;
                }

                // Indicate how many fields are mapped
                linkLabelDataOriginMapping.Text = odbcProvider.Import.FieldMap.Count.ToString() + " fields mapped";


                // Postback

                // Show the data source.  It can be either a DSN or a File DSN with a file path
                if (odbcProvider.Postback != null
                    && odbcProvider.Postback.DataSource.ActiveConnectionString.Length > 0)
                {
                    // A database has been specified

                    if (odbcProvider.Postback.DataSource.Dsn != null
                        && odbcProvider.Postback.DataSource.Dsn.Length > 0)
                    {
                        // A DSN was specified
                        linkLabelDataPostbackOdbc.Text = odbcProvider.Postback.DataSource.Dsn;
                    }
                    else
                    {
                        // A file DSN must have been specified
                        linkLabelDataPostbackOdbc.Text = odbcProvider.Postback.DataSource.DataSourceFile;
                    }

                    // Indicate how many fields are mapped
                    linkLabelDataPostbackMapping.Text = odbcProvider.Postback.FieldMap.Count.ToString() + " fields mapped";
                    // The mapping link is enabled only when a postback block with a non-empty
                    // connection string exists; otherwise both links show "(not configured)".
                    linkLabelDataPostbackMapping.Enabled = true;
                }
                else
                {
                    linkLabelDataPostbackOdbc.Text = "(not configured)";
                    linkLabelDataPostbackMapping.Text = "(not configured)";
                    linkLabelDataPostbackMapping.Enabled = false;
                }

                // Setting Checked raises CheckedChanged when the value changes, which writes the
                // same flag back to the provider and may allocate the postback block.
                if (odbcProvider.PostbackEnabled == true)
                {
                    groupBoxDataPostback.Enabled = true;
                    checkBoxDataPostback.Checked = true;
                }
                else
                {
                    groupBoxDataPostback.Enabled = false;
                    checkBoxDataPostback.Checked = false;
                }

                // Recomputed on every reload, so after checkBoxSame_Click the box stays checked
                // only if the connection strings really match.
                checkBoxSame.Checked = odbcProvider.Postback != null
                    && odbcProvider.Import.DataSource.ActiveConnectionString == odbcProvider.Postback.DataSource.ActiveConnectionString;

                // Query options
                checkBoxCustomQueries.Checked = odbcProvider.UseCustomQueries;
                // Mirrors the custom-queries flag; the CheckedChanged handler keeps this in step
                // afterwards.
                buttonBrowseCustomQueries.Enabled = checkBoxCustomQueries.Checked;
            }
        }

        /// <summary>
        /// Returns the same button set for every operation: Done, Help and Next on; Cancel, Back
        /// and Save off.
        /// </summary>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            return new NavigationButtons {
                Done = true,
                Help = true,
                Cancel = false,
                Next = true,
                Back = false,
                Save = false
            };
        }
        
        /// <summary>
        /// ODBC profile specific.  Checks that the import (and postback) field maps have
        /// been configured.
        /// </summary>
        public override bool IsValid()
        {
            // Clears any earlier message so that a now-valid pane shows no stale warning.
            HideWarning();

            // check to see if the data origin fields have been mapped
            if (odbcProvider.Import.FieldMap.Count == 0)
            {
                ShowWarning("Please create a field map in the Data Origin section.");
                return false;
            }

            // check to see if the data postback fields have been mapped (if data postback has been enabled)
            if (odbcProvider.PostbackEnabled
                && odbcProvider.Postback.FieldMap.Count == 0)
            {
                ShowWarning("Please create a field map in the Data Postback section.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves UI changes to profile.  Does not save profile to disk.
        /// </summary>
        public override void SaveToProfile(Profile profile)
        {
            ((OdbcProvider)profile.Provider).PostbackEnabled = checkBoxDataPostback.Checked;
            ((OdbcProvider)profile.Provider).UseCustomQueries = checkBoxCustomQueries.Checked;

            HideWarning();
        }

        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            //The only form below this is the return address
            nextOperation = Operation;
            // Keeps the current operation and always moves on to the return-address pane.
            return WizardPaneId.ReturnAddressHiddenPostage;
        }

        public virtual void SetParentDialogDelegate(DelegateLoadDialog parentDialogDelegate)
        {
            parentLoadDialogDelegate = parentDialogDelegate;
        }

        private void linkLabelDataOriginOdbc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The operation value tells the shared data-source pane that it is editing the import
            // side.
            parentLoadDialogDelegate(WizardPaneId.OdbcSetDataSource,
                WizardOperation.OdbcEditProfile_DataOriginODBC);
        }

        private void linkLabelDataOriginMapping_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Edit the origin field mappings
            parentLoadDialogDelegate(WizardPaneId.OdbcMapFields,
                WizardOperation.OdbcEditProfile_DataOriginMapping);
        }

        private void linkLabelDataPostbackOdbc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same pane as the origin link; the operation value selects the postback side.
            parentLoadDialogDelegate(WizardPaneId.OdbcSetDataSource,
                WizardOperation.OdbcEditProfile_DataPostbackODBC);
        }

        private void linkLabelDataPostbackMapping_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Returns without opening anything when the provider reports postback is not ready.
            if (false == odbcProvider.IsReadyForPostback()) return;
            
            parentLoadDialogDelegate(WizardPaneId.OdbcPostbackData,
                WizardOperation.OdbcEditProfile_DataPostbackMapping);
        }

        private void linkLabelDataPostbackOdbc_MouseHover(object sender, EventArgs e)
        {
            // Stays null when no postback block exists, which the empty check below turns into the
            // placeholder.
            string   odbc_info = null;

            if (odbcProvider.Postback != null)
            {
                // A DSN name takes priority; otherwise the file DSN path is shown, as in
                // ReloadDialogData.
                if (odbcProvider.Postback.DataSource.Dsn != null
                    && odbcProvider.Postback.DataSource.Dsn.Length > 0)
                {
                    odbc_info = odbcProvider.Postback.DataSource.Dsn;
                }
                else
                {
                    odbc_info = odbcProvider.Postback.DataSource.DataSourceFile;
                }
            }

            if (string.IsNullOrEmpty(odbc_info))
            {
                odbc_info = "(not configured)";
            }

            toolTip.Show(odbc_info, linkLabelDataPostbackOdbc, ToolTipDuration);
        }

        private void linkLabelDataOriginOdbc_MouseHover(object sender, EventArgs e)
        {
            string odbc_info;

            // The import block is read without a null check, unlike postback, so it is assumed
            // present.
            if (odbcProvider.Import.DataSource.Dsn != null
                && odbcProvider.Import.DataSource.Dsn.Length > 0)
            {
                odbc_info = odbcProvider.Import.DataSource.Dsn;
            }
            else
            {
                odbc_info = odbcProvider.Import.DataSource.DataSourceFile;
            }

            if (string.IsNullOrEmpty(odbc_info))
            {
                odbc_info = "(not configured)";
            }

            toolTip.Show(odbc_info, linkLabelDataOriginOdbc, ToolTipDuration);
        }

        private void checkBoxSame_Click(object sender, EventArgs e)
        {
            // Only checking acts; unchecking leaves the postback settings as they are.
            if (checkBoxSame.Checked == true)
            {
                // check to see if the Postback block has been allocated
                if (odbcProvider.Postback == null)
                {
                    // Allocates an empty postback block so the steps below have something to write
                    // into.
                    odbcProvider.Postback = new FieldMapping();
                }

                // check to see if the postback import configuration has been reset or changed
                if (String.IsNullOrEmpty(odbcProvider.Postback.DataSource.ActiveConnectionString)
                    || odbcProvider.Import.DataSource.ActiveConnectionString != odbcProvider.Postback.DataSource.ActiveConnectionString)
                {
                    // clear the mapping field because the original block has been modified or reset
                    odbcProvider.Postback.FieldMap.Clear();
                }

                // Assigns a clone rather than the import object itself, so later edits on one side
                // are not seen through the other.
                odbcProvider.Postback.DataSource = (OdbcDataSource)odbcProvider.Import.DataSource.Clone();

                if (!linkLabelDataPostbackMapping.Enabled
                    && odbcProvider.Postback != null && !String.IsNullOrEmpty(odbcProvider.Postback.DataSource.ActiveConnectionString))
                {
                    linkLabelDataPostbackMapping.Enabled = true;
                }

                // Refreshes the links, counts and checkBoxSame from the updated provider.
                ReloadDialogData();
            }
        }

        private void linkLabelProfileName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            parentLoadDialogDelegate(WizardPaneId.RenameProfile,
                WizardOperation.OdbcEditProfile_RenameProfile);
        }

        private void linkLabelProfileName_MouseHover(object sender, EventArgs e)
        {
            toolTip.Show(TargetProfile.Name, linkLabelProfileName, ToolTipDuration);
        }

        private void checkBoxDataPostback_CheckedChanged(object sender, EventArgs e)
        {
            // Written straight to the provider, so IsValid sees the change before SaveToProfile
            // runs.
            odbcProvider.PostbackEnabled = checkBoxDataPostback.Checked;

            groupBoxDataPostback.Enabled = checkBoxDataPostback.Checked == true;

            // The mapping link stays disabled until a postback source with a connection string
            // exists.
            if (odbcProvider.Postback == null
                || string.IsNullOrEmpty(odbcProvider.Postback.DataSource.ActiveConnectionString))
            {
                linkLabelDataPostbackMapping.Enabled = false;
            }

            // Create the postback mapping if it doesn't exist yet
            if (odbcProvider.PostbackEnabled && odbcProvider.Postback == null)
            {
                // Allocating here lets IsValid read Postback.FieldMap once postback is enabled; an
                // empty map then fails validation.
                odbcProvider.Postback = new FieldMapping();
            }
        }

        private void checkBoxCustomQueries_CheckedChanged(object sender, EventArgs e)
        {
            buttonBrowseCustomQueries.Enabled = checkBoxCustomQueries.Checked;
        }

        private void buttonBrowseCustomQueries_Click(object sender, EventArgs e)
        {
            // Creating the folder first means the launched path exists even for a profile that has
            // never used custom queries.
            try
            {
                // ensure that the custom queries folder has been created.
                ProfileManager.CreateCustomQueriesFolder(TargetProfile);

                string path = ProfileManager.GetCustomQueriesFolder(TargetProfile);
                SmuiApi.LaunchWindowsProcess(path);
            }
            catch (Exception ex)
            {
                // Any failure, from folder creation or from launching, is reported in a message
                // box instead of propagating out of the click handler.
                MessageBox.Show(string.Format("Unable to launch Windows Explorer: {0}", ex.Message), res.WLS("GENERIC_APP_TITLE"));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container, and the tooltip with it, only during an explicit dispose;
            // the base class then disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout inside the base pane's panel1 and positions the base warning box at
        /// its bottom. Each SetChildIndex call moves a control to the front, so the custom-queries
        /// group box ends up frontmost. The postback checkbox sits on the border of its group box,
        /// which serves as the group's caption. The placeholder link texts are replaced by
        /// ReloadDialogData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxDataOrigin = new System.Windows.Forms.GroupBox();
            this.linkLabelDataOriginMapping = new System.Windows.Forms.LinkLabel();
            this.linkLabelDataOriginOdbc = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxDataPostback = new System.Windows.Forms.GroupBox();
            this.checkBoxSame = new System.Windows.Forms.CheckBox();
            this.linkLabelDataPostbackMapping = new System.Windows.Forms.LinkLabel();
            this.linkLabelDataPostbackOdbc = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxDataPostback = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.linkLabelProfileName = new System.Windows.Forms.LinkLabel();
            this.groupBoxCustomQueries = new System.Windows.Forms.GroupBox();
            this.buttonBrowseCustomQueries = new System.Windows.Forms.Button();
            this.checkBoxCustomQueries = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBoxDataOrigin.SuspendLayout();
            this.groupBoxDataPostback.SuspendLayout();
            this.groupBoxCustomQueries.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBoxCustomQueries);
            this.panel1.Controls.Add(this.linkLabelProfileName);
            this.panel1.Controls.Add(this.groupBoxDataOrigin);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.checkBoxDataPostback);
            this.panel1.Controls.Add(this.groupBoxDataPostback);
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Size = new System.Drawing.Size(393, 362);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.groupBoxDataPostback, 0);
            this.panel1.Controls.SetChildIndex(this.checkBoxDataPostback, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.groupBoxDataOrigin, 0);
            this.panel1.Controls.SetChildIndex(this.linkLabelProfileName, 0);
            this.panel1.Controls.SetChildIndex(this.groupBoxCustomQueries, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 317);
            this.textBoxWarning.Size = new System.Drawing.Size(393, 45);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(3, 3);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(341, 32);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Modify the name below.  To edit one of the settings, click on one of the desired links below.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(16, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Profile Name:";
            // 
            // groupBoxDataOrigin
            // 
            this.groupBoxDataOrigin.Controls.Add(this.linkLabelDataOriginMapping);
            this.groupBoxDataOrigin.Controls.Add(this.linkLabelDataOriginOdbc);
            this.groupBoxDataOrigin.Controls.Add(this.label3);
            this.groupBoxDataOrigin.Controls.Add(this.label2);
            this.groupBoxDataOrigin.ForeColor = System.Drawing.Color.Blue;
            this.groupBoxDataOrigin.Location = new System.Drawing.Point(3, 69);
            this.groupBoxDataOrigin.Name = "groupBoxDataOrigin";
            this.groupBoxDataOrigin.Size = new System.Drawing.Size(376, 77);
            this.groupBoxDataOrigin.TabIndex = 3;
            this.groupBoxDataOrigin.TabStop = false;
            this.groupBoxDataOrigin.Text = "Data Origin";
            // 
            // linkLabelDataOriginMapping
            // 
            this.linkLabelDataOriginMapping.AutoSize = true;
            this.linkLabelDataOriginMapping.Location = new System.Drawing.Point(100, 49);
            this.linkLabelDataOriginMapping.Name = "linkLabelDataOriginMapping";
            this.linkLabelDataOriginMapping.Size = new System.Drawing.Size(157, 13);
            this.linkLabelDataOriginMapping.TabIndex = 6;
            this.linkLabelDataOriginMapping.TabStop = true;
            this.linkLabelDataOriginMapping.Text = "<put Data Origin mapping here>";
            this.linkLabelDataOriginMapping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDataOriginMapping_LinkClicked);
            // 
            // linkLabelDataOriginOdbc
            // 
            this.linkLabelDataOriginOdbc.AutoEllipsis = true;
            this.linkLabelDataOriginOdbc.Location = new System.Drawing.Point(100, 24);
            this.linkLabelDataOriginOdbc.Name = "linkLabelDataOriginOdbc";
            this.linkLabelDataOriginOdbc.Size = new System.Drawing.Size(171, 13);
            this.linkLabelDataOriginOdbc.TabIndex = 5;
            this.linkLabelDataOriginOdbc.TabStop = true;
            this.linkLabelDataOriginOdbc.Text = "<put Data Origin ODBC data here>";
            this.linkLabelDataOriginOdbc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDataOriginOdbc_LinkClicked);
            this.linkLabelDataOriginOdbc.MouseHover += new System.EventHandler(this.linkLabelDataOriginOdbc_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Location = new System.Drawing.Point(37, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Mapping:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Location = new System.Drawing.Point(20, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "ODBC Data:";
            // 
            // groupBoxDataPostback
            // 
            this.groupBoxDataPostback.Controls.Add(this.checkBoxSame);
            this.groupBoxDataPostback.Controls.Add(this.linkLabelDataPostbackMapping);
            this.groupBoxDataPostback.Controls.Add(this.linkLabelDataPostbackOdbc);
            this.groupBoxDataPostback.Controls.Add(this.label4);
            this.groupBoxDataPostback.Controls.Add(this.label5);
            this.groupBoxDataPostback.Location = new System.Drawing.Point(3, 152);
            this.groupBoxDataPostback.Name = "groupBoxDataPostback";
            this.groupBoxDataPostback.Size = new System.Drawing.Size(376, 77);
            this.groupBoxDataPostback.TabIndex = 7;
            this.groupBoxDataPostback.TabStop = false;
            // 
            // checkBoxSame
            // 
            this.checkBoxSame.AutoSize = true;
            this.checkBoxSame.Location = new System.Drawing.Point(299, 23);
            this.checkBoxSame.Name = "checkBoxSame";
            this.checkBoxSame.Size = new System.Drawing.Size(51, 17);
            this.checkBoxSame.TabIndex = 7;
            this.checkBoxSame.Text = "same";
            this.checkBoxSame.UseVisualStyleBackColor = true;
            this.checkBoxSame.Click += new System.EventHandler(this.checkBoxSame_Click);
            // 
            // linkLabelDataPostbackMapping
            // 
            this.linkLabelDataPostbackMapping.AutoSize = true;
            this.linkLabelDataPostbackMapping.Location = new System.Drawing.Point(100, 49);
            this.linkLabelDataPostbackMapping.Name = "linkLabelDataPostbackMapping";
            this.linkLabelDataPostbackMapping.Size = new System.Drawing.Size(175, 13);
            this.linkLabelDataPostbackMapping.TabIndex = 6;
            this.linkLabelDataPostbackMapping.TabStop = true;
            this.linkLabelDataPostbackMapping.Text = "<put Data Postback mapping here>";
            this.linkLabelDataPostbackMapping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDataPostbackMapping_LinkClicked);
            // 
            // linkLabelDataPostbackOdbc
            // 
            this.linkLabelDataPostbackOdbc.AutoEllipsis = true;
            this.linkLabelDataPostbackOdbc.Location = new System.Drawing.Point(100, 24);
            this.linkLabelDataPostbackOdbc.Name = "linkLabelDataPostbackOdbc";
            this.linkLabelDataPostbackOdbc.Size = new System.Drawing.Size(189, 13);
            this.linkLabelDataPostbackOdbc.TabIndex = 5;
            this.linkLabelDataPostbackOdbc.TabStop = true;
            this.linkLabelDataPostbackOdbc.Text = "<put Data Postback ODBC data here>";
            this.linkLabelDataPostbackOdbc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDataPostbackOdbc_LinkClicked);
            this.linkLabelDataPostbackOdbc.MouseHover += new System.EventHandler(this.linkLabelDataPostbackOdbc_MouseHover);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Location = new System.Drawing.Point(37, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Mapping:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Location = new System.Drawing.Point(20, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "ODBC Data:";
            // 
            // checkBoxDataPostback
            // 
            this.checkBoxDataPostback.AutoSize = true;
            this.checkBoxDataPostback.ForeColor = System.Drawing.Color.Blue;
            this.checkBoxDataPostback.Location = new System.Drawing.Point(13, 150);
            this.checkBoxDataPostback.Name = "checkBoxDataPostback";
            this.checkBoxDataPostback.Size = new System.Drawing.Size(97, 17);
            this.checkBoxDataPostback.TabIndex = 8;
            this.checkBoxDataPostback.Text = "Data Postback";
            this.checkBoxDataPostback.UseVisualStyleBackColor = true;
            this.checkBoxDataPostback.CheckedChanged += new System.EventHandler(this.checkBoxDataPostback_CheckedChanged);
            // 
            // linkLabelProfileName
            // 
            this.linkLabelProfileName.AutoSize = true;
            this.linkLabelProfileName.Location = new System.Drawing.Point(105, 38);
            this.linkLabelProfileName.Name = "linkLabelProfileName";
            this.linkLabelProfileName.Size = new System.Drawing.Size(233, 13);
            this.linkLabelProfileName.TabIndex = 10;
            this.linkLabelProfileName.TabStop = true;
            this.linkLabelProfileName.Text = "<put the profile name here with a tool tip helper>";
            this.linkLabelProfileName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelProfileName_LinkClicked);
            this.linkLabelProfileName.MouseHover += new System.EventHandler(this.linkLabelProfileName_MouseHover);
            // 
            // groupBoxCustomQueries
            // 
            this.groupBoxCustomQueries.Controls.Add(this.label6);
            this.groupBoxCustomQueries.Controls.Add(this.buttonBrowseCustomQueries);
            this.groupBoxCustomQueries.Controls.Add(this.checkBoxCustomQueries);
            this.groupBoxCustomQueries.Location = new System.Drawing.Point(4, 236);
            this.groupBoxCustomQueries.Name = "groupBoxCustomQueries";
            this.groupBoxCustomQueries.Size = new System.Drawing.Size(375, 102);
            this.groupBoxCustomQueries.TabIndex = 11;
            this.groupBoxCustomQueries.TabStop = false;
            // 
            // buttonBrowseCustomQueries
            // 
            this.buttonBrowseCustomQueries.Location = new System.Drawing.Point(31, 73);
            this.buttonBrowseCustomQueries.Name = "buttonBrowseCustomQueries";
            this.buttonBrowseCustomQueries.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseCustomQueries.TabIndex = 1;
            this.buttonBrowseCustomQueries.Text = "Browse...";
            this.buttonBrowseCustomQueries.UseVisualStyleBackColor = true;
            this.buttonBrowseCustomQueries.Click += new System.EventHandler(this.buttonBrowseCustomQueries_Click);
            // 
            // checkBoxCustomQueries
            // 
            this.checkBoxCustomQueries.AutoSize = true;
            this.checkBoxCustomQueries.Location = new System.Drawing.Point(15, 20);
            this.checkBoxCustomQueries.Name = "checkBoxCustomQueries";
            this.checkBoxCustomQueries.Size = new System.Drawing.Size(100, 17);
            this.checkBoxCustomQueries.TabIndex = 0;
            this.checkBoxCustomQueries.Text = "Custom Queries";
            this.checkBoxCustomQueries.UseVisualStyleBackColor = true;
            this.checkBoxCustomQueries.CheckedChanged += new System.EventHandler(this.checkBoxCustomQueries_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(31, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(338, 30);
            this.label6.TabIndex = 2;
            this.label6.Text = "Override Mapped Queries with Custom Queries. NOTE: This is an advanced feature and can corrupt your data if used incorrectly.";
            // 
            // EditOdbcProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 382);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "EditOdbcProfile";
            this.Text = "Edit ODBC Profile";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxDataOrigin.ResumeLayout(false);
            this.groupBoxDataOrigin.PerformLayout();
            this.groupBoxDataPostback.ResumeLayout(false);
            this.groupBoxDataPostback.PerformLayout();
            this.groupBoxCustomQueries.ResumeLayout(false);
            this.groupBoxCustomQueries.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
