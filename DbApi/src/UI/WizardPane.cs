using DbApi.Profiles;
using System.Windows.Forms;

namespace DbApi.UI
{
	/// <summary>
	/// Base for wizard panes. Subclasses override the navigation, validation, save and populate
	/// hooks, and the base versions do nothing or allow everything.
	/// </summary>
	public class WizardPane : BaseForm
	{
		public readonly Profile TargetProfile;
		public readonly WizardPaneId FormId;
		public readonly WizardOperation Operation;
		public WizardMode Mode;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This constructor leaves TargetProfile, FormId and Operation at their default values.
		/// </summary>
		public WizardPane()
		{
			InitializeComponent();
		}

		protected WizardPane(WizardPaneId paneId, Profile targetProfile, WizardOperation operation, HelpId helpId)
			: base(helpId)
		{
			this.TargetProfile = targetProfile;
			Operation = operation;
			FormId = paneId;
			
			InitializeComponent();
		}

		/// <summary>
		/// Exposes the inherited panel1 to callers outside the pane.
		/// </summary>
		public Panel MainPanel { get { return panel1; } }
		

		/// <summary>
		/// Override this to choose the next pane. The base keeps the current operation.
		/// </summary>
		/// <param name="nextOperation">The operation for the next pane.</param>
		/// <returns>WizardPaneId.NOFORM</returns>
		public virtual WizardPaneId GetNextForm(out WizardOperation nextOperation)
		{
			nextOperation = Operation;
			return WizardPaneId.NOFORM;
		}

		/// <summary>
		/// Override this to show or hide a button. All buttons on the base pane immediately return 'false'.
		/// </summary>
		public virtual NavigationButtons GetNavButtons(WizardOperation operation)
		{
			return new NavigationButtons() { Back = false, Cancel = false, Done = false, Help = false, Next = false, Save = false };
		}
		
		/// <summary>
		/// Override this to perform field validation before the next pane. The base always returns true.
		/// </summary>
		public virtual bool IsValid()
		{
			return true;
		}

		/// <summary>
		/// Override this to save the form data to a Profile. The base does nothing.
		/// </summary>
		public virtual void SaveToProfile(Profile profile)
		{ } 


		/// <summary>
		/// Override this to populate controls with data. The base does nothing.
		/// </summary>
		public virtual void PopulateControlData()
		{ }

		/// <summary>
		/// The warning box is both enabled and made visible. HideWarning reverses both and clears
		/// the text.
		/// </summary>
		protected void ShowWarning(string message)
		{
			textBoxWarning.Visible = true;
			textBoxWarning.Enabled = true;
			textBoxWarning.Text = message;
			textBoxWarning.ForeColor = System.Drawing.Color.Red;
		}

		protected void HideWarning()
		{
			textBoxWarning.Visible = false;
			textBoxWarning.Enabled = false;
			textBoxWarning.Text = string.Empty;
		}

		/// <summary>
		/// Any mouse press on the pane's own surface dismisses a visible warning.
		/// </summary>
		private void WizardPane_MouseDown(object sender, MouseEventArgs e)
		{
			if (textBoxWarning.Visible)
				HideWarning();
		}

		/// <summary>
		/// True for the "new" operations, including their postback variants and the new stores over
		/// an Access, Excel or CSV file. Every edit operation returns false.
		/// </summary>
		internal static bool OperationIsOdbcNewProfile(WizardOperation op)
		{

			switch (op)
			{
				case WizardOperation.OdbcNewProfile:
				case WizardOperation.OdbcNewProfile_PostbackDataSource:
				case WizardOperation.OdbcNewStore:
				case WizardOperation.OdbcNewStore_PostbackDataSource:
				case WizardOperation.AccessEditStore:
				case WizardOperation.ExcelEditStore:
				case WizardOperation.TextCSVEditStore:
					return true;
			}

			return false;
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
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// WizardPane
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(370, 273);
			Name = "WizardPane";
			Text = "WizardForm";
			MouseDown += new System.Windows.Forms.MouseEventHandler(WizardPane_MouseDown);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);

		}
		#endregion
	}
}
