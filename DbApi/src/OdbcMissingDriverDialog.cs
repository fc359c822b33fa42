/*
 * Closes a missing-ODBC-driver dialog from any of its three buttons; callers tell them apart by
 * the dialog result the designer gives each: OK for More Info, Retry, or Abort (also the Escape
 * key).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DbApi
{
    public partial class OdbcMissingDriverDialog : Form
    {
        public OdbcMissingDriverDialog()
        {
            InitializeComponent();
        }

        private void buttonRetry_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonMoreInfo_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OdbcMissingDriver_Load(object sender, EventArgs e)
        {
            // The designer leaves the picture box empty, so the information icon is set here when
            // the form loads.
            pictureBoxIcon.Image = SystemIcons.Information.ToBitmap();
        }
    }
}
