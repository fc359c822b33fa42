using System.Collections.Generic;
using System.Windows.Forms;
using DbApi.DataProviders.Odbc;

namespace DbApi.UI
{
    /// <summary>
    /// What a wizard is doing. The pane IDs say which pane is shown; the operation tells the pane
    /// which flow it is part of (new or edit, profile or store, import or postback side), and so
    /// which data source it edits, which buttons it shows and which pane follows it.
    /// </summary>
    public enum WizardOperation
    {
        None,

        // New ODBC profile (profile wording) and new ODBC store (store wording). The
        // _PostbackDataSource variants are the postback half of the same flow.
        OdbcNewProfile,
        OdbcNewProfile_PostbackDataSource,
        OdbcNewStore,
        OdbcNewStore_PostbackDataSource,
        /// <summary>The store needs no postback: the wizard finishes instead of opening a pane.</summary>
        OdbcNewStore_NoPostback,

        // Edits of an ODBC profile, started from the links of the EditOdbcProfile hub.
        OdbcEditProfile,
        OdbcEditProfile_ActivateProfile,
        OdbcEditProfile_DataOriginMapping,
        OdbcEditProfile_DataOriginODBC,
        OdbcEditProfile_DataPostbackMapping,
        OdbcEditProfile_DataPostbackODBC,
        OdbcEditProfile_RenameProfile,
        OdbcEditProfile_RenameStore,

        // Edits of an ODBC store, started from the links of the EditOdbcStore hub.
        OdbcEditStore,
        OdbcEditStore_ActivateStore,
        OdbcEditStore_DataOriginMapping,
        OdbcEditStore_DataOriginODBC,
        OdbcEditStore_DataPostbackMapping,
        OdbcEditStore_DataPostbackODBC,

        // New stores over a file data source.
        AccessEditStore,
        ExcelEditStore,
        TextCSVEditStore,

        XmlNewProfile,
        XmlEditProfile,
        WebStoreNewProfile,
        WebStoreEditProfile,
        ManualEntryEditProfile
    }

    /// <summary>
    /// Identifies a wizard pane (WizardController.GetPane builds the pane for each ID) or a pane
    /// opened as a dialog from another pane.
    /// </summary>
    public enum WizardPaneId
    {
        /// <summary>No following pane.</summary>
        NOFORM,
        /// <summary>Marker with no pane: the new store has no postback, the wizard finishes.</summary>
        SSNoPostback,
        Done,
        ChooseProfileType,
        EditProfileName,
        EditStore,
        RenameProfile,
        RenameStore,
        ReturnAddressHiddenPostage,
        ReturnAddressGraphic,
        XmlEditProfile,
        XmlSelectFile,
        WebStoreSelectType,

        OdbcAdvanced,
        OdbcAutoMatchingDone,
        OdbcConfirmConnection,
        OdbcConfirmConnectionSS,
        OdbcCreateNewProfile,
        OdbcEditProfile,
        OdbcEditStore,
        OdbcItemWeightUnit,
        OdbcLocateDataSource,
        OdbcLocateDataSourceSS,
        OdbcMailDateFormat,
        OdbcMapFields,
        OdbcMapFieldsBatch,
        OdbcMapFieldsSS,
        OdbcMeasurmentUnitSS,
        OdbcOrderIdOptions,
        OdbcPostBackDataSource,
        OdbcPostBackDataSourceSS,
        OdbcPostbackData,
        OdbcPostbackDataSS,
        OdbcPrintDateFormat,
        OdbcSelectExisting,
        OdbcSelectExistingSS,
        OdbcSetDataSource,
        OdbcWeightUnit
    }

    /// <summary>
    /// How a pane is used. A wizard controller runs in New or Edit mode and gives its mode to each
    /// pane it creates (WizardController.CreatePane). A pane that another pane opens as a dialog
    /// (for example ReturnAddressGraphic from ProfileOptions) gets no mode from a controller and
    /// keeps the default, WizardPane: it hands its choice back to the pane that opened it instead
    /// of saving the profile itself.
    /// </summary>
    public enum WizardMode
    {
        WizardPane = 0,
        New,
        Edit
    }

    /// <summary>
    /// Which navigation buttons the wizard frame shows for a pane (true = visible). A value type,
    /// so default(NavigationButtons) is a usable all-hidden set.
    /// </summary>
    public struct NavigationButtons
    {
        public bool Back;
        public bool Next;
        public bool Done;
        public bool Save;
        public bool Cancel;
        public bool Help;
    }

    /// <summary>
    /// Called by a hub pane (EditOdbcProfile, EditOdbcStore) to have its wizard load a sub-pane.
    /// </summary>
    public delegate void DelegateLoadDialog(WizardPaneId paneId, WizardOperation operation);

    /// <summary>
    /// One tab of a field-mapping pane: the table whose columns its combo boxes were last loaded
    /// with, the tab page, and the combo box for each field on it.
    /// </summary>
    public class TabGroupDetail
    {
        public string DbTableName;
        public TabPage Tab;
        public Dictionary<OdbcFieldId, ComboBox> ComboBoxNames = new Dictionary<OdbcFieldId, ComboBox>();
    }
}
