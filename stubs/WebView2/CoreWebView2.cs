// Stand-in for the Microsoft.Web.WebView2.Core types that DbApi's ModalBrowser uses: the
// environment and its options, the initialization result and CoreWebView2 itself. Navigating only
// records the address; the document title is the address, as for a page without a <title>.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2EnvironmentOptions
    {
        public CoreWebView2EnvironmentOptions(string additionalBrowserArguments = null, string language = null,
            string targetCompatibleBrowserVersion = null, bool allowSingleSignOnUsingOSPrimaryAccount = false)
        {
        }
    }

    public class CoreWebView2Environment
    {
        private CoreWebView2Environment()
        {
        }

        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null,
            string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            // All arguments are ignored and a new environment always comes back at once in this
            // stub; the real CreateAsync starts the WebView2 runtime and can fail, for example
            // when no runtime is installed.
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2InitializationCompletedEventArgs(Exception initializationException)
        {
            InitializationException = initializationException;
        }

        public bool IsSuccess
        {
            get { return InitializationException == null; }
        }

        public Exception InitializationException { get; private set; }
    }

    public class CoreWebView2
    {
        private readonly Dictionary<string, object> hostObjects = new Dictionary<string, object>();
        private readonly List<string> documentCreatedScripts = new List<string>();

        internal CoreWebView2()
        {
        }

        public string Source { get; private set; }

        public string DocumentTitle { get; private set; }

        /// <summary>Raised when the page asks to close its window (window.close()).</summary>
        public event EventHandler<object> WindowCloseRequested;

        public event EventHandler<object> DocumentTitleChanged;

        /// <summary>
        /// In this stub, Source and DocumentTitle change at once and DocumentTitleChanged is raised
        /// synchronously, with no page loaded; the real Navigate loads the page asynchronously and
        /// raises navigation events.
        /// </summary>
        public void Navigate(string uri)
        {
            Source = uri;
            DocumentTitle = uri;
            EventHandler<object> handler = DocumentTitleChanged;
            if (handler != null) handler(this, null);
        }

        public Task<string> AddScriptToExecuteOnDocumentCreatedAsync(string javaScript)
        {
            documentCreatedScripts.Add(javaScript);
            return Task.FromResult(documentCreatedScripts.Count.ToString());
        }

        public void AddHostObjectToScript(string name, object rawObject)
        {
            hostObjects[name] = rawObject;
        }

        internal void RequestWindowClose()
        {
            EventHandler<object> handler = WindowCloseRequested;
            if (handler != null) handler(this, null);
        }
    }
}
