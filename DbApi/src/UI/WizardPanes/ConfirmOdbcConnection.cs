/*
 * A wizard pane that shows the ODBC connection string built from one of the profile's data sources
 * and lets the user edit, reset or test it. The operation picks the side: eight import operations
 * use Import, and every other operation uses Postback. PopulateControlData and SaveToProfile
 * repeat this same mapping, so a string read from one side is written back to that side. On the
 * four new-profile and new-store operations, Next writes the trimmed text to the matching data
 * source and picks the next mapping pane; the other operations finish with Done. IsValid requires
 * text that is not blank and that passes CheckConnectionStringWithUI.
 */
using System;
using System.Windows.Forms;

namespace DbApi.UI.WizardPanes
{
    public partial class ConfirmOdbcConnection : WizardPane
    {
        /// <summary>
        /// Holds the string last built from the data source, so Reset can restore it; it stays null
        /// until PopulateControlData runs, which the constructor does.
        /// </summary>
        private string origConnectionString = null;
        private DbApi.DataProviders.Odbc.OdbcProvider odbcProvider;

        public ConfirmOdbcConnection(WizardPaneId paneId, DbApi.Profiles.Profile profile, WizardOperation operation)
            : base(paneId, profile, operation, HelpId.Pro_Shipper_Wiz_Confirm_Connection)
        {
            this.InitializeComponent();

            // The profile must carry an OdbcProvider; for any other provider the as cast yields
            // null, and the data source reads below would throw.
            odbcProvider = profile.Provider as DbApi.DataProviders.Odbc.OdbcProvider;

            PopulateControlData();
        }

        public override void PopulateControlData()
        {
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
                    // Import side: new, edit and data-origin operations for both profiles and
                    // stores.
                    BuildConnectionString(odbcProvider.Import.DataSource);
                    break;

                default:
                    // Every other operation, for example OdbcNewStore_PostbackDataSource, reads
                    // the postback data source.
                    BuildConnectionString(odbcProvider.Postback.DataSource);
                    break;
            }
        }

        private void BuildConnectionString(DbApi.DataProviders.Odbc.OdbcDataSource dataSource)
        {
            string connectionString = dataSource.BuildConnectionString();
            textBoxConnectionString.Text = connectionString;
            // The text box and the reset value always receive the same freshly built string.
            origConnectionString = connectionString;
        }

        #region WizardPane Implementation (here for convenience)

        /// <summary>
        /// Only the four listed operations move on with Next; all others finish on this pane with
        /// Done. Back, Cancel and Help are always shown, Save never.
        /// </summary>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            NavigationButtons navigationButtons = new NavigationButtons();

            switch (operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcNewStore:
                case WizardOperation.OdbcNewProfile_PostbackDataSource:
                case WizardOperation.OdbcNewStore_PostbackDataSource:
                    navigationButtons.Next = true;
                    navigationButtons.Done = false;
                    break;

                default:
                    navigationButtons.Done = true;
                    navigationButtons.Next = false;
                    break;
            }

            navigationButtons.Back = true;
            navigationButtons.Cancel = true;
            navigationButtons.Help = true;
            navigationButtons.Save = false;

            return navigationButtons;
        }

        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            // The next pane runs under the same operation as this one.
            nextOperation = this.Operation;

            // called from old profile setup
            if (Operation == WizardOperation.OdbcNewProfile)
            {
                // The string is written straight into the constructor profile's provider before
                // the next pane is created. For example, OdbcNewStore sets Import and leads to
                // OdbcMapFieldsSS.
                this.odbcProvider.Import.DataSource.ActiveConnectionString = this.textBoxConnectionString.Text.Trim();
                return WizardPaneId.OdbcMapFields;
            }
            // called from new store setup
            else if (Operation == WizardOperation.OdbcNewStore)
            {
                this.odbcProvider.Import.DataSource.ActiveConnectionString = this.textBoxConnectionString.Text.Trim();
                return WizardPaneId.OdbcMapFieldsSS;
            }
            // called from old profile setup
            else if (Operation == WizardOperation.OdbcNewProfile_PostbackDataSource)
            {
                this.odbcProvider.Postback.DataSource.ActiveConnectionString = this.textBoxConnectionString.Text.Trim();
                return WizardPaneId.OdbcPostbackData;
            }
            // called from new store setup
            else if (Operation == WizardOperation.OdbcNewStore_PostbackDataSource)
            {
                this.odbcProvider.Postback.DataSource.ActiveConnectionString = this.textBoxConnectionString.Text.Trim();
                return WizardPaneId.OdbcPostbackDataSS;
            }

            // Any other operation returns NOFORM and leaves both data sources untouched;
            // GetNavButtons gives those operations Done rather than Next.
            return WizardPaneId.NOFORM;
        }

        public override void SaveToProfile(DbApi.Profiles.Profile profile)
        {
            // Writes to the profile passed in, which need not be the one given to the constructor.
            DbApi.DataProviders.Odbc.OdbcProvider odbcProvider = profile.Provider as DbApi.DataProviders.Odbc.OdbcProvider;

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
                    odbcProvider.Import.DataSource.ActiveConnectionString = this.textBoxConnectionString.Text.Trim();
                    break;

                default:
                    odbcProvider.Postback.DataSource.ActiveConnectionString = this.textBoxConnectionString.Text.Trim();
                    break;
            }
        }

        #endregion

        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            bool successfulTest = false;
            // The wait cursor object is disposed when the test returns or throws.
            using (new WaitCursor())
            {
                // The raw text is tested, without the Trim that is applied when saving.
                successfulTest = OdbcApi.TestConnectionString(textBoxConnectionString.Text);
            }


            string message;
            MessageBoxIcon icon;
            if (successfulTest)
            {
                message = "Success! The connection string successfully connected to your data source.";
                icon = MessageBoxIcon.Asterisk;
            }
            else
            {
                message = "Problem: The connection string could not connect to your data source.";
                icon = MessageBoxIcon.Exclamation;
            }
            string connectionStringTitle = "";
            // The title resource key depends on DbApiBatch.isNativeContext.
            if(DbApiBatch.isNativeContext)
            {
                connectionStringTitle = res.WLS("STAMPS_TEST_CONNECTION_STRING");
            }
            else
            {
                connectionStringTitle = res.WLS("DORRIDOR_TEST_CONNECTION_STRING");
            }
            MessageBox.Show(message, connectionStringTitle, MessageBoxButtons.OK, icon);
        }

        public override bool IsValid()
        {
            // Clears any warning from an earlier failed check, so a passing check leaves none
            // shown.
            HideWarning();

            string connectionString = this.textBoxConnectionString.Text.Trim();

            // Whitespace-only input fails here, because "   " trims to length 0.
            if (connectionString.Length == 0)
            {
                ShowWarning("Please enter a connection string for the data source.");
                return false;
            }

            // Runs only on non-empty, trimmed text.
            if (DbApi.DataProviders.Odbc.OdbcProvider.CheckConnectionStringWithUI(connectionString) == false)
            {
                ShowWarning("Please enter a valid connection string for the data source.");
                return false;
            }

            return true;
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Restores the string built at construction rather than rebuilding it, so edits made
            // to the data source since then are not reflected.
            this.textBoxConnectionString.Text = this.origConnectionString;
        }
    }
}
