using System.Drawing;
using System.Windows.Forms;

using DbApi;

using SmuiOrig;
using DbApi.UI;


namespace DbApi.UI
{
    public class BaseForm
        : Form
    {
        HelpId helpId;

        public BaseForm()
        {
            InitializeComponent();
        }

        protected BaseForm(HelpId helpId)
        {
            InitializeComponent();
            this.helpId = helpId;
        }

        protected void SetWaitCursor(bool p)
        {
            this.UseWaitCursor = p;
            Application.UseWaitCursor = p;
        }

        #region Help

        /// <summary>
        /// Displays the context help for the form.
        /// </summary>
        public virtual void GoHelp()
        {
            if (this.helpId != HelpId.None)
            {
                SmuiApi.DisplayHelp(this.helpId);
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        #region Designer private variables

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 
        /// Members marked protected allow use of either Designer or code-behind
        /// implementation.  
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxWarning = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxWarning);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(346, 249);
            this.panel1.TabIndex = 0;
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.AcceptsReturn = true;
            this.textBoxWarning.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxWarning.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxWarning.Enabled = false;
            this.textBoxWarning.Location = new System.Drawing.Point(0, 204);
            this.textBoxWarning.Multiline = true;
            this.textBoxWarning.Name = "textBoxWarning";
            this.textBoxWarning.ReadOnly = true;
            this.textBoxWarning.Size = new System.Drawing.Size(346, 45);
            this.textBoxWarning.TabIndex = 0;
            this.textBoxWarning.Visible = false;
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 273);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BaseForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Protected Axioms

        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.TextBox textBoxWarning;

        #endregion
    }
}
