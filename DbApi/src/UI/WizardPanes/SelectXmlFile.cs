using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DbApi.Profiles;
using DbApi.DataProviders.Xml;
using DbApi.DataProviders.WebStores;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Wizard UI for selecting an XML file
    /// </summary>
    public class SelectXmlFile : WizardPane
    {
        private XmlProvider xmlProvider;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxXmlPath;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectXmlFile(WizardPaneId paneId, Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Select_Xml_File)
        {
            InitializeComponent();
            // Null if the provider is not an XmlProvider; SaveToProfile reads profile.Provider
            // itself instead.
            xmlProvider = targetProfile.Provider as XmlProvider;
            PopulateControlData();
        }

        /// <summary>
        /// Provides a list of the legal buttons.
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            // Done and Save are hidden, so Next is the only way forward from this pane.
            return new NavigationButtons(){Back = true, Next = true, Cancel = true, Help = true, Done = false, Save = false};
        }

        /// <summary>
        /// Determine the wizard pane to display when the user presses the Next button
        /// </summary>
        /// <param name="nextOperation">Next operation to assume</param>
        /// <returns>Identity of the wizard pane to display next</returns>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            nextOperation = Operation; 
            // Saved before the next pane is named; every operation goes to the return address
            // pane.
            this.SaveToProfile(TargetProfile);
            return WizardPaneId.ReturnAddressHiddenPostage;
        }

        #region Dialog properties

        /// <summary>
        /// gets the path entered by the user
        /// </summary>
        string XmlPath
        {
            get
            {
                // Trimmed so surrounding spaces reach neither validation nor the provider;
                // whitespace-only input becomes empty.
                return textBoxXmlPath.Text.Trim();
            }
        }
        #endregion

        /// <summary>
        /// Save this pane's data to the profile
        /// </summary>
        /// <param name="profile">profile to save data to</param>
        public override void SaveToProfile(Profile profile)
        {
            // Update the data provider
            XmlProvider xmlDataProvider = profile.Provider as XmlProvider;
            xmlDataProvider.XmlPath = this.XmlPath;
            // Because XmlType was just set to Stamps, the switch below takes the Stamps case.
            xmlDataProvider.XmlType = XmlDataSourceType.Stamps;

            switch (xmlDataProvider.XmlType)
            {
                case XmlDataSourceType.Stamps:
                    profile.ProfileType = ProfileType.XmlStamps;
                    break;

                case XmlDataSourceType.Quatalix:
                    profile.ProfileType = ProfileType.XmlQuatalix;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Initializes the control data with the latest from the corresponding profile
        /// </summary>
        public override void PopulateControlData()
        {
            // No pane-specific fields are loaded; the path box keeps whatever text it has.
            base.PopulateControlData();
        }

        /// <summary>
        /// User has asked to browse for an XML file to open. Behave accordingly.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event data</param>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Locate XML File";
            // Only *.xml files are offered.
            openFileDialog.Filter = "XML Files (*.xml)|*.xml";

            DialogResult result = openFileDialog.ShowDialog();
            // On cancel, the previously entered path is kept.
            if (result == DialogResult.OK)
            {
                textBoxXmlPath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Is the UI currently in a valid state?
        /// </summary>
        /// <returns>true if user entered values on the form are valid</returns>
        public override bool IsValid()
        {
            HideWarning();

            // Validate the XML Path
            string message = XmlProvider.GetValidationMessage(XmlPath);
            // An empty message means valid; any other text is shown and blocks Next.
            if (message.Length > 0)
            {
                ShowWarning(message);
                return false;
            }
            
            return true;
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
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
        ///  Required method for Designer support 
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxXmlPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxXmlPath);
            this.panel1.Controls.Add(this.buttonBrowse);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.buttonBrowse, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxXmlPath, 0);
            this.panel1.Controls.SetChildIndex(this.label2, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Click Browse to select an XML File";
            // 
            // textBoxXmlPath
            // 
            this.textBoxXmlPath.Location = new System.Drawing.Point(6, 58);
            this.textBoxXmlPath.Name = "textBoxXmlPath";
            this.textBoxXmlPath.Size = new System.Drawing.Size(235, 20);
            this.textBoxXmlPath.TabIndex = 2;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(247, 55);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "&Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Location = new System.Drawing.Point(6, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "XML File:";
            // 
            // SelectXmlFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 202);
            this.Name = "SelectXmlFile";
            this.Text = "Select XML File";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
