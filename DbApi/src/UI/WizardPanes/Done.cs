/*
 * A final wizard pane that holds no settings of its own. The constructor only fills in the title
 * and two read-only messages. The two overrides tell the wizard which buttons to show and that no
 * pane follows. The wording depends on DbApiBatch.isNativeContext, which is read once when the
 * pane is constructed.
 */
using System.Windows.Forms;
using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Last pane of a new-profile or new-store wizard. It only tells the user that the setup is
    /// complete; Done saves the profile through the wizard controller.
    /// </summary>
    public class Done : WizardPane
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxTop;
        private System.Windows.Forms.TextBox textBoxMessage;

        public Done(WizardPaneId paneId, Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Done)
        {
            this.InitializeComponent();

            // Same wording switch as the rest of the wizard: "Profile" for the native host,
            // "Store" otherwise.
            string word = DbApiBatch.isNativeContext ? "Profile" : "Store";
            // The word is lower-cased inside the body text. For the native host, the title reads
            // "Profile Setup Complete" and the first line reads "Your new profile is set up."
            this.Text = string.Format("{0} Setup Complete", word);
            this.textBoxTop.Text = string.Format("Your new {0} is set up.", word.ToLower());
            this.textBoxMessage.Text = string.Format("Click Done to save the {0}, or Back to change its settings.", word.ToLower());
        }

        /// <summary>
        /// The end of the wizard: Back, Done, Cancel and Help.
        /// </summary>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            // Next and Save are off, so Done is the only way forward; Back stays on so the
            // settings can still be changed.
            return new NavigationButtons()
            {
                Back = true,
                Next = false,
                Done = true,
                Save = false,
                Cancel = true,
                Help = true
            };
        }

        /// <summary>
        /// No pane follows this one.
        /// </summary>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            // The operation is handed back unchanged, and NOFORM tells the caller there is nothing
            // further to show.
            nextOperation = this.Operation;
            return WizardPaneId.NOFORM;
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
            this.textBoxTop = new System.Windows.Forms.TextBox();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxMessage);
            this.panel1.Controls.Add(this.textBoxTop);
            this.panel1.Size = new System.Drawing.Size(336, 110);
            this.panel1.TabIndex = 1;
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxTop, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxMessage, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 65);
            this.textBoxWarning.Size = new System.Drawing.Size(336, 45);
            // 
            // textBoxTop
            // 
            this.textBoxTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTop.Location = new System.Drawing.Point(3, 3);
            this.textBoxTop.Multiline = true;
            this.textBoxTop.Name = "textBoxTop";
            this.textBoxTop.ReadOnly = true;
            this.textBoxTop.Size = new System.Drawing.Size(327, 20);
            this.textBoxTop.TabIndex = 0;
            this.textBoxTop.TabStop = false;
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Location = new System.Drawing.Point(3, 30);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(327, 32);
            this.textBoxMessage.TabIndex = 1;
            this.textBoxMessage.TabStop = false;
            // 
            // Done
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 134);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Done";
            this.Text = "Setup Complete";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
