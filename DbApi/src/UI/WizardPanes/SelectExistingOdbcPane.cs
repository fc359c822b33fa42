/*
 * Wizard pane where the user picks an installed ODBC data source and optional credentials, which
 * are written into either the import or the postback data source of the profile's ODBC provider.
 * The list is refilled from OdbcApi on each drop-down and on validation, keeping the previous
 * selection by exact name. Each selection change opens a test connection through CheckDataSource,
 * which warns on failure and shows a header-row note for text or Excel sources. GetNextForm saves
 * to the profile, then picks the next pane from the current operation, and GetNavButtons uses the
 * same operation groups to offer Next or Done.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DbApi.Profiles;
using DbApi.DataProviders.Odbc;
using System.Data.Odbc;

namespace DbApi.UI.WizardPanes
{
    public partial class SelectExistingOdbcPane : WizardPane
    {
        public SelectExistingOdbcPane(WizardPaneId paneId, Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Select_Existing_Odbc)
        {
            InitializeComponent();
            // At construction the list is still empty, so this only hides the header note.
            CheckDataSource();
        }

        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            //Selects the appropriate buttons to show the user based on what a user can or cannot do
            NavigationButtons nav = new NavigationButtons();  

            // Only the four new-profile and new-store operations continue to a mapping or postback
            // pane, so only they get Next; every other operation ends here with Done, matching
            // GetNextForm.
            switch (operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcNewProfile_PostbackDataSource:
                case WizardOperation.OdbcNewStore:
                case WizardOperation.OdbcNewStore_PostbackDataSource:
                    nav.Next = true;
                    nav.Done = false;
                    break;

                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_RenameProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.OdbcEditProfile_DataPostbackODBC:
                case WizardOperation.OdbcEditProfile_DataPostbackMapping:
                case WizardOperation.XmlNewProfile:
                case WizardOperation.XmlEditProfile:
                case WizardOperation.WebStoreNewProfile:
                case WizardOperation.WebStoreEditProfile:
                case WizardOperation.ManualEntryEditProfile:
                default:
                    nav.Done = true;
                    nav.Next = false;
                    break;
            }

            nav.Back = true;
            nav.Cancel = true;
            nav.Help = true;
            nav.Save = false;

            return nav;
        }

        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            nextOperation = Operation;
            // Saved before choosing the next pane so that pane sees the chosen data source.
            SaveToProfile(this.TargetProfile);

            switch (Operation)
            {
                case WizardOperation.OdbcNewProfile:
                    return WizardPaneId.OdbcMapFields;

                case WizardOperation.OdbcNewStore:
                    return WizardPaneId.OdbcMapFieldsSS;

                case WizardOperation.OdbcNewProfile_PostbackDataSource:
                    return WizardPaneId.OdbcPostbackData;

                case WizardOperation.OdbcNewStore_PostbackDataSource:
                    return WizardPaneId.OdbcPostbackDataSS;

                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_RenameProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.OdbcEditProfile_DataPostbackODBC:
                case WizardOperation.OdbcEditProfile_DataPostbackMapping:
                case WizardOperation.XmlNewProfile:
                case WizardOperation.XmlEditProfile:
                case WizardOperation.WebStoreNewProfile:
                case WizardOperation.WebStoreEditProfile:
                case WizardOperation.ManualEntryEditProfile:
                default:
                    // NOFORM for every edit or other operation, which pairs with the Done button.
                    return WizardPaneId.NOFORM;
            }
        }

        public override void SaveToProfile(Profile profile)
        {
            OdbcProvider provider = profile.Provider as OdbcProvider; 
            OdbcDataSource dataSource = null;

            // New and import-related operations write to the import side; every other operation,
            // including both postback ones, writes to the postback side.
            switch (this.Operation)
            {
                case WizardOperation.OdbcNewProfile:
                case WizardOperation.OdbcEditProfile:
                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.OdbcNewStore:
                    dataSource = provider.Import.DataSource;
                    break;

                default:
                    dataSource = provider.Postback.DataSource;
                    break;
            }

            if (dataSource != null)
            {
                // The item carries both the DSN name and the driver name stored below.
                ODBCDataSourceData odbcDs = (ODBCDataSourceData)this.comboBoxOdbcDataSource.SelectedItem;

                dataSource.Username = this.textBoxUsername.Text;
                dataSource.Password = this.textBoxPassword.Text;

                dataSource.Dsn = odbcDs.DSNName;
                dataSource.DataSourceType = OdbcDataSourceType.Advanced;
                dataSource.Driver = odbcDs.DriverName;

                // With a username the string carries uid, pwd and driver; with none it names only
                // the DSN, for example DSN=Orders.
                if (textBoxUsername.Text.Length > 0)
                {
                    dataSource.ActiveConnectionString = String.Format("DSN={0};uid={1};pwd={2};driver={3}",
                        dataSource.Dsn, textBoxUsername.Text, textBoxPassword.Text, dataSource.Driver);
                }
                else
                {
                    dataSource.ActiveConnectionString = String.Format("DSN={0}", dataSource.Dsn); 
                                
                }
            }
        }

        public override bool IsValid()
        {
            // Refreshed first so a data source removed since it was picked drops the selection and
            // fails here.
            UpdateDsnList();

            this.HideWarning();

            if (this.comboBoxOdbcDataSource.SelectedIndex == -1)
            {
                this.ShowWarning("Please select a data source from the list.");
                return false;
            }

            return true;
        }

        private void comboBoxOdbcDataSource_DropDown(object sender, EventArgs e)
        {
            UpdateDsnList();
        }

        private void UpdateDsnList()
        {
            // The displayed name is kept because the refreshed list holds new item objects.
            string priorSelection = this.comboBoxOdbcDataSource.Text;

            this.comboBoxOdbcDataSource.Items.Clear();
            this.comboBoxOdbcDataSource.Items.AddRange(OdbcApi.GetDataSources());
            // DisplayMember makes the combo text, and so FindStringExact, match on the DSN name.
            this.comboBoxOdbcDataSource.DisplayMember = "DSNName";
            this.comboBoxOdbcDataSource.ValueMember = "DriverName";

            // FindStringExact returns -1 when the name is gone, leaving nothing selected; a
            // changed selection raises SelectedValueChanged and so reruns CheckDataSource.
            this.comboBoxOdbcDataSource.SelectedIndex = this.comboBoxOdbcDataSource.FindStringExact(priorSelection);
        }

        private void panel1_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the panel background dismisses the current warning.
            this.HideWarning();
        }

        private void CheckDataSource()
        {
            
            //no datasource selected
            if (this.comboBoxOdbcDataSource.SelectedIndex == -1)
            {
                this.ShowHeaderWarning(false);
                return;
            }

            //datasource selected save selection and connect to test if detect excel or text file
            string connectionString;

            // Built the same way as the ActiveConnectionString in SaveToProfile, so the test uses
            // the string that would be saved.
            if (textBoxUsername.Text.Length > 0)
            {
                connectionString = String.Format("DSN={0};uid={1};pwd={2};driver={3}",
                    ((ODBCDataSourceData)this.comboBoxOdbcDataSource.SelectedItem).DSNName, textBoxUsername.Text, textBoxPassword.Text, ((ODBCDataSourceData)this.comboBoxOdbcDataSource.SelectedItem).DriverName);
            }
            else
            {
                connectionString = String.Format("DSN={0}", ((ODBCDataSourceData)this.comboBoxOdbcDataSource.SelectedItem).DSNName); 
                            
            }

            OdbcConnection conn = new OdbcConnection(connectionString);
            try
            {
                conn.Open();
                // The open connection's DataSource text is searched case-sensitively for TEXT or
                // EXCEL, the sources whose files need a header row.
                if (conn.DataSource.IndexOf("TEXT") >= 0 ||
                    conn.DataSource.IndexOf("EXCEL") >= 0)
                    ShowHeaderWarning(true);
                else
                    ShowHeaderWarning(false);

                // A successful connection clears any earlier connection warning.
                this.HideWarning();
            }
            catch
            {
                // Any exception from opening or checking lands here, so the header note is hidden
                // and the user is prompted about credentials.
                this.ShowWarning("Unable to connect to the selected data source.  Check if you need to add a Username and Password.");
                ShowHeaderWarning(false);
            }
            finally
            {
                // Runs on every path, so the test connection is always released.
                conn.Dispose();
            }
            
        }

        private void ShowHeaderWarning(bool show)
        {
            // Icon and text are toggled together so the note never shows half.
            this.pictureBoxHeaderWarning.Visible = show;
            this.textBoxHeaderWarning.Visible = show;
        }

        private void comboBoxOdbcDataSource_SelectedValueChanged(object sender, EventArgs e)
        {
            CheckDataSource();
        }
    }
}
