/*
 * A modal Windows Forms dialog that shows a batch server error code, message, optional details and
 * a help link. The static Display overloads turn an exception into those strings through
 * BatchServerInterface helpers and always show the dialog owned by the main window. The
 * constructor records full and collapsed heights once after InitializeComponent. ShowDetails then
 * toggles between these heights as the details button is clicked.
 */
using System;
using System.Windows.Forms;
using SmuiOrig;
using DbApi.DataProviders.WebStores;

namespace DbApi.UI
{
	public class BatchServerErrorDialog : System.Windows.Forms.Form
	{
		private string help_url;
		private bool detailsVisible = false;
		/// <summary>
		/// Both heights are taken from the designer layout. The short height is the full height
		/// minus the detail box's height.
		/// </summary>
		private readonly int ShortHeight;
		private readonly int FullHeight;

        public static void Display(string code, string message, string details, string url, IWin32Window handle)
        {
            BatchServerErrorDialog dlg = new BatchServerErrorDialog(code, message, details, url);
            // The handle argument is replaced here, so the dialog is always owned by the main
            // window whatever the caller passed.
            handle = new Win32WindowHandle(SmuiApi.GetMainHwnd());

            dlg.ShowDialog(handle);
        }

        public static void Display(Exception ex, IWin32Window handle)
        {
            string code = BatchServerInterface.GetDaltedorErrorCode(ex);
            string message = BatchServerInterface.GetFaultString(ex);
            string details = BatchServerInterface.GetDaltedorError(ex);
            string url = BatchServerInterface.GetDaltedorHelpURL(code, details);

            BatchServerErrorDialog.Display(code, message, details, url, handle);
        }

        // Method to display based on exception only
        public static void Display(Exception ex)
        {
            Display(ex, new Win32WindowHandle(SmuiApi.GetMainHwnd()));
        }


        protected BatchServerErrorDialog(string code, string message, string details, string url) {
			InitializeComponent();
			
            textBoxErrorMessage.Text = res.WLS("BATCH_HAS_ENCOUNTERED_AN_ERROR");

            // These must be read right after InitializeComponent, before any height change;
            // otherwise ShowDetails would toggle between wrong sizes.
            FullHeight = this.Height;
            ShortHeight = this.Height - error_detail.Height;
			
			if (String.IsNullOrEmpty(code))
			{
                code = "0x8004FC10";
			}

			if (String.IsNullOrEmpty(message))
			{
                message = res.WLS("BATCH_HAS_ENCOUNTERED_AN_ERROR");
			}

			// Highlight the link text inside the help label
			const string textForLinkHighlighting = "click here";

			// Only the "click here" words, matched case-insensitively, become the clickable part;
			// if the label text lacks them, the LinkArea is left as the designer set it.
			int startOfLinkAreaText = help_link.Text.IndexOf(textForLinkHighlighting
                , StringComparison.CurrentCultureIgnoreCase);

            if (startOfLinkAreaText != -1)
                help_link.LinkArea = new LinkArea(startOfLinkAreaText, textForLinkHighlighting.Length);

			// point error contents to the appropriate fault strings
			labelErrorCode.Text = "Error Code: " + code;
			textBoxErrorMessage.Text = message;
			help_url = url;
			
			// to support close/details/close
			if (String.IsNullOrEmpty(details))
			{
				error_detail.Hide();
				error_details_btn.Hide();
				this.Height = ShortHeight;
			}
			else
			{
				error_detail.Text = details;
				error_details_btn.Enabled = true;
				
				ShowDetails(false);	
			}

			btnOk.Select();
		}
		
		/// <summary>
		/// Height changes and the detail box's visibility go together, and the button caption names
		/// the next action.
		/// </summary>
		private void ShowDetails(bool state) {
			detailsVisible = state;

			if (detailsVisible) {
				error_detail.Show();
				this.Height = FullHeight;
				error_details_btn.Text = "Hide Details";
			}
			else {
				this.Height = ShortHeight;
				error_detail.Hide();
				error_details_btn.Text = "Error Details";
			}
		}

		private void error_details_btn_Click(object sender, System.EventArgs e) {
			ShowDetails(!detailsVisible);
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			try {
				// Launch errors are swallowed so a failed link leaves the dialog open and usable.
				SmuiApi.LaunchRntUrl(help_url);
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.error_details_btn = new System.Windows.Forms.Button();
            this.error_detail = new System.Windows.Forms.TextBox();
            this.labelErrorCode = new System.Windows.Forms.Label();
            this.error_icon = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.help_link = new System.Windows.Forms.LinkLabel();
            this.textBoxErrorMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // error_details_btn
            // 
            this.error_details_btn.Location = new System.Drawing.Point(9, 107);
            this.error_details_btn.Name = "error_details_btn";
            this.error_details_btn.Size = new System.Drawing.Size(91, 23);
            this.error_details_btn.TabIndex = 7;
            this.error_details_btn.Text = "Error Details";
            this.error_details_btn.UseVisualStyleBackColor = true;
            this.error_details_btn.Click += new System.EventHandler(this.error_details_btn_Click);
            // 
            // error_detail
            // 
            this.error_detail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.error_detail.Location = new System.Drawing.Point(9, 136);
            this.error_detail.Multiline = true;
            this.error_detail.Name = "error_detail";
            this.error_detail.ReadOnly = true;
            this.error_detail.Size = new System.Drawing.Size(373, 118);
            this.error_detail.TabIndex = 1;
            // 
            // labelErrorCode
            // 
            this.labelErrorCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelErrorCode.Location = new System.Drawing.Point(44, 77);
            this.labelErrorCode.Name = "labelErrorCode";
            this.labelErrorCode.Size = new System.Drawing.Size(334, 15);
            this.labelErrorCode.TabIndex = 5;
            this.labelErrorCode.Text = "Error Code:";
            // 
            // error_icon
            // 
            this.error_icon.Image = global::DbApi.Properties.Resources.error;
            this.error_icon.Location = new System.Drawing.Point(6, 9);
            this.error_icon.Name = "error_icon";
            this.error_icon.Size = new System.Drawing.Size(32, 32);
            this.error_icon.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(306, 107);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // help_link
            // 
            this.help_link.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.help_link.AutoSize = true;
            this.help_link.Location = new System.Drawing.Point(44, 55);
            this.help_link.Name = "help_link";
            this.help_link.Size = new System.Drawing.Size(284, 13);
            this.help_link.TabIndex = 4;
            this.help_link.TabStop = true;
            this.help_link.Text = "For more information and trouble-shooting steps, click here.";
            this.help_link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // textBoxErrorMessage
            // 
            this.textBoxErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxErrorMessage.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxErrorMessage.Location = new System.Drawing.Point(44, 9);
            this.textBoxErrorMessage.Multiline = true;
            this.textBoxErrorMessage.Name = "textBoxErrorMessage";
            this.textBoxErrorMessage.ReadOnly = true;
            this.textBoxErrorMessage.Size = new System.Drawing.Size(334, 42);
            this.textBoxErrorMessage.TabIndex = 3;
            this.textBoxErrorMessage.TabStop = false;
            this.textBoxErrorMessage.Text = "[WL]";
            // 
            // BatchServerErrorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 266);
            this.Controls.Add(this.textBoxErrorMessage);
            this.Controls.Add(this.help_link);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labelErrorCode);
            this.Controls.Add(this.error_icon);
            this.Controls.Add(this.error_detail);
            this.Controls.Add(this.error_details_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BatchServerErrorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batch Error";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button error_details_btn;
		private System.Windows.Forms.TextBox error_detail;
		private System.Windows.Forms.Label error_icon;
        private System.Windows.Forms.Label labelErrorCode;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.LinkLabel help_link;
        private System.Windows.Forms.TextBox textBoxErrorMessage;
    }
}
