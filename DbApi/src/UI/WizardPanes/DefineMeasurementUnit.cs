/*
 * A modal dialog lets the user pick inches or centimeters and hands the choice back through a ref
 * argument. LaunchMeasurementUnitForm builds it with the current unit and shows it. On OK it
 * copies the unit recorded by the Save handler into the caller's variable, then saves the profile
 * unless OperationIsOdbcNewProfile reports the operation as new.
 */
using System;
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.Odbc;

namespace DbApi.UI.WizardPanes
{
	internal class DefineMeasurementUnit : WizardPane
	{
		private readonly OdbcProvider odbcProvider;
		private MeasureMentUnit measurmentUnit;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButtonIn;
		private System.Windows.Forms.RadioButton radioButtonCM;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonSave;

		/// <summary>
		/// Creates the dialog preset to the given unit.
		/// </summary>
		/// <param name="measureMentUnit">The MeasureMentUnit to launch with</param>
		private DefineMeasurementUnit(MeasureMentUnit measureMentUnit, WizardPaneId paneId, Profile profile, WizardOperation operation)
			: base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Define_Weight_Unit)
		{
			InitializeComponent();
			
			this.measurmentUnit = measureMentUnit;
			this.odbcProvider = profile.Provider as OdbcProvider;

			// These run after InitializeComponent, so they replace the designer default of
			// Centimeters; a unit that is neither value leaves both buttons unchecked.
			radioButtonIn.Checked = (measurmentUnit == MeasureMentUnit.Inches);
			radioButtonCM.Checked = (measurmentUnit == MeasureMentUnit.Centimeters);
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// This runs before the OK result closes the dialog. If neither button is checked, the
			// unit passed in is kept, so a unit other than Inches or Centimeters passes through
			// unchanged.
			if (radioButtonIn.Checked)
				measurmentUnit = MeasureMentUnit.Inches;

			else if (radioButtonCM.Checked)
				measurmentUnit = MeasureMentUnit.Centimeters;

		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			GoHelp();
		}

		/// <summary>
		/// Launch the form as ShowDialog, return the chosen unit in ref_unit
		/// and save the profile unless a new profile is being created.
		/// </summary>
		internal static void LaunchMeasurementUnitForm(ref MeasureMentUnit ref_unit, WizardPaneId paneId, Profile profile, WizardOperation operation)
		{
			DefineMeasurementUnit dmu = new DefineMeasurementUnit(ref_unit, paneId, profile, operation);

			DialogResult dr = dmu.ShowDialog();

			// On Cancel or when the window is closed, ref_unit and the profile are left as they
			// were.
			if (dr == DialogResult.OK)
			{
				ref_unit = dmu.measurmentUnit;

				if (!WizardPane.OperationIsOdbcNewProfile(operation))
					ProfileManager.SaveProfile(profile);
			}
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
			radioButtonIn = new System.Windows.Forms.RadioButton();
			radioButtonCM = new System.Windows.Forms.RadioButton();
			textBox1 = new System.Windows.Forms.TextBox();
			buttonHelp = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			buttonSave = new System.Windows.Forms.Button();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(radioButtonCM);
			panel1.Controls.Add(radioButtonIn);
			panel1.Controls.Add(textBox1);
			panel1.Size = new System.Drawing.Size(252, 72);
			panel1.Controls.SetChildIndex(textBoxWarning, 0);
			panel1.Controls.SetChildIndex(textBox1, 0);
			panel1.Controls.SetChildIndex(radioButtonIn, 0);
			panel1.Controls.SetChildIndex(radioButtonCM, 0);
			// 
			// textBoxWarning
			// 
			textBoxWarning.Location = new System.Drawing.Point(0, -17);
			textBoxWarning.Size = new System.Drawing.Size(252, 89);
			// 
			// radioButtonIn
			// 
			radioButtonIn.AutoSize = true;
			radioButtonIn.Location = new System.Drawing.Point(26, 45);
			radioButtonIn.Name = "radioButtonIn";
			radioButtonIn.Size = new System.Drawing.Size(57, 17);
			radioButtonIn.TabIndex = 2;
			radioButtonIn.Text = "Inches";
			radioButtonIn.UseVisualStyleBackColor = true;
			// 
			// radioButtonCM
			// 
			radioButtonCM.AutoSize = true;
			radioButtonCM.Checked = true;
			radioButtonCM.Location = new System.Drawing.Point(26, 22);
			radioButtonCM.Name = "radioButtonCM";
			radioButtonCM.Size = new System.Drawing.Size(80, 17);
			radioButtonCM.TabIndex = 1;
			radioButtonCM.TabStop = true;
			radioButtonCM.Text = "Centimeters";
			radioButtonCM.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			textBox1.Location = new System.Drawing.Point(3, 3);
			textBox1.Name = "textBox1";
			textBox1.ReadOnly = true;
			textBox1.Size = new System.Drawing.Size(235, 13);
			textBox1.TabIndex = 0;
			textBox1.TabStop = false;
			textBox1.Text = "Set the unit for the Measurement field:";
			// 
			// buttonHelp
			// 
			buttonHelp.Image = Properties.Resources.help;
			buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			buttonHelp.Location = new System.Drawing.Point(237, 90);
			buttonHelp.Name = "buttonHelp";
			buttonHelp.Size = new System.Drawing.Size(22, 23);
			buttonHelp.TabIndex = 1;
			buttonHelp.UseVisualStyleBackColor = true;
			buttonHelp.Click += new System.EventHandler(buttonHelp_Click);
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(156, 90);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(75, 23);
			buttonCancel.TabIndex = 2;
			buttonCancel.Text = "&Cancel";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonSave
			// 
			buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			buttonSave.Location = new System.Drawing.Point(75, 90);
			buttonSave.Name = "buttonSave";
			buttonSave.Size = new System.Drawing.Size(75, 23);
			buttonSave.TabIndex = 3;
			buttonSave.Text = "&Save";
			buttonSave.UseVisualStyleBackColor = true;
			buttonSave.Click += new System.EventHandler(buttonSave_Click);
			// 
			// DefineMeasurementUnit
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(277, 124);
			Controls.Add(buttonHelp);
			Controls.Add(buttonSave);
			Controls.Add(buttonCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Name = "DefineMeasurementUnit";
			Text = "Measurement Unit";
			Controls.SetChildIndex(buttonCancel, 0);
			Controls.SetChildIndex(buttonSave, 0);
			Controls.SetChildIndex(buttonHelp, 0);
			Controls.SetChildIndex(panel1, 0);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);

		}
		#endregion
	}
}
