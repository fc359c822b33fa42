/*
 * Builds the postback question pane over the target profile's ODBC provider and keeps its three
 * radio buttons in step with that provider. The constructor takes the provider from the profile
 * and then calls PopulateControlData, which checks the radio button matching the provider's
 * current postback state. On Next, GetNextForm first writes the choice through SaveToProfile and
 * only then picks the following pane. IsStore decides both the window title and whether the store
 * (SS) or profile variant of each following pane is returned.
 */
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.Odbc;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Asked after the import fields are mapped in a new ODBC profile (pane OdbcPostBackDataSource,
    /// operation OdbcNewProfile_PostbackDataSource) or store (OdbcPostBackDataSourceSS,
    /// OdbcNewStore_PostbackDataSource): whether shipment data is posted back, and to which data
    /// source. No postback ends a store wizard and takes a profile on to its options; the same
    /// source goes straight to the postback mapping; another source goes to the data source panes.
    /// </summary>
    public class PostBackDataSource : WizardPane
    {
        /// <summary>
        /// Set once in the constructor and read only by PopulateControlData; SaveToProfile reads
        /// the provider of the profile it is handed instead.
        /// </summary>
        private OdbcProvider odbcProvider;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.RadioButton radioButtonNoPostback;
        private System.Windows.Forms.RadioButton radioButtonSameDataSource;
        private System.Windows.Forms.RadioButton radioButtonOtherDataSource;

        public PostBackDataSource(WizardPaneId paneId, Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Postback_DataSource)
        {
            InitializeComponent();

            // This pane requires an ODBC provider.
            this.odbcProvider = targetProfile.Provider as OdbcProvider;

            // The designer title reads "Store Data Postback", so only the profile flow replaces
            // it.
            if (!IsStore)
            {
                this.Text = "Profile Data Postback";
            }
            // Must follow the provider assignment, since PopulateControlData reads odbcProvider;
            // it overrides the designer default that checks No postback.
            PopulateControlData();
        }

        /// <summary>
        /// The store flow (SS panes) or the profile flow.
        /// </summary>
        private bool IsStore
        {
            get
            {
                // Either test alone is enough, so a profile pane id opened with the store postback
                // operation still counts as a store.
                return this.FormId == WizardPaneId.OdbcPostBackDataSourceSS
                    || this.Operation == WizardOperation.OdbcNewStore_PostbackDataSource;
            }
        }

        public override void PopulateControlData()
        {
            // Postback counts as off when it is disabled or has no mapping at all, and both cases
            // check No postback.
            if (!odbcProvider.PostbackEnabled || odbcProvider.Postback == null)
            {
                radioButtonNoPostback.Checked = true;
            }
            else if (odbcProvider.Postback.DataSource.ActiveConnectionString == odbcProvider.Import.DataSource.ActiveConnectionString)
            {
                // Same source means equal ActiveConnectionString values on the postback and import
                // sides; any other string checks the other data source.
                radioButtonSameDataSource.Checked = true;
            }
            else
            {
                radioButtonOtherDataSource.Checked = true;
            }
        }

        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            // Next stays enabled for every choice, because GetNextForm always returns a following
            // pane or the store finish marker.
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
        /// The choice is written to the profile first, so the next pane finds the postback data
        /// source it works on.
        /// </summary>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            // The same-source and other-source choices keep the current operation; only a store
            // with no postback switches it.
            nextOperation = this.Operation;
            // Saved before routing, so the next pane already sees PostbackEnabled and, for the
            // same source, the copied data source.
            this.SaveToProfile(this.TargetProfile);

            if (radioButtonNoPostback.Checked)
            {
                if (IsStore)
                {
                    // No pane: the controller finishes the wizard on this operation.
                    nextOperation = WizardOperation.OdbcNewStore_NoPostback;
                    return WizardPaneId.SSNoPostback;
                }
                // A profile without postback skips the postback panes and goes on to the return
                // address options.
                return WizardPaneId.ReturnAddressHiddenPostage;
            }

            if (radioButtonSameDataSource.Checked)
            {
                return IsStore ? WizardPaneId.OdbcPostbackDataSS : WizardPaneId.OdbcPostbackData;
            }

            // Reached only for the other-data-source choice, which leads to picking or setting
            // that source.
            return IsStore ? WizardPaneId.OdbcSelectExistingSS : WizardPaneId.OdbcSetDataSource;
        }

        /// <summary>
        /// Turns postback on or off. The same data source is a copy of the import one; another
        /// data source is filled in by the panes that follow.
        /// </summary>
        public override void SaveToProfile(Profile profile)
        {
            OdbcProvider provider = profile.Provider as OdbcProvider;

            // Only No postback turns postback off; both other choices enable it.
            provider.PostbackEnabled = !radioButtonNoPostback.Checked;
            // A mapping is created only when none exists, so an earlier mapping and its data
            // source are kept here.
            if (provider.PostbackEnabled && provider.Postback == null)
            {
                provider.Postback = new FieldMapping();
            }

            if (radioButtonSameDataSource.Checked)
            {
                // With this choice, every save assigns a fresh clone of the import data source,
                // replacing the postback source that was there before.
                provider.Postback.DataSource = (OdbcDataSource)provider.Import.DataSource.Clone();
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
            this.radioButtonNoPostback = new System.Windows.Forms.RadioButton();
            this.radioButtonSameDataSource = new System.Windows.Forms.RadioButton();
            this.radioButtonOtherDataSource = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonOtherDataSource);
            this.panel1.Controls.Add(this.radioButtonSameDataSource);
            this.panel1.Controls.Add(this.radioButtonNoPostback);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Size = new System.Drawing.Size(360, 155);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.radioButtonNoPostback, 0);
            this.panel1.Controls.SetChildIndex(this.radioButtonSameDataSource, 0);
            this.panel1.Controls.SetChildIndex(this.radioButtonOtherDataSource, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 110);
            this.textBoxWarning.Size = new System.Drawing.Size(360, 45);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(4, 4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(350, 32);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Shipment data (tracking number, postage, dates) can be written back to a database table after printing. Where should it go?";
            // 
            // radioButtonNoPostback
            // 
            this.radioButtonNoPostback.AutoSize = true;
            this.radioButtonNoPostback.Checked = true;
            this.radioButtonNoPostback.Location = new System.Drawing.Point(37, 44);
            this.radioButtonNoPostback.Name = "radioButtonNoPostback";
            this.radioButtonNoPostback.Size = new System.Drawing.Size(190, 17);
            this.radioButtonNoPostback.TabIndex = 1;
            this.radioButtonNoPostback.TabStop = true;
            this.radioButtonNoPostback.Text = "Do not post back shipment data";
            this.radioButtonNoPostback.UseVisualStyleBackColor = true;
            // 
            // radioButtonSameDataSource
            // 
            this.radioButtonSameDataSource.AutoSize = true;
            this.radioButtonSameDataSource.Location = new System.Drawing.Point(37, 66);
            this.radioButtonSameDataSource.Name = "radioButtonSameDataSource";
            this.radioButtonSameDataSource.Size = new System.Drawing.Size(260, 17);
            this.radioButtonSameDataSource.TabIndex = 2;
            this.radioButtonSameDataSource.Text = "Post back to the data source the orders come from";
            this.radioButtonSameDataSource.UseVisualStyleBackColor = true;
            // 
            // radioButtonOtherDataSource
            // 
            this.radioButtonOtherDataSource.AutoSize = true;
            this.radioButtonOtherDataSource.Location = new System.Drawing.Point(37, 88);
            this.radioButtonOtherDataSource.Name = "radioButtonOtherDataSource";
            this.radioButtonOtherDataSource.Size = new System.Drawing.Size(210, 17);
            this.radioButtonOtherDataSource.TabIndex = 3;
            this.radioButtonOtherDataSource.Text = "Post back to another ODBC data source";
            this.radioButtonOtherDataSource.UseVisualStyleBackColor = true;
            // 
            // PostBackDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 180);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PostBackDataSource";
            this.Text = "Store Data Postback";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
