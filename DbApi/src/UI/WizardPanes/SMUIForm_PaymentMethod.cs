/*
 * Two wizard panes and a caret-less read-only text box. RenameStorePane checks that the new store
 * name is non-empty and not already taken, then SaveToProfile writes it into the profile and
 * pushes the updated store through the service container, putting the old name back if that update
 * fails. SelectExistingOdbcPaneSS fills a combo box with ODBC data sources and test-opens a
 * connection whenever the selection changes. On save it writes the DSN, credentials and a built
 * connection string into either the import or the postback data source, chosen by the wizard
 * operation. GetNextForm saves before it chooses the next pane, so the profile is up to date when
 * the wizard moves on.
 */
namespace DbApi.UI.WizardPanes
{
	using System.Windows.Forms;
	using System.Diagnostics;
	using SmuiAlias;
	using System;
	
	using System.Drawing;
	using System.Collections.Generic;
	using System.Web;
	using Newtonsoft.Json.Linq;

	using DbApi.Profiles;
	using DbApi.UI.WizardPanes;
	using DbApi.DataProviders.Odbc;

	#pragma warning disable 108
	/// <summary>
	/// A read-only TextBox that doesn't display a caret.
	/// </summary>
	public class ReadOnlyTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Native user32 call that hides the caret in the window whose handle is passed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern bool HideCaret (IntPtr hWnd);

		public ReadOnlyTextBox()
		{
			this.ReadOnly = true;
			this.BackColor = Color.White;
			// The caret is hidden on every GotFocus, not once at construction.
			this.GotFocus += new EventHandler(TextBoxGotFocus);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
		}
		private void TextBoxGotFocus(object sender, System.EventArgs args)
		{
			// This only seems to work if the textbox doesn't have focus to start with
			HideCaret(this.Handle);
		}
	}

	/// <summary>
	/// Summary description for RenameStorePane.
	/// </summary>
	public class RenameStorePane : WizardPane
	{
		/// <summary>
		/// Name the profile had when the pane opened; IsValid compares against it so that keeping
		/// the current name is not rejected as a duplicate.
		/// </summary>
		private string origProfileName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxProfileName;

		#region The Obligitory Methods
		public RenameStorePane(WizardPaneId paneId, Profile targetProfile, WizardOperation operation) : base( paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Rename_Profile )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The text box and the remembered original name both start from the profile's current
			// name.
			this.textBoxProfileName.Text = this.origProfileName = targetProfile.Name;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxProfileName = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textBoxProfileName);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Size = new System.Drawing.Size(346, 120);
			this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
			this.panel1.Controls.SetChildIndex(this.textBox1, 0);
			this.panel1.Controls.SetChildIndex(this.label1, 0);
			this.panel1.Controls.SetChildIndex(this.textBoxProfileName, 0);
			// 
			// textBoxWarning
			// 
			this.textBoxWarning.Location = new System.Drawing.Point(0, 75);
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(3, 3);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(340, 13);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "Specify a new store name and click Save.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.DarkBlue;
			this.label1.Location = new System.Drawing.Point(3, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Store Name:";
			// 
			// textBoxProfileName
			// 
			this.textBoxProfileName.Location = new System.Drawing.Point(92, 36);
			this.textBoxProfileName.MaxLength = 80;
			this.textBoxProfileName.Name = "textBoxProfileName";
			this.textBoxProfileName.Size = new System.Drawing.Size(242, 20);
			this.textBoxProfileName.TabIndex = 4;
			// 
			// RenameStorePane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(375, 144);
			this.Name = "RenameStorePane";
			this.Text = "Rename Store";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Navigation and Validation
		#region GetNavButtons
		/// <summary>
		/// Rename is a single-step pane, so only Save, Cancel and Help are offered and there is no
		/// Back, Next or Done.
		/// </summary>
		public override NavigationButtons GetNavButtons(WizardOperation operation)
		{
			NavigationButtons navButtons = new NavigationButtons();
			navButtons.Save = true;
			navButtons.Cancel = true;
			navButtons.Help = true;
			navButtons.Back = false;
			navButtons.Next = false;
			navButtons.Done = false;

			return navButtons;
		}
		#endregion GetNavButtons

		#region IsValid
		public override bool IsValid()
		{
			// Hide the Warning box
			HideWarning();

			// identifying name entered?
			if( this.textBoxProfileName.Text.Length == 0 )
			{
				ShowWarning( "Please enter a name for this store" );
				return false;
			}

			// identifying name New?
			if( ProfileManager.CompareProfileNames( this.origProfileName, this.textBoxProfileName.Text ) != 0 )
			{
				// This check runs only when CompareProfileNames reports a difference from the
				// original name. A false result from CheckForDuplicateProfileName is treated as
				// the name being taken.
				if( !ProfileManager.CheckForDuplicateProfileName( this.textBoxProfileName.Text ) )
				{
					ShowWarning( "Please enter a new name for this store" );
					return false;
				}
			}

			return true;
		}
		#endregion IsValid

		#endregion Navigation and Validation

		#region Save data from the UI into the given profile
		#region SaveToProfile
		public override void SaveToProfile(Profile profile)
		{
			// Save the original name so we can restore it later,
			// if the UI update fails.
			string oldName = profile.Name;

			// Update the ProfileName in the profile
			profile.Name = this.textBoxProfileName.Text;

			// profile.Name is already set to the new text when the updated store is built from the
			// profile. If UpdateStore reports failure, the name goes back to the value saved in
			// oldName.
			if (!DbApiBatch.ServiceContainerObj.UpdateStore(
				profile.ID,
				profile.CreateUpdatedStoreFromProfile()))
			{
				// If the update failed, restore the original name.
				profile.Name = oldName;
			}
		}
		#endregion SaveToProfile
		#endregion Save data from the UI into the given profile
	}

	/// <summary>
	/// Summary description for SelectExistingOdbcPaneSS.
	/// </summary>
	public class SelectExistingOdbcPaneSS : WizardPane
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox textBoxTop;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxUsername;
		private System.Windows.Forms.ComboBox comboBoxOdbcDataSource;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button button1;

		#region The Obligitory Methods
		public SelectExistingOdbcPaneSS(WizardPaneId paneId, Profile targetProfile, WizardOperation operation) : base( paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Select_Existing_Odbc )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The combo box has no items yet at this point, so SelectedIndex is -1 and
			// CheckDataSource returns early without opening a connection.
			this.CheckDataSource();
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
			this.textBoxTop = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxOdbcDataSource = new System.Windows.Forms.ComboBox();
			this.textBoxUsername = new System.Windows.Forms.TextBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.textBoxPassword);
			this.panel1.Controls.Add(this.textBoxUsername);
			this.panel1.Controls.Add(this.comboBoxOdbcDataSource);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textBoxTop);
			this.panel1.Size = new System.Drawing.Size(499, 207);
			this.panel1.TabIndex = 1;
			this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseClick);
			this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
			this.panel1.Controls.SetChildIndex(this.textBoxTop, 0);
			this.panel1.Controls.SetChildIndex(this.label1, 0);
			this.panel1.Controls.SetChildIndex(this.label2, 0);
			this.panel1.Controls.SetChildIndex(this.label3, 0);
			this.panel1.Controls.SetChildIndex(this.comboBoxOdbcDataSource, 0);
			this.panel1.Controls.SetChildIndex(this.textBoxUsername, 0);
			this.panel1.Controls.SetChildIndex(this.textBoxPassword, 0);
			this.panel1.Controls.SetChildIndex(this.button1, 0);
			// 
			// textBoxWarning
			// 
			this.textBoxWarning.Location = new System.Drawing.Point(0, 162);
			this.textBoxWarning.Size = new System.Drawing.Size(499, 45);
			// 
			// textBoxTop
			// 
			this.textBoxTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxTop.Location = new System.Drawing.Point(3, 3);
			this.textBoxTop.Multiline = true;
			this.textBoxTop.Name = "textBoxTop";
			this.textBoxTop.ReadOnly = true;
			this.textBoxTop.Size = new System.Drawing.Size(387, 32);
			this.textBoxTop.TabIndex = 0;
			this.textBoxTop.TabStop = false;
			this.textBoxTop.Text = "Select an existing ODBC data source and specify your credentials if required.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(19, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "ODBC Data Source:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(72, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Username:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(74, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Password:";
			// 
			// comboBoxOdbcDataSource
			// 
			this.comboBoxOdbcDataSource.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBoxOdbcDataSource.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxOdbcDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOdbcDataSource.FormattingEnabled = true;
			this.comboBoxOdbcDataSource.Location = new System.Drawing.Point(145, 35);
			this.comboBoxOdbcDataSource.Name = "comboBoxOdbcDataSource";
			this.comboBoxOdbcDataSource.Size = new System.Drawing.Size(183, 21);
			this.comboBoxOdbcDataSource.TabIndex = 4;
			this.comboBoxOdbcDataSource.DropDown += new System.EventHandler(this.comboBoxOdbcDataSource_DropDown);
			this.comboBoxOdbcDataSource.SelectedValueChanged += new System.EventHandler(this.comboBoxOdbcDataSource_SelectedValueChanged);
			// 
			// textBoxUsername
			// 
			this.textBoxUsername.Location = new System.Drawing.Point(145, 58);
			this.textBoxUsername.Name = "textBoxUsername";
			this.textBoxUsername.Size = new System.Drawing.Size(162, 20);
			this.textBoxUsername.TabIndex = 5;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(145, 80);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(162, 20);
			this.textBoxPassword.TabIndex = 6;
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(334, 32);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(160, 23);
			this.button1.TabIndex = 7;
			this.button1.Text = "Add new Data Source";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// SelectExistingOdbcPaneSS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(514, 231);
			this.Name = "SelectExistingOdbcPaneSS";
			this.Text = "Select Existing ODBC";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Navigation and Validation
		#region GetNavButtons
		public override NavigationButtons GetNavButtons(WizardOperation operation)
		{
			NavigationButtons navButtons = new NavigationButtons();
			// Operations that create a new profile or store continue with Next. Every other
			// operation finishes on this pane with Done.
			switch (operation)
			{
				case WizardOperation.OdbcNewProfile:
				case WizardOperation.OdbcNewProfile_PostbackDataSource:
				case WizardOperation.OdbcNewStore:
				case WizardOperation.OdbcNewStore_PostbackDataSource:
					{
						navButtons.Next = true;
						navButtons.Done = false;
						break;
					}
				default:
					{
						navButtons.Done = true;
						navButtons.Next = false;
						break;
					}
			}
			navButtons.Back = true;
			navButtons.Cancel = true;
			navButtons.Help = true;
			navButtons.Save = false;
			return navButtons;
		}
		#endregion GetNavButtons

		#region GetNextForm
		public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
		{
			WizardPaneId nextForm = WizardPaneId.NOFORM;
			nextOperation = this.Operation;
			// The pane's values are written into TargetProfile before the next pane is chosen, so
			// it runs on every forward move.
			this.SaveToProfile(this.TargetProfile);
			// New-profile operations go to the profile field-mapping or postback panes, and
			// new-store operations go to their SS counterparts. Any other operation returns
			// NOFORM.
			switch (this.Operation)
			{
					// If creating a new ODBC Profile
				case WizardOperation.OdbcNewProfile:
					{
						nextForm = WizardPaneId.OdbcMapFields;
						break;
					}
				case WizardOperation.OdbcNewStore:
					{
						nextForm = WizardPaneId.OdbcMapFieldsSS;
						break;
					}
					// If creating a new ODBC Profile and the PostbackSource=ODBC.
				case WizardOperation.OdbcNewProfile_PostbackDataSource:
					{
						nextForm = WizardPaneId.OdbcPostbackData;
						break;
					}
				case WizardOperation.OdbcNewStore_PostbackDataSource:
					{
						nextForm = WizardPaneId.OdbcPostbackDataSS;
						break;
					}
				default:
					{
						nextForm = WizardPaneId.NOFORM;
						break;
					}
			}

			return nextForm;
		}
		#endregion GetNextForm

		#region SaveToProfile
		/// <summary>
		/// Saves info from this pane into the given profile
		/// </summary>
		/// <param name="profile"></param>
		public override void SaveToProfile(Profile profile)
		{
			OdbcProvider odbcProvider = profile.Provider as OdbcProvider;
			System.Diagnostics.Debug.Assert(null != odbcProvider);

			OdbcDataSource odbcDataSource = null;

			// Import-side operations write to Import.DataSource. Everything else, including any
			// operation not listed, falls to default and writes to Postback.DataSource.
			switch (this.Operation)
			{
					// If creating a new ODBC Profile
				case WizardOperation.OdbcNewProfile:
				case WizardOperation.OdbcEditProfile:
				case WizardOperation.OdbcEditProfile_DataOriginODBC:
				case WizardOperation.OdbcEditProfile_DataOriginMapping:
				case WizardOperation.OdbcNewStore:
				case WizardOperation.OdbcEditStore_DataOriginODBC:
					{
						odbcDataSource = odbcProvider.Import.DataSource;
						break;
					}
					// If creating a new ODBC Profile and the PostbackSource=ODBC.
				case WizardOperation.OdbcNewProfile_PostbackDataSource:
				case WizardOperation.OdbcEditProfile_ActivateProfile:
				case WizardOperation.OdbcEditProfile_RenameProfile:
				case WizardOperation.OdbcEditProfile_DataPostbackODBC:
				case WizardOperation.OdbcEditProfile_DataPostbackMapping:
				case WizardOperation.OdbcNewStore_PostbackDataSource:
				default:
					{
						odbcDataSource = odbcProvider.Postback.DataSource;
						break;
					}
			}

			if (null != odbcDataSource)
			{
				odbcDataSource.Username = this.textBoxUsername.Text;
				odbcDataSource.Password = this.textBoxPassword.Text;
				// Items come from OdbcApi.GetDataSources in UpdateDsnList, so the selected item is
				// cast to ODBCDataSourceData and its DSNName becomes the Dsn.
				odbcDataSource.Dsn = ((ODBCDataSourceData)this.comboBoxOdbcDataSource.SelectedItem).DSNName;
				odbcDataSource.DataSourceType = OdbcDataSourceType.Advanced;
				// With username "u1", password "p" and DSN "Sales", this gives
				// "DSN=Sales;uid=u1;pwd=p". With an empty username it gives "DSN=Sales", and the
				// password text is not used.
				if (this.textBoxUsername.Text.Length > 0)
				{
					odbcDataSource.ActiveConnectionString = string.Format("DSN={0};uid={1};pwd={2}", 
						odbcDataSource.Dsn,
						this.textBoxUsername.Text,
						this.textBoxPassword.Text);
				}
				else
				{
					odbcDataSource.ActiveConnectionString = string.Format("DSN={0}", odbcDataSource.Dsn);
				}
			}
		}
		#endregion SaveToProfile

		#region IsValid
		/// <summary>
		/// The list is re-read before validating, keeping the old selection by its text. If that
		/// DSN no longer exists, the index becomes -1 and validation fails with a warning.
		/// </summary>
		public override bool IsValid()
		{
			// Refresh the ODBC DSN list
			this.UpdateDsnList();

			// Hide the Warning label and textbox
			this.HideWarning();

			// Was there a selection?
			if(this.comboBoxOdbcDataSource.SelectedIndex == -1)
			{
				// No.
				this.ShowWarning("Please select a data source from the list.");
				return false;
			}

			return true;
		}
		#endregion IsValid

		#endregion Navigation and Validation

		#region UI Event Handlers
		#region comboBoxOdbcDataSource_DropDown
		private void comboBoxOdbcDataSource_DropDown(object sender, EventArgs e)
		{
			// Refresh the list.
			this.UpdateDsnList();
		}
		#endregion comboBoxOdbcDataSource_DropDown
		#endregion UI Event Handlers

		#region methods
		#region UpdateDsnList
		/// <summary>
		/// Items.Clear discards the selection, which is why the current text is captured first.
		/// </summary>
		private void UpdateDsnList()
		{
			// Remember the current selection, if any.
			string dsn = this.comboBoxOdbcDataSource.Text;

			// Refresh the list.
			this.comboBoxOdbcDataSource.Items.Clear();
			this.comboBoxOdbcDataSource.Items.AddRange(OdbcApi.GetDataSources());
			// The items are data sources; the list shows (and FindStringExact matches) their DSN names.
			this.comboBoxOdbcDataSource.DisplayMember = "DSNName";
			// FindStringExact returns -1 when the saved name is not in the new list, which leaves
			// nothing selected.
			this.comboBoxOdbcDataSource.SelectedIndex = this.comboBoxOdbcDataSource.FindStringExact(dsn);
		}
		#endregion UpdateDsnList
		#endregion methods

		/// <summary>
		/// Clicking an empty area of the panel dismisses any warning.
		/// </summary>
		private void panel1_MouseClick(object sender, MouseEventArgs e)
		{
			// Hide the Warning label and textbox
			this.HideWarning();
		}

		private void CheckDataSource()
		{
			if (this.comboBoxOdbcDataSource.SelectedIndex == -1)
			{
				this.ShowHeaderWarning(false);
				return;
			}

			string connString;
			// This builds the connection string the same way SaveToProfile does, using the current
			// username and password text.
			if (this.textBoxUsername.Text.Length > 0)
			{
				connString = string.Format("DSN={0};uid={1};pwd={2}",
					((ODBCDataSourceData)this.comboBoxOdbcDataSource.SelectedItem).DSNName,
					this.textBoxUsername.Text,
					this.textBoxPassword.Text);
			}
			else
			{
				connString = string.Format("DSN={0}",
					((ODBCDataSourceData)this.comboBoxOdbcDataSource.SelectedItem).DSNName);
			}

			// The connection is only used to test that the data source opens. It is disposed in
			// the finally block whether or not Open succeeds.
			System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(connString);
			try
			{
				conn.Open();
				// The check is a case-sensitive substring match for "TEXT" or "EXCEL" in the
				// DataSource reported by the opened connection.
				if (-1 < conn.DataSource.IndexOf("TEXT") || -1 < conn.DataSource.IndexOf("EXCEL"))
				{
					this.ShowHeaderWarning(true);
				}
				else
				{
					this.ShowHeaderWarning(false);
				}
				this.HideWarning();
			}
			catch (System.Exception ex)
			{
				// A failed open shows a warning and logs the exception through SmuiApi.LogMessage,
				// which logs it at warning level and only once per exception.
				this.ShowWarning("Unable to connect to the selected data source.  Check if you need to add a Username and Password.");
				SmuiAlias.SmuiApi.LogMessage(ex);
				this.ShowHeaderWarning(false);
			}
			finally
			{
				conn.Dispose();
			}
		}

		private void ShowHeaderWarning(bool show)
		{
		}

		#region comboBoxOdbcDataSource_SelectedValueChanged
		private void comboBoxOdbcDataSource_SelectedValueChanged(object sender, EventArgs e)
		{
			// Only a change of data source triggers a new connection test. Editing the username or
			// password does not.
			this.CheckDataSource();
		}
		#endregion comboBoxOdbcDataSource_SelectedValueChanged

		private void button1_Click(object sender, EventArgs e)
		{
			// This opens the ODBC control panel owned by this pane's window. A data source added
			// there shows up on the next drop-down or IsValid refresh.
			OdbcApi.OdbcControlPanel(this.Handle);
		}
	}
}
