/*
 * A read-only notice with OK and Help buttons. OK closes the form through its DialogResult and is
 * also the AcceptButton, so Enter dismisses it as well.
 */
using System;
using System.Windows.Forms;

using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
	/// <summary>
	/// Popup shown by the field-mapping panes (MapFields, MapFieldsSS) after Auto Match has filled
	/// in the fields it could match. It only informs; OK closes it.
	/// </summary>
	public class AutoMatchingDone : WizardPane
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonOK;

		/// <summary>
		/// The paneId, profile and operation go only to the WizardPane base; this pane does not
		/// read them itself.
		/// </summary>
		public AutoMatchingDone(WizardPaneId paneId, Profile profile, WizardOperation operation)
			: base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Auto_Matching_Done)
		{
			InitializeComponent();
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
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			textBox1 = new System.Windows.Forms.TextBox();
			buttonHelp = new System.Windows.Forms.Button();
			buttonOK = new System.Windows.Forms.Button();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(textBox1);
			panel1.Size = new System.Drawing.Size(300, 72);
			panel1.Controls.SetChildIndex(textBoxWarning, 0);
			panel1.Controls.SetChildIndex(textBox1, 0);
			// 
			// textBoxWarning
			// 
			textBoxWarning.Location = new System.Drawing.Point(0, 27);
			textBoxWarning.Size = new System.Drawing.Size(300, 45);
			// 
			// textBox1
			// 
			textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			textBox1.Location = new System.Drawing.Point(3, 3);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.ReadOnly = true;
			textBox1.Size = new System.Drawing.Size(294, 66);
			textBox1.TabIndex = 0;
			textBox1.TabStop = false;
			textBox1.Text = "Auto-matching is done. The table columns whose names match a field have been selected on each tab. Check them, and map any remaining fields by hand.";
			// 
			// buttonHelp
			// 
			buttonHelp.Image = Properties.Resources.help;
			buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			buttonHelp.Location = new System.Drawing.Point(290, 90);
			buttonHelp.Name = "buttonHelp";
			buttonHelp.Size = new System.Drawing.Size(22, 23);
			buttonHelp.TabIndex = 2;
			buttonHelp.UseVisualStyleBackColor = true;
			buttonHelp.Click += new System.EventHandler(buttonHelp_Click);
			// 
			// buttonOK
			// 
			buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			buttonOK.Location = new System.Drawing.Point(209, 90);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(75, 23);
			buttonOK.TabIndex = 1;
			buttonOK.Text = "&OK";
			buttonOK.UseVisualStyleBackColor = true;
			// 
			// AutoMatchingDone
			// 
			AcceptButton = buttonOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(324, 124);
			Controls.Add(buttonHelp);
			Controls.Add(buttonOK);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Name = "AutoMatchingDone";
			Text = "Auto-Matching Done";
			Controls.SetChildIndex(buttonOK, 0);
			Controls.SetChildIndex(buttonHelp, 0);
			Controls.SetChildIndex(panel1, 0);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);

		}
		#endregion
	}
}
