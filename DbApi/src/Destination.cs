/*
 * Holds one ship-method setting for a single destination kind (domestic, international or
 * military): a method type, a day count and a mailpiece. The destination kind is fixed at
 * construction and drives almost everything else: the Type setter, the Supports* properties, the
 * mail class chosen for a method and which mailpieces are offered. Carrier availability for UPS,
 * GlobalPost and DHL is read live from SmuiApi on each property read, so GetApplicableMailpieces
 * can return different lists over time. CreateFromXml must build the object with its destination
 * kind before assigning Type, because the setter's military guard reads that kind.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using SmuiOrig;

namespace DbApi
{
    [Serializable]
    [ProgId("Stamps.com.Destination")]
    [ComVisible(true)]
    public class Destination : Validating, IDestination
    {
        /// <summary>
        /// Only meaningful when Type is ArriveWithin. Assignment does not clamp it; the
        /// MIN_DAYS..MAX_DAYS range is enforced only in IsValid.
        /// </summary>
        [XmlAttribute]
        public int Days = MIN_DAYS;

        /// <summary>
        /// Internal, so XmlSerializer does not write it; the kind comes from the constructor or
        /// from the slot ShipMethod builds it for. Type, the Supports* properties and
        /// GetMailClassForShipMethod all read it.
        /// </summary>
        internal DestinationType DestinationType = DestinationType.Domestic;
        /// <summary>
        /// Replaced wholesale rather than mutated by MailpieceEnumValue's setter and by
        /// CreateFromXml.
        /// </summary>
        internal Mailpiece Mailpiece = new Mailpiece();

        /// <summary>
        /// Also the default for Days and the only value GetShortDescription spells in the singular.
        /// </summary>
        internal const int MIN_DAYS = 1;
        internal const int MAX_DAYS = 99;

        private ShipMethodType _ShipMethodType;

        #region public properties

        /// <summary>
        /// Ensures we never assign <see cref="ShipMethodType.ExpressAlways"/> to a military profile.
        /// </summary>
        [XmlAttribute]
        public ShipMethodType Type
        {
            // Reads the backing field as stored, so a value the setter downgraded comes back as
            // None.
            get
            {
                return _ShipMethodType;
            }

            set
            {
                // SupportsExpressMail is false only for Military, so assigning ExpressAlways to a
                // military destination stores None and the destination becomes disabled (Enabled
                // is false). Domestic and international destinations keep ExpressAlways.
                if (value.Equals(ShipMethodType.ExpressAlways) && !this.SupportsExpressMail)
                {
                    _ShipMethodType = ShipMethodType.None;
                }
                else
                {
                    _ShipMethodType = value;
                }
            }
        }

        /// <summary>
        /// To support XML (de)serialization of the enum value of <see cref="Mailpiece"/>.
        /// </summary>
        [XmlAttribute("Mailpiece")]
        public int MailpieceEnumValue
        {
            // An enum value of 8 is reported as 7, so this is not a pure round trip: writing and
            // reading back yields a Mailpiece built from 7. IDestination.GetMailpiece shares this
            // mapping.
            get { return (Mailpiece.EnumValue == 8 ? 7 : Mailpiece.EnumValue); }
            // Builds a fresh Mailpiece from the raw integer with no range check here.
            set { Mailpiece = new Mailpiece(value); }
        }
        #endregion

        /// <summary>
        /// Parameterless constructor for serialization; it defaults the kind to Domestic because
        /// DestinationType is not itself serialized.
        /// </summary>
        private Destination() : this(DestinationType.Domestic)
        {
        }

        internal Destination(DestinationType type)
        {
            DestinationType = type;
        }

        /// <summary>
        /// Returns an empty string for None and for any type without a case below. Example:
        /// ArriveWithin with Days 1 gives "1 Day"; with Days 5 it gives "5 Days". Days is not
        /// range-checked here.
        /// </summary>
        internal string GetShortDescription()
        {
            string returnValue = string.Empty;

            switch (Type)
            {
                case ShipMethodType.None:
                    returnValue = string.Empty;
                    break;

                case ShipMethodType.ArriveWithin:
                    if (Days == MIN_DAYS)
                        returnValue = "1 Day";
                    else
                        returnValue = string.Format("{0} Days", Days);
                    break;

                case ShipMethodType.ExpressAlways:
                    // The Express label depends on a rating-rule check in SmuiApi, evaluated on
                    // each call.
                    if (SmuiOrig.SmuiApi.IsSpecialRatingRuleAfterJuly2013())
                        returnValue = "Priority Mail Express";
                    else
                        returnValue = "Express Mail";
                    break;

                case ShipMethodType.FirstClassOrPriority:
                    returnValue = "First-Class/Priority";
                    break;

                case ShipMethodType.FirstClassAlways:
                    returnValue = "First-Class";
                    break;

                // EnumBegin is the member shown as the least-expensive option.
                case ShipMethodType.EnumBegin:
                    returnValue = "Least Expensive";
                    break;

                case ShipMethodType.PriorityAlways:
                    returnValue = "Priority Mail";	
                    break;

                case ShipMethodType.ParcelSelectAlways:
                    // As with Express, the Parcel Select label switches on an SmuiApi rating-rule
                    // check made at call time.
                    if (SmuiOrig.SmuiApi.IsSpecialRatingRuleAfterJan2016())
                        returnValue = "Parcel Select Ground";
                    else
                        returnValue = "Parcel Select";
                    break;

                case ShipMethodType.MediaMailAlways:
                    returnValue = "Media Mail";
                    break;

                case ShipMethodType.GlobalPostEconomy:
                    returnValue = "GlobalPost Economy";
                    break;

                case ShipMethodType.GlobalPostStandard:
                    returnValue = "GlobalPost Standard";
                    break;

                case ShipMethodType.GlobalPostEconomySmartSaver:
                    returnValue = "GlobalPost SmartSaver Economy";
                    break;

                case ShipMethodType.GlobalPostStandardSmartSaver:
                    returnValue = "GlobalPost SmartSaver Standard";
                    break;

                case ShipMethodType.GlobalPostPlus:
                    returnValue = "GlobalPost Plus";
                    break;

                case ShipMethodType.GlobalPostPlusSmartSaver:
                    returnValue = "GlobalPost SmartSaver Plus";
                    break;

                case ShipMethodType.GlobalPostFirstClass:
                    returnValue = "GlobalPost First-Class";
                    break;

                case ShipMethodType.GlobalPostPriorityMail:
                    returnValue = "GlobalPost Priority Mail";
                    break;

                case ShipMethodType.GlobalPostPriorityExpress:
                    returnValue = "GlobalPost Priority Mail Express";
                    break;

                case ShipMethodType.GlobalPostFirstClassSmartSaver:
                    returnValue = "GlobalPost SmartSaver First-Class";
                    break;

                case ShipMethodType.GlobalPostPriorityMailSmartSaver:
                    returnValue = "GlobalPost SmartSaver Priority Mail";
                    break;

                case ShipMethodType.GlobalPostPriorityExpressSmartSaver:
                    returnValue = "GlobalPost SmartSaver Priority Mail Express";
                    break;

                case ShipMethodType.GlobalPostFirstClassSmartSaverDomestic:
                    returnValue = "GlobalPost First-Class SmartSaver";
                    break;

                case ShipMethodType.GlobalPostParcelSelectSmartSaverDomestic:
                    returnValue = "GlobalPost Parcel Select SmartSaver";
                    break;

                case ShipMethodType.UPS_Ground:
                    returnValue = "UPS Ground";
                    break;

                case ShipMethodType.UPS_3DaySelect:
                    returnValue = "UPS 3 Day Select";
                    break;

                case ShipMethodType.UPS_2ndDayAir:
                    returnValue = "UPS 2nd Day Air";
                    break;

                case ShipMethodType.UPS_2ndDayAirAM:
                    returnValue = "UPS 2nd Day Air A.M.";
                    break;

                case ShipMethodType.UPS_NextDayAirSaver:
                    returnValue = "UPS Next Day Air Saver";
                    break;

                case ShipMethodType.UPS_NextDayAir:
                    returnValue = "UPS Next Day Air";
                    break;

                case ShipMethodType.UPS_NextDayAirEarly:
                    returnValue = "UPS Next Day Air Early";
                    break;

                case ShipMethodType.UPS_Intl_Standard:
                    returnValue = "UPS Standard";
                    break;

                case ShipMethodType.UPS_Intl_Expedited:
                    returnValue = "UPS Worldwide Expedited";
                    break;

                case ShipMethodType.UPS_Intl_Saver:
                    returnValue = "UPS Worldwide Saver";
                    break;

                case ShipMethodType.UPS_Intl_Express:
                    returnValue = "UPS Worldwide Express";
                    break;

                case ShipMethodType.UPS_Intl_ExpressPlus:
                    returnValue = "UPS Worldwide Express Plus";
                    break;

                case ShipMethodType.DHL_Intl_Express:
                    returnValue = "DHL Express Worldwide";
                    break;
            }

            return returnValue;
        }

        internal bool Enabled
        {
            // Any stored type other than None counts as enabled, including ArriveWithin.
            get { return !(this.Type == ShipMethodType.None); }
        }


        internal bool UsesDays
        {
            get { return IsDateType(this.Type); }
        }

        internal bool UsesMailpiece
        {
            get { return RequiresMailpiece(this.Type); }
        }

        /// <summary>
        /// True only when the method takes a mailpiece and the chosen one is still
        /// Mailpiece.Default.
        /// </summary>
        internal bool UsesLeastExpensivePackaging
        {
            get { return RequiresMailpiece(this.Type) && this.Mailpiece == Mailpiece.Default; }
        }

        internal bool SupportsExpressMail
        {
            // Only Military is excluded; this is the check behind the Type setter's downgrade.
            get { return DestinationType != DestinationType.Military; }
        }

        internal bool SupportsParcelSelect
        {
            // Excludes only International, so Military still allows Parcel Select;
            // SupportsMediaMail below follows the same rule.
            get { return DestinationType != DestinationType.International; }
        }

        internal bool SupportsMediaMail
        {
            get { return DestinationType != DestinationType.International; }
        }

        internal bool SupportsGlobalPostEconomy
        {
            // All twelve international GlobalPost variants below share this one test; only the two
            // domestic SmartSaver variants use IsDomestic instead.
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostStandard
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostEconomySmartSaver
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostStandardSmartSaver
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostPlus
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostPlusSmartSaver
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostFirstClass
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostFirstClassSmartSaver
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostPriorityMail
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostPriorityMailSmartSaver
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostPriorityExpress
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostPriorityExpressSmartSaver
        {
            get { return this.IsInternational; }
        }

        internal bool SupportsGlobalPostFirstClassDomestic
        {
            // IsDomestic is false for Military, so the domestic GlobalPost variants are
            // unavailable for military destinations.
            get { return this.IsDomestic; }
        }

        internal bool SupportsGlobalPostParcelSelectDomestic
        {
            get { return this.IsDomestic; }
        }

        /// <returns><c>true</c> if domestic</returns>
        internal bool IsDomestic
        {
            get { return ( this.DestinationType == DestinationType.Domestic ); }
        }

        /// <returns><c>true</c> if international</returns>
        internal bool IsInternational
        {
            get { return ( this.DestinationType == DestinationType.International ); }
        }

        /// <summary>
        /// Determine if UPS Ship Method Available.
        /// </summary>
        internal bool SupportsUPS
        {
            // Queried from SmuiApi on every read; nothing is cached on the instance.
            get { return SmuiOrig.SmuiApi.CanPrintUPS(); }
        }

        internal bool SupportsDomesticUPS
        {
            get { return SupportsUPS && IsDomestic; }
        }

        internal bool SupportsInternationalUPS
        {
            get { return SupportsUPS && IsInternational; }
        }

        /// <summary>
        /// Determine if GlobalPost Ship Method Available.
        /// </summary>
        internal bool SupportsGP
        {
            get { return SmuiOrig.SmuiApi.CanPrintGP(); }
        }

        internal bool SupportsDomesticGP
        {
            get { return SupportsGP && IsDomestic; }
        }

        internal bool SupportsInternationalGP
        {
            get { return SupportsGP && IsInternational; }
        }

        /// <summary>
        /// Determine if DHL Ship Method Available.
        /// </summary>
        internal bool SupportsDHL
        {
            // Unlike UPS and GlobalPost there is no domestic/international split: DHL needs both
            // the SmuiApi check and an international destination.
            get { return SmuiOrig.SmuiApi.CanPrintDHL() && IsInternational; }
        }

        /// <summary>
        /// Builds the mailpiece choices for a method type. Most types list Mailpiece.Default first,
        /// then what SmuiApi enables for the type's mail class. FirstClassAlways and
        /// MediaMailAlways get no Default entry. Carrier types are added only when their gate
        /// passes, so UPS_Ground on an international destination, or any unlisted type, returns an
        /// empty array.
        /// </summary>
        internal Mailpiece[] GetApplicableMailpieces(ShipMethodType type)
        {
            List<Mailpiece> values = new List<Mailpiece>();

            switch (type)
            {
                case ShipMethodType.PriorityAlways:
                    values.Add(Mailpiece.Default);
                    values.AddRange(SmuiOrig.SmuiApi.GetEnabledMailpieces(GetMailClassForShipMethod(type)));
                    break;

                case ShipMethodType.ExpressAlways:
                    values.Add(Mailpiece.Default);
                    values.AddRange(SmuiOrig.SmuiApi.GetEnabledMailpieces(GetMailClassForShipMethod(type)));
                    break;

                case ShipMethodType.FirstClassAlways:
                case ShipMethodType.MediaMailAlways:
                    // No Default entry here; GetDefaultMailpieceForType gives FirstClassAlways a
                    // concrete package form factor instead.
                    values.AddRange(SmuiOrig.SmuiApi.GetEnabledMailpieces(GetMailClassForShipMethod(type)));
                    break;

                case ShipMethodType.ParcelSelectAlways:
                    values.Add(Mailpiece.Default);
                    values.AddRange(SmuiOrig.SmuiApi.GetEnabledMailpieces(GetMailClassForShipMethod(type)));
                    break;

            }

            // Each carrier block below combines the live SmuiApi availability check with the
            // destination kind, so results can change between calls.
            if ( SupportsDomesticGP )
            {
                switch ( type )
                {
                    case ShipMethodType.GlobalPostFirstClassSmartSaverDomestic:
                    case ShipMethodType.GlobalPostParcelSelectSmartSaverDomestic:
                        values.Add( Mailpiece.Default );
                        values.AddRange( SmuiOrig.SmuiApi.GetEnabledMailpieces( GetMailClassForShipMethod(type) ) );
                        break;
                }
            }

            if ( SupportsInternationalGP )
            {
                switch ( type )
                {                   
                    case ShipMethodType.GlobalPostEconomy:
                    case ShipMethodType.GlobalPostStandard:
                    case ShipMethodType.GlobalPostEconomySmartSaver:
                    case ShipMethodType.GlobalPostStandardSmartSaver:
                    case ShipMethodType.GlobalPostPlus:
                    case ShipMethodType.GlobalPostPlusSmartSaver:
                    case ShipMethodType.GlobalPostFirstClass:
                    case ShipMethodType.GlobalPostPriorityMail:
                    case ShipMethodType.GlobalPostPriorityExpress:
                    case ShipMethodType.GlobalPostFirstClassSmartSaver:
                    case ShipMethodType.GlobalPostPriorityMailSmartSaver:
                    case ShipMethodType.GlobalPostPriorityExpressSmartSaver:
                        values.Add( Mailpiece.Default );
                        values.AddRange( SmuiOrig.SmuiApi.GetEnabledMailpieces( GetMailClassForShipMethod(type) ) );
                        break;
                }
            }
            
            if ( SupportsDomesticUPS )
            {
                switch ( type )
                {
                    case ShipMethodType.UPS_Ground:
                    case ShipMethodType.UPS_3DaySelect:
                    case ShipMethodType.UPS_2ndDayAir:
                    case ShipMethodType.UPS_2ndDayAirAM:
                    case ShipMethodType.UPS_NextDayAirSaver:
                    case ShipMethodType.UPS_NextDayAir:
                    case ShipMethodType.UPS_NextDayAirEarly:
                        values.Add( Mailpiece.Default );
                        values.AddRange( SmuiOrig.SmuiApi.GetEnabledMailpieces(GetMailClassForShipMethod(type)) );
                        break;
                }
            }

            if ( SupportsInternationalUPS )
            {
                switch ( type )
                {
                    case ShipMethodType.UPS_Intl_Standard:
                    case ShipMethodType.UPS_Intl_Expedited:
                    case ShipMethodType.UPS_Intl_Saver:
                    case ShipMethodType.UPS_Intl_Express:
                    case ShipMethodType.UPS_Intl_ExpressPlus:
                        values.Add( Mailpiece.Default );
                        values.AddRange( SmuiOrig.SmuiApi.GetEnabledMailpieces(GetMailClassForShipMethod(type)) );
                        break;
                }
            }

            if ( SupportsDHL )
            {
                switch ( type )
                {
                    case ShipMethodType.DHL_Intl_Express:
                        values.Add( Mailpiece.Default );
                        values.AddRange( SmuiOrig.SmuiApi.GetEnabledMailpieces(GetMailClassForShipMethod(type)) );
                        break;
                }
            }

            return values.ToArray();
        }

        /// <summary>
        /// Returns a destination of the given kind even when xmlNode is null; in that case every
        /// field keeps its initial value.
        /// </summary>
        internal static Destination CreateFromXml(XmlNode xmlNode, DestinationType type)
        {
            // Built with the kind first so that assigning Type below applies the military Express
            // guard.
            Destination returnValue = new Destination(type);

            if (xmlNode != null)
            {
                // Starts at None, so None is what gets assigned if the helper leaves the value
                // unchanged.
                ShipMethodType methodType = ShipMethodType.None;
                XmlProcessing.GetAttributeEnumInt(xmlNode, "Type", ref methodType);
                // Goes through the property setter, so a military node whose Type is ExpressAlways
                // loads as None.
                returnValue.Type = methodType;
                XmlProcessing.GetAttributeValue(xmlNode, "Days", ref returnValue.Days);
                int tempInt = default(int);
                // The Mailpiece is replaced only when the helper reports success; otherwise the
                // default instance from the field initializer stays.
                if (XmlProcessing.GetAttributeValue(xmlNode, "Mailpiece", ref tempInt))
                {
                    returnValue.Mailpiece = new Mailpiece(tempInt);
                }
            }

            return returnValue;
        }

        internal static bool IsDateType(ShipMethodType type)
        {
            return type == ShipMethodType.ArriveWithin;
        }

        /// <summary>
        /// Lists every type that needs a mailpiece; MediaMailAlways, ArriveWithin,
        /// FirstClassOrPriority, EnumBegin and None are absent and return false, even though
        /// GetApplicableMailpieces still lists pieces for MediaMailAlways.
        /// </summary>
        internal static bool RequiresMailpiece(ShipMethodType type)
        {
            switch ( type )
            {
                case ShipMethodType.PriorityAlways:
                case ShipMethodType.ExpressAlways:
                case ShipMethodType.FirstClassAlways:
                case ShipMethodType.ParcelSelectAlways:
                case ShipMethodType.GlobalPostEconomy:
                case ShipMethodType.GlobalPostStandard:
                case ShipMethodType.GlobalPostEconomySmartSaver:
                case ShipMethodType.GlobalPostStandardSmartSaver:
                case ShipMethodType.GlobalPostPlus:
                case ShipMethodType.GlobalPostPlusSmartSaver:
                case ShipMethodType.UPS_Ground:
                case ShipMethodType.UPS_3DaySelect:
                case ShipMethodType.UPS_2ndDayAir:
                case ShipMethodType.UPS_2ndDayAirAM:
                case ShipMethodType.UPS_NextDayAirSaver:
                case ShipMethodType.UPS_NextDayAir:
                case ShipMethodType.UPS_NextDayAirEarly:
                case ShipMethodType.UPS_Intl_Standard:
                case ShipMethodType.UPS_Intl_Expedited:
                case ShipMethodType.UPS_Intl_Saver:
                case ShipMethodType.UPS_Intl_Express:
                case ShipMethodType.UPS_Intl_ExpressPlus:
                case ShipMethodType.DHL_Intl_Express:
                case ShipMethodType.GlobalPostFirstClass:
                case ShipMethodType.GlobalPostPriorityMail:
                case ShipMethodType.GlobalPostPriorityExpress:
                case ShipMethodType.GlobalPostFirstClassSmartSaver:
                case ShipMethodType.GlobalPostPriorityMailSmartSaver:
                case ShipMethodType.GlobalPostPriorityExpressSmartSaver:
                case ShipMethodType.GlobalPostFirstClassSmartSaverDomestic:
                case ShipMethodType.GlobalPostParcelSelectSmartSaverDomestic:
                    return true;

                default:
                    return false;
            }
        }

        DestinationType IDestination.GetDestinationType()
        {
            return this.DestinationType;
        }

        ShipMethodType IDestination.GetShipMethodType()
        {
            return this.Type;
        }

        int IDestination.GetDestinationDays()
        {
            return this.Days;
        }

        int IDestination.GetMailpiece()
        {
            // Goes through MailpieceEnumValue, so COM callers see the same 8-to-7 mapping as the
            // XML attribute.
            return this.MailpieceEnumValue;
        }

        string IDestination.GetShortDescription()
        {
            return GetShortDescription();
        }

        #region XmlProcessing.Validating
        /// <summary>
        /// Validity depends on Type. Example: ArriveWithin with Days 0 or 100 fails and 1 or 99
        /// passes; Express also needs a non-military destination and a valid Mailpiece. Types
        /// without their own case only check DestinationType.
        /// </summary>
        public override bool IsValid()
        {
            switch (Type)
            {
                case ShipMethodType.ArriveWithin:
                    return ((Days >= MIN_DAYS) && (Days <= MAX_DAYS));
                case ShipMethodType.PriorityAlways:
                case ShipMethodType.ExpressAlways:
                    return ( SupportsExpressMail && Validating.IsValid(Mailpiece) );
                default:
                    return Validating.IsValid(DestinationType);
            }
        }
        #endregion

        /// <summary>
        /// FirstClass, Express and Priority pick an international class only for International;
        /// Military maps to the domestic classes. Types with no case here, such as ArriveWithin,
        /// None or EnumBegin, yield MAIL_CLASS_UNKNOWN.
        /// </summary>
        internal MailClass GetMailClassForShipMethod(ShipMethodType type)
        {
            switch (type)
            {
                case ShipMethodType.FirstClassAlways:
                    if (this.DestinationType == DestinationType.International)
                        return MailClass.MAIL_CLASS_INTL_FIRST_CLASS;
                    else
                        return MailClass.MAIL_CLASS_FIRST_CLASS;
                case ShipMethodType.ExpressAlways:
                    if (this.DestinationType == DestinationType.International)
                        return MailClass.MAIL_CLASS_INTL_EXPRESS;
                    else
                        return MailClass.MAIL_CLASS_EXPRESS;
                case ShipMethodType.PriorityAlways:
                    if (this.DestinationType == DestinationType.International)
                        return MailClass.MAIL_CLASS_INTL_PRIORITY;
                    else
                        return MailClass.MAIL_CLASS_PRIORITY;
                case ShipMethodType.ParcelSelectAlways:
                    return MailClass.MAIL_CLASS_PARCEL_SELECT;
                case ShipMethodType.MediaMailAlways:
                    return MailClass.MAIL_CLASS_MEDIA_MAIL;
                case ShipMethodType.GlobalPostEconomy:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_ECONOMY;
                case ShipMethodType.GlobalPostStandard:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_STANDARD;
                case ShipMethodType.GlobalPostEconomySmartSaver:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_ECONOMY_SMARTSAVER;
                case ShipMethodType.GlobalPostStandardSmartSaver:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_STANDARD_SMARTSAVER;
                case ShipMethodType.GlobalPostPlus:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_PLUS;
                case ShipMethodType.GlobalPostPlusSmartSaver:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_PLUS_SMARTSAVER;
                case ShipMethodType.GlobalPostFirstClass:                    
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_FIRST_CLASS;
                case ShipMethodType.GlobalPostPriorityMail:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY;
                case ShipMethodType.GlobalPostPriorityExpress:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_EXPRESS;
                case ShipMethodType.GlobalPostFirstClassSmartSaver:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_FIRST_CLASS_SMARTSAVER;
                case ShipMethodType.GlobalPostPriorityMailSmartSaver:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_SMARTSAVER;
                case ShipMethodType.GlobalPostPriorityExpressSmartSaver:
                    return MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER;
                case ShipMethodType.GlobalPostFirstClassSmartSaverDomestic:
                    return MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_FIRST_CLASS_SMARTSAVER;
                case ShipMethodType.GlobalPostParcelSelectSmartSaverDomestic:
                    return MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_PARCEL_SELECT_SMARTSAVER;
                case ShipMethodType.UPS_Ground:
                    return MailClass.MAIL_CLASS_UPS_GD;
                case ShipMethodType.UPS_3DaySelect:
                    return MailClass.MAIL_CLASS_UPS_3DS;
                case ShipMethodType.UPS_2ndDayAir:
                    return MailClass.MAIL_CLASS_UPS_2DA;
                case ShipMethodType.UPS_2ndDayAirAM:
                    return MailClass.MAIL_CLASS_UPS_2DAA;
                case ShipMethodType.UPS_NextDayAirSaver:
                    return MailClass.MAIL_CLASS_UPS_NDAS;
                case ShipMethodType.UPS_NextDayAir:
                    return MailClass.MAIL_CLASS_UPS_NDA;
                case ShipMethodType.UPS_NextDayAirEarly:
                    return MailClass.MAIL_CLASS_UPS_NDAE;
                case ShipMethodType.UPS_Intl_Standard:
                    return MailClass.MAIL_CLASS_INTL_UPS_SD;
                case ShipMethodType.UPS_Intl_Expedited:
                    return MailClass.MAIL_CLASS_INTL_UPS_WED;
                case ShipMethodType.UPS_Intl_Saver:
                    return MailClass.MAIL_CLASS_INTL_UPS_WSR;
                case ShipMethodType.UPS_Intl_Express:
                    return MailClass.MAIL_CLASS_INTL_UPS_WES;
                case ShipMethodType.UPS_Intl_ExpressPlus:
                    return MailClass.MAIL_CLASS_INTL_UPS_WESP;
                case ShipMethodType.DHL_Intl_Express:
                    return MailClass.MAIL_CLASS_INTL_DHL_EWW;
            }
            return MailClass.MAIL_CLASS_UNKNOWN;
        }

        /// <summary>
        /// Every type except FirstClassAlways falls back to Mailpiece.Default.
        /// </summary>
        internal Mailpiece GetDefaultMailpieceForType(ShipMethodType type)
        {
            switch (type)
            {
                case ShipMethodType.FirstClassAlways:
                    return new Mailpiece(mail_piece_form_factor.FORM_FACTOR_PACKAGE_NORMAL);

                default:
                    return Mailpiece.Default;
            }
        }
    }
}
