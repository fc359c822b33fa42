/*
 * Turns the first print item of a lordezo document into a favorite XML document. Create throws if
 * there are no print items. It picks InternationalFavorite when the recipient country is present
 * and not the USA, and PackagesFavorite otherwise. It then fills the SingleScanInfo snapshot and
 * copies the order identity. Each instance keeps the document and item node fixed from
 * construction, and every protected helper reads fields relative to that item. Each helper appends
 * elements under a parent node it is given, using the AddChild family inherited from
 * XmlProcessing. CreateRootAndTypeElements builds the Favorite root and returns the type element
 * that later content goes under.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Globalization;
using System.Xml.XPath;

namespace DbApi.Favorites
{
    /// <summary>
    /// Holds profile and order details for a single scan; Initialize fills the fields and AddToNode
    /// writes all seven of them under a new SingleScan element, including ones still at their empty
    /// or null defaults.
    /// </summary>
    public class SingleScanInfo : XmlProcessing
    {
        public string ProfileName = string.Empty;
        public string ProfileID = string.Empty;
        public string BridgeProfileType = string.Empty;
        public string OrderID = string.Empty;
        public DateTime? OrderDate = null;
        public string ShipMethodName = string.Empty;
        public bool ApplyShipMethodOnImport = false;

        /// <summary>
        /// A null profile leaves the profile fields empty. Order fields need both lordezo and
        /// printItem; otherwise OrderDate stays null.
        /// </summary>
        internal void Initialize(Profiles.Profile profile, LordezoDocument lordezo, XmlNode printItem)
        {
            if (profile != null)
            {
                ProfileName = profile.Name;
                ProfileID = profile.ID;
                BridgeProfileType = profile.GetBridgeProfileType();
                ApplyShipMethodOnImport = profile.ShipMethodData.ApplyOnImport;
            }
            if (lordezo != null && printItem != null)
            {
                OrderID = lordezo.GetOrderId(printItem);
                OrderDate = lordezo.GetOrderDate(printItem);
                ShipMethodName = lordezo.GetShipMethodName(printItem);
            }
        }
        /// <summary>
        /// Every field is written on each call, so a default profile or order value still produces
        /// its element; the new SingleScan node is returned so callers can add more to it.
        /// </summary>
        internal XmlNode AddToNode(XmlNode parent)
        {
            XmlNode node = AddChild(parent, "SingleScan");
            AddChildValue(node, "ProfileName", ProfileName);
            AddChildValue(node, "ProfileID", ProfileID);
            AddChildValue(node, "BridgeProfileType", BridgeProfileType);
            AddChildValue(node, "OrderID", OrderID);
            AddChildValue(node, "OrderDate", OrderDate);
            AddChildValue(node, "ShipMethod", ShipMethodName);
            AddChildValue(node, "ApplyShipMethodOnImport", ApplyShipMethodOnImport);
            return node;
        }
    }

    /// <summary>
    /// Base for favorite builders; subclasses supply ToXml, and the protected helpers below read
    /// from the lordezo item and append favorite elements.
    /// </summary>
    public abstract class Favorite : XmlProcessing
    {
        /// <summary>
        /// Values are implicit from -1 upward: undefined is -1, sample 0, gift 1, documents 2,
        /// return 3, other 4, merchandise 5, humanitarian donation 6, dangerous goods 7, end 8.
        /// AddCustomsInfo writes these integers as ContentType.
        /// </summary>
        private enum CustomsContentType
        {
            content_type_undefined = -1,
            content_type_sample,
            content_type_gift,
            content_type_documents,
            content_type_return,
            content_type_other,
            content_type_merchandise,
            content_type_humanitarian_donation,
            content_type_dangerous_goods,
            content_type_end
        };

        #region STATIC

        /// <summary>
        /// Static, so one map is shared by every Favorite instance in the process.
        /// </summary>
        internal static Dictionary<Mailpiece, int> MailpieceExternalValues = new Dictionary<Mailpiece, int>();

        /// <summary>
        /// The word lists are uppercase because the Match methods uppercase the token before
        /// comparing; periods are dropped differently per matcher, one trailing period for
        /// abbreviations and all periods for acronyms.
        /// </summary>
        private static readonly string[] knownPrefixAbbreviations = { "MR", "MRS", "MS", "DR" };
        private static readonly string[] knownSuffixAbbreviations = { "JR", "SR", "2ND", "3RD", "4TH", "ESQ" };
        private static readonly string[] knownSuffixAcronyms = { "MD", "DDS", "PHD" };
        private static readonly string[] knownSuffixOthers = { "II", "III", "IV" };

        #endregion

        /// <summary>
        /// Set once by the constructor; the item-relative helpers resolve nodes against this
        /// document and item pair.
        /// </summary>
        protected readonly LordezoDocument lordezo;
        protected readonly XmlNode lordezoItem;

        /// <summary>
        /// Stays null unless Create finds a non-empty order identity; CreateRootAndTypeElements
        /// writes it as an attribute only when non-empty.
        /// </summary>
        public string OrderIdentity;

        public abstract XmlDocument ToXml();

        /// <summary>
        /// Starts empty; Create fills it through Initialize after choosing the subclass.
        /// </summary>
        protected SingleScanInfo SingleScan = new SingleScanInfo();

        protected Favorite(LordezoDocument lordezo, XmlNode item)
        {
            this.lordezo = lordezo;
            this.lordezoItem = item;
        }

        #region Factory Methods

        /// <summary>
        /// Only printItems[0] is used, and any further print items are ignored. A document without
        /// print items throws ArgumentException before any favorite is built. The profile can be
        /// null, in which case SingleScan keeps its empty profile fields.
        /// </summary>
        public static Favorite Create(Profiles.Profile profile, LordezoDocument lordezo)
        {
            XmlNode[] printItems = lordezo.GetItemNodes();
            if (printItems.Length <= 0)
            {
                throw new ArgumentException("Lordezo document contains no Print Items");
            }
            XmlNode printItem = printItems[0]; // just the first item
            Favorite fav = null;
            if (IsInternationalAddress(lordezo, printItem))
            {
                fav = new InternationalFavorite(lordezo, printItem);
            }
            else
            {
                fav = new PackagesFavorite(lordezo, printItem);
            }
            fav.SingleScan.Initialize(profile, lordezo, printItem);
            // An empty or missing identity leaves OrderIdentity at null, so no orderIdentity
            // attribute is emitted later.
            string orderIdentity = lordezo.GetOrderIdentity(printItem);
            if (!string.IsNullOrEmpty(orderIdentity))
            {
                fav.OrderIdentity = orderIdentity;
            }
            return fav;
        }

        /// <summary>
        /// A missing Country node counts as domestic. A blank or whitespace name also counts as
        /// domestic, through isUSA. For example, a Country of "  " yields false, and a name that
        /// Countries does not treat as the USA yields true.
        /// </summary>
        private static bool IsInternationalAddress(LordezoDocument lordezo, XmlNode item)
        {
            XmlNode countryNode = lordezo.GetPathNode(item, "Recipient/AddressFields/Country");
            if (countryNode == null)
            {
                return false;
            }
            string countryName = countryNode.InnerText;
            return !isUSA(countryName);
        }

        private static bool isUSA(string countryName)
        {
            return IsBlankOrEmpty(countryName) || Countries.IsCountryNameUsa(countryName);
        }

        #endregion

        #region Lordezo Parsing Helpers

        /// <summary>
        /// Treats null, empty and whitespace-only strings alike, e.g. "   " gives true.
        /// </summary>
        private static bool IsBlankOrEmpty(string s)
        {
            return string.IsNullOrEmpty(s) || s.Trim().Length == 0;
        }

        /// <summary>
        /// Tries a direct child lookup first and falls back to path resolution, so callers can pass
        /// either a bare name or a slash path such as "Sender/City".
        /// </summary>
        XmlNode GetLordezoChildNode(XmlNode parent, string pathOrName)
        {
            XmlNode child = lordezo.GetChildNode(parent, pathOrName);
            if (child == null)
            {
                child = lordezo.GetPathNode(parent, pathOrName);
            }

            return child;
        }

        /// <summary>
        /// Returns null when the node is absent, which callers distinguish from a present but empty
        /// node's "" text.
        /// </summary>
        string GetLordezoChildString(XmlNode parent, string pathOrName)
        {
            string value = null;
            XmlNode child = GetLordezoChildNode(parent, pathOrName);
            if (child != null)
            {
                value = child.InnerText;
            }

            return value;
        }

        /// <summary>
        /// Both an absent node (null) and text that is only whitespace give false.
        /// </summary>
        protected bool HasContent(XmlNode parent, string pathOrName)
        {
            string value = GetLordezoChildString(parent, pathOrName);

            // Ignore whitespace strings
            return value != null && value.Trim().Length > 0;
        }

        /// <summary>
        /// Stops at the first path with content; with no paths passed it returns false.
        /// </summary>
        protected bool HasAny(XmlNode parent, params string[] pathsOrNames)
        {
            foreach (string pathOrName in pathsOrNames)
            {
                if (HasContent(parent, pathOrName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True if any one sender name, company, address line, city, state or ZIP field under the
        /// item has non-whitespace text.
        /// </summary>
        protected bool HasReturnAddressFields(XmlNode item)
        {
            return HasAny(item,
                "Sender/FirstName"
                , "Sender/FullName"
                , "Sender/LastName"
                , "Sender/Company"
                , "Sender/Address1"
                , "Sender/Address2"
                , "Sender/Address3"
                , "Sender/Address4"
                , "Sender/Address5"
                , "Sender/Address6"
                , "Sender/Address7"
                , "Sender/City"
                , "Sender/State"
                , "Sender/ZIP"
                );
        }

        protected bool HasRecipientFields()
        {
            return false;
        }

        /// <summary>
        /// Trims, uppercases and drops a single trailing period before an exact comparison, e.g.
        /// "dr." becomes "DR" and matches, while "D.R." keeps its inner period and does not.
        /// </summary>
        protected static bool MatchAbbreviation(string token, string[] abbreviations)
        {
            bool result = false;
            string uptoken = token.Trim().ToUpper();
            if (uptoken.EndsWith("."))
            {
                uptoken = uptoken.Remove(uptoken.Length - 1, 1);
            }
            foreach (string abbr in abbreviations)
            {
                if (abbr.Equals(uptoken))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Removes every period rather than only a trailing one, so "Ph.D." becomes "PHD" and
        /// matches that list entry.
        /// </summary>
        protected static bool MatchAcronym(string token, string[] acronyms)
        {
            bool result = false;
            string uptoken = token.Trim().ToUpper().Replace(".", "");
            foreach (string acr in acronyms)
            {
                if (acr == uptoken)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Only trims and uppercases, so "iii" matches "III" but "III." does not.
        /// </summary>
        protected static bool MatchOtherToken(string token, string[] others)
        {
            bool result = false;
            string uptoken = token.Trim().ToUpper();
            foreach (string other in others)
            {
                if (other == uptoken)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the element to the ref target before removing it, so the value survives the
        /// removal; for a List&lt;T&gt; an index outside the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static void RemoveInto<T>(IList<T> list, int index, ref T into)
        {
            into = list[index];
            list.RemoveAt(index);
        }

        /// <summary>
        /// The wrapper element is created whenever the list is non-empty, even if every line in it
        /// is null or empty and no AddressLine children follow.
        /// </summary>
        protected void AddAddressLines(XmlNode xmlParent, string elementName, List<string> lines)
        {
            if (lines.Count > 0)
            {
                XmlNode addressLines = AddChild(xmlParent, elementName);
                foreach (string line in lines)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        AddChildValue(addressLines, "AddressLine", line);
                    }
                }
            }
        }

        protected static string[] GetFormattedMeterAddress()
        {
            return DbApiBatch.GetMeterAddressMultiline(false);
        }

        /// <summary>
        /// Returns the parent unchanged in every case; when there is no Sender node nothing is
        /// appended at all.
        /// </summary>
        protected XmlNode AddReturnAddress(XmlNode parent)
        {
            XmlNode sender = GetLordezoItemNode("Sender");
            if (sender == null)
            {
                return parent;
            }

            List<string> addrLines = new List<string>();
            StringBuilder sbName = new StringBuilder();
            // Add name fields
            string fullName = lordezo.GetChildString(sender, "FullName");
            // FullName wins; only when it is empty are FirstName and LastName joined with one
            // space, and either may be missing without a stray space.
            if (!string.IsNullOrEmpty(fullName))
            {
                sbName.Append(fullName);
            }
            else
            {
                AppendIfNotEmpty(sbName, lordezo.GetChildString(sender, "FirstName"));
                AppendIfNotEmpty(sbName, lordezo.GetChildString(sender, "LastName"), " ");
            }
            AddIfNotEmpty(addrLines, sbName.ToString());

            // Add Company field
            AddIfNotEmpty(addrLines, lordezo.GetChildString(sender, "Company"));

            // Add address lines
            XmlNode multiline = lordezo.GetChildNode(sender, "MultilineAddress");
            // With a MultilineAddress node, only its Line children are used and Address1/Address2
            // are ignored; empty lines are skipped by AddIfNotEmpty.
            if (multiline != null)
            {
                XmlNode[] lines = lordezo.GetChildNodes(multiline, "Line");
                foreach (XmlNode line in lines)
                {
                    if (line != null)
                    {
                        AddIfNotEmpty(addrLines, line.InnerText);
                    }
                }
            }
            else
            {
                AddIfNotEmpty(addrLines, lordezo.GetChildString(sender, "Address1"));
                AddIfNotEmpty(addrLines, lordezo.GetChildString(sender, "Address2"));
            }

            // Add City, State, ZIP
            StringBuilder sbCityStateZip = new StringBuilder();
            // The delimiters appear only after earlier text, e.g. City "X", State empty, ZIP "123"
            // gives "X 123", while all three give "X, ST 123".
            AppendIfNotEmpty(sbCityStateZip, lordezo.GetChildString(sender, "City"));
            AppendIfNotEmpty(sbCityStateZip, lordezo.GetChildString(sender, "State"), ", ");
            AppendIfNotEmpty(sbCityStateZip, lordezo.GetChildString(sender, "ZIP"), " ");
            AddIfNotEmpty(addrLines, sbCityStateZip.ToString());

            // AddAddressLines makes the same count check, so this guard only repeats it.
            if (addrLines.Count > 0)
            {
                AddAddressLines(parent, "ReturnAddress", addrLines);
            }
            return parent;
        }

        /// <summary>
        /// Splits on '\n' only, so text with CRLF line breaks leaves a trailing '\r' on each line
        /// but the last. Empty pieces between consecutive breaks are still added.
        /// </summary>
        protected List<string> AddIfNotEmpty(List<string> strings, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                foreach (string line in text.Split('\n'))
                {
                    strings.Add(line);
                }
            }
            return strings;
        }

        private StringBuilder AppendIfNotEmpty(StringBuilder sb, string text)
        {
            return AppendIfNotEmpty(sb, text, null);
        }
        /// <summary>
        /// The delimiter is written only when the builder already has text and the delimiter is
        /// non-empty, so the first piece never gets a leading separator.
        /// </summary>
        private StringBuilder AppendIfNotEmpty(StringBuilder sb, string text, string delim)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (sb.Length > 0 && !string.IsNullOrEmpty(delim))
                {
                    sb.Append(delim);
                }
                sb.Append(text);
            }
            return sb;
        }

        /// <summary>
        /// Collects recipient name, company, address, city, state, ZIP, country and email from the
        /// item's Recipient/AddressFields node. It writes a Recipients/Recipient block only when
        /// something was found.
        /// </summary>
        protected void AddRecipients(XmlNode printNode)
        {
            List<string> lines = new List<string>();

            XmlNode addressFields = GetLordezoItemNode("Recipient/AddressFields");

            // <xs:element name="NamePrefix" type="xs:token" minOccurs="0" />
            string namePrefix = GetChildStringIfPresent(lordezo, addressFields, "NamePrefix");
            // <xs:element name="FullName" type="xs:token" minOccurs="0" maxOccurs="1" />
            string fullName = GetChildStringIfPresent(lordezo, addressFields, "FullName");
            // <xs:element name="FirstName" type="xs:token" minOccurs="0" maxOccurs="1" />
            string firstName = GetChildStringIfPresent(lordezo, addressFields, "FirstName");
            // <xs:element name="MiddleName" type="xs:token" minOccurs="0" maxOccurs="1" />
            string middleName = GetChildStringIfPresent(lordezo, addressFields, "MiddleName");
            // <xs:element name="LastName" type="xs:token" minOccurs="0" maxOccurs="1" />
            string lastName = GetChildStringIfPresent(lordezo, addressFields, "LastName");
            // <xs:element name="NameSuffix" type="xs:token" minOccurs="0" />
            string nameSuffix = GetChildStringIfPresent(lordezo, addressFields, "NameSuffix");
            // <xs:element name="Company" type="xs:string" minOccurs="0" maxOccurs="1" />
            string company = GetChildStringIfPresent(lordezo, addressFields, "Company");
            // Variable length address lines, or fixed Address1/Address2 lines
            XmlNode multilineAddressNode = lordezo.GetChildNode(addressFields, "MultilineAddress");
            // Multiline Line texts are added as is, including empty ones. In the fixed form,
            // Address2 is read only when Address1 is non-empty, so an Address2 alone is dropped.
            if (multilineAddressNode != null)
            {
                XmlNode[] lineNodes = lordezo.GetChildNodes(multilineAddressNode, "Line");
                foreach (XmlNode lineNode in lineNodes)
                {
                    lines.Add(lineNode.InnerText);
                }
            }
            else
            {
                string fixedAddr = lordezo.GetChildString(addressFields, "Address1");
                if (!string.IsNullOrEmpty(fixedAddr))
                {
                    lines.Add(fixedAddr);
                    fixedAddr = lordezo.GetChildString(addressFields, "Address2");
                    if (!string.IsNullOrEmpty(fixedAddr))
                    {
                        lines.Add(fixedAddr);
                    }
                }
            }
            // <xs:element name="City" type="xs:normalizedString" minOccurs="0" />
            string city = GetChildStringIfPresent(lordezo, addressFields, "City");
            // <xs:element name="State" type="xsddl:stateAbbrev" minOccurs="0" />
            string state = GetChildStringIfPresent(lordezo, addressFields, "State");
            // <xs:element name="ZIP" type="xsddl:zip" minOccurs="0" />
            string zip = GetChildStringIfPresent(lordezo, addressFields, "ZIP");
            // <xs:element name="Country" type="xsddl:country" minOccurs="0" />
            string country = GetChildStringIfPresent(lordezo, addressFields, "Country");
            string email = GetChildStringIfPresent(lordezo, addressFields, "OrderedEmailAddresses/Address");

            // Write the Recipients tag
            if (lines.Count > 0 || AnyNotEmpty(namePrefix, fullName, firstName, middleName, lastName, nameSuffix, company, city, state, zip, country, email))
            {
                XmlNode recipients = AddChild(printNode, "Recipients");
                XmlNode recipient = AddChild(recipients, "Recipient");
                AddChildValue(recipient, "AddressProviderName", res.WLS("STAMPS_COM_ADDRESS_BOOK"));
                AddChildValue(recipient, "AddressProviderID", "{6EAEDB45-1142-11D3-96DD-00C04F5354B0}");
                // The provider name, provider ID and address ID are constants here and do not come
                // from the item.
                AddChildValue(recipient, "AddressID", "##EPHEMERAL");
                XmlNode address = AddChild(recipient, "AddressFields");

                // A FullName replaces any FirstName and LastName read earlier, splitting at the
                // last space; the middle name is left as read.
                if (!string.IsNullOrEmpty(fullName))
                {
                    SplitName(fullName, out firstName, out lastName);
                }

                AddChildValueIfNotEmpty(address, "NamePrefix", namePrefix);
                AddChildValueIfNotEmpty(address, "FirstName", firstName);
                AddChildValueIfNotEmpty(address, "MiddleName", middleName);
                AddChildValueIfNotEmpty(address, "LastName", lastName);
                AddChildValueIfNotEmpty(address, "NameSuffix", nameSuffix);
                AddChildValueIfNotEmpty(address, "Company", company);
                // Address lines are joined with CRLF into one CDATA value, and the element is
                // skipped when the joined text is empty.
                string lineAddr = string.Join("\r\n", lines.ToArray());
                if (!string.IsNullOrEmpty(lineAddr))
                {
                    AddChildCData(address, "MultilineAddress", lineAddr);
                }
                AddChildValueIfNotEmpty(address, "City", city);
                AddChildValueIfNotEmpty(address, "State", state);
                AddChildValueIfNotEmpty(address, "ZIP", zip);
                AddChildValueIfNotEmpty(address, "Country", country);
                AddChildValueIfNotEmpty(address, "EmailAddress", email);
            }
        }

        /// <summary>
        /// Whitespace-only and null arguments are ignored; with no arguments it returns false.
        /// </summary>
        private bool AnyNotEmpty(params string[] args)
        {
            foreach (string s in args)
            {
                if (s != null && s.Trim().Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns "" rather than null for an absent child. The lordezo parameter hides the field
        /// of the same name, though callers pass that field.
        /// </summary>
        private string GetChildStringIfPresent(LordezoDocument lordezo, XmlNode parent, string name)
        {
            XmlNode child = lordezo.GetChildNode(parent, name);
            if (child == null)
            {
                return string.Empty;
            }
            return child.InnerText;
        }

        /// <summary>
        /// Both null and "" skip the element; whitespace-only text is still written.
        /// </summary>
        private void AddChildValueIfNotEmpty(XmlNode parent, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                AddChildValue(parent, name, value);
            }
        }

        protected void AddDisplayWeightInTenths(XmlNode parent)
        {
            double totalWeight = 0;
            XmlNode node = GetLordezoItemNode("WeightLb");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                // Weight is built in tenths of an ounce: 1 lb is 16 oz, so 160 tenths, and 1 oz is
                // 10 tenths. For example, WeightLb 2 and WeightOz 3.5 give 320 + 35 = 355.
                // double.Parse throws on text that is not a number in the invariant culture.
                totalWeight += double.Parse(node.InnerText, CultureInfo.InvariantCulture) * 160;
            }
            node = GetLordezoItemNode("WeightOz");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                totalWeight += double.Parse(node.InnerText, CultureInfo.InvariantCulture) * 10;
            }
            // The total is a double, so fractional tenths are kept, e.g. WeightOz 0.25 gives 2.5,
            // and an item with neither node writes 0.
            AddChildValue(parent, "DisplayWeightInTenths", totalWeight);
        }
        /// <summary>
        /// Copies the raw text without parsing, so a present but empty node still yields an empty
        /// WeightLbs or WeightOzs element.
        /// </summary>
        protected void AddWeightElements(XmlNode parent)
        {
            XmlNode node = GetLordezoItemNode("WeightLb");
            if (node != null)
            {
                AddChildValue(parent, "WeightLbs", node.InnerText);
            }
            node = GetLordezoItemNode("WeightOz");
            if (node != null)
            {
                AddChildValue(parent, "WeightOzs", node.InnerText);
            }
        }

        protected void AddMailedFrom(XmlNode parent)
        {
        }

        protected DDP GetLordezoDDP()
        {
            return LordezoDocument.GetDDP(GetLordezoItemNode("Services/DDP"));
        }

        /// <summary>
        /// A DDP value whose integer is 0 is omitted; any other value is written as its integer.
        /// </summary>
        protected void AddDDP(XmlNode parent, DDP ddp)
        {
            if ((int)ddp != 0)
            {
                AddChildValue(parent, "DDP", (int)ddp);
            }
        }

        protected void AddDDP(XmlNode parent)
        {
            AddDDP(parent, GetLordezoDDP());
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Gift" or "documents" fall to undefined. No
        /// text maps to content_type_dangerous_goods or content_type_end.
        /// </summary>
        private CustomsContentType StringToContentType(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return CustomsContentType.content_type_undefined;
            }
            switch (str)
            {
                case "commercial sample":
                    return CustomsContentType.content_type_sample;
                case "document":
                    return CustomsContentType.content_type_documents;
                case "gift":
                    return CustomsContentType.content_type_gift;
                case "other":
                    return CustomsContentType.content_type_other;
                case "return":
                    return CustomsContentType.content_type_return;
                case "merchandise":
                    return CustomsContentType.content_type_merchandise;
                case "humanitarian donation":
                    return CustomsContentType.content_type_humanitarian_donation;
                default:
                    return CustomsContentType.content_type_undefined;
            }
        }

        /// <summary>
        /// Does nothing when the item has no CustomsInfo node. Otherwise it copies licence and
        /// sample numbers, content type, comments, importer contacts and transaction and licence
        /// numbers. It also writes both agreement flags and the contents items.
        /// </summary>
        protected void AddCustomsInfo(XmlNode favParent)
        {
            XmlNode customsInfo = GetLordezoItemNode("CustomsInfo");
            if (customsInfo != null)
            {

                // license, certificate and invoice numbers go into LicenseNumber, CertificateNumber and 
                // InvoiceNumber in Favorite
                XmlNode commercialSampleInfo = GetLordezoChildNode(customsInfo, "CommercialSampleInfo");
                if (commercialSampleInfo != null)
                {
                    AddChildValueIfNotEmpty(favParent, "LicenseNumber",
                        GetLordezoChildString(commercialSampleInfo, "License"));
                    AddChildValueIfNotEmpty(favParent, "CertificateNumber",
                        GetLordezoChildString(commercialSampleInfo, "Certificate"));
                    AddChildValueIfNotEmpty(favParent, "InvoiceNumber",
                        GetLordezoChildString(commercialSampleInfo, "Invoice"));
                }

                CustomsContentType contentType =
                    StringToContentType(GetLordezoChildString(customsInfo, "ContentsType"));
                // Undefined content types produce no ContentType element, e.g. "gift" writes 1 and
                // an unknown string writes nothing.
                if (contentType != CustomsContentType.content_type_undefined)
                {
                    AddChildValue(favParent, "ContentType", (int)contentType);
                }

                // Package description and reason for export go into "Comments" or 
                // "OtherTypeDescription" depending on ContentType.
                string commentsValue = GetLordezoChildString(customsInfo, "OtherContentsInfo");
                // The same OtherContentsInfo text lands in OtherTypeDescription when the type is
                // other, and in Comments for every other type including undefined.
                string elementName = contentType == CustomsContentType.content_type_other
                    ? "OtherTypeDescription" : "Comments";
                AddChildValueIfNotEmpty(favParent, elementName, commentsValue);

                AddChildValueIfNotEmpty(favParent, "ImporterFax",
                    GetLordezoChildString(customsInfo, "ImporterFax"));
                AddChildValueIfNotEmpty(favParent, "ImporterPhone",
                    GetLordezoChildString(customsInfo, "ImporterPhone"));

                AddChildValueIfNotEmpty(favParent, "InternalTransactionNumber",
                    GetLordezoChildString(customsInfo, "InternalTransactionNumber"));

                // License number for those restricted exports
                AddChildValueIfNotEmpty(favParent, "ImportLicenseNumber",
                    GetLordezoChildString(customsInfo, "ImportLicenseNumber"));

                // One UserAcknowledged node drives both AgreedToRestriction and PrivacyActAgreed,
                // and both are always written as "true" or "false".
                string valueStr = IsExplicitTrue(GetLordezoChildNode(customsInfo, "UserAcknowledged"))
                    ? "true" : "false";
                AddChildValue(favParent, "AgreedToRestriction", valueStr);
                AddChildValue(favParent, "PrivacyActAgreed", valueStr);

                XmlNode contents = GetLordezoChildNode(customsInfo, "Contents");
                if (contents != null)
                {
                    XmlNode[] items = lordezo.GetChildNodes(contents, "Item");
                    if (items.Length > 0)
                    {

                        // ShipItems is created once any Item exists, even if every item is later
                        // skipped for its quantity.
                        XmlNode favItemsParent = AddChild(favParent, "ShipItems");

                        foreach (XmlNode lordezoItem in items)
                        {
                            int quantity;
                            // Items whose Quantity is missing, not an integer, or zero or negative
                            // are skipped. Accepted items keep the original Quantity text, not the
                            // parsed number.
                            if (!int.TryParse(GetLordezoChildString(lordezoItem, "Quantity"), out quantity)
                                || quantity <= 0)
                            {
                                continue;
                            }
                            XmlNode favItem = AddChild(favItemsParent, "ShipItem");
                            AddChildValueIfNotEmpty(favItem, "Quantity",
                                GetLordezoChildString(lordezoItem, "Quantity"));
                            AddChildValueIfNotEmpty(favItem, "Description",
                                GetLordezoChildString(lordezoItem, "Description"));

                            AddChildValueIfNotEmpty(favItem, "lb",
                                GetLordezoChildString(lordezoItem, "WeightLb"));
                            AddChildValueIfNotEmpty(favItem, "oz",
                                GetLordezoChildString(lordezoItem, "WeightOz"));

                            AddChildValueIfNotEmpty(favItem, "HsTariffNumber",
                                GetLordezoChildString(lordezoItem, "HarmonizedTariffCode"));
                            AddChildValueIfNotEmpty(favItem, "SKU",
                                GetLordezoChildString(lordezoItem, "SKU"));
                            AddChildValueIfNotEmpty(favItem, "CountryOfOrigin",
                                GetLordezoChildString(lordezoItem, "CountryOfOrigin"));

                            AddChildValueIfNotEmpty(favItem, "TotalValue",
                                GetLordezoChildString(lordezoItem, "Value"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends the Favorite root directly to doc, and XmlDocument throws if doc already has a
        /// document element. For typeName "Packages" the result is &lt;Favorite
        /// type="Packages"&gt;&lt;Packages/&gt;&lt;/Favorite&gt;, and the inner Packages element is
        /// returned.
        /// </summary>
        protected XmlNode CreateRootAndTypeElements(XmlDocument doc, string typeName)
        {
            //<Favorite type="Packages">
            //  <Packages ...>
            XmlElement root = (XmlElement)doc.AppendChild(
                doc.CreateElement("Favorite"));
            root.SetAttribute("type", typeName);
            if (!string.IsNullOrEmpty(OrderIdentity))
            {
                root.SetAttribute("orderIdentity", OrderIdentity);
            }
            XmlNode parent = this.AddChild(root, typeName);
            return parent;
        }

        /// <summary>
        /// Resolves names against the item node fixed in the constructor.
        /// </summary>
        protected XmlNode GetLordezoItemNode(string name)
        {
            return lordezo.GetChildNode(lordezoItem, name);
        }

        /// <summary>
        /// Splits at the last space and trims both parts, e.g. "A B C" gives "A B" and "C". With no
        /// space, the whole name is the first name and the last name is empty. A name ending in a
        /// space gives an empty last name.
        /// </summary>
        protected static void SplitName(string name, out string firstName, out string lastName)
        {
            int lastSpace = name.LastIndexOf(' ');
            if (lastSpace == -1)
            {
                firstName = name;
                lastName = string.Empty;
                return;
            }

            firstName = name.Substring(0, lastSpace).Trim();
            lastName = name.Substring(lastSpace).Trim();
        }

        /// <summary>
        /// Text of "false" counts as no amount. It returns true only for a value above zero, parsed
        /// with the current culture. A negative parse returns false yet leaves amount holding that
        /// negative value.
        /// </summary>
        protected static bool GetDecimalAmount(XmlNode node, out decimal amount)
        {
            amount = new decimal(0.0);
            if (node != null &&
                !string.IsNullOrEmpty(node.InnerText) &&
                node.InnerText != "false")
            {
                if (decimal.TryParse(node.InnerText, out amount) &&
                    amount > new decimal(0.0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each dimension defaults to "0" when the PackageDimensions node or the attribute is
        /// absent. The Length, Width and Height attributes are looked up in the document's default
        /// namespace, and their text is written unparsed.
        /// </summary>
        protected void AddDimensions(XmlNode parent)
        {
            string l = "0"; //Length
            string h = "0"; //Height
            string w = "0"; //Width
            XmlNode node = GetLordezoItemNode("PackageDimensions");
            if (node != null)
            {
                System.Xml.XmlAttributeCollection attributes = node.Attributes;

                node = attributes.GetNamedItem("Length", this.lordezo.nsMgr.DefaultNamespace);
                if (node != null)
                {
                    l = node.InnerText;
                }

                node = attributes.GetNamedItem("Width", this.lordezo.nsMgr.DefaultNamespace);
                if (node != null)
                {
                    w = node.InnerText;
                }

                node = attributes.GetNamedItem("Height", this.lordezo.nsMgr.DefaultNamespace);
                if (node != null)
                {
                    h = node.InnerText;
                }
            }

            AddChildValue(parent, "Length", l);
            AddChildValue(parent, "Width", w);
            AddChildValue(parent, "Height", h);
        }

        #endregion
    }
}
