/*
 * Drives one row of the destination rule table: a rule combo box, a delivery-days spinner with its
 * label, and a packaging combo box, all bound to one Destination. Load fills the rule list from
 * the destination's type, its support flags and account capabilities, selects the stored rule,
 * then builds and selects the packaging list for it. Changing the rule rebuilds the packaging list
 * and updates which controls are visible. A packaging change is remembered in selectedMailpiece,
 * so a later rule change keeps that choice when the new list still offers it. Save writes the
 * current selections back into a Destination.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DbApi.WizardUI
{
    /// <summary>
    /// CLass that encapsulates the controls that are part of a single row in the table of
    /// destination-rule combinations
    /// </summary>
    internal class DestinationControls
    {
        /// <summary>
        /// Destination given to the constructor; packaging lists are always built from this one,
        /// while Load and Save use the Destination passed to them.
        /// </summary>
        readonly Destination destination;

        readonly ComboBox rule;
        readonly NumericUpDown days;
        readonly Label daysLabel;
        readonly ComboBox option;

        // tmp vars
        ShipMethodType selectedShipMethodType;
        /// <summary>
        /// Last packaging choice read from the option box; RefreshMailpieces tries it first when it
        /// rebuilds the list.
        /// </summary>
        Mailpiece selectedMailpiece = new Mailpiece();

        /// <summary>
        /// Constructor
        /// </summary>
        internal DestinationControls(Destination dest, ComboBox rule, NumericUpDown days, Label daysLabel, ComboBox option, RichTextBox rtfCtrl, String textToBold)
        {
            destination = dest;
            this.rule = rule;
            this.days = days;
            this.daysLabel = daysLabel;
            this.option = option;

            // Bolds textToBold by wrapping each occurrence in the raw RTF in a {\b ...} group, so
            // 'Domestic' becomes {\b Domestic}. The check looks at the plain Text, but the
            // replacement runs on the RTF markup.
            if (rtfCtrl != null && !String.IsNullOrEmpty(textToBold))
                if (rtfCtrl.Text.Contains(textToBold))
                    rtfCtrl.Rtf = rtfCtrl.Rtf.Replace(textToBold, @"{\b " + textToBold + "}");


            // The option box is placed where the days spinner is; UpdateStatus sets each one's
            // visibility from the selected rule.
            this.option.Location = new System.Drawing.Point(days.Location.X, days.Location.Y);

            this.rule.SelectedIndexChanged += rule_SelectedIndexChanged;
            this.option.SelectedIndexChanged += option_SelectedIndexChanged;

            // widen and expand comboboxes            
            this.rule.DropDownHeight = rule.DropDownHeight * 4 / 2; // was 2
            // Height doubles, and width becomes one and a half times its value less 20 pixels, so
            // 200 becomes 280.
            this.rule.DropDownWidth = rule.DropDownWidth * 3 / 2 - 20; // was 2
        }

        /// <summary>
        /// If the rule changed, we have to update the list of mailpieces
        /// </summary>
        void rule_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The packaging list is rebuilt before UpdateStatus, so the option box already holds
            // the new rule's items when it is shown.
            RefreshMailpieces();
            UpdateStatus();

            selectedShipMethodType = GetSelectedShipMethodType();
        }


        /// <summary>
        /// If mailpiece selection changed, update the "preferred" mailpiece
        /// </summary>
        void option_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedMailpiece = GetSelectedMailpiece();
        }

        /// <summary>
        /// Load the given definition into the form controls
        /// </summary>
        internal void Load(Destination destination)
        {
            // populate the delivery days range           
            days.Value = destination.Days;
            days.Minimum = 1;
            days.Maximum = 99;

            // populate the types of service available
            bool isDomestic = destination.DestinationType == DestinationType.Domestic;
            bool isInternational = destination.DestinationType == DestinationType.International;

            // The first three entries are the same for every destination. The carrier helpers then
            // append their entries in USPS, GlobalPost, UPS, DHL order, which is the order seen in
            // the list.
            rule.Items.Clear();
            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.None, "Choose Definition...")); 
            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.EnumBegin, "Use least expensive service"));            
            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.ArriveWithin, "Order must arrive within..."));

            // ETOE eligibility decides which USPS international entries appear and how they are
            // labelled in AddRulesUSPS.
            bool iseto = SmuiOrig.SmuiApi.IsETOEEligible();

            AddRulesUSPS(destination, isInternational, iseto);
            AddRulesGP(destination);
            AddRulesUPS(destination, isDomestic);
            AddRulesDHL(destination);

            // select the correct shipping carrier type in the drop down
            SelectShipType(destination.Type);

            // populate mailpieces based on the shipping carrier type, this function
            // will populate the sub carrier type at this point (MailClass)
            RefreshMailpieces(destination.Type);

            // select the shipping carrier sub type in the drop down of the dialog
            SelectMailpiece(destination.Mailpiece);
        }

        /// <summary>
        /// For international destinations, cangp gates the GlobalPost services, and canSmartSaver
        /// together with cangp adds their SmartSaver variants. canPlus gates GlobalPost Plus on its
        /// own, and Plus SmartSaver also needs canSmartSaver. Domestic destinations need cangp,
        /// cangpdom and canSmartSaver all at once. Any other destination type adds nothing. Each
        /// entry is further limited by the destination's matching Supports flag.
        /// </summary>
        private void AddRulesGP(Destination destination)
        {
            var cangp = SmuiOrig.SmuiApi.CanPrintGPAppCapEnabled();
            var canSmartSaver = SmuiOrig.SmuiApi.CanPrintGPSmartSaverAppCapEnabled();
            var canPlus = SmuiOrig.SmuiApi.CanPrintGPPlusAppCapEnabled();

            var cangpdom = SmuiOrig.SmuiApi.CanPrintGPDomesticAppCapEnabled();

            switch (destination.DestinationType)
            {
                case DestinationType.International:

                    if (cangp)
                    {
                        if (destination.SupportsGlobalPostEconomy)
                            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostEconomy, "Always use GlobalPost Economy Intl"));
                        if (destination.SupportsGlobalPostStandard)
                            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostStandard, "Always use GlobalPost Standard Intl"));
                        if (destination.SupportsGlobalPostFirstClass)
                            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostFirstClass, "Always use GlobalPost First-Class Intl"));
                        if (destination.SupportsGlobalPostPriorityMail)
                            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostPriorityMail, "Always use GlobalPost Priority Mail Intl"));
                        if (destination.SupportsGlobalPostPriorityExpress)
                            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostPriorityExpress, "Always use GlobalPost Priority Mail Express Intl"));

                        if (canSmartSaver)
                        {
                            if (destination.SupportsGlobalPostEconomySmartSaver)
                                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostEconomySmartSaver, "Always use GlobalPost SmartSaver Economy Intl"));
                            if (destination.SupportsGlobalPostStandardSmartSaver)
                                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostStandardSmartSaver, "Always use GlobalPost SmartSaver Standard Intl"));
                            if (destination.SupportsGlobalPostFirstClassSmartSaver)
                                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostFirstClassSmartSaver, "Always use GlobalPost First-Class Intl SmartSaver"));
                            if (destination.SupportsGlobalPostPriorityMailSmartSaver)
                                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostPriorityMailSmartSaver, "Always use GlobalPost Priority Mail Intl SmartSaver"));
                            if (destination.SupportsGlobalPostPriorityExpressSmartSaver)
                                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostPriorityExpressSmartSaver, "Always use GlobalPost Priority Mail Express Intl SmartSaver"));
                        }
                    }

                    if (canPlus)
                    {
                        if (destination.SupportsGlobalPostPlus)
                            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostPlus, "Always use GlobalPost Plus Intl"));

                        if (canSmartSaver)
                            if (destination.SupportsGlobalPostPlusSmartSaver)
                                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostPlusSmartSaver, "Always use GlobalPost SmartSaver Plus Intl"));
                    }
                    break;

                case DestinationType.Domestic:

                    if (cangp && cangpdom && canSmartSaver)
                    {
                        if (destination.SupportsGlobalPostFirstClassDomestic)
                            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostFirstClassSmartSaverDomestic, "Always use GlobalPost First-Class SmartSaver"));
                        if (destination.SupportsGlobalPostParcelSelectDomestic)
                            rule.Items.Add(new ShipTypeComboObject(ShipMethodType.GlobalPostParcelSelectSmartSaverDomestic, "Always use GlobalPost Parcel Select SmartSaver"));
                    }

                    break;
            }
        }

        private void AddRulesDHL(Destination destination)
        {
            if (destination.SupportsDHL)
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.DHL_Intl_Express, "Always use DHL Express Worldwide"));
        }

        /// <summary>
        /// Non-international destinations always get First-Class or Priority, First-Class and
        /// Priority. For international ones under ETOE eligibility, First-Class or Priority is left
        /// out and the remaining labels name the Postal services, while the ShipMethodType values
        /// stay the same. Express, Parcel Select and Media Mail appear only when the destination
        /// supports them.
        /// </summary>
        private void AddRulesUSPS(Destination destination, bool isInternational, bool isEtoe)
        {
            if (isInternational)
            {
                if (!isEtoe)
                    rule.Items.Add(new ShipTypeComboObject(ShipMethodType.FirstClassOrPriority, "Use First-Class Intl (Priority Mail Intl if necessary)"));
            }
            else
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.FirstClassOrPriority, "Use First-Class (Priority Mail if necessary)"));

            if (isInternational)
            {
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.FirstClassAlways,
                    !isEtoe ? "Always use First-Class Mail Intl" : "Always use Postal Economy Intl"));
            }
            else
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.FirstClassAlways, "Always use First-Class Mail"));

            if (isInternational)
            {
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.PriorityAlways,
                    !isEtoe ? "Always use Priority Mail Intl" : "Always use Postal Priority Intl"));
            }
            else
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.PriorityAlways, "Always use Priority Mail"));

            if (destination.SupportsExpressMail)
                if (isInternational)
                {
                    rule.Items.Add(new ShipTypeComboObject(ShipMethodType.ExpressAlways,
                        !isEtoe ? "Always use Priority Mail Express Intl" : "Always use Postal Express Intl"));
                }
                else
                {
                    rule.Items.Add(new ShipTypeComboObject(ShipMethodType.ExpressAlways, "Always use Priority Mail Express"));
                }

            if (destination.SupportsParcelSelect)
                if (isInternational)
                {
                    rule.Items.Add(new ShipTypeComboObject(ShipMethodType.ParcelSelectAlways, "Always use Parcel Select Intl"));
                }
                else
                {
                    rule.Items.Add(new ShipTypeComboObject(ShipMethodType.ParcelSelectAlways, "Always use Parcel Select"));
                }

            if (destination.SupportsMediaMail)
                if (isInternational)
                {
                    rule.Items.Add(new ShipTypeComboObject(ShipMethodType.MediaMailAlways, "Always use Media Mail Intl"));
                }
                else
                {
                    rule.Items.Add(new ShipTypeComboObject(ShipMethodType.MediaMailAlways, "Always use Media Mail"));
                }
        }

        /// <summary>
        /// International UPS entries depend only on SupportsInternationalUPS, whatever the
        /// destination type. The domestic set needs both a domestic destination and
        /// SupportsDomesticUPS.
        /// </summary>
        private void AddRulesUPS(Destination destination, bool isDomestic)
        {
            if (destination.SupportsInternationalUPS)
            {
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_Intl_Standard, "Always use UPS Standard"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_Intl_Expedited, "Always use UPS Worldwide Expedited"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_Intl_Express, "Always use UPS Worldwide Express"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_Intl_ExpressPlus, "Always use UPS Worldwide Express Plus"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_Intl_Saver, "Always use UPS Worldwide Saver"));
            }

            if (isDomestic && destination.SupportsDomesticUPS)
            {
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_Ground, "Always use UPS Ground"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_NextDayAir, "Always use UPS Next Day Air"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_NextDayAirEarly, "Always use UPS Next Day Air Early"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_NextDayAirSaver, "Always use UPS Next Day Air Saver"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_2ndDayAir, "Always use UPS 2nd Day Air"));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_2ndDayAirAM, "Always use UPS 2nd Day Air A.M."));
                rule.Items.Add(new ShipTypeComboObject(ShipMethodType.UPS_3DaySelect, "Always use UPS 3 Day Select"));
            }
        }

        /// <summary>
        /// Save the form contents to the given definition
        /// </summary>
        internal void Save(Destination destination)
        {
            // With no rule selected this stores ShipMethodType.None, and with no packaging
            // selected it stores Mailpiece.Default.
            destination.Type = GetSelectedShipMethodType();
            destination.Mailpiece = GetSelectedMailpiece();
            // The spinner's decimal value is cast to int; Load limits it to the 1 to 99 range.
            destination.Days = (int)days.Value;
        }

        /// <summary>
        /// Populate the packaging options according to the given rule
        /// </summary>
        private void RefreshMailpieces(ShipMethodType type)
        {
            GetSelectedMailpiece();

            // One mail class serves every item in the new list and is used for their display
            // names.
            MailClass mClass = destination.GetMailClassForShipMethod(type);

            option.Items.Clear();
            foreach (Mailpiece pType in destination.GetApplicableMailpieces(type))
            {
                option.Items.Add(new MailServiceComboObject(mClass, pType, destination.DestinationType));
            }

            // Tries the remembered choice first, then the destination's default for this rule,
            // then Mailpiece.Default; if none of them is in the list, nothing stays selected. For
            // example, switching to a rule whose list lacks the remembered mailpiece selects that
            // rule's default instead.
            if (!SelectMailpiece(selectedMailpiece))
                if (!SelectMailpiece(destination.GetDefaultMailpieceForType(type)))
                    SelectMailpiece(Mailpiece.Default);
        }

        /// <summary>
        /// Refresh the mailpieces, but based on currently selected ship method rule
        /// </summary>
        internal void RefreshMailpieces()
        {
            RefreshMailpieces(GetSelectedShipMethodType());
        }

        /// <summary>
        /// Gets the name of the mailpiece for display
        /// </summary>
        static string GetDisplayName(MailClass mailClass, Mailpiece ff)
        {
            // See if it is the least expensive option
            return ff == Mailpiece.Default ? "Least expensive packaging" : SmuiOrig.SmuiApi.GetMailServiceName(mailClass, ff);
        }

        /// <summary>
        /// Select the ship type specified
        /// </summary>
        private bool SelectShipType(ShipMethodType type)
        {
            // Clearing first means a type that is not in the list leaves no selection and returns
            // false; otherwise the first item with that type is selected. Setting SelectedItem
            // raises SelectedIndexChanged, so rule_SelectedIndexChanged also runs during Load.
            rule.SelectedIndex = -1;
            rule.SelectedItem = null;

            foreach (ShipTypeComboObject stc in rule.Items)
            {
                if (stc.type != type) continue;
                rule.SelectedItem = stc;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Select the packaging option indicated
        /// </summary>
        private bool SelectMailpiece(Mailpiece packagingType)
        {
            // If an item was selected, clearing the index raises option_SelectedIndexChanged,
            // which resets selectedMailpiece to Mailpiece.Default. Selecting a match then sets it
            // to that match.
            option.SelectedIndex = -1;
            option.SelectedItem = null;

            foreach (MailServiceComboObject fco in option.Items)
            {
                if (fco.mailpiece != packagingType) continue;
                option.SelectedItem = fco;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set the appropriate visuals
        /// </summary>
        internal void UpdateStatus()
        {
            var ruleType = SelectedShipTypeComboObject;

            // With no rule selected, all three controls are hidden. Otherwise Destination decides
            // whether the rule needs a day count and whether it needs a packaging choice.
            days.Visible = ruleType != null && Destination.IsDateType(ruleType.type);
            daysLabel.Visible = days.Visible;

            option.Visible = ruleType != null && Destination.RequiresMailpiece(ruleType.type);
        }

        /// <summary>
        /// ShipTypeComboObject - our value for the ship types combo-box
        /// </summary>
        private class ShipTypeComboObject
        {
            /// <summary>
            /// Ship method carried by a rule entry; SelectShipType and GetSelectedShipMethodType
            /// match on it.
            /// </summary>
            public ShipMethodType type;
            public string displayName;

            public ShipTypeComboObject(ShipMethodType type, string name)
            {
                this.type = type;
                displayName = name;
            }

            /// <summary>
            /// ComboBox shows its items through ToString, so this is the text seen in the list.
            /// </summary>
            public override string ToString()
            {
                return displayName;
            }
        }

        /// <summary>
        /// MailServiceComboObject - our value for the packaging options combo-box
        /// </summary>
        private class MailServiceComboObject
        {
            public MailClass mailClass;
            public Mailpiece mailpiece;
            public string displayName;

            public MailServiceComboObject(MailClass mc, Mailpiece mp, DestinationType dest)
            {
                mailClass = mc;
                mailpiece = mp;

                // The display name is fixed at construction from the mail class and mailpiece.
                displayName = GetDisplayName(mc, mp);
            }

            public override string ToString()
            {
                return displayName;
            }
        }

        /// <summary>
        /// The currently selected ShipTypeComboObject, or null if there is none
        /// </summary>
        private ShipTypeComboObject SelectedShipTypeComboObject
        {
            get { return rule.SelectedItem as ShipTypeComboObject; }
        }

        /// <summary>
        /// Get the currently selected ship method
        /// </summary>
        private ShipMethodType GetSelectedShipMethodType()
        {
            var type = SelectedShipTypeComboObject;

            return type == null ? ShipMethodType.None : type.type;
        }

        /// <summary>
        /// Gets the currently selected mailpiece
        /// </summary>
        private Mailpiece GetSelectedMailpiece()
        {
            var mail = option.SelectedItem as MailServiceComboObject;
            // An empty selection reads as Mailpiece.Default, the value whose display name is
            // 'Least expensive packaging'.
            return mail == null ? Mailpiece.Default : mail.mailpiece;
        }

    }
}
