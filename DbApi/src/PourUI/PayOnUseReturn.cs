/*
 * Prompt that offers to turn on Pay-on-Use return labels. The caller reads the dialog result:
 * Enable Now sets it to OK, and Maybe Later sets it to Cancel. More Info opens a help page without
 * closing the prompt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DbApi.PourUI
{
	/// <summary>
	/// Introduces Pay-on-Use return labels.
	/// </summary>
	public class PayOnUseReturn : System.Windows.Forms.Form
	{
		/// <summary>
		/// Also set as the form's CancelButton, so pressing Escape gives the same Cancel result as
		/// clicking it.
		/// </summary>
		private System.Windows.Forms.Button maybeLater;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;
        private Button enableNow;
        private Button moreInfo;
        private PictureBox picturePayonUse;
        private TextBox textBox1;
        private Label labelLine;
	
		public PayOnUseReturn()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// More Info button click - show the more info page.
        /// </summary>		
        private void moreInfo_Click(object sender, EventArgs e)
        {
            // Any failure opening the help page is swallowed, so the prompt stays open for a
            // choice.
            try
            {
                ModalBrowser.ShowWebBrowser(this, null, "https://stamps.custhelp.com/app/answers/detail/a_id/7125", 800, 600, false);
            }
            catch (System.Exception) { }

        }        

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// Releases designer-held components; child controls are disposed by
					// base.Dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayOnUseReturn));
            this.maybeLater = new System.Windows.Forms.Button();
            this.enableNow = new System.Windows.Forms.Button();
            this.moreInfo = new System.Windows.Forms.Button();
            this.picturePayonUse = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelLine = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picturePayonUse)).BeginInit();
            this.SuspendLayout();
            // 
            // maybeLater
            // 
            this.maybeLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.maybeLater.Location = new System.Drawing.Point(199, 199);
            this.maybeLater.Name = "maybeLater";
            this.maybeLater.Size = new System.Drawing.Size(90, 23);
            this.maybeLater.TabIndex = 1;
            this.maybeLater.Text = "&Maybe Later";
            this.maybeLater.UseVisualStyleBackColor = true;
            // 
            // enableNow
            // 
            this.enableNow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.enableNow.Location = new System.Drawing.Point(103, 199);
            this.enableNow.Name = "enableNow";
            this.enableNow.Size = new System.Drawing.Size(90, 23);
            this.enableNow.TabIndex = 0;
            this.enableNow.Text = "&Enable Now";
            this.enableNow.UseVisualStyleBackColor = true;
            // 
            // moreInfo
            // 
            this.moreInfo.Location = new System.Drawing.Point(295, 199);
            this.moreInfo.Name = "moreInfo";
            this.moreInfo.Size = new System.Drawing.Size(90, 23);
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
            this.textBox1.Size = new System.Drawing.Size(371, 61);
            this.textBox1.TabIndex = 4;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Now you can offer a painless returns experience by including a Pay-on-Use \r\nreturn" +
                " label in your outbound packages.\r\n\r\nClick \"Enable Now\" to automatically include " +
                "these labels with your orders.";
            // 
            // labelLine
            // 
            this.labelLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelLine.Location = new System.Drawing.Point(10, 187);
            this.labelLine.Name = "labelLine";
            this.labelLine.Size = new System.Drawing.Size(375, 2);
            this.labelLine.TabIndex = 3;
            // 
            // PayOnUseReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.maybeLater;
            this.ClientSize = new System.Drawing.Size(395, 238);
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.picturePayonUse);
            this.Controls.Add(this.moreInfo);
            this.Controls.Add(this.maybeLater);
            this.Controls.Add(this.enableNow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PayOnUseReturn";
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
