/*
 * Edits four order ID trimming settings of the profile's ODBC provider: two whitespace flags and
 * two character counts from 0 to 99. The constructor fills the controls from the provider. The
 * Save button's handler writes them back, then saves the profile unless the operation is an ODBC
 * new-profile one. Cancel has no handler here and closes the dialog without this pane writing
 * anything.
 */
using System;
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.Odbc;

namespace DbApi.UI.WizardPanes
{
	/// <summary>
	/// Modal editor of the ODBC provider's order ID trimming (DataProviders.Odbc.OrderIdOptions):
	/// whitespace and a number of characters cut from the start and the end of a scanned order
	/// number before it is looked up. Opened by the Order ID button of the postback mapping panes.
	/// Inside this namespace the name means this pane; the settings class is named in full.
	/// </summary>
	public class OrderIdOptions : WizardPane
	{
		private readonly OdbcProvider odbcProvider;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.CheckBox checkBoxTrimLeading;
		private System.Windows.Forms.CheckBox checkBoxTrimTrailing;
		private System.Windows.Forms.Label labelLeading;
		private System.Windows.Forms.Label labelTrailing;
		private System.Windows.Forms.NumericUpDown numericLeading;
		private System.Windows.Forms.NumericUpDown numericTrailing;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonSave;

		public OrderIdOptions(WizardPaneId paneId, Profile profile, WizardOperation operation)
			: base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Order_Id_Options)
		{
			InitializeComponent();

			this.odbcProvider = profile.Provider as OdbcProvider;
			PopulateControlData();
		}

		public override void PopulateControlData()
		{
			// Read from odbcProvider, which the constructor captures before calling this method.
			DbApi.DataProviders.Odbc.OrderIdOptions options = odbcProvider.OrderIdOptions;
			checkBoxTrimLeading.Checked = options.TrimLeadingWhitespace;
			checkBoxTrimTrailing.Checked = options.TrimTrailingWhitespace;
			// Stored counts are clamped to the control's range of 0 to Maximum (99), because
			// assigning a NumericUpDown value outside its range throws. A stored 150 shows as 99
			// and a stored -3 as 0, and either is written back clamped if Save is clicked.
			numericLeading.Value = Math.Max(0, Math.Min(options.NumberOfLeadingCharsToTrim, (int)numericLeading.Maximum));
			numericTrailing.Value = Math.Max(0, Math.Min(options.NumberOfTrailingCharsToTrim, (int)numericTrailing.Maximum));
		}

		public override void SaveToProfile(Profile profile)
		{
			DbApi.DataProviders.Odbc.OrderIdOptions options = ((OdbcProvider)profile.Provider).OrderIdOptions;
			options.TrimLeadingWhitespace = checkBoxTrimLeading.Checked;
			options.TrimTrailingWhitespace = checkBoxTrimTrailing.Checked;
			options.NumberOfLeadingCharsToTrim = (int)numericLeading.Value;
			options.NumberOfTrailingCharsToTrim = (int)numericTrailing.Value;
		}

		/// <summary>
		/// Runs before the dialog closes (buttonSave has DialogResult OK). The profile is saved
		/// unless a new profile is being created.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			SaveToProfile(TargetProfile);

			// During an ODBC new-profile operation the changes stay on TargetProfile, with no
			// ProfileManager save from this pane.
			if (!WizardPane.OperationIsOdbcNewProfile(Operation))
				ProfileManager.SaveProfile(TargetProfile);
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			// Opens the help for the id given to the base constructor.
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
			checkBoxTrimLeading = new System.Windows.Forms.CheckBox();
			checkBoxTrimTrailing = new System.Windows.Forms.CheckBox();
			labelLeading = new System.Windows.Forms.Label();
			labelTrailing = new System.Windows.Forms.Label();
			numericLeading = new System.Windows.Forms.NumericUpDown();
			numericTrailing = new System.Windows.Forms.NumericUpDown();
			buttonHelp = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			buttonSave = new System.Windows.Forms.Button();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numericLeading)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(numericTrailing)).BeginInit();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(numericTrailing);
			panel1.Controls.Add(numericLeading);
			panel1.Controls.Add(labelTrailing);
			panel1.Controls.Add(labelLeading);
			panel1.Controls.Add(checkBoxTrimTrailing);
			panel1.Controls.Add(checkBoxTrimLeading);
			panel1.Controls.Add(textBox1);
			panel1.Size = new System.Drawing.Size(300, 145);
			panel1.Controls.SetChildIndex(textBoxWarning, 0);
			panel1.Controls.SetChildIndex(textBox1, 0);
			panel1.Controls.SetChildIndex(checkBoxTrimLeading, 0);
			panel1.Controls.SetChildIndex(checkBoxTrimTrailing, 0);
			panel1.Controls.SetChildIndex(labelLeading, 0);
			panel1.Controls.SetChildIndex(labelTrailing, 0);
			panel1.Controls.SetChildIndex(numericLeading, 0);
			panel1.Controls.SetChildIndex(numericTrailing, 0);
			// 
			// textBoxWarning
			// 
			textBoxWarning.Location = new System.Drawing.Point(0, 125);
			textBoxWarning.Size = new System.Drawing.Size(300, 20);
			// 
			// textBox1
			// 
			textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			textBox1.Location = new System.Drawing.Point(3, 3);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.ReadOnly = true;
			textBox1.Size = new System.Drawing.Size(294, 28);
			textBox1.TabIndex = 0;
			textBox1.TabStop = false;
			textBox1.Text = "Trim the order ID before it is looked up in your table:";
			// 
			// checkBoxTrimLeading
			// 
			checkBoxTrimLeading.AutoSize = true;
			checkBoxTrimLeading.Location = new System.Drawing.Point(26, 34);
			checkBoxTrimLeading.Name = "checkBoxTrimLeading";
			checkBoxTrimLeading.Size = new System.Drawing.Size(150, 17);
			checkBoxTrimLeading.TabIndex = 1;
			checkBoxTrimLeading.Text = "Trim leading whitespace";
			checkBoxTrimLeading.UseVisualStyleBackColor = true;
			// 
			// checkBoxTrimTrailing
			// 
			checkBoxTrimTrailing.AutoSize = true;
			checkBoxTrimTrailing.Location = new System.Drawing.Point(26, 56);
			checkBoxTrimTrailing.Name = "checkBoxTrimTrailing";
			checkBoxTrimTrailing.Size = new System.Drawing.Size(145, 17);
			checkBoxTrimTrailing.TabIndex = 2;
			checkBoxTrimTrailing.Text = "Trim trailing whitespace";
			checkBoxTrimTrailing.UseVisualStyleBackColor = true;
			// 
			// labelLeading
			// 
			labelLeading.AutoSize = true;
			labelLeading.Location = new System.Drawing.Point(23, 82);
			labelLeading.Name = "labelLeading";
			labelLeading.Size = new System.Drawing.Size(150, 13);
			labelLeading.TabIndex = 3;
			labelLeading.Text = "Characters to cut from start:";
			// 
			// numericLeading
			// 
			numericLeading.Location = new System.Drawing.Point(190, 80);
			numericLeading.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
			numericLeading.Name = "numericLeading";
			numericLeading.Size = new System.Drawing.Size(50, 20);
			numericLeading.TabIndex = 4;
			// 
			// labelTrailing
			// 
			labelTrailing.AutoSize = true;
			labelTrailing.Location = new System.Drawing.Point(23, 106);
			labelTrailing.Name = "labelTrailing";
			labelTrailing.Size = new System.Drawing.Size(145, 13);
			labelTrailing.TabIndex = 5;
			labelTrailing.Text = "Characters to cut from end:";
			// 
			// numericTrailing
			// 
			numericTrailing.Location = new System.Drawing.Point(190, 104);
			numericTrailing.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
			numericTrailing.Name = "numericTrailing";
			numericTrailing.Size = new System.Drawing.Size(50, 20);
			numericTrailing.TabIndex = 6;
			// 
			// buttonHelp
			// 
			buttonHelp.Image = Properties.Resources.help;
			buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			buttonHelp.Location = new System.Drawing.Point(290, 165);
			buttonHelp.Name = "buttonHelp";
			buttonHelp.Size = new System.Drawing.Size(22, 23);
			buttonHelp.TabIndex = 9;
			buttonHelp.UseVisualStyleBackColor = true;
			buttonHelp.Click += new System.EventHandler(buttonHelp_Click);
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(209, 165);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(75, 23);
			buttonCancel.TabIndex = 8;
			buttonCancel.Text = "&Cancel";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonSave
			// 
			buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			buttonSave.Location = new System.Drawing.Point(128, 165);
			buttonSave.Name = "buttonSave";
			buttonSave.Size = new System.Drawing.Size(75, 23);
			buttonSave.TabIndex = 7;
			buttonSave.Text = "&Save";
			buttonSave.UseVisualStyleBackColor = true;
			buttonSave.Click += new System.EventHandler(buttonSave_Click);
			// 
			// OrderIdOptions
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(324, 199);
			Controls.Add(buttonHelp);
			Controls.Add(buttonSave);
			Controls.Add(buttonCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Name = "OrderIdOptions";
			Text = "Order ID Options";
			Controls.SetChildIndex(buttonCancel, 0);
			Controls.SetChildIndex(buttonSave, 0);
			Controls.SetChildIndex(buttonHelp, 0);
			Controls.SetChildIndex(panel1, 0);
			((System.ComponentModel.ISupportInitialize)(numericLeading)).EndInit();
			((System.ComponentModel.ISupportInitialize)(numericTrailing)).EndInit();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);

		}
		#endregion
	}
}
