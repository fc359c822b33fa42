using System.Windows.Forms;

using DbApi.Profiles;

using DbApi;
using DbApi.UI.WizardPanes;

namespace DbApi.UI
{
    /// <summary>
    /// Edits an existing ODBC profile from a first hub pane. Finishing a sub-edit saves and returns
    /// to the hub; finishing on the hub itself saves and closes.
    /// </summary>
    class EditOdbcProfileWizard : WizardController
    {
        private DbApi.Profiles.Profile prevProfile = null; // allows us to compare and rectify profiles

        /// <summary>
        /// When false, the next FormClosing is cancelled; the handler then sets it back to true, so
        /// only one close is blocked.
        /// </summary>
        private bool closeAllowed = true;

        public EditOdbcProfileWizard(IWin32Window owner, DbApi.Profiles.Profile profile, bool isBatch)
            : base(owner, WizardMode.Edit, isBatch)
        {
            this.TargetProfile = profile;
            // Snapshot taken once here. RectifyProfile compares it with TargetProfile after each
            // sub-edit and updates it, so the next comparison starts from the last saved state.
            this.prevProfile = (DbApi.Profiles.Profile)profile.Clone();
        }

        public override void Start()
        {
            // specify the first pane to put in the container and load the pane
            this.Start(WizardPaneId.OdbcEditProfile, WizardOperation.OdbcEditProfile);
        }

        public override void ShowShipMethodPage()
        {
            ShowShipMethodPage(WizardOperation.OdbcEditProfile);
        }

        protected override WizardPane CreatePane(WizardPaneId form, WizardOperation operation)
        {
            WizardPane wizardPane = base.CreatePane(form, operation);
            if (wizardPane is EditOdbcProfile)
            {
                ((EditOdbcProfile)wizardPane).SetParentDialogDelegate(new DelegateLoadDialog(this.LoadDialogCallback));
            }
            else if (wizardPane is EditOdbcStore)
            {
                ((EditOdbcStore)wizardPane).SetParentDialogDelegate(new DelegateLoadDialog(this.LoadDialogCallback));
            }

            return wizardPane;
        }

        public override void GoNext()
        {
            base.GoNext();
        }

        public override void GoCancel()
        {
            // Cancel on the hub pane closes the wizard; on any sub-pane it drops the sub-edit
            // unsaved and returns to the hub.
            if (this.Crumbs.Last.Pane.Operation == WizardOperation.OdbcEditProfile ||
                ((this.Crumbs.Last.Pane.Operation == WizardOperation.OdbcEditStore)))
            {
                // show dialog
                this.Frame.Close();
            }
            else
            {
                // reset to first pane, don't save
                RestartAtFirstPane();
            }

            closeAllowed = false;
        }

        public override void GoSave()
        {
            GoDone();
        }

        public override void GoDone()
        {
            // An invalid pane keeps the wizard where it is and saves nothing.
            if (!CurrentPane.IsValid()) return;

            // we can either go back to the dialog or reset the wizard
            if (this.Crumbs.Count == 1)
            {
                // A single crumb means the user is on the hub itself, so this is the final save.
                SaveProfileData(false);
                this.Frame.Close();
            }
            else
            {
                SaveProfileData(true);  // called whenever we go back to the dialog
                RestartAtFirstPane();
            }
        }

        private void SaveProfileData(bool intermediateSave)
        {
            // Crumbs are written first so RectifyProfile compares against the values just entered.
            SaveCrumbsToProfile(this.TargetProfile);

            // when called from the mapping fields panes, we need to notify the first crumb
            // to update it's data and do any rectifications
            if (intermediateSave)
            {
                // Rectify before reloading so the hub shows any mappings that were cleared.
                RectifyProfile(prevProfile, TargetProfile, this.Crumbs.Last.Pane.Operation);

                ((EditOdbcProfile)(this.Crumbs.First.Pane)).ReloadDialogData();
            }

            // make the changes
            ProfileManager.SaveProfile(this.TargetProfile);
        }

        /// <summary>
        /// Brings prevProfile in step with TargetProfile for the sub-edit just finished, and clears
        /// mappings that depend on a changed data source. Unlisted operations change nothing.
        /// </summary>
        private void RectifyProfile(DbApi.Profiles.Profile prevProfile, DbApi.Profiles.Profile targetProfile, WizardOperation operation)
        {
            DbApi.DataProviders.Odbc.OdbcProvider prevOdbcProvider = prevProfile.Provider as DbApi.DataProviders.Odbc.OdbcProvider;
            DbApi.DataProviders.Odbc.OdbcProvider targetOdbcProvider = targetProfile.Provider as DbApi.DataProviders.Odbc.OdbcProvider;

            switch (operation)
            {
                case WizardOperation.OdbcEditProfile_RenameProfile:
                case WizardOperation.OdbcEditProfile_RenameStore:
                    {
                        // if the new profile name is different
                        if (ProfileManager.CompareProfileNames(prevProfile.Name, targetProfile.Name) != 0)
                        {
                            // keep the new profile name
                            prevProfile.Name = targetProfile.Name;
                        }
                    }
                    break;

                case WizardOperation.OdbcEditProfile_DataOriginODBC:
                case WizardOperation.OdbcEditStore_DataOriginODBC:
                    {
                        // Mappings are tied to the connection. A changed string clears the field
                        // map, code lists and table name; an unchanged one keeps everything.
                        if (prevOdbcProvider.Import.DataSource.ActiveConnectionString != targetOdbcProvider.Import.DataSource.ActiveConnectionString)
                        {
                            // clear current version of all of this
                            targetOdbcProvider.Import.FieldMap.Clear();
                            targetOdbcProvider.Import.MailpieceCodes.Clear();
                            targetOdbcProvider.Import.MailClassCodes.Clear();
                            targetOdbcProvider.Import.TrackingServiceCodes.Clear();
                            targetOdbcProvider.Import.StatusCodes.Clear();
                            targetOdbcProvider.Import.DataSource.TableName = string.Empty;

                            // keep the new ODBC stuff, but clear the other stuff
                            prevOdbcProvider.Import.DataSource = (DbApi.DataProviders.Odbc.OdbcDataSource)targetOdbcProvider.Import.DataSource.Clone();
                            prevOdbcProvider.Import.FieldMap.Clear();
                            prevOdbcProvider.Import.MailpieceCodes.Clear();
                            prevOdbcProvider.Import.MailClassCodes.Clear();
                            prevOdbcProvider.Import.TrackingServiceCodes.Clear();
                            prevOdbcProvider.Import.StatusCodes.Clear();
                        }
                    }
                    break;

                case WizardOperation.OdbcEditProfile_DataOriginMapping:
                case WizardOperation.OdbcEditStore_DataOriginMapping:
                    {
                        // clear current version of all of this, keep new versions
                        prevOdbcProvider.Import.FieldMap.Clear();

                        // Cleared first so entries left from before never meet the new keys on
                        // Add.
                        foreach (DbApi.DataProviders.Odbc.OdbcFieldId fieldId in targetOdbcProvider.Import.FieldMap.Keys)
                        {
                            prevOdbcProvider.Import.FieldMap.Add(fieldId, targetOdbcProvider.Import.FieldMap[fieldId]);
                        }
                    }
                    break;

                case WizardOperation.OdbcEditProfile_DataPostbackODBC:
                case WizardOperation.OdbcEditStore_DataPostbackODBC:
                    {
                        // Only a changed connection string counts as a changed data source. Only
                        // the field map and mailpiece and mail class codes are cleared here.
                        if (prevOdbcProvider.Postback.DataSource.ActiveConnectionString != targetOdbcProvider.Postback.DataSource.ActiveConnectionString)
                        {
                            // clear current version of all of this
                            targetOdbcProvider.Postback.FieldMap.Clear();
                            targetOdbcProvider.Postback.MailpieceCodes.Clear();
                            targetOdbcProvider.Postback.MailClassCodes.Clear();
                            targetOdbcProvider.Postback.DataSource.TableName = string.Empty;

                            // keep the new ODBC stuff, but clear the other stuff
                            prevOdbcProvider.Postback.DataSource = (DbApi.DataProviders.Odbc.OdbcDataSource)targetOdbcProvider.Postback.DataSource.Clone();
                            prevOdbcProvider.Postback.FieldMap.Clear();
                            prevOdbcProvider.Postback.MailpieceCodes.Clear();
                            prevOdbcProvider.Postback.MailClassCodes.Clear();
                        }
                    }
                    break;

                case WizardOperation.OdbcEditProfile_DataPostbackMapping:
                case WizardOperation.OdbcEditStore_DataPostbackMapping:
                    {
                        // clear current version of all of this, keep new versions
                        prevOdbcProvider.Postback.FieldMap.Clear();

                        foreach (DbApi.DataProviders.Odbc.OdbcFieldId fieldId in targetOdbcProvider.Postback.FieldMap.Keys)
                        {
                            prevOdbcProvider.Postback.FieldMap.Add(fieldId, targetOdbcProvider.Postback.FieldMap[fieldId]);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        //
        // called back from the first pane when the user adjusts values that affect the order of panes to be displayed
        //
        public void LoadDialogCallback(WizardPaneId paneId, WizardOperation operation)
        {
            var lastCrumb = this.Crumbs.Last;

            // clear intermediate panes if different
            this.Crumbs.GoNext();
            this.Crumbs.PruneList();

            // The panes after the first (left there by Back) are dropped before the new pane loads,
            // so it becomes the current crumb.
            LoadDialog(paneId, operation);
        }

        private void ContainerEditProfile_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !closeAllowed;
            closeAllowed = true;
        }

    }
}
