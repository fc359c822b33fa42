/*
 * A wizard pane for an XML profile's name and import file path. The constructor loads both values
 * from the profile. IsValid checks that the file exists and that the name is valid, and only then
 * stores the trimmed name on the target profile. SaveToProfile writes the name and path into
 * whichever profile it is given. Next always leads to ReturnAddressHiddenPostage under the same
 * operation.
 */
using System;
using System.Windows.Forms;

using DbApi.Profiles;

using DbApi;
using DbApi.DataProviders.Xml;

namespace DbApi.UI.WizardPanes
{
    public partial class EditXmlProfile : WizardPane
    {
        private DbApi.DataProviders.Xml.XmlProvider xmlProvider;

        public EditXmlProfile(WizardPaneId paneId, DbApi.Profiles.Profile profile,
            WizardOperation operation)
            : base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Edit_Xml_Profile)
        {
            this.InitializeComponent();

            // A direct cast, so a profile whose provider is not an XmlProvider throws
            // InvalidCastException here.
            this.xmlProvider = (XmlProvider)(profile.Provider);

            PopulateControlData();
        }

        #region WizardPane Implementation (here for convenience)

        public override void PopulateControlData()
        {
            this.textBoxName.Text = this.TargetProfile.Name;

            this.textBoxFile.Text = this.xmlProvider.XmlPath;
        }

        /// <summary>
        /// Only Next and Cancel are offered; Back, Done, Help and Save are hidden.
        /// </summary>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            NavigationButtons navigationButtons = new NavigationButtons();

            navigationButtons.Back = false;
            navigationButtons.Cancel = true;
            navigationButtons.Done = false;
            navigationButtons.Help = false;
            navigationButtons.Next = true;
            navigationButtons.Save = false;

            return navigationButtons;
        }

        public override bool IsValid()
        {
            HideWarning();

            // ensure that the XML file exists
            this.xmlProvider.XmlPath = this.textBoxFile.Text;
            // The typed path is stored on the provider before FileExists is called, so a failed
            // check still leaves that path on it.
            if (!this.xmlProvider.FileExists())
            {
                ShowWarning("The XML import file cannot be located");
                return false;
            }

            // ensure that the profile name is valid
            if((string.IsNullOrEmpty(this.textBoxName.Text) == true) ||
               (DbApi.Profiles.ProfileManager.IsValidProfileName(this.textBoxName.Text) == false))
            {
                // Reached for null or empty text, or for a name IsValidProfileName rejects; the
                // check uses the untrimmed text, while the stored name is trimmed.
                ShowWarning("Please enter a valid Profile name");
                return false;
            }

            // Reached only when both checks pass; the file is checked first, so a missing file is
            // reported ahead of a bad name.
            this.TargetProfile.Name = this.textBoxName.Text.Trim();

            return true;
        }

        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            nextOperation = this.Operation;

            return WizardPaneId.ReturnAddressHiddenPostage;
        }

        public override void SaveToProfile(DbApi.Profiles.Profile profile)
        {
            profile.Name = this.textBoxName.Text.Trim();

            XmlProvider xmlProvider = profile.Provider as DbApi.DataProviders.Xml.XmlProvider;

            // The path is stored as typed, without the Trim applied to the name.
            xmlProvider.XmlPath = this.textBoxFile.Text;

            HideWarning();
        }

        #endregion

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Locate XML File";
            openFileDialog.Filter = "XML Files (*.xml)|*.xml";
            // The dialog opens at the current path, and CheckFileExists means only an existing
            // file can be returned.
            openFileDialog.FileName = this.xmlProvider.XmlPath;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.DefaultExt = "xml";

            DialogResult dialogResult = openFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                this.textBoxFile.Text = openFileDialog.FileName;
                // The path is also set on the provider, although IsValid later overwrites it from
                // the text box anyway.
                this.xmlProvider.XmlPath = openFileDialog.FileName;
            }
        }
    }
}
