// Schema classes of the batch server's Print document (BatchProcessingV1) and of its GetShipments
// call (BatchV3), in the form wsdl.exe gives, so that XmlSerializer can build the BatchV3 proxy.
// Their elements are the ones the program itself reads and writes in a Print item
// (Order.AddToLordezo, OrderItem, LordezoDocument, PrintResultXml).
namespace DbApi.BatchShippingServer
{
    using System.Xml.Serialization;

    /// <summary>
    /// NamespaceMapping is the only type here in the BatchV3 namespace; every other type uses the
    /// BatchProcessingV1 client namespace, so its elements are qualified differently when
    /// serialized.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3")]
    public class NamespaceMapping
    {
        public string Prefix { get; set; }

        public string Namespace { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class AddressValueType
    {
        /// <summary>
        /// XmlSerializer writes this array as a MultilineAddress element with one Line child per
        /// entry; because IsNullable is false, a null entry is left out rather than written as an
        /// empty nil element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Line", IsNullable = false)]
        public string[] MultilineAddress { get; set; }

        public string FullName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Company { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string City { get; set; }

        /// <summary>
        /// Item3 is a single element whose name the serializer takes from Item3ElementName, so it
        /// is written as Province or State. On reading, Item3ElementName is set to the name that
        /// was found, so when writing, both properties must be set together.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Province", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("State", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item3ElementName")]
        public string Item3 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Item3ChoiceType Item3ElementName { get; set; }

        /// <summary>
        /// This is the same choice as Item3: the postal code goes out as PostalCode or ZIP,
        /// according to Item2ElementName.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PostalCode", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ZIP", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item2ElementName")]
        public string Item2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Item2ChoiceType Item2ElementName { get; set; }

        public string Country { get; set; }

        /// <summary>
        /// Phone numbers and email addresses are wrapped lists of Number and Address elements, kept
        /// in array order; null entries are skipped as in MultilineAddress.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Number", IsNullable = false)]
        public string[] OrderedPhoneNumbers { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Address", IsNullable = false)]
        public string[] OrderedEmailAddresses { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class RecipientAddressType
    {
        public AddressValueType AddressFields { get; set; }
    }

    /// <summary>
    /// One line of OrderContents.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class OrderItemType
    {
        public string ExternalID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Price has no Specified companion, so it is always written, as 0 when it was never set.
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// XmlSerializer maps the nonNegativeInteger schema type to a string, so the quantity is
        /// held as text rather than as a number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string Quantity { get; set; }

        public decimal Total { get; set; }

        /// <summary>
        /// XmlSerializer writes Total only while TotalSpecified is true, and sets TotalSpecified
        /// when it reads a Total element. Setting Total alone therefore leaves it out of the
        /// document.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalSpecified { get; set; }
    }

    /// <summary>
    /// Requested services of an item.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class ServicesRequisitionType
    {
        /// <summary>
        /// One bool travels under one of two element names, chosen by ItemElementName, so this
        /// property cannot request both confirmations at once. The element is written only while
        /// ItemSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DeliveryConfirmation", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("SignatureConfirmation", typeof(bool))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public bool Item { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 ItemElementName { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecified { get; set; }

        public string TrackingService { get; set; }

        /// <summary>
        /// USPSInsurance, DALTEDORInsurance and InsuranceSelected each follow the Specified rule:
        /// the value goes out only when its flag is set.
        /// </summary>
        public decimal USPSInsurance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool USPSInsuranceSpecified { get; set; }

        public decimal DALTEDORInsurance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DALTEDORInsuranceSpecified { get; set; }

        public bool InsuranceSelected { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsuranceSelectedSpecified { get; set; }
    }

    /// <summary>
    /// The carrier's charge for a printed item (PostageCost/Total, PostageCost/Services/...).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class PostageCostType
    {
        /// <summary>
        /// Total is always written; the Services breakdown is left out when it is null.
        /// </summary>
        public decimal Total { get; set; }

        public PostageCostTypeServices Services { get; set; }
    }

    /// <summary>
    /// AnonymousType makes this type inline in the schema, as the content of PostageCostType's
    /// Services element rather than a named type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class PostageCostTypeServices
    {
        public decimal USPSInsurance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool USPSInsuranceSpecified { get; set; }
    }

    /// <summary>
    /// The program's own charges for a printed item (DALTEDORCost/DALTEDORInsurance).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class DALTEDORCostType
    {
        public decimal DALTEDORInsurance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DALTEDORInsuranceSpecified { get; set; }
    }

    /// <summary>
    /// Where an earlier copy of an item came from (FromOtherXML/Prior, ShippingProfile/Prior).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class PriorItemOriginType
    {
        /// <summary>
        /// Null strings are omitted from the output, so a prior origin can carry either field, or
        /// both.
        /// </summary>
        public string Identity { get; set; }

        public string DocumentFile { get; set; }
    }
}
