/*
 * Shows the page at a given URL in the browser that HtmlPane supplies, at the pane's standard
 * size, and frees its component container on disposal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DbApi.UI
{
    public class WebStoreEdit : HtmlPane
    {
        private System.ComponentModel.IContainer components;

        public WebStoreEdit(string url)
        {
            InitializeComponent();
            // The Uri constructor throws if url is null or is not a well-formed absolute address,
            // so the pane is never built.
            webBrowser.Url = new Uri(url);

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
                // Only on explicit disposal; finalizer-driven calls skip managed components.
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "WebStoreEdit";
        }
        #endregion
    }
}
