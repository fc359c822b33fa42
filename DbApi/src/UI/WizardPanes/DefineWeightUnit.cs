using System;
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.Odbc;

namespace DbApi.UI.WizardPanes
{
	/// <summary>
	/// Modal weight unit picker (ounces or pounds), a copy of DefineMeasurementUnit. The
	/// constructor is private, so LaunchWeightUnitForm is the only entry point.
	/// </summary>
	internal class DefineWeightUnit : WizardPane
	{
		private readonly OdbcProvider odbcProvider;
		private WeightUnit weightUnit;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButtonOz;
		private System.Windows.Forms.RadioButton radioButtonLb;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonSave;

		/// <summary>
		/// Creates the dialog preset to the given unit.
		/// </summary>
		/// <param name="unit">The WeightUnit to launch with</param>
		private DefineWeightUnit(WeightUnit unit, WizardPaneId paneId, Profile profile, WizardOperation operation)
			: base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Define_Weight_Unit)
		{
			InitializeComponent();
			
			this.weightUnit = unit;
			this.odbcProvider = profile.Provider as OdbcProvider;

			// The designer checks Ounces first. If the passed unit is neither value, both
			// lines here leave the buttons unchecked, and Save then returns the unit unchanged.
			radioButtonOz.Checked = (weightUnit == WeightUnit.Ounces);
			radioButtonLb.Checked = (weightUnit == WeightUnit.pounds);
		}

		/// <summary>
		/// Runs before the dialog closes, because buttonSave has DialogResult OK. The launcher
		/// reads the field after ShowDialog returns.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			if (radioButtonOz.Checked)
				weightUnit = WeightUnit.Ounces;

			else if (radioButtonLb.Checked)
				weightUnit = WeightUnit.pounds;

		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			GoHelp();
		}

		/// <summary>
		/// Launch the form as ShowDialog, return the chosen unit in ref_unit
		/// and save the profile unless a new profile is being created.
		/// </summary>
		internal static void LaunchWeightUnitForm(ref WeightUnit ref_unit, WizardPaneId paneId, Profile profile, WizardOperation operation)
		{
			DefineWeightUnit dwu = new DefineWeightUnit(ref_unit, paneId, profile, operation);

			DialogResult dr = dwu.ShowDialog();

			// Cancel or closing the window leaves ref_unit unchanged and the profile unsaved.
			if (dr == DialogResult.OK)
			{
				ref_unit = dwu.weightUnit;

				// During new-profile operations the profile is not saved here.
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
			radioButtonOz = new System.Windows.Forms.RadioButton();
			radioButtonLb = new System.Windows.Forms.RadioButton();
			textBox1 = new System.Windows.Forms.TextBox();
			buttonHelp = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			buttonSave = new System.Windows.Forms.Button();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(radioButtonLb);
			panel1.Controls.Add(radioButtonOz);
			panel1.Controls.Add(textBox1);
			panel1.Size = new System.Drawing.Size(252, 72);
			panel1.Controls.SetChildIndex(textBoxWarning, 0);
			panel1.Controls.SetChildIndex(textBox1, 0);
			panel1.Controls.SetChildIndex(radioButtonOz, 0);
			panel1.Controls.SetChildIndex(radioButtonLb, 0);
			// 
			// textBoxWarning
			// 
			textBoxWarning.Location = new System.Drawing.Point(0, -17);
			textBoxWarning.Size = new System.Drawing.Size(252, 89);
			// 
			// radioButtonOz
			// 
			radioButtonOz.AutoSize = true;
			radioButtonOz.Checked = true;
			radioButtonOz.Location = new System.Drawing.Point(26, 22);
			radioButtonOz.Name = "radioButtonOz";
			radioButtonOz.Size = new System.Drawing.Size(62, 17);
			radioButtonOz.TabIndex = 1;
			radioButtonOz.TabStop = true;
			radioButtonOz.Text = "Ounces";
			radioButtonOz.UseVisualStyleBackColor = true;
			// 
			// radioButtonLb
			// 
			radioButtonLb.AutoSize = true;
			radioButtonLb.Location = new System.Drawing.Point(26, 45);
			radioButtonLb.Name = "radioButtonLb";
			radioButtonLb.Size = new System.Drawing.Size(56, 17);
			radioButtonLb.TabIndex = 2;
			radioButtonLb.Text = "Pounds";
			radioButtonLb.UseVisualStyleBackColor = true;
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
			textBox1.Text = "Set the unit for the Weight field:";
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
			// DefineWeightUnit
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(277, 124);
			Controls.Add(buttonHelp);
			Controls.Add(buttonSave);
			Controls.Add(buttonCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Name = "DefineWeightUnit";
			Text = "Weight Unit";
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
