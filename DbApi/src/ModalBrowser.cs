/*
 * Shows a modal form that hosts a WebView2 control and opens a given URL. ShowWebBrowser stores
 * the title, URL, size and title mode on a new instance and shows it with ShowDialog. The Load
 * handler applies those values, awaits InitializeAsync and only then sets Source. InitializeAsync
 * creates an environment whose user data folder is the temp path, attaches the control to it,
 * injects a script that maps window.external to the "interop" host object, and registers the
 * DotnetInterop instance. The dialog closes when the page asks to close its window or calls
 * window.external.close().
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Threading.Tasks;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.ComponentModel;
using SmuiAlias;
using System.IO;

namespace DbApi
{
    public class ModalBrowser : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WebView2 browserCtrl;

        private string url_;
        private string title_;
        private int width_;
        private int height_;
        private bool usePageTitle_;

        private DotnetInterop _dotnetInterop = new DotnetInterop();
        private bool _hostObjectAdded;

        public ModalBrowser()
        {
            InitializeComponent();
            // This is wired in the constructor, before InitializeAsync runs, so it catches the
            // completion raised by EnsureCoreWebView2Async.
            browserCtrl.CoreWebView2InitializationCompleted += new EventHandler<CoreWebView2InitializationCompletedEventArgs>(browserCtrl_CoreWebView2InitializationCompleted);

            // Only the instance created with the field is subscribed; an object assigned later
            // through the dotnetInterop setter would not close the dialog.
            this.dotnetInterop.WindowExternalClose += new PropertyChangedEventHandler(CallBackHandlerWindowExternalClose);
        }

        private async void browserCtrl_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // On failure CoreWebView2 cannot be used, so no page events are attached and the
            // failure is only logged.
            if (e.IsSuccess == false)
            {
                SmuiApi.AlwaysLogMessage("browserCtrl_CoreWebView2InitializationCompleted failed");
                return;
            }

            // Raised when page script calls window.close().
            this.browserCtrl.CoreWebView2.WindowCloseRequested += new EventHandler<object>(this.browserCtrl_CoreWebView2WindowClose);

            this.browserCtrl.CoreWebView2.DocumentTitleChanged += new EventHandler<object>(this.browserCtrl_DocumentTitleChanged);
        }

        private void browserCtrl_CoreWebView2WindowClose(object sender, object e)
        {
            Close();
        }

        private void browserCtrl_DocumentTitleChanged(object sender, object e)
        {
            // A null page title falls back to the title passed to ShowWebBrowser.
            if (usePageTitle_ && this.browserCtrl != null && this.browserCtrl.CoreWebView2 != null)
            {
                this.Text = this.browserCtrl.CoreWebView2.DocumentTitle ?? title_;
            }
        }


        public static DialogResult ShowWebBrowser(IWin32Window owner, string title, string url, int width, int height, bool usePageTitle)
        {
            ModalBrowser browser = new ModalBrowser();
            browser.url_ = url;
            browser.title_ = title;
            browser.width_ = width;
            browser.height_ = height;
            browser.usePageTitle_ = usePageTitle;

            // Blocks until the form closes. A modal form closed through Close() with no
            // DialogResult set returns DialogResult.Cancel.
            return browser.ShowDialog(owner);
        }

        private async void WebForm_Load(object sender, EventArgs e)
        {
            Text = title_;
            Width = width_;
            Height = height_;
            CenterToParent();

            // Awaiting this before setting Source makes the control use the environment built in
            // InitializeAsync rather than starting with a default one.
            await this.InitializeAsync();

            // The url must be absolute: a relative or malformed string makes new Uri throw, and
            // null throws ArgumentNullException.
            browserCtrl.Source = new Uri(url_);
        }

        private void WebForm_Resize(object sender, EventArgs e)
        {
            // Keeps the control filling the client area, replacing the designer's offset of (9,
            // 0).
            browserCtrl.Left = browserCtrl.Top = 0;
            browserCtrl.Size = this.ClientSize;
        }

        public DotnetInterop dotnetInterop
        {
            get { return _dotnetInterop; }
            set { _dotnetInterop = value; }
        }

        private async Task InitializeAsync()
        {
            try
            {
                string path = Path.GetTempPath();

                CoreWebView2EnvironmentOptions options = new CoreWebView2EnvironmentOptions(
                    null, //additionalBrowserArguments
                    null, //language
                    null, //targetCompatibleBrowserVersion
                    false //allowSingleSignOnUsingOSPrimaryAccount
                );

                // ConfigureAwait(true) resumes on the UI thread, which the WebView2 control and
                // its CoreWebView2 must be used from.
                CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(null, path, options).ConfigureAwait(true);

                await this.browserCtrl
                    .EnsureCoreWebView2Async((CoreWebView2Environment)env)
                    .ConfigureAwait(true);

                // The script runs in each new document before the page's own scripts, so pages can
                // call window.external.close().
                await this.browserCtrl.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync("window.external = chrome.webview.hostObjects.interop");

                this.AddHostObject();
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed; WebForm_Load still goes on to set Source.
                SmuiApi.AlwaysLogMessage(e);
            }
        }


        private void AddHostObject()
        {
            // The flag stops the "interop" name from being registered a second time.
            if (!_hostObjectAdded)
            {
                _hostObjectAdded = true;
                this.browserCtrl.CoreWebView2.AddHostObjectToScript("interop", this.dotnetInterop);
            }
        }

        /// <summary>
        /// This callback handler gets called when the page script calls the 'close' function
        /// of the host object, which is a 'cancel' in this context.
        /// </summary>
        private void CallBackHandlerWindowExternalClose(object sender, PropertyChangedEventArgs args)
        {
            // nothing to retrieve. Only used to cancel / close dialog
            Close();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.browserCtrl = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.browserCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // browserCtrl
            // 
            this.browserCtrl.AllowExternalDrop = true;
            this.browserCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.browserCtrl.CreationProperties = null;
            this.browserCtrl.DefaultBackgroundColor = System.Drawing.Color.White;
            this.browserCtrl.Location = new System.Drawing.Point(9, 0);
            this.browserCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.browserCtrl.Name = "browserCtrl";
            this.browserCtrl.Size = new System.Drawing.Size(782, 441);
            this.browserCtrl.TabIndex = 2;
            this.browserCtrl.ZoomFactor = 1D;
            // 
            // ModalBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.browserCtrl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModalBrowser";
            this.ShowIcon = false;
            this.Text = "Mailroom Online";
            this.Load += new System.EventHandler(this.WebForm_Load);
            this.Resize += new System.EventHandler(this.WebForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.browserCtrl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
