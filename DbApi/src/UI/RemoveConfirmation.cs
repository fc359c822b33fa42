/*
 * A fixed-size dialog built on BaseForm that shows a warning icon beside a message label, with
 * Remove, Cancel and Help buttons. Remove and Cancel close the form only through the DialogResult
 * values set in InitializeComponent, so no click handler runs for them. Cancel is also the form's
 * CancelButton, so Escape keeps the profile too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DbApi.UI
{
    /// <summary>
    /// Asks before a profile is removed. The caller sets Message and removes only on
    /// DialogResult.OK (the Remove button); Cancel or closing the window keeps the profile.
    /// </summary>
    public class RemoveConfirmation : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonRemove;

        public RemoveConfirmation()
            : base(HelpId.Pro_Shipper_Wiz_Remove_Confirmation)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because pictureBoxIcon is created there and is
            // null before it.
            this.pictureBoxIcon.Image = SystemIcons.Warning.ToBitmap();
        }

        /// <summary>
        /// The question shown to the user.
        /// </summary>
        public string Message
        {
            // Reads and writes the label directly, so a value set before ShowDialog replaces the
            // designer's default question.
            get { return this.labelMessage.Text; }
            set { this.labelMessage.Text = value; }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GoHelp();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelMessage);
            this.panel1.Controls.Add(this.pictureBoxIcon);
            this.panel1.Size = new System.Drawing.Size(346, 70);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.pictureBoxIcon, 0);
            this.panel1.Controls.SetChildIndex(this.labelMessage, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 50);
            this.textBoxWarning.Size = new System.Drawing.Size(346, 20);
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.TabIndex = 0;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(44, 3);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(299, 45);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "Are you sure you want to remove this profile?";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = DbApi.Properties.Resources.help;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonHelp.Location = new System.Drawing.Point(336, 92);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(22, 23);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(255, 92);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonRemove
            // 
            this.buttonRemove.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonRemove.Location = new System.Drawing.Point(174, 92);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "&Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            // 
            // RemoveConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(370, 127);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RemoveConfirmation";
            this.Text = "Remove Profile";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
