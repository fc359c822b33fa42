using System.Windows.Forms;

namespace DbApi
{
    /// <summary>
    /// The browser dialog that DbApiBatch.CsBrowser opens: address, title and size are set first,
    /// then ShowDialog shows the page in a ModalBrowser.
    /// </summary>
    internal class Browser
    {
        private string url = string.Empty;
        private string title = string.Empty;
        private int width;
        private int height;

        internal void SetUrl(string url)
        {
            this.url = url;
        }

        internal void SetTitle(string title)
        {
            this.title = title;
        }

        internal void ChangeSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        internal DialogResult ShowDialog(IWin32Window owner)
        {
            return ModalBrowser.ShowWebBrowser(owner, title, url, width, height, false);
        }
    }
}
