/*
 * Informational dialog with an OK button, a More Info help page and a link that opens the
 * store-management dialog. No CancelButton is set, so Escape does not close it through a button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DbApi.PourUI
{
	public class PayOnUseReturnPostPrint : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button enableNow;
        private System.Windows.Forms.Button moreInfo;
        private System.Windows.Forms.PictureBox picturePayonUse;
        private System.Windows.Forms.LinkLabel linkStoreSettings;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PayOnUseReturnPostPrint()
		{
			InitializeComponent();
		}

        private void moreInfo_Click(object sender, System.EventArgs e)
        {
            // Exceptions from the browser are swallowed, so a failure leaves this dialog open
            // silently.
            try
            {
                ModalBrowser.ShowWebBrowser(this, null, "https://support.shipvendor.example/app/answers/detail/a_id/7125", 800, 600, false);
            }
            catch (Exception)
            {
            }
        }

        private void linkStoreSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Only the link area, characters 203 to 218 of the resource text, raises this. The
            // profiles dialog is modal and owned by this form, which stays open afterwards.
            Form myForm;
            myForm = new UI.ManageProfiles(false);
            myForm.ShowDialog(this);
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayOnUseReturnPostPrint));
            this.enableNow = new System.Windows.Forms.Button();
            this.moreInfo = new System.Windows.Forms.Button();
            this.picturePayonUse = new System.Windows.Forms.PictureBox();
            this.linkStoreSettings = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picturePayonUse)).BeginInit();
            this.SuspendLayout();
            // 
            // enableNow
            // 
            this.enableNow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.enableNow.Location = new System.Drawing.Point(185, 204);
            this.enableNow.Name = "enableNow";
            this.enableNow.Size = new System.Drawing.Size(80, 23);
            this.enableNow.TabIndex = 0;
            this.enableNow.Text = "&OK";
            this.enableNow.UseVisualStyleBackColor = true;
            // 
            // moreInfo
            // 
            this.moreInfo.Location = new System.Drawing.Point(271, 204);
            this.moreInfo.Name = "moreInfo";
            this.moreInfo.Size = new System.Drawing.Size(80, 23);
            this.moreInfo.TabIndex = 1;
            this.moreInfo.Text = "&More Info";
            this.moreInfo.UseVisualStyleBackColor = true;
            this.moreInfo.Click += new System.EventHandler(this.moreInfo_Click);
            // 
            // picturePayonUse
            // 
            this.picturePayonUse.Image = ((System.Drawing.Image)(resources.GetObject("picturePayonUse.Image")));
            this.picturePayonUse.Location = new System.Drawing.Point(36, 10);
            this.picturePayonUse.Name = "picturePayonUse";
            this.picturePayonUse.Size = new System.Drawing.Size(315, 90);
            this.picturePayonUse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturePayonUse.TabIndex = 46;
            this.picturePayonUse.TabStop = false;
            // 
            // linkStoreSettings
            // 
            this.linkStoreSettings.LinkArea = new System.Windows.Forms.LinkArea(203, 16);
            this.linkStoreSettings.Location = new System.Drawing.Point(14, 122);
            this.linkStoreSettings.Name = "linkStoreSettings";
            this.linkStoreSettings.Size = new System.Drawing.Size(353, 69);
            this.linkStoreSettings.TabIndex = 0;
            this.linkStoreSettings.TabStop = true;
            this.linkStoreSettings.Text = resources.GetString("linkStoreSettings.Text");
            this.linkStoreSettings.UseCompatibleTextRendering = true;
            this.linkStoreSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkStoreSettings_LinkClicked);
            // 
            // PayOnUseReturnPostPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 241);
            this.Controls.Add(this.linkStoreSettings);
            this.Controls.Add(this.picturePayonUse);
            this.Controls.Add(this.moreInfo);
            this.Controls.Add(this.enableNow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PayOnUseReturnPostPrint";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Your First Pay-on-Use Return Label";
            ((System.ComponentModel.ISupportInitialize)(this.picturePayonUse)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
