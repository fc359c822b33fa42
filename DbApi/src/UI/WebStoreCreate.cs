using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DbApi.UI
{
    /// <summary>
    /// Display the Web Store create wizard
    /// </summary>
    public class WebStoreCreate : HtmlPane
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public WebStoreCreate(string url)
        {
            InitializeComponent();
            // url must be an absolute URI string: a relative or malformed one throws
            // UriFormatException, and null throws ArgumentNullException.
            webBrowser.Url = new Uri(url);

            // Set after InitializeComponent, so StandardWidth and StandardHeight replace the
            // designer's 991x622 size.
            this.Size = new Size(StandardWidth, StandardHeight);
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
        /// <remarks>
        ///  You must not modify this method's contents with the code editor. Use the
        ///  Windows Form Designer instead.
        /// </remarks>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WebStoreCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 622);
            this.Name = "WebStoreCreate";
            this.Text = "Add Web Store";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
