/*
 * Shows a dialog that lists the store data sources this host allows and, on Next or a
 * double-click, opens the wizard for the chosen kind and then closes itself. The constructor sets
 * the provider flags from application capability and the profile manager (a managed host gets ODBC
 * only) and fetches the enabled web store types. It then builds the list: the database, file and
 * web store groups are each filtered by those flags, merged, and sorted by name into one flat tree
 * level. Each tree node's Tag carries a ProfileSource, and every selection check, the event
 * handlers and the choice of wizard read the kind from that Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using DbApi;
using DbApi.Profiles;
using DbApi.BatchShippingServer;
using SmuiOrig;
using DbApi.DataProviders.Odbc;
using DbApi.DataProviders.WebStores;
using DbApi.Properties;

namespace DbApi.UI
{
    public class ChooseStoreSource : BaseForm
    {
        /// <summary>
        /// Set only by the constructor and passed on to the profile manager and to every wizard
        /// started from here. The parameterless constructor leaves this and the three flags below
        /// false.
        /// </summary>
        private readonly bool isBatch;
        private readonly bool webStoreEnabled;
        private readonly bool odbcEnabled;
        private readonly bool xmlEnabled;
        protected WizardFrame Frame;
        private Button buttonHelp;
        /// <summary>
        /// Must be assigned before PopulateControlData runs, because GetWebStoreProfileTypes
        /// iterates it. The bool constructor assigns it first.
        /// </summary>
        private readonly WebStoreType[] enabledWebStoreTypes;
        #region  Profile Declarations

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TreeView treeViewProfileTypes;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Database, File and WebStore are group headings, and each prefixed member is a concrete
        /// source under its group. None means no selection, or a profile type that has no entry
        /// here.
        /// </summary>
        private enum ProfileSourceType
        {
            None,
            Database,
            Database_Access,
            Database_ODBC,
            File,
            File_CSV_Text,
            File_Excel,
            File_XML,
            WebStore,
            WebStore_Amazon,
            WebStore_eBay,
            WebStore_Etsy,
            WebStore_Google,
            WebStore_Magento,
            WebStore_OsCommerce,
            WebStore_Other,
            WebStore_PayPal,
            WebStore_XCart,
            WebStore_Yahoo,
            WebStore_ZenCart
        }

        /// <summary>
        /// Payload stored in each TreeNode.Tag, pairing a source kind with the label shown for it.
        /// </summary>
        private class ProfileSource
        {
            internal ProfileSourceType type;
            internal string displayName;
            /// <summary>
            /// Set only for entries built by GetWebStoreProfileTypes and null for the others. The
            /// web store branch of HandleNextButtonClick reads it.
            /// </summary>
            internal WebStoreTypeV2 webStoreType;

            internal ProfileSource(ProfileSourceType type, string name)
            {
                this.type        = type;
                this.displayName = name;
            }

            /// <summary>
            /// Has the Comparison&lt;T&gt; shape that List.Sort takes, and ignores case, so "eBay"
            /// sorts before "ODBC".
            /// </summary>
            internal static int CompareByName(ProfileSource lhs, ProfileSource rhs)
            {
                return string.Compare(lhs.displayName, rhs.displayName, true);
            }

            internal static bool IsHeadingType(ProfileSourceType type)
            {
                switch (type)
                {
                    case ProfileSourceType.Database:
                    case ProfileSourceType.File:
                    case ProfileSourceType.WebStore:
                        return true;
                }
                return false;
            }

            internal bool IsHeading
            {
                get { return IsHeadingType(this.type); }
            }
        }

        #endregion Profile Declarations

        /// <summary>
        /// Several source kinds share one profile type: Access, ODBC, CSV and Excel all become
        /// Odbc. A round trip through ToProfileSourceType is therefore lossy, for example
        /// Database_Access gives Odbc, which gives Database_ODBC. Heading kinds and None give
        /// ProfileType.None.
        /// </summary>
        private ProfileType ToProfileType(ProfileSourceType availableType)
        {
            switch (availableType)
            {
                case ProfileSourceType.Database_Access:
                case ProfileSourceType.Database_ODBC:
                case ProfileSourceType.File_CSV_Text:
                case ProfileSourceType.File_Excel:
                    return ProfileType.Odbc;

                case ProfileSourceType.File_XML:
                    return ProfileType.XmlStamps;

                case ProfileSourceType.WebStore_Amazon:
                    return ProfileType.WebStoreAmazon;

                case ProfileSourceType.WebStore_eBay:
                    return ProfileType.WebStoreEbay;

                case ProfileSourceType.WebStore_Google:
                    return ProfileType.WebStoreGoogle;

                case ProfileSourceType.WebStore_Magento:
                    return ProfileType.WebStorePhpMagento;

                case ProfileSourceType.WebStore_OsCommerce:
                    return ProfileType.WebStorePhpOSCommerce;

                case ProfileSourceType.WebStore_Other:
                    return ProfileType.WebStoreOther;

                case ProfileSourceType.WebStore_PayPal:
                    return ProfileType.WebStorePayPal;

                case ProfileSourceType.WebStore_XCart:
                    return ProfileType.WebStorePhpXCart;

                case ProfileSourceType.WebStore_Yahoo:
                    return ProfileType.WebStoreYahoo;

                case ProfileSourceType.WebStore_ZenCart:
                    return ProfileType.WebStorePhpZenCart;

                case ProfileSourceType.WebStore_Etsy:
                    return ProfileType.WebStoreEtsy;

                default:
                    return ProfileType.None;
            }
        }

        /// <summary>
        /// Reverse mapping used to place web store types in the list. Both XML profile types fold
        /// into File_XML, and any type not listed gives None, which GetWebStoreProfileTypes then
        /// skips.
        /// </summary>
        private ProfileSourceType ToProfileSourceType(ProfileType type)
        {
            switch (type)
            {
                case ProfileType.Odbc:
                    return ProfileSourceType.Database_ODBC;

                case ProfileType.WebStoreAmazon:
                    return ProfileSourceType.WebStore_Amazon;

                case ProfileType.WebStoreEbay:
                    return ProfileSourceType.WebStore_eBay;

                case ProfileType.WebStoreGoogle:
                    return ProfileSourceType.WebStore_Google;

                case ProfileType.WebStorePayPal:
                    return ProfileSourceType.WebStore_PayPal;

                case ProfileType.WebStorePhpMagento:
                    return ProfileSourceType.WebStore_Magento;

                case ProfileType.WebStorePhpOSCommerce:
                    return ProfileSourceType.WebStore_OsCommerce;

                case ProfileType.WebStoreOther:
                    return ProfileSourceType.WebStore_Other;

                case ProfileType.WebStorePhpXCart:
                    return ProfileSourceType.WebStore_XCart;

                case ProfileType.WebStorePhpZenCart:
                    return ProfileSourceType.WebStore_ZenCart;

                case ProfileType.WebStoreYahoo:
                    return ProfileSourceType.WebStore_Yahoo;

                case ProfileType.XmlStamps:
                case ProfileType.XmlQuatalix:
                    return ProfileSourceType.File_XML;
                case ProfileType.WebStoreEtsy:
                    return ProfileSourceType.WebStore_Etsy;

                default:
                    return ProfileSourceType.None;
            }
        }

        private bool ProfileTypeEnabled(ProfileType type)
        {
            bool enabled = false;
            // As the constructor set the flags: in native context by the application capability
            // and the profile manager; a managed host gets ODBC only. Every other type yields false
            // here, so AddIfEnabled skips it.
            switch (type)
            {
                case ProfileType.Odbc:
                    enabled = this.odbcEnabled;
                    break;
                case ProfileType.WebStoreAmazon:
                case ProfileType.WebStoreEbay:
                case ProfileType.WebStoreGoogle:
                case ProfileType.WebStorePayPal:
                case ProfileType.WebStoreYahoo:
                case ProfileType.WebStoreOther:
                case ProfileType.WebStorePhpZenCart:
                case ProfileType.WebStorePhpXCart:
                case ProfileType.WebStorePhpMagento:
                case ProfileType.WebStorePhpOSCommerce:
                case ProfileType.WebStoreEtsy:
                    enabled = this.webStoreEnabled;
                    break;
                default:
                    enabled = false;
                    break;
            }
            return enabled;
        }

        /// <summary>
        /// Converts the kind to a profile type first, so the Access, CSV and Excel entries follow
        /// the ODBC flag, and File_XML, which becomes XmlStamps, falls into the default branch of
        /// ProfileTypeEnabled.
        /// </summary>
        private bool IsEnabled(ProfileSourceType type)
        {
            return this.ProfileTypeEnabled(ToProfileType(type));
        }

        /// <summary>
        /// A provider counts as on only when the application capability and the profile manager
        /// both allow it. The manager's check also receives the batch mode.
        /// </summary>
        private bool ProviderTypeEnabled(ProviderType type)
        {
            return (SmuiApi.IsProviderAppCapEnabled(type) &&
                DbApi.Profiles.ProfileManager.IsEnabledProviderType(type, this.isBatch));
        }

        /// <summary>
        /// Adds nothing for an empty array. Otherwise it builds one bold, expanded heading node
        /// whose Tag is a heading ProfileSource, with children tagged like the flat entries. If the
        /// node has no font of its own, the bold font is derived from the tree's font.
        /// </summary>
        private void AddProfileTypeToList(ProfileSource[] types, ProfileSourceType headingType, string headingText)
        {
            if (types.Length > 0)
            {
                // Add children
                List<TreeNode> treeNodes = new List<TreeNode>();
                foreach (ProfileSource childType in types)
                {
                    TreeNode childNode = new TreeNode(childType.displayName);
                    childNode.Tag = childType;
                    treeNodes.Add(childNode);
                }
                // Add profile type node with children
                TreeNode headingNode = new TreeNode(headingText, treeNodes.ToArray());
                headingNode.Tag = new ProfileSource(headingType, headingText);
                Font fnt1 = headingNode.NodeFont == null ? this.treeViewProfileTypes.Font : headingNode.NodeFont;
                Font fnt2 = new Font(fnt1, FontStyle.Bold);
                headingNode.NodeFont = fnt2;
                headingNode.Expand();
                this.treeViewProfileTypes.Nodes.Add(headingNode);
            }
        }

        /// <summary>
        /// Clears first so that repeated calls do not duplicate entries. Every source becomes a
        /// root node with no heading parent, in the order given by GetAllDataSouceTypes.
        /// </summary>
        public void PopulateControlData()
        {
            this.treeViewProfileTypes.Nodes.Clear();
            ProfileSource[] dataSourceTypes = GetAllDataSouceTypes();
            foreach(ProfileSource type in dataSourceTypes) {
                TreeNode newNode = new TreeNode(type.displayName);
                newNode.Tag = type;
                this.treeViewProfileTypes.Nodes.Add(newNode);
            }
        }

        /// <summary>
        /// Returns the new entry, so a caller can attach more data to it, or null when the kind is
        /// disabled and nothing was added.
        /// </summary>
        private ProfileSource AddIfEnabled(List<ProfileSource> types, ProfileSourceType type, string name)
        {
            ProfileSource profile = null;
            if (this.IsEnabled(type))
            {
                profile = new ProfileSource(type, name);
                types.Add(profile);
            }
            return profile;
        }

        /// <summary>
        /// Sorts the given list in place before copying it out.
        /// </summary>
        private ProfileSource[] ToSortedArray(List<ProfileSource> profiles)
        {
            profiles.Sort(ProfileSource.CompareByName);
            return profiles.ToArray();
        }

        /// <summary>
        /// Each group is already sorted, but the merge is sorted again so that the flat list is
        /// alphabetical across groups.
        /// </summary>
        private ProfileSource[] GetAllDataSouceTypes()
        {
            var profiles = new List<ProfileSource>();
            profiles.AddRange(GetDatabaseProfileTypes());
            profiles.AddRange(GetFileProfileTypes());
            profiles.AddRange(GetWebStoreProfileTypes());
            return ToSortedArray(profiles);
        }

        private ProfileSource[] GetDatabaseProfileTypes()
        {
            var list = new List<ProfileSource>();
            this.AddIfEnabled(list, ProfileSourceType.Database_ODBC, "ODBC");
            return ToSortedArray(list);
        }

        private ProfileSource[] GetFileProfileTypes()
        {
            // Returns an empty array, so no file sources are listed.
            var list = new List<ProfileSource>();

            return ToSortedArray(list);
        }

        private ProfileSource[] GetWebStoreProfileTypes()
        {
            var list = new List<ProfileSource>();
            // One pass per enabled web store type. Each type is mapped to a profile type and then
            // to a source kind, labelled, and kept only if AddIfEnabled accepts it.
            foreach (WebStoreType type in enabledWebStoreTypes)
            {
                // WebStoreTypeName supplies the default label. The switch below overrides it for
                // known kinds, while Etsy and Other keep the provider's own name.
                var webStoreType = (WebStoreTypeV2)type;
                ProfileType profileType = DbApi.DataProviders.WebStores.WebStoreProvider.ToProfileType(type);
                ProfileSourceType itemType = this.ToProfileSourceType(profileType);
                // Types with no matching source kind are dropped before any label is chosen.
                if (itemType != ProfileSourceType.None)
                {
                    string displayName = webStoreType.WebStoreTypeName;
                    switch (itemType)
                    {
                        case ProfileSourceType.WebStore_Amazon:
                            displayName = "Amazon MWS";
                            break;
                        case ProfileSourceType.WebStore_eBay:
                            displayName = "eBay";
                            break;
                        case ProfileSourceType.WebStore_Google:
                            displayName = "Google Checkout";
                            break;
                        case ProfileSourceType.WebStore_Magento:
                            displayName = "Magento";
                            break;
                        case ProfileSourceType.WebStore_OsCommerce:
                            displayName = "OsCommerce";
                            break;
                        case ProfileSourceType.WebStore_PayPal:
                            displayName = "PayPal";
                            break;
                        case ProfileSourceType.WebStore_XCart:
                            displayName = "X-Cart";
                            break;
                        case ProfileSourceType.WebStore_Yahoo:
                            displayName = "Yahoo!";
                            break;
                        case ProfileSourceType.WebStore_ZenCart:
                            displayName = "Zen Cart";
                            break;
                    }
                    // The webStoreEnabled flag is applied here, so every entry is dropped when web
                    // stores are off. The provider type is attached only to entries that were
                    // actually added.
                    var profile = this.AddIfEnabled(list, itemType, displayName);
                    if (profile != null)
                        profile.webStoreType = webStoreType;
                }
            }
            return ToSortedArray(list);
        }

        #region  Profile Properties

        /// <summary>
        /// Null when nothing is selected or when the selected node's Tag is not a ProfileSource.
        /// </summary>
        private ProfileSource SelectedProfileSource
        {
            get
            {
                ProfileSource profileType = null;
                if (this.treeViewProfileTypes.SelectedNode != null)
                {
                    profileType = this.treeViewProfileTypes.SelectedNode.Tag as ProfileSource;
                }
                return profileType;
            }
        }

        /// <summary>
        /// Falls back to None when SelectedProfileSource is null, so callers can switch on the
        /// result without a null check.
        /// </summary>
        private ProfileSourceType SelectedProfileSourceType
        {
            get
            {
                ProfileSourceType type = ProfileSourceType.None;
                ProfileSource profileType = this.SelectedProfileSource;
                if (profileType != null)
                {
                    type = profileType.type;
                }
                return type;
            }
        }

        private bool SelectedNodeIsHeading
        {
            get
            {
                ProfileSource profileType = this.SelectedProfileSource;
                return (profileType != null) && profileType.IsHeading;
            }
        }

        #endregion Profile Properties


        /// <summary>
        /// Designer-only constructor: it sets no flags and fills no list, so the tree stays empty.
        /// </summary>
        public ChooseStoreSource()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the flags and the web store types must be set before PopulateControlData,
        /// because IsEnabled and GetWebStoreProfileTypes read them.
        /// </summary>
        public ChooseStoreSource(bool isBatch)
            : base(HelpId.Pro_Shipper_Wiz_Choose_Profile_Source)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.isBatch = isBatch;

            if (DbApiBatch.isNativeContext)
            {
                this.webStoreEnabled = this.ProviderTypeEnabled(ProviderType.WebStore);
                this.odbcEnabled = this.ProviderTypeEnabled(ProviderType.Odbc);
                this.xmlEnabled = this.ProviderTypeEnabled(ProviderType.Xml);
            }
            else
            {
                // Outside the native context only the ODBC flag is set, so web store entries are
                // filtered out in that case.
                this.odbcEnabled = true;
            }

            this.enabledWebStoreTypes = ProfileManager.GetEnabledWebStoreTypes();
            PopulateControlData();
        }

        /// <summary>
        /// Returns true when nothing is selected as well, because SelectedNodeIsHeading is false
        /// without a selection.
        /// </summary>
        public bool IsValid()
        {
            return !this.SelectedNodeIsHeading;
        }

        #region  Save

        /// <summary>
        /// Only the four ODBC-backed kinds have their own mapping. Every other kind, including web
        /// stores and None, gets MsExcel.
        /// </summary>
        private DbApi.DataProviders.Odbc.OdbcDataSourceType ToOdbcDataSourceType(ProfileSourceType type)
        {
            OdbcDataSourceType odbcType = OdbcDataSourceType.MsExcel;
            switch (type)
            {
                case ProfileSourceType.File_Excel:
                    odbcType = OdbcDataSourceType.MsExcel;
                    break;
                case ProfileSourceType.File_CSV_Text:
                    odbcType = OdbcDataSourceType.CsvFile;
                    break;
                case ProfileSourceType.Database_Access:
                    odbcType = OdbcDataSourceType.MsAccess;
                    break;
                case ProfileSourceType.Database_ODBC:
                    odbcType = OdbcDataSourceType.Advanced;
                    break;
                default:
                    odbcType = OdbcDataSourceType.MsExcel;
                    break;
            }
            return odbcType;
        }

        #endregion Save

        #region  Get

        #endregion Get

        #region  Profile UI Event Handlers

        /// <summary>
        /// Cancels any collapse of a heading node, so heading groups stay open.
        /// </summary>
        private void treeViewProfileTypes_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode treeNode = e?.Node;
            if (treeNode != null && treeNode.Tag is ProfileSource && (treeNode.Tag as ProfileSource).IsHeading)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Acts on the current selection rather than on e.Node, and ignores headings and an empty
        /// selection.
        /// </summary>
        private void treeViewProfileTypes_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            ProfileSource profileType = this.SelectedProfileSource;
            if (profileType != null && !profileType.IsHeading)
            {
                this.HandleNextButtonClick();
            }
        }

        private void treeViewProfileTypes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode treeNode = e?.Node;
            if (treeNode != null && treeNode.Tag is ProfileSource && (treeNode.Tag as ProfileSource).IsHeading)
            {
                treeNode.Text += string.Empty;
            }
        }

        /// <summary>
        /// If creating or starting a wizard throws, Close is never reached, so the dialog stays
        /// open and shows the error.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                HandleNextButtonClick();
            }
            catch (Exception err)
            {
                BatchServerErrorDialog.Display(err);
            }
        }

        /// <summary>
        /// Each matched case starts its wizard and then closes this dialog. A heading, or no
        /// selection (None), matches no case, so nothing happens and the dialog stays open.
        /// </summary>
        private void HandleNextButtonClick()
        {
            ProfileSource profileType = this.SelectedProfileSource;
            ProfileSourceType type = this.SelectedProfileSourceType;
            // Computed for every kind but passed only to the ODBC-backed wizards. Other kinds
            // receive the MsExcel fallback and ignore it.
            DbApi.DataProviders.Odbc.OdbcDataSourceType odbcProfileType = this.ToOdbcDataSourceType(type);
            switch (type)
            {
                case ProfileSourceType.File_XML:
                    var xmlWizard = new NewProfileWizard(this, ProviderType.Xml, this.isBatch,
                        WizardPaneId.EditProfileName, WizardOperation.XmlNewProfile);
                    xmlWizard.Start();
                    this.Close();
                    break;
                case ProfileSourceType.WebStore_Amazon:
                case ProfileSourceType.WebStore_eBay:
                case ProfileSourceType.WebStore_Etsy:
                case ProfileSourceType.WebStore_Google:
                case ProfileSourceType.WebStore_Magento:
                case ProfileSourceType.WebStore_OsCommerce:
                case ProfileSourceType.WebStore_Other:
                case ProfileSourceType.WebStore_PayPal:
                case ProfileSourceType.WebStore_XCart:
                case ProfileSourceType.WebStore_Yahoo:
                case ProfileSourceType.WebStore_ZenCart:
                    // Relies on webStoreType having been set. That holds here because web store
                    // entries come only from GetWebStoreProfileTypes, which attaches it to every
                    // entry it adds.
                    var x = new NewWebstoreWizard(this, profileType.webStoreType.DataProviderType, profileType.webStoreType, this.isBatch);
                    x.Start();
                    this.Close();
                    break;
                case ProfileSourceType.File_Excel:
                    // The Excel, CSV, Access and ODBC branches all use the Odbc provider and the
                    // EditStore pane, and differ only in the wizard operation and the ODBC source
                    // type.
                    var excelWizard = new NewProfileWizard(this, ProviderType.Odbc, this.isBatch,
                        WizardPaneId.EditStore, WizardOperation.ExcelEditStore, odbcProfileType);
                    excelWizard.Start();
                    this.Close();
                    break;
                case ProfileSourceType.File_CSV_Text:
                    var csvWizard = new NewProfileWizard(this, ProviderType.Odbc, this.isBatch,
                        WizardPaneId.EditStore, WizardOperation.TextCSVEditStore, odbcProfileType);
                    csvWizard.Start();
                    this.Close();
                    break;
                case ProfileSourceType.Database_Access:
                    var accessWizard = new NewProfileWizard(this, ProviderType.Odbc, this.isBatch,
                        WizardPaneId.EditStore, WizardOperation.AccessEditStore, odbcProfileType);
                    accessWizard.Start();
                    this.Close();
                    break;
                case ProfileSourceType.Database_ODBC:
                    var odbcWizard = new NewProfileWizard(this, ProviderType.Odbc, this.isBatch,
                        WizardPaneId.EditStore, WizardOperation.OdbcNewStore, odbcProfileType);
                    odbcWizard.Start();
                    this.Close();
                    break;
            }
        }

        #endregion Profile UI Event Handlers

        #region  Buttons

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A failure to show help is only logged and never reaches the user.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                GoHelp();
            }
            catch (Exception ex)
            {
                SmuiApi.LogMessage(ex);
            }
        }
        #endregion Buttons

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not on a finalizer
            // pass.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.treeViewProfileTypes = new System.Windows.Forms.TreeView();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonHelp);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.treeViewProfileTypes);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Size = new System.Drawing.Size(346, 364);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.treeViewProfileTypes, 0);
            this.panel1.Controls.SetChildIndex(this.button1, 0);
            this.panel1.Controls.SetChildIndex(this.button2, 0);
            this.panel1.Controls.SetChildIndex(this.buttonHelp, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 319);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(3, 4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(326, 13);
            this.textBox1.TabIndex = 4;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Select the type of Store you wish to create and click Next";
            // 
            // treeViewProfileTypes
            // 
            this.treeViewProfileTypes.FullRowSelect = true;
            this.treeViewProfileTypes.HideSelection = false;
            this.treeViewProfileTypes.Location = new System.Drawing.Point(3, 23);
            this.treeViewProfileTypes.Name = "treeViewProfileTypes";
            this.treeViewProfileTypes.ShowLines = false;
            this.treeViewProfileTypes.ShowPlusMinus = false;
            this.treeViewProfileTypes.ShowRootLines = false;
            this.treeViewProfileTypes.Size = new System.Drawing.Size(338, 286);
            this.treeViewProfileTypes.TabIndex = 1;
            this.treeViewProfileTypes.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewProfileTypes_BeforeCollapse);
            this.treeViewProfileTypes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewProfileTypes_AfterSelect);
            this.treeViewProfileTypes.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewProfileTypes_NodeMouseDoubleClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(126, 329);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Next";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(207, 329);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 6;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::DbApi.Properties.Resources.help;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonHelp.Location = new System.Drawing.Point(288, 329);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(22, 23);
            this.buttonHelp.TabIndex = 9;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ChooseStoreSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 388);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ChooseStoreSource";
            this.Text = "Choose Data Source";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
    }
}
