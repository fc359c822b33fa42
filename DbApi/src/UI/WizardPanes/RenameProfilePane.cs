namespace DbApi.UI.WizardPanes
{
	using DbApi.Profiles;

	/// <summary>
	/// Renames a profile; the EditOdbcProfile hub opens it from the profile name link. The
	/// profile wording of RenameStorePane: the name is only set on the profile, which the wizard
	/// then saves.
	/// </summary>
	public class RenameProfilePane : WizardPane
	{
		/// <summary>
		/// Name the profile had when the pane opened. IsValid compares against it so that keeping
		/// the current name is not reported as a duplicate.
		/// </summary>
		private string origProfileName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxProfileName;

		#region The Obligitory Methods
		public RenameProfilePane(WizardPaneId paneId, Profile targetProfile, WizardOperation operation) : base( paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Rename_Profile )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.textBox1.Text = "Specify a new profile name and click Save.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.DarkBlue;
			this.label1.Location = new System.Drawing.Point(3, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Profile Name:";
			// 
			// textBoxProfileName
			// 
			this.textBoxProfileName.Location = new System.Drawing.Point(92, 36);
			this.textBoxProfileName.MaxLength = 80;
			this.textBoxProfileName.Name = "textBoxProfileName";
			this.textBoxProfileName.Size = new System.Drawing.Size(242, 20);
			this.textBoxProfileName.TabIndex = 4;
			// 
			// RenameProfilePane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(375, 144);
			this.Name = "RenameProfilePane";
			this.Text = "Rename Profile";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Navigation and Validation
		#region GetNavButtons
		/// <summary>
		/// Single-page pane: only Save, Cancel and Help are offered, whatever the operation.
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
		/// <summary>
		/// The warning is cleared first so that a message from an earlier attempt does not stay
		/// once the name passes.
		/// </summary>
		public override bool IsValid()
		{
			// Hide the Warning box
			HideWarning();

			// identifying name entered?
			if( this.textBoxProfileName.Text.Length == 0 )
			{
				ShowWarning( "Please enter a name for this profile" );
				return false;
			}

			// identifying name New?
			if( ProfileManager.CompareProfileNames( this.origProfileName, this.textBoxProfileName.Text ) != 0 )
			{
				// A false result from CheckForDuplicateProfileName is treated as a name already in
				// use. The check only runs when CompareProfileNames reports a change, so keeping
				// the profile's own name passes.
				if( !ProfileManager.CheckForDuplicateProfileName( this.textBoxProfileName.Text ) )
				{
					ShowWarning( "Please enter a new name for this profile" );
					return false;
				}
			}

			return true;
		}
		#endregion IsValid

		#endregion Navigation and Validation

		#region Save data from the UI into the given profile
		#region SaveToProfile
		/// <summary>
		/// Only the name changes; the wizard saves the profile.
		/// </summary>
		public override void SaveToProfile(Profile profile)
		{
			profile.Name = this.textBoxProfileName.Text;
		}
		#endregion SaveToProfile
		#endregion Save data from the UI into the given profile
	}
}
