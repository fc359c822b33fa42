/*
 * Collects a name for a new profile, rejects it when empty or when
 * ProfileManager.CheckForDuplicateProfileName returns false, and writes it to Profile.Name. The
 * wizard's operation is passed on unchanged and chooses the next pane. The XML, ODBC and web-store
 * new-profile operations each lead to their own setup pane, and any other operation yields NOFORM.
 */
using System.Windows.Forms;
using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// The first pane of a new-profile wizard, where the profile is named: EditStore with profile
    /// wording. The operation passed in decides which pane follows it.
    /// </summary>
    public class EditProfileName : WizardPane
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxMessage;
        /// <summary>
        /// Its text becomes Profile.Name, and the designer caps it at 80 characters.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxProfileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTop;
        public EditProfileName(WizardPaneId paneId, Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_New_Profile)
        {
            this.InitializeComponent();
            // The designer code sets no start position, so it is set here after the controls are
            // built.
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            return new NavigationButtons()
            {
                Back = false,
                Cancel = true,
                Help = true,
                Next = true,
                Done = false
            };
        }

        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {    
            // The same operation goes forward so the next pane knows which kind of profile is
            // being built. For example, OdbcNewProfile leads to OdbcSetDataSource, still as
            // OdbcNewProfile.
            nextOperation = base.Operation;
            switch (base.Operation)
            {
                case WizardOperation.XmlNewProfile:
                    return WizardPaneId.XmlSelectFile;
                case WizardOperation.OdbcNewProfile:
                    return WizardPaneId.OdbcSetDataSource;
                case WizardOperation.WebStoreNewProfile:
                    return WizardPaneId.WebStoreSelectType;
            }
            return WizardPaneId.NOFORM;
        }

        public override void SaveToProfile(Profile profile)
        {
            profile.Name = this.textBoxProfileName.Text;
        }

        public override bool IsValid()
        {
            // Clearing first stops a warning from an earlier failed attempt from staying up once
            // the name is corrected.
            this.HideWarning();
            // Only an empty string is rejected here, so a name made only of spaces goes on to the
            // duplicate check.
            if (this.textBoxProfileName.Text.Length == 0)
            {
                this.ShowWarning("Please enter a name for this Profile.");
                return false;
            }
            // A false result is taken to mean the name is already in use by another profile.
            if (!ProfileManager.CheckForDuplicateProfileName(this.textBoxProfileName.Text)) {

                this.ShowWarning("Please enter a different name for this Profile");
                return false;
            }
            return true;
        }


        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.textBoxProfileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTop = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxProfileName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxTop);
            this.panel1.Controls.Add(this.textBoxMessage);
            this.panel1.Size = new System.Drawing.Size(336, 132);
            this.panel1.TabIndex = 1;
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxMessage, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxTop, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxProfileName, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 87);
            this.textBoxWarning.Size = new System.Drawing.Size(336, 45);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Location = new System.Drawing.Point(3, 27);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(327, 20);
            this.textBoxMessage.TabIndex = 0;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "Name your new Profile and click Next.";
            // 
            // textBoxProfileName
            // 
            this.textBoxProfileName.Location = new System.Drawing.Point(101, 53);
            this.textBoxProfileName.MaxLength = 80;
            this.textBoxProfileName.Name = "textBoxProfileName";
            this.textBoxProfileName.Size = new System.Drawing.Size(219, 20);
            this.textBoxProfileName.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Profile Name:";
            // 
            // textBoxTop
            // 
            this.textBoxTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTop.Location = new System.Drawing.Point(3, 3);
            this.textBoxTop.Multiline = true;
            this.textBoxTop.Name = "textBoxTop";
            this.textBoxTop.ReadOnly = true;
            this.textBoxTop.Size = new System.Drawing.Size(327, 19);
            this.textBoxTop.TabIndex = 1;
            this.textBoxTop.TabStop = false;
            this.textBoxTop.Text = "This Wizard will take you through the steps to create a new Profile.";
            // 
            // EditProfileName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 156);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "EditProfileName";
            this.Text = "New Profile Wizard";

            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();

            
            this.ResumeLayout(false);

        }

        #endregion
    }
}
