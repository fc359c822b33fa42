/*
 * Specializes the value mapping for mail classes as a three-column table of user code, carrier and
 * service. The first combo lists available carriers. Picking one runs UpdateServiceCodes through
 * the base SelectedIndexChanged handler, and that method refills the second combo with the
 * carrier's services. Rows keep the service display name in column 2, which GetDisplayName
 * returns, so the inherited Save maps rows by service name.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
    public class ServiceCodeMappingValuesForm: CodeMappingValuesForm<MailClassMapping>
    {
        public ServiceCodeMappingValuesForm(string dialogTitle, string instructions, string groupboxTitle,
            string[] columnTitles, StringMap userMapping,
            EnumeratedValues<MailClassMapping> values, MailClassMapping[] displayNames,
            Profile profile, WizardOperation operation, HelpId helpId)
            : base(dialogTitle, instructions, groupboxTitle, columnTitles, userMapping, values, displayNames,
            profile, operation, helpId)
        {
        }

        #region Overriden methods
        protected override void TweakControls()
        {
            listViewCodes.Columns[0].Width = 173;
            listViewCodes.Columns[1].Width = 118;
            listViewCodes.Columns[2].Width = 345;
            // Column 2 is kept and titled from columnValueTitles[1], so two titles are needed.
            // Showing the second combo makes UpdateStatus require a service before Add is enabled.
            listViewCodes.Columns[2].Text = this.columnValueTitles[1];
            comboBoxMapsTo1.Enabled = true;
            comboBoxMapsTo1.Visible = true;
            labelMapsTo1.Enabled = true;
            labelMapsTo1.Visible = true;
            labelMapsTo1.Text = "Maps to Carrier:";
            comboBoxMapsTo2.Enabled = true;
            comboBoxMapsTo2.Visible = true;
            labelMapsTo2.Enabled = true;
            labelMapsTo2.Visible = true;
            labelMapsTo2.Text = "Maps to Service:";
        }

        protected override void AddNewItem()
        {
            // The third value makes AddToListView build a three-column row.
            AddNewColumns(textBoxNewCode.Text, comboBoxMapsTo1.Text, comboBoxMapsTo2.Text);
        }
        #endregion Overriden methods

        #region Interface methods
        /// <summary>
        /// Prepopulate any import code mapping if an enum exists for the
        /// external code specified in the Profile's CarrierDataSource.
        /// </summary>
        public override void PopulateImportCodeMapping(IDictionary dictionary)
        {
            if (dictionary != null && dictionary.Count > 0)
            {
                foreach (string key in dictionary.Keys)
                {
                    string externalName = dictionary[key] as string;
                    MailClassMapping mcm;
                    // A row is listed only when the external name resolves to a mail class whose
                    // carrier has a non-empty name and which has a display name.
                    if (enumValues.TryGetEnumValueForExternalName(externalName, out mcm))
                    {
                        Carrier carrier = MailServices.GetCarrier(mcm);
                        CarrierType carrierType = carrier.Type;
                        string carrierName = MailServices.GetCarrierName(carrierType);
                        string serviceName;
                        if (!String.IsNullOrEmpty(carrierName)
                            && enumValues.TryGetDisplayNameFromExternalName(externalName, out serviceName))
                        {
                            AddToListView(key, carrierName, serviceName);
                        }
                    }
                }
            }
            return;
        }
        
        protected override void PopulateDisplayNameCombo(MailClassMapping[] selectedEnums)
        {
            // The passed enums are ignored and each available carrier is offered by name; clearing
            // first prevents duplicates on a repeat call.
            comboBoxMapsTo1.Items.Clear();
            foreach (Carrier carrier in Carrier.GetAvailableCarriers())
            {
                comboBoxMapsTo1.Items.Add(carrier.Name);
            }
            return;
        }

        protected override void UpdateServiceCodes()
        {
            // Clearing the items drops the service selection, so a new carrier choice keeps Add
            // disabled until a service is picked.
            comboBoxMapsTo2.Items.Clear();
            CarrierType ct = MailServices.GetCarrierTypeFromName(comboBoxMapsTo1.Text);
            // A name that resolves to CarrierType.None falls back to listing USPS services.
            if (ct == CarrierType.None)
            {
                AddServiceCodes(CarrierType.USPS);
            }
            else
            {
                AddServiceCodes(ct);
            }
        }
        
        protected override string GetDisplayName(ListViewItem item)
        {
            // Column 2 holds the service name, which the inherited Save converts back to an
            // external name.
            return item.SubItems[2].Text;
        }

        #endregion Interface methods

        #region Private Methods

        private void AddServiceCodes(CarrierType type)
        {
            // Reads MailServices.MailClasses rather than enumValues, and keeps only classes whose
            // carrier type matches and that have a display name.
            foreach (MailClassMapping mcm in MailServices.MailClasses.GetEnumValues())
            {
                if (MailServices.GetCarrier(mcm).Type == type)
                {
                    string displayName;
                    if (MailServices.MailClasses.TryGetDisplayName(mcm, out displayName))
                    {
                        comboBoxMapsTo2.Items.Add(displayName);
                    }
                }
            }
            return;
        }

        #endregion Private methods
    }
}
