/*
 * Shows the ODBC connection string built from the profile's data source, lets the user edit, reset
 * or test it, and writes it back to the profile. The constructor picks the import or postback data
 * source from the wizard operation, puts the built string in the text box, saves it to the profile
 * at once and keeps a copy for Reset. Test Connection checks the text as typed. Done saves the
 * trimmed text again and closes. Cancel closes without a second save, so the generated string is
 * in the profile either way.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DbApi.DataProviders.Odbc;
using DbApi.Profiles;
using SmuiOrig;

namespace DbApi.UI
{
	public class ConfirmOdbcConnectionSS : BaseForm
	{
		/// <summary>
		/// Holds the connection string as first built, and Reset restores it; only
		/// BuildConnectionString sets it.
		/// </summary>
		public string origConnectionString;
		private OdbcProvider odbcProvider;
		private WizardOperation Operation;
		private Profile targetprofile;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonTestConnection;
		private System.Windows.Forms.TextBox textBoxConnectionString;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button button3;

		public ConfirmOdbcConnectionSS(WizardPaneId paneId, Profile profile, WizardOperation operation)
			: base(HelpId.Pro_Shipper_Wiz_Confirm_Connection)
		{
			// The controls must exist before PopulateControlData writes into the connection string
			// box.
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;

			// Because of 'as', a provider that is not an OdbcProvider leaves this null, and
			// PopulateControlData then throws.
			odbcProvider = profile.Provider as OdbcProvider;
			Operation = operation;
			targetprofile = profile;

			PopulateControlData();
		}

		public void PopulateControlData()
		{
			// These eight operations use the import data source and any other operation uses the
			// postback one. SaveToProfile repeats the same list, so both switches must change
			// together, or the string would be read from one source and written to the other.
			switch (Operation)
			{
				case WizardOperation.OdbcNewProfile:
				case WizardOperation.OdbcEditProfile:
				case WizardOperation.OdbcEditProfile_DataOriginODBC:
				case WizardOperation.OdbcEditProfile_DataOriginMapping:
				case WizardOperation.OdbcNewStore:
				case WizardOperation.OdbcEditStore:
				case WizardOperation.OdbcEditStore_DataOriginODBC:
				case WizardOperation.OdbcEditStore_DataOriginMapping:
					BuildConnectionString(odbcProvider.Import.DataSource);
					break;

				default:
					BuildConnectionString(odbcProvider.Postback.DataSource);
					break;
			}
		}

		private void BuildConnectionString(OdbcDataSource dataSource)
		{
			string connectionString = dataSource.BuildConnectionString();
			// SaveToProfile reads the text box, so the text must be set before the save that
			// follows.
			textBoxConnectionString.Text = connectionString;
			SaveToProfile(); // save to profile because it may change after validation
			origConnectionString = connectionString;
		}

		public void SaveToProfile()
		{
			// user could've changed the connection string
			OdbcProvider op = targetprofile.Provider as OdbcProvider;

			switch (Operation)
			{
				case WizardOperation.OdbcNewProfile:
				case WizardOperation.OdbcEditProfile:
				case WizardOperation.OdbcEditProfile_DataOriginODBC:
				case WizardOperation.OdbcEditProfile_DataOriginMapping:
				case WizardOperation.OdbcNewStore:
				case WizardOperation.OdbcEditStore:
				case WizardOperation.OdbcEditStore_DataOriginODBC:
				case WizardOperation.OdbcEditStore_DataOriginMapping:
					op.Import.DataSource.ActiveConnectionString = textBoxConnectionString.Text.Trim();
					break;

				default:
					op.Postback.DataSource.ActiveConnectionString = textBoxConnectionString.Text.Trim();
					break;
			}
		}
		private void buttonTestConnection_Click(object sender, EventArgs e)
		{
			string msg;
			MessageBoxIcon icon;
			
			using (new WaitCursor())
			{
				// This tests the text untrimmed, while SaveToProfile stores it trimmed.
				bool result = OdbcApi.TestConnectionString(textBoxConnectionString.Text);

				if (result)
				{
					msg = "Success! The connection string successfully connected to your data source.";
					icon = MessageBoxIcon.Asterisk;
				}
				else
				{
					msg = "Problem: The connection string could not connect to your data source.";
					icon = MessageBoxIcon.Exclamation;
				}
			}


			var caption = "";
			// The caption comes from one of two resource strings, chosen by
			// DbApiBatch.isNativeContext.
			if (DbApiBatch.isNativeContext)
			{ 
				caption = res.WLS("STAMPS_TEST_CONNECTION_STRING");
			}
			else
			{
				caption = res.WLS("DORRIDOR_TEST_CONNECTION_STRING");
			}

			MessageBox.Show(msg, caption, MessageBoxButtons.OK, icon);
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			textBoxConnectionString.Text = origConnectionString;
		}
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			try
			{
				GoHelp();
			}
			catch (Exception ex)
			{
				// A help failure is logged instead of shown, and the dialog stays open.
				SmuiApi.LogMessage(ex);
			}
		}
		private void Done_Click(object sender, EventArgs e)
		{
			// Saving again before closing means edits made after the constructor's first save
			// reach the profile.
			SaveToProfile();
			Close();
		}
		
		private void Cancel_Click(object sender, EventArgs e)
		{
			Close();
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
			textBox1 = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			textBoxConnectionString = new System.Windows.Forms.TextBox();
			buttonTestConnection = new System.Windows.Forms.Button();
			buttonReset = new System.Windows.Forms.Button();
			button1 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			buttonHelp = new System.Windows.Forms.Button();
			button3 = new System.Windows.Forms.Button();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(button3);
			panel1.Controls.Add(button2);
			panel1.Controls.Add(button1);
			panel1.Controls.Add(buttonReset);
			panel1.Controls.Add(buttonTestConnection);
			panel1.Controls.Add(textBoxConnectionString);
			panel1.Controls.Add(label1);
			panel1.Controls.Add(textBox1);
			panel1.Size = new System.Drawing.Size(358, 191);
			panel1.Controls.SetChildIndex(textBox1, 0);
			panel1.Controls.SetChildIndex(label1, 0);
			panel1.Controls.SetChildIndex(textBoxConnectionString, 0);
			panel1.Controls.SetChildIndex(buttonTestConnection, 0);
			panel1.Controls.SetChildIndex(buttonReset, 0);
			panel1.Controls.SetChildIndex(textBoxWarning, 0);
			panel1.Controls.SetChildIndex(button1, 0);
			panel1.Controls.SetChildIndex(button2, 0);
			panel1.Controls.SetChildIndex(button3, 0);
			// 
			// textBoxWarning
			// 
			textBoxWarning.Location = new System.Drawing.Point(0, 146);
			textBoxWarning.Size = new System.Drawing.Size(358, 45);
			textBoxWarning.TabIndex = 5;
			// 
			// textBox1
			// 
			textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			textBox1.Location = new System.Drawing.Point(3, 3);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.ReadOnly = true;
			textBox1.Size = new System.Drawing.Size(352, 53);
			textBox1.TabIndex = 0;
			textBox1.TabStop = false;
			textBox1.Text = "This is the OLE-DB connection string that DorriDor ODBC will use to connect to the database (advanced users can change if necessary).  Click Next to confirm.";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.ForeColor = System.Drawing.Color.DarkBlue;
			label1.Location = new System.Drawing.Point(3, 59);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(112, 13);
			label1.TabIndex = 1;
			label1.Text = "Connection String:";
			// 
			// textBoxConnectionString
			// 
			textBoxConnectionString.Location = new System.Drawing.Point(6, 75);
			textBoxConnectionString.Name = "textBoxConnectionString";
			textBoxConnectionString.Size = new System.Drawing.Size(339, 20);
			textBoxConnectionString.TabIndex = 2;
			// 
			// buttonTestConnection
			// 
			buttonTestConnection.Location = new System.Drawing.Point(229, 101);
			buttonTestConnection.Name = "buttonTestConnection";
			buttonTestConnection.Size = new System.Drawing.Size(116, 23);
			buttonTestConnection.TabIndex = 4;
			buttonTestConnection.Text = "&Test Connection...";
			buttonTestConnection.UseVisualStyleBackColor = true;
			buttonTestConnection.Click += new System.EventHandler(buttonTestConnection_Click);
			// 
			// buttonReset
			// 
			buttonReset.Location = new System.Drawing.Point(146, 101);
			buttonReset.Name = "buttonReset";
			buttonReset.Size = new System.Drawing.Size(75, 23);
			buttonReset.TabIndex = 3;
			buttonReset.Text = "&Reset";
			buttonReset.UseVisualStyleBackColor = true;
			buttonReset.Click += new System.EventHandler(buttonReset_Click);
			// 
			// button1
			// 
			button1.Location = new System.Drawing.Point(165, 165);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(75, 23);
			button1.TabIndex = 6;
			button1.Text = "Done";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(Done_Click);
			// 
			// button2
			// 
			button2.Location = new System.Drawing.Point(246, 165);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(75, 23);
			button2.TabIndex = 7;
			button2.Text = "Cancel";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(Cancel_Click);
			// 
			// buttonHelp
			// 
			buttonHelp.Location = new System.Drawing.Point(0, 0);
			buttonHelp.Name = "buttonHelp";
			buttonHelp.Size = new System.Drawing.Size(75, 23);
			buttonHelp.TabIndex = 0;
			// 
			// button3
			// 
			button3.Image = Properties.Resources.help;
			button3.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			button3.Location = new System.Drawing.Point(327, 164);
			button3.Name = "button3";
			button3.Size = new System.Drawing.Size(26, 23);
			button3.TabIndex = 8;
			button3.UseVisualStyleBackColor = true;
			button3.Click += new System.EventHandler(buttonHelp_Click);
			// 
			// ConfirmOdbcConnectionSS
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(382, 215);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Name = "ConfirmOdbcConnectionSS";
			Text = "Confirm Connection";
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);

		}
		#endregion
	}
}
