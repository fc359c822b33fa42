/*
 * One class serves both date fields, and the pane id picks which of the ODBC provider's two format
 * properties it reads and writes. The combo box text is the single source of the format: every
 * change re-renders a sample through ShowSample, and IsValid reuses that same check. Save
 * validates, copies the format into the target profile, saves the profile unless a new ODBC
 * profile is being created, and only then closes the dialog.
 */
using System;
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.Odbc;
using SmuiOrig;

namespace DbApi.UI.WizardPanes
{
	/// <summary>
	/// Modal picker for the format in which a date is written back to the postback table: the
	/// Mail Date (pane OdbcMailDateFormat) or the Print Date (OdbcPrintDateFormat) of the ODBC
	/// provider. Opened by the postback mapping panes.
	/// </summary>
	public class DateTimeFormat : WizardPane
	{
		/// <summary>
		/// Formats offered in the list; any other .NET custom date format can be typed in.
		/// </summary>
		private static readonly string[] Formats = new string[]
		{
			"MM/dd/yyyy hh:mm:ss",
			"MM/dd/yyyy HH:mm:ss",
			"MM/dd/yyyy",
			"M/d/yyyy",
			"dd/MM/yyyy",
			"yyyy-MM-dd",
			"yyyy-MM-dd HH:mm:ss",
			"MMM d, yyyy"
		};

		private readonly OdbcProvider odbcProvider;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ComboBox comboBoxFormat;
		private System.Windows.Forms.Label labelSample;
		private System.Windows.Forms.LinkLabel linkLabelLearnMore;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonSave;

		public DateTimeFormat(WizardPaneId paneId, Profile profile, WizardOperation operation)
			: base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Define_Date_Time_Format)
		{
			InitializeComponent();

			// The as-cast gives null for any other provider type, and the format lookup below
			// reads through it, so this pane needs a profile whose provider is an OdbcProvider.
			this.odbcProvider = profile.Provider as OdbcProvider;

			string field = IsPrintDate ? "Print Date" : "Mail Date";
			this.Text = field + " Format";
			this.textBox1.Text = string.Format("Set the format in which the {0} is written to your table:", field);

			this.comboBoxFormat.Items.AddRange(Formats);
			this.comboBoxFormat.Text = IsPrintDate ? odbcProvider.PrintDateFormat : odbcProvider.MailDateFormat;
			// Renders the stored format at once, so an empty or unusable stored value shows its
			// warning as soon as the dialog opens.
			ShowSample();
		}

		private bool IsPrintDate
		{
			get { return this.FormId == WizardPaneId.OdbcPrintDateFormat; }
		}

		public string Format
		{
			// Trimmed, so outer spaces never reach the profile and text made only of spaces counts
			// as empty.
			get { return this.comboBoxFormat.Text.Trim(); }
		}

		/// <summary>
		/// Shows the current time in the chosen format; an unusable format shows a warning.
		/// </summary>
		private bool ShowSample()
		{
			// Clears the previous warning first, so only the current text's problem is shown.
			HideWarning();
			if (Format.Length == 0)
			{
				labelSample.Text = string.Empty;
				ShowWarning("Please enter a date format.");
				return false;
			}

			try
			{
				// A single character is read as a standard format, so "d" gives the short date
				// while "x" throws FormatException and lands in the catch.
				labelSample.Text = "Sample: " + DateTime.Now.ToString(Format);
				return true;
			}
			catch (FormatException)
			{
				labelSample.Text = string.Empty;
				ShowWarning("This is not a valid date format.");
				return false;
			}
		}

		public override bool IsValid()
		{
			// The warning shown on Save is the same one shown while typing, because both come from
			// this one path.
			return ShowSample();
		}

		public override void SaveToProfile(Profile profile)
		{
			// Writes to the profile passed in rather than the provider cached at construction.
			OdbcProvider provider = profile.Provider as OdbcProvider;
			if (IsPrintDate)
				provider.PrintDateFormat = Format;
			else
				provider.MailDateFormat = Format;
		}

		private void comboBoxFormat_TextChanged(object sender, EventArgs e)
		{
			ShowSample();
		}

		/// <summary>
		/// An invalid format keeps the dialog open. Otherwise the format goes into the profile,
		/// which is saved unless a new profile is being created.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// An invalid format returns before anything is saved, leaving the dialog open with its
			// warning.
			if (!IsValid())
				return;

			SaveToProfile(TargetProfile);

			// For a new ODBC profile, the format is only stored in the in-memory profile here.
			if (!WizardPane.OperationIsOdbcNewProfile(Operation))
				ProfileManager.SaveProfile(TargetProfile);

			// buttonSave has no designer DialogResult, so this assignment is what closes the
			// dialog, and it runs only after saving returns.
			this.DialogResult = DialogResult.OK;
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			GoHelp();
		}

		private void linkLabelLearnMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link opens its own help topic, separate from the pane's help id that GoHelp
			// uses.
			SmuiApi.DisplayHelp(HelpId.Pro_Shipper_Wiz_Define_Date_Time_Format_LearnMore);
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
			comboBoxFormat = new System.Windows.Forms.ComboBox();
			labelSample = new System.Windows.Forms.Label();
			linkLabelLearnMore = new System.Windows.Forms.LinkLabel();
			buttonHelp = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			buttonSave = new System.Windows.Forms.Button();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(linkLabelLearnMore);
			panel1.Controls.Add(labelSample);
			panel1.Controls.Add(comboBoxFormat);
			panel1.Controls.Add(textBox1);
			panel1.Size = new System.Drawing.Size(300, 140);
			panel1.Controls.SetChildIndex(textBoxWarning, 0);
			panel1.Controls.SetChildIndex(textBox1, 0);
			panel1.Controls.SetChildIndex(comboBoxFormat, 0);
			panel1.Controls.SetChildIndex(labelSample, 0);
			panel1.Controls.SetChildIndex(linkLabelLearnMore, 0);
			// 
			// textBoxWarning
			// 
			textBoxWarning.Location = new System.Drawing.Point(0, 105);
			textBoxWarning.Size = new System.Drawing.Size(300, 35);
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
			// 
			// comboBoxFormat
			// 
			comboBoxFormat.FormattingEnabled = true;
			comboBoxFormat.Location = new System.Drawing.Point(26, 36);
			comboBoxFormat.Name = "comboBoxFormat";
			comboBoxFormat.Size = new System.Drawing.Size(200, 21);
			comboBoxFormat.TabIndex = 1;
			comboBoxFormat.TextChanged += new System.EventHandler(comboBoxFormat_TextChanged);
			// 
			// labelSample
			// 
			labelSample.Location = new System.Drawing.Point(26, 62);
			labelSample.Name = "labelSample";
			labelSample.Size = new System.Drawing.Size(260, 13);
			labelSample.TabIndex = 2;
			// 
			// linkLabelLearnMore
			// 
			linkLabelLearnMore.AutoSize = true;
			linkLabelLearnMore.Location = new System.Drawing.Point(26, 82);
			linkLabelLearnMore.Name = "linkLabelLearnMore";
			linkLabelLearnMore.Size = new System.Drawing.Size(150, 13);
			linkLabelLearnMore.TabIndex = 3;
			linkLabelLearnMore.TabStop = true;
			linkLabelLearnMore.Text = "Learn more about date formats";
			linkLabelLearnMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabelLearnMore_LinkClicked);
			// 
			// buttonHelp
			// 
			buttonHelp.Image = Properties.Resources.help;
			buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			buttonHelp.Location = new System.Drawing.Point(290, 160);
			buttonHelp.Name = "buttonHelp";
			buttonHelp.Size = new System.Drawing.Size(22, 23);
			buttonHelp.TabIndex = 6;
			buttonHelp.UseVisualStyleBackColor = true;
			buttonHelp.Click += new System.EventHandler(buttonHelp_Click);
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(209, 160);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(75, 23);
			buttonCancel.TabIndex = 5;
			buttonCancel.Text = "&Cancel";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonSave
			// 
			buttonSave.Location = new System.Drawing.Point(128, 160);
			buttonSave.Name = "buttonSave";
			buttonSave.Size = new System.Drawing.Size(75, 23);
			buttonSave.TabIndex = 4;
			buttonSave.Text = "&Save";
			buttonSave.UseVisualStyleBackColor = true;
			buttonSave.Click += new System.EventHandler(buttonSave_Click);
			// 
			// DateTimeFormat
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(324, 194);
			Controls.Add(buttonHelp);
			Controls.Add(buttonSave);
			Controls.Add(buttonCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Name = "DateTimeFormat";
			Text = "Date Format";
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
