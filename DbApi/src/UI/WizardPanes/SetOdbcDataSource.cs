/*
 * Wizard pane where the user chooses between selecting an existing ODBC data source and creating a
 * new one. GetNavButtons sets which buttons show for the current wizard operation, and GetNextForm
 * turns the radio button choice into the next pane while carrying the same operation forward.
 */
using System.Windows.Forms;
using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// A Windows Form to be used for getting info about an Odbc provider
    /// </summary>
    public class SetOdbcDataSource : WizardPane
    {
        #region Private Fields

        private System.ComponentModel.IContainer components;
        private RadioButton radioButtonCreateNew;
        private RadioButton radioButtonSelectExisting;
        private TextBox textBox1;

        #endregion

        #region Constructors

        /// <summary>
        /// The base constructor gets this pane's help id, so context help for the pane maps to
        /// Pro_Shipper_Wiz_Set_Odbc_DataSource.
        /// </summary>
        public SetOdbcDataSource(WizardPaneId paneId, Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Set_Odbc_DataSource)
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            NavigationButtons result = new NavigationButtons();

            switch (operation)
            {
                // Only these three operations allow Back; any other operation treats this pane as
                // a starting point with Back hidden.
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcNewProfile_PostbackDataSource:
                case WizardOperation.OdbcNewStore_PostbackDataSource:
                    result.Back = true;
                    result.Next = true;
                    result.Cancel = true;
                    result.Help = true;
                    result.Done = false;
                    break;
                default:
                    result.Next = true;
                    result.Cancel = true;
                    result.Help = true;
                    result.Back = false;
                    result.Done = false;
                    break;
            }

            return result;
        }

        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            nextOperation = Operation;

            // Select existing is checked by default in InitializeComponent, so an untouched pane
            // leads to OdbcSelectExisting; otherwise the create-new choice leads to
            // OdbcCreateNewProfile.
            if (radioButtonSelectExisting.Checked)
                return WizardPaneId.OdbcSelectExisting;
            else
                return WizardPaneId.OdbcCreateNewProfile;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only if it was created;
            // base.Dispose then releases the rest of the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.radioButtonCreateNew = new System.Windows.Forms.RadioButton();
        	this.radioButtonSelectExisting = new System.Windows.Forms.RadioButton();
        	this.textBox1 = new System.Windows.Forms.TextBox();
        	this.panel1.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// panel1
        	// 
        	this.panel1.Controls.Add(this.radioButtonCreateNew);
        	this.panel1.Controls.Add(this.radioButtonSelectExisting);
        	this.panel1.Controls.Add(this.textBox1);
        	this.panel1.Location = new System.Drawing.Point(13, 13);
        	this.panel1.Size = new System.Drawing.Size(330, 155);
        	this.panel1.Controls.SetChildIndex(this.textBox1, 0);
        	this.panel1.Controls.SetChildIndex(this.radioButtonSelectExisting, 0);
        	this.panel1.Controls.SetChildIndex(this.radioButtonCreateNew, 0);
        	// 
        	// radioButtonCreateNew
        	// 
        	this.radioButtonCreateNew.AutoSize = true;
        	this.radioButtonCreateNew.Location = new System.Drawing.Point(37, 66);
        	this.radioButtonCreateNew.Name = "radioButtonCreateNew";
        	this.radioButtonCreateNew.Size = new System.Drawing.Size(147, 17);
        	this.radioButtonCreateNew.TabIndex = 2;
        	this.radioButtonCreateNew.Text = "Create a new data source";
        	this.radioButtonCreateNew.UseVisualStyleBackColor = true;
        	// 
        	// radioButtonSelectExisting
        	// 
        	this.radioButtonSelectExisting.AutoSize = true;
        	this.radioButtonSelectExisting.Checked = true;
        	this.radioButtonSelectExisting.Location = new System.Drawing.Point(37, 48);
        	this.radioButtonSelectExisting.Name = "radioButtonSelectExisting";
        	this.radioButtonSelectExisting.Size = new System.Drawing.Size(200, 17);
        	this.radioButtonSelectExisting.TabIndex = 1;
        	this.radioButtonSelectExisting.TabStop = true;
        	this.radioButtonSelectExisting.Text = "Select an existing ODBC data source";
        	this.radioButtonSelectExisting.UseVisualStyleBackColor = true;
        	// 
        	// textBox1
        	// 
        	this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        	this.textBox1.Location = new System.Drawing.Point(4, 4);
        	this.textBox1.Multiline = true;
        	this.textBox1.Name = "textBox1";
        	this.textBox1.ReadOnly = true;
        	this.textBox1.Size = new System.Drawing.Size(313, 38);
        	this.textBox1.TabIndex = 0;
        	this.textBox1.TabStop = false;
        	this.textBox1.Text = "Select existing ODBC data source or create a new data source (Microsoft Access, E" +
	"xcel, SQL Server, CSV, etc.)";
        	// 
        	// SetOdbcDataSource
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(355, 180);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        	this.Name = "SetOdbcDataSource";
        	this.Text = "Set ODBC Data Source";
        	this.panel1.ResumeLayout(false);
        	this.panel1.PerformLayout();
        	this.ResumeLayout(false);

        }
        #endregion
    }
}
