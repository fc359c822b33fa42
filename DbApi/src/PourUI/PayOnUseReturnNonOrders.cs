/*
 * Informational dialog with an image, a short description and two buttons. OK is also the
 * CancelButton, so Escape returns OK too. More Info opens a help page in an 800 by 600 modal
 * browser owned by this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DbApi.PourUI
{
	public class PayOnUseReturnNonOrders : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.Button enableNow;
		private System.Windows.Forms.Button moreInfo;
        private System.Windows.Forms.PictureBox picturePayonUse;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label labelLine;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PayOnUseReturnNonOrders()
		{
			InitializeComponent();
		}

		private void moreInfo_Click(object sender, System.EventArgs e)
		{
			// Any failure to show the page is swallowed, leaving the dialog open with no message.
			try
			{
				ModalBrowser.ShowWebBrowser(this, null, "https://support.shipvendor.example/app/answers/detail/a_id/7125", 800, 600, false);
			}
			catch (Exception)
			{
			}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayOnUseReturnNonOrders));
            this.enableNow = new System.Windows.Forms.Button();
            this.moreInfo = new System.Windows.Forms.Button();
            this.picturePayonUse = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelLine = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picturePayonUse)).BeginInit();
            this.SuspendLayout();
            // 
            // enableNow
            // 
            this.enableNow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.enableNow.Location = new System.Drawing.Point(219, 177);
            this.enableNow.Name = "enableNow";
            this.enableNow.Size = new System.Drawing.Size(80, 23);
            this.enableNow.TabIndex = 0;
            this.enableNow.Text = "&OK";
            this.enableNow.UseVisualStyleBackColor = true;
            // 
            // moreInfo
            // 
            this.moreInfo.Location = new System.Drawing.Point(305, 177);
            this.moreInfo.Name = "moreInfo";
            this.moreInfo.Size = new System.Drawing.Size(80, 23);
            this.moreInfo.TabIndex = 2;
            this.moreInfo.Text = "&More Info";
            this.moreInfo.UseVisualStyleBackColor = true;
            this.moreInfo.Click += new System.EventHandler(this.moreInfo_Click);
            // 
            // picturePayonUse
            // 
            this.picturePayonUse.Image = ((System.Drawing.Image)(resources.GetObject("picturePayonUse.Image")));
            this.picturePayonUse.Location = new System.Drawing.Point(41, 10);
            this.picturePayonUse.Name = "picturePayonUse";
            this.picturePayonUse.Size = new System.Drawing.Size(315, 90);
            this.picturePayonUse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturePayonUse.TabIndex = 46;
            this.picturePayonUse.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(12, 118);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(371, 51);
            this.textBox1.TabIndex = 4;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Now you can offer a painless returns experience by including a Pay-on-Use.\r\nreturn" +
                " label in your outbound packages.\r\n";
            // 
            // labelLine
            // 
            this.labelLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelLine.Location = new System.Drawing.Point(10, 165);
            this.labelLine.Name = "labelLine";
            this.labelLine.Size = new System.Drawing.Size(375, 2);
            this.labelLine.TabIndex = 3;
            // 
            // PayOnUseReturnNonOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.enableNow;
            this.ClientSize = new System.Drawing.Size(395, 211);
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.picturePayonUse);
            this.Controls.Add(this.moreInfo);
            this.Controls.Add(this.enableNow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PayOnUseReturnNonOrders";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Introducing Pay-on-Use Returns";
            ((System.ComponentModel.ISupportInitialize)(this.picturePayonUse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
