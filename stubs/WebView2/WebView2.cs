// Stand-in for Microsoft.Web.WebView2.WinForms.WebView2, the browser control that DbApi's
// ModalBrowser shows web pages in. The real control needs the Edge runtime, which exists on
// Windows only. This one renders no page: it shows the address it is sent to and raises the
// events ModalBrowser waits for (initialization completed, document title changed) and, from its
// "Close page" link, the page's window.close() request.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>Settings for creating the control's environment (only assigned, never read here).</summary>
    public class CoreWebView2CreationProperties
    {
    }

    public class WebView2 : Control, ISupportInitialize
    {
        private readonly TextBox textBoxAddress;
        private readonly Label labelPage;
        private readonly LinkLabel linkLabelClose;
        private CoreWebView2 coreWebView2;

        public WebView2()
        {
            textBoxAddress = new TextBox();
            textBoxAddress.Name = "textBoxAddress";
            textBoxAddress.ReadOnly = true;
            textBoxAddress.Dock = DockStyle.Top;

            labelPage = new Label();
            labelPage.Name = "labelPage";
            labelPage.Dock = DockStyle.Fill;
            labelPage.Padding = new Padding(8);
            labelPage.Text = "Web pages are not rendered here. The page at the address above would be shown.";

            linkLabelClose = new LinkLabel();
            linkLabelClose.Name = "linkLabelClose";
            linkLabelClose.Dock = DockStyle.Bottom;
            linkLabelClose.AutoSize = true;
            linkLabelClose.Text = "Close page";
            linkLabelClose.LinkClicked += (s, e) => { if (coreWebView2 != null) coreWebView2.RequestWindowClose(); };

            Controls.Add(labelPage);
            Controls.Add(linkLabelClose);
            Controls.Add(textBoxAddress);
        }

        /// <summary>Raised once EnsureCoreWebView2Async has created CoreWebView2.</summary>
        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        /// <summary>Null until EnsureCoreWebView2Async (or setting Source) has run.</summary>
        [Browsable(false)]
        public CoreWebView2 CoreWebView2
        {
            get { return coreWebView2; }
        }

        public bool AllowExternalDrop { get; set; }

        public CoreWebView2CreationProperties CreationProperties { get; set; }

        public Color DefaultBackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public double ZoomFactor { get; set; }

        /// <summary>
        /// The address shown. Setting it navigates there, creating CoreWebView2 first if needed,
        /// as the real control does.
        /// </summary>
        [Browsable(false)]
        public Uri Source
        {
            get { return coreWebView2 == null || coreWebView2.Source == null ? null : new Uri(coreWebView2.Source); }
            set
            {
                if (value == null) return;
                if (coreWebView2 == null) EnsureCoreWebView2Async(null);
                textBoxAddress.Text = value.ToString();
                coreWebView2.Navigate(value.ToString());
            }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (coreWebView2 == null)
            {
                coreWebView2 = new CoreWebView2();
                EventHandler<CoreWebView2InitializationCompletedEventArgs> handler = CoreWebView2InitializationCompleted;
                if (handler != null) handler(this, new CoreWebView2InitializationCompletedEventArgs(null));
            }
            return Task.FromResult(true);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
