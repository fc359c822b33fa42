using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Wizard pane for editing or duplicating ODBC stores: EditOdbcProfile with store wording,
    /// whose links open the store panes (the SS panes and RenameStorePane).
    /// </summary>
    public class EditOdbcStore : EditOdbcProfile
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EditOdbcStore(WizardPaneId paneId, Profile profile, WizardOperation operation) :
            base(paneId, profile, operation)
        {
            Name = "EditOdbcStore";
            // Every operation other than OdbcEditStore is titled as a duplicate.
            Text = operation == WizardOperation.OdbcEditStore ? "Edit Store" : "Duplicate Store";
            Controls.Find("label1", true)[0].Text = "Store Name:";
        }

        /// <summary>
        /// The profile's links ask for the profile panes; the wizard is handed the store panes in their place.
        /// </summary>
        public override void SetParentDialogDelegate(DelegateLoadDialog parentDialogDelegate)
        {
            base.SetParentDialogDelegate((paneId, operation) =>
            {
                switch (operation)
                {
                    case WizardOperation.OdbcEditProfile_DataOriginODBC:
                        parentDialogDelegate(WizardPaneId.OdbcSelectExistingSS, WizardOperation.OdbcEditStore_DataOriginODBC);
                        break;
                    case WizardOperation.OdbcEditProfile_DataOriginMapping:
                        parentDialogDelegate(WizardPaneId.OdbcMapFieldsSS, WizardOperation.OdbcEditStore_DataOriginMapping);
                        break;
                    case WizardOperation.OdbcEditProfile_DataPostbackODBC:
                        parentDialogDelegate(WizardPaneId.OdbcSelectExistingSS, WizardOperation.OdbcEditStore_DataPostbackODBC);
                        break;
                    case WizardOperation.OdbcEditProfile_DataPostbackMapping:
                        parentDialogDelegate(WizardPaneId.OdbcPostbackDataSS, WizardOperation.OdbcEditStore_DataPostbackMapping);
                        break;
                    case WizardOperation.OdbcEditProfile_RenameProfile:
                        parentDialogDelegate(WizardPaneId.RenameStore, WizardOperation.OdbcEditProfile_RenameStore);
                        break;
                    default:
                        parentDialogDelegate(paneId, operation);
                        break;
                }
            });
        }
    }
}
