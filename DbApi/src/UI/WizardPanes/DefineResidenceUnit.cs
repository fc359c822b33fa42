/*
 * A modal dialog lets the user pick residential or non-residential and returns the choice through
 * a ref argument. LaunchResUnitForm builds it with the current value and shows it. On OK it copies
 * the value recorded by the Save handler into the caller's variable, then saves the profile unless
 * OperationIsOdbcNewProfile reports the operation as new.
 */
using System;
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.Odbc;

namespace DbApi.UI.WizardPanes
{
	public class DefineResidenceUnit : WizardPane
	{
		private readonly OdbcProvider odbcProvider;
		ResidentialUnit residentialUnit;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButtonNon;
		private System.Windows.Forms.RadioButton radioButtonRes;
		private System.Windows.Forms.TextBox textBox1;

		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonSave;

		/// <summary>
		/// Creates the dialog preset to the given unit.
		/// </summary>
		/// <param name="ResUnit">The ResidentialUnit to launch with</param>
		private DefineResidenceUnit(ResidentialUnit ResUnit, WizardPaneId paneId, Profile profile, WizardOperation operation) 
			: base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Define_Weight_Unit)
		{
			InitializeComponent();
			
			this.residentialUnit = ResUnit;
			odbcProvider = profile.Provider as OdbcProvider;

			// These run after InitializeComponent, so they replace the designer default of
			// Residential; a value that matches neither leaves both buttons unchecked.
			radioButtonRes.Checked = (residentialUnit == ResidentialUnit.Residential);
			radioButtonNon.Checked = (residentialUnit == ResidentialUnit.NonResidential);
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// This runs before the OK result closes the dialog. If neither button is checked, the
			// value passed in is kept, so a value other than the two choices passes through
			// unchanged.
			if (radioButtonNon.Checked)
				residentialUnit = ResidentialUnit.NonResidential;

			else if (radioButtonRes.Checked)
				residentialUnit = ResidentialUnit.Residential;
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			GoHelp();
		}

		/// <summary>
		/// Launch the form as ShowDialog, return the chosen unit in ref_unit
		/// and save the profile unless a new profile is being created.
		/// </summary>
		internal static void LaunchResUnitForm(ref ResidentialUnit ref_unit, WizardPaneId paneId, Profile profile, WizardOperation operation)
		{
			DefineResidenceUnit dru = new DefineResidenceUnit(ref_unit, paneId, profile, operation);

			DialogResult dr = dru.ShowDialog();

			// On Cancel, ref_unit keeps its value and the profile is not saved.
			if (dr == DialogResult.OK)
			{
				ref_unit = dru.residentialUnit;

				if (!WizardPane.OperationIsOdbcNewProfile(operation))
					ProfileManager.SaveProfile(profile);
			}
		}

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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			radioButtonNon = new System.Windows.Forms.RadioButton();
			radioButtonRes = new System.Windows.Forms.RadioButton();
			textBox1 = new System.Windows.Forms.TextBox();
			buttonHelp = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			buttonSave = new System.Windows.Forms.Button();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(radioButtonRes);
			panel1.Controls.Add(radioButtonNon);
			panel1.Controls.Add(textBox1);
			panel1.Size = new System.Drawing.Size(252, 72);
			panel1.Controls.SetChildIndex(textBoxWarning, 0);
			panel1.Controls.SetChildIndex(textBox1, 0);
			panel1.Controls.SetChildIndex(radioButtonNon, 0);
			panel1.Controls.SetChildIndex(radioButtonRes, 0);
			// 
			// textBoxWarning
			// 
			textBoxWarning.Location = new System.Drawing.Point(0, -17);
			textBoxWarning.Size = new System.Drawing.Size(252, 89);
			// 
			// radioButtonNon
			// 
			radioButtonNon.AutoSize = true;
			radioButtonNon.Location = new System.Drawing.Point(26, 45);
			radioButtonNon.Name = "radioButtonNon";
			radioButtonNon.Size = new System.Drawing.Size(100, 17);
			radioButtonNon.TabIndex = 2;
			radioButtonNon.Text = "Non-Residential";
			radioButtonNon.UseVisualStyleBackColor = true;
			// 
			// radioButtonRes
			// 
			radioButtonRes.AutoSize = true;
			radioButtonRes.Checked = true;
			radioButtonRes.Location = new System.Drawing.Point(26, 22);
			radioButtonRes.Name = "radioButtonRes";
			radioButtonRes.Size = new System.Drawing.Size(77, 17);
			radioButtonRes.TabIndex = 1;
			radioButtonRes.TabStop = true;
			radioButtonRes.Text = "Residential";
			radioButtonRes.UseVisualStyleBackColor = true;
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
			// DefineResidenceUnit
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(277, 124);
			Controls.Add(buttonHelp);
			Controls.Add(buttonSave);
			Controls.Add(buttonCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Name = "DefineResidenceUnit";
			Text = "Residential";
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
