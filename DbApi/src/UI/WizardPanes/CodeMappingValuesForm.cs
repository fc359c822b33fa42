/*
 * Edits a mapping between user codes and values of an enumeration E, using an EnumeratedValues<E>
 * to convert between enum values, display names and external names. The constructor loads the
 * caller's StringMap into the list view and fills the Maps To combo with display names. Import
 * operations read that map as code to external name, and all other operations read it as external
 * name to code. Save rebuilds the same StringMap from the rows in the matching direction, then
 * stores the profile unless the operation is an ODBC new-profile one.
 */
using System.Windows.Forms;
using System.Collections;
using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Summary description for CodeMappingForm.
    /// </summary>
    public class CodeMappingValuesForm<E> : CodeMappingForm
    {
        #region GLOBALS
        /// <summary>
        /// Set by the constructor before either populate call, because the populate methods and
        /// Save do every name lookup through it.
        /// </summary>
        protected EnumeratedValues<E> enumValues;
        #endregion GLOBALS
    
        #region Constructors

        /// <summary>
        /// Both internal overloads funnel here, passing either a help id with a null URL or
        /// HelpId.None with a URL; the base GoHelp uses the URL only when the id is None.
        /// </summary>
        private CodeMappingValuesForm(string dialogTitle, string instructions, string groupboxTitle, 
            string[] columnValueTitles, StringMap userMapping, EnumeratedValues<E> values, E[] displayNames,
            Profile profile, WizardOperation operation, HelpId helpId, string helpUrl)
            : base(columnValueTitles, userMapping, profile, operation, helpId, helpUrl)
        {
            this.enumValues = values;
            this.Text = dialogTitle;            // form title
            this.labelInstructions.Text = instructions;
            this.groupBoxDataEntry.Text = groupboxTitle;
            // Column 0 keeps the designer's Code header and only the value column is retitled, so
            // columnValueTitles needs at least one entry.
            this.listViewCodes.Columns[1].Text = columnValueTitles[0];
            // isImport was already set by the base constructor from the operation, so the map's
            // direction is known here.
            if (isImport)
            {
                // This is a virtual call, so a derived override runs here, before the derived
                // constructor body.
                PopulateImportCodeMapping(userMapping);
            }
            else
            {
                 // this is a postback call, where the map is from the name to the code
                PopulatePostbackCodeMapping(userMapping);
            }

            // A null array offers every enum value, and an array offers only the values it holds.
            if (displayNames == null)
            {
                PopulateDisplayNameCombo(enumValues.GetEnumValues());
            }
            else
            {
                PopulateDisplayNameCombo(displayNames);
            }
            return;
        }

        internal CodeMappingValuesForm(string dialogTitle, string instructions, string groupboxTitle, 
            string[] columnTitles, StringMap userMapping, EnumeratedValues<E> values, E[] displayNames,
            Profile profile, WizardOperation operation, HelpId helpId)
            : this(dialogTitle, instructions, groupboxTitle, columnTitles, userMapping, values, displayNames, profile, operation, helpId, null)
        {
        }

        internal CodeMappingValuesForm(string dialogTitle, string instructions, string groupboxTitle, 
            string[] columnTitles, StringMap userMapping, EnumeratedValues<E> values, E[] displayNames,
            Profile profile, WizardOperation operation, string helpUrl)
            : this(dialogTitle, instructions, groupboxTitle, columnTitles, userMapping, values, displayNames, profile, operation, HelpId.None, helpUrl)
        {
        }
        #endregion Constructors

        #region Overriden methods
        protected override void TweakControls()
        {
            // Runs from the Load handler after construction. Removing column 2 leaves the code and
            // value columns, and hiding the second combo makes UpdateStatus check only the first.
            listViewCodes.Columns[0].Width = 173;
            listViewCodes.Columns[1].Width = 236;
            listViewCodes.Columns.RemoveAt(2);
            comboBoxMapsTo1.Enabled = true;
            comboBoxMapsTo1.Visible = true;
            comboBoxMapsTo2.Enabled = false;
            comboBoxMapsTo2.Visible = false;
            labelMapsTo2.Enabled = false;
            labelMapsTo2.Visible = false;
        }

        protected override void AddNewItem()
        {
            AddNewColumns(textBoxNewCode.Text, comboBoxMapsTo1.Text);
        }
        #endregion Overriden methods

        #region Interface methods

        // Overridden by subclasses if necessary.
        protected virtual void PopulateDisplayNameCombo(E[] selectedEnums)
        {
            foreach (E cc in selectedEnums)
            {
                string displayName;
                // Only display names reach the combo, so rows are saved back through the
                // display-name lookup.
                enumValues.TryGetDisplayName(cc, out displayName);
                comboBoxMapsTo1.Items.Add(displayName);
            }
            return;
        }

        /// <summary>
        /// Prepopulate the import code mapping if the enum exists among those defined in the
        /// Profile's CarrierDataSource.
        /// </summary>
        public virtual void PopulateImportCodeMapping(IDictionary dictionary)
        {
            // Entries whose external name has no display name are not shown, so if the form is
            // saved they drop out of the map.
            if (dictionary != null && dictionary.Count > 0)
            {
                foreach (string key in dictionary.Keys)
                {
                    string externalName = dictionary[key] as string;
                    string displayName;
                    if (enumValues.TryGetDisplayNameFromExternalName(externalName, out displayName))
                    {
                        AddToListView(key, displayName);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Prepopulate the postback code mapping, since this comes from displaying/editing an
        /// existing profile. Note the difference in the direction because this is postback
        /// instead of an import.
        /// </summary>
        private void PopulatePostbackCodeMapping(StringMap map)
        {
            // Here the key is the external name and the value is the user code, the reverse of the
            // import map, yet the row still shows the code first.
            if (map != null && map.Count > 0)
            {
                foreach (string externalName in map.Keys)
                {
                    string code = map[externalName];
                    string displayName;
                    if( enumValues.TryGetDisplayNameFromExternalName(externalName, out displayName) )
                    {
                        AddToListView(code, displayName);
                    }
                }
            }
            return;
        }

        private void SaveToProfileImportMap()
        {
            // mapping is the StringMap handed to the constructor, so it is cleared and refilled in
            // place. For example, a row "PP" showing "Parcel Post" stores PP mapped to that name's
            // external name, and rows whose display name has no external name are left out.
            mapping.Clear();
            foreach (ListViewItem item in listViewCodes.Items)
            {
                string userCode = GetUserCode(item);
                string displayName = GetDisplayName(item);
                string externalName;
                if( enumValues.TryGetExternalNameFromDisplayName(displayName, out externalName) )
                {
                    mapping.Add(userCode, externalName);
                }
            }
        }

        /// <summary>
        /// Column 1 holds the display name in this two-column layout.
        /// </summary>
        protected override string GetDisplayName(ListViewItem item)
        {
            return item.SubItems[1].Text;
        }

        private void SaveToProfilePostbackMap()
        {
            mapping.Clear();
            foreach (ListViewItem item in listViewCodes.Items)
            {
                string userCode = GetUserCode(item);
                string displayName = GetDisplayName(item);
                string externalName;
                if( enumValues.TryGetExternalNameFromDisplayName(displayName, out externalName) )
                {
                    // Postback maps external name to user code, matching how
                    // PopulatePostbackCodeMapping reads the map.
                    mapping.Add(externalName, userCode);
                }
            }
        }

        protected override void Save()
        {
            if (isImport)
            {
                SaveToProfileImportMap();
            }
            else
            {
                SaveToProfilePostbackMap();
            }

            // For new profiles, only save the profile when Apply/Finish is clicked in the wizard parent form.
            if (!WizardPane.OperationIsOdbcNewProfile(operation))
            {
                // For every other operation the profile is written at once, so the rebuilt map is
                // persisted when Save returns.
                ProfileManager.SaveProfile(profile);
            }

            return;
        }
        #endregion Interface methods
    }
}
