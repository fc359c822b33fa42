/*
 * Web browser form base; only subclasses can construct it.
 */
using System.Windows.Forms;

namespace DbApi.UI
{
    public partial class HtmlPane : Form
    {
        protected HtmlPane()
        {
            InitializeComponent();
        }
    }
}
