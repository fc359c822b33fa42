using System;

namespace DbApi.BatchShippingServer
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class CustomsContentItemType
    {

        private string countryOfOriginField;

        private string descriptionField;

        private string harmonizedTariffCodeField;

        private string quantityField;

        private decimal valueField;

        private decimal weightLbField;

        private bool weightLbFieldSpecified;

        private decimal weightOzField;

        private bool weightOzFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string CountryOfOrigin
        {
            get
            {
                return this.countryOfOriginField;
            }
            set
            {
                this.countryOfOriginField = value;
            }
        }

        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        public string HarmonizedTariffCode
        {
            get
            {
                return this.harmonizedTariffCodeField;
            }
            set
            {
                this.harmonizedTariffCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }

        public decimal Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        public decimal WeightLb
        {
            get
            {
                return this.weightLbField;
            }
            set
            {
                this.weightLbField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightLbSpecified
        {
            get
            {
                return this.weightLbFieldSpecified;
            }
            set
            {
                this.weightLbFieldSpecified = value;
            }
        }

        public decimal WeightOz
        {
            get
            {
                return this.weightOzField;
            }
            set
            {
                this.weightOzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightOzSpecified
        {
            get
            {
                return this.weightOzFieldSpecified;
            }
            set
            {
                this.weightOzFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class CommercialSampleInfoType
    {

        private string certificateField;

        private string invoiceField;

        private string licenseField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Certificate
        {
            get
            {
                return this.certificateField;
            }
            set
            {
                this.certificateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Invoice
        {
            get
            {
                return this.invoiceField;
            }
            set
            {
                this.invoiceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string License
        {
            get
            {
                return this.licenseField;
            }
            set
            {
                this.licenseField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class CustomsInfoType
    {

        private CommercialSampleInfoType commercialSampleInfoField;

        private CustomsContentItemType[] contentsField;

        private string contentsTypeField;

        private decimal declaredValueField;

        private string otherContentsInfoField;

        private bool userAcknowledgedField;

        public CustomsInfoType()
        {
            this.userAcknowledgedField = true;
        }

        public CommercialSampleInfoType CommercialSampleInfo
        {
            get
            {
                return this.commercialSampleInfoField;
            }
            set
            {
                this.commercialSampleInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable = false)]
        public CustomsContentItemType[] Contents
        {
            get
            {
                return this.contentsField;
            }
            set
            {
                this.contentsField = value;
            }
        }

        public string ContentsType
        {
            get
            {
                return this.contentsTypeField;
            }
            set
            {
                this.contentsTypeField = value;
            }
        }

        public decimal DeclaredValue
        {
            get
            {
                return this.declaredValueField;
            }
            set
            {
                this.declaredValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string OtherContentsInfo
        {
            get
            {
                return this.otherContentsInfoField;
            }
            set
            {
                this.otherContentsInfoField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool UserAcknowledged
        {
            get
            {
                return this.userAcknowledgedField;
            }
            set
            {
                this.userAcknowledgedField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class PrintItemType
    {
        private System.DateTime actualMailingDateField;

        private bool actualMailingDateFieldSpecified;

        private AddressValueType billingAddressField;

        private CleanseItemTypeCleanseResult cleanseResultField;

        private bool cleanseResultFieldSpecified;

        private CustomsInfoType customsInfoField;

        private string desiredMailingDateField;

        private string deviceIDField;

        private object extensionDataField;

        private object itemField;

        private string globalMailServiceField;

        private bool hidePostageAmountField;

        private string identityField;

        private object item1Field;

        private LayoutStyleType layoutStyleField;

        private string mailClassField;

        private System.DateTime mailingCutoffTimeField;

        private bool mailingCutoffTimeFieldSpecified;

        private string mailpieceField;

        private string nonDeliveryOptionField;

        private bool nonmachinableField;

        private bool omitRecipientAddressField;

        private bool omitReturnAddressField;

        private OrderItemType[] orderContentsField;

        private string orderDateField;

        private string orderIDField;

        private object item2Field;

        private string paymentStatusField;

        private PostageCostType postageCostField;

        private System.DateTime printDateTimeField;

        private bool printDateTimeFieldSpecified;

        private string printedMemoField;

        private ulong printIDField;

        private bool printIDFieldSpecified;

        private PrintItemTypePrintResult printResultField;

        private bool printResultFieldSpecified;

        private string quantityField;

        private RecipientAddressType recipientField;

        private RecipientEmailOptionsType recipientEmailOptionsField;

        private string refCodeField;

        private PrintItemTypeRefundType refundTypeField;

        private bool refundTypeFieldSpecified;

        private bool rolloverField;

        private bool rolloverFieldSpecified;

        private DALTEDORCostType dalteDorCostField;

        private AddressValueType senderField;

        private SenderEmailOptionsType senderEmailOptionsField;

        private ServicesRequisitionType servicesField;

        private string trackingNumberField;

        private object userDataField;

        private decimal weightLbField;

        private bool weightLbFieldSpecified;

        private decimal weightOzField;

        private bool weightOzFieldSpecified;

        public PrintItemType()
        {
            this.hidePostageAmountField = true;
            this.nonmachinableField = true;
            this.omitRecipientAddressField = true;
            this.omitReturnAddressField = true;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime ActualMailingDate
        {
            get
            {
                return this.actualMailingDateField;
            }
            set
            {
                this.actualMailingDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActualMailingDateSpecified
        {
            get
            {
                return this.actualMailingDateFieldSpecified;
            }
            set
            {
                this.actualMailingDateFieldSpecified = value;
            }
        }

        public AddressValueType BillingAddress
        {
            get
            {
                return this.billingAddressField;
            }
            set
            {
                this.billingAddressField = value;
            }
        }

        public CleanseItemTypeCleanseResult CleanseResult
        {
            get
            {
                return this.cleanseResultField;
            }
            set
            {
                this.cleanseResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CleanseResultSpecified
        {
            get
            {
                return this.cleanseResultFieldSpecified;
            }
            set
            {
                this.cleanseResultFieldSpecified = value;
            }
        }

        public CustomsInfoType CustomsInfo
        {
            get
            {
                return this.customsInfoField;
            }
            set
            {
                this.customsInfoField = value;
            }
        }

        public string DesiredMailingDate
        {
            get
            {
                return this.desiredMailingDateField;
            }
            set
            {
                this.desiredMailingDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string DeviceID
        {
            get
            {
                return this.deviceIDField;
            }
            set
            {
                this.deviceIDField = value;
            }
        }

        public object ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DateCorrection", typeof(PrintItemTypeDateCorrection))]
        [System.Xml.Serialization.XmlElementAttribute("PostageCorrectionAmount", typeof(PrintItemTypePostageCorrectionAmount))]
        [System.Xml.Serialization.XmlElementAttribute("StampAmount", typeof(PrintItemTypeStampAmount))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public string GlobalMailService
        {
            get
            {
                return this.globalMailServiceField;
            }
            set
            {
                this.globalMailServiceField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool HidePostageAmount
        {
            get
            {
                return this.hidePostageAmountField;
            }
            set
            {
                this.hidePostageAmountField = value;
            }
        }

        public string Identity
        {
            get
            {
                return this.identityField;
            }
            set
            {
                this.identityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("FromOtherXML", typeof(PrintItemTypeFromOtherXML))]
        [System.Xml.Serialization.XmlElementAttribute("ShippingProfile", typeof(PrintItemTypeShippingProfile))]
        public object Item1
        {
            get
            {
                return this.item1Field;
            }
            set
            {
                this.item1Field = value;
            }
        }

        public LayoutStyleType LayoutStyle
        {
            get
            {
                return this.layoutStyleField;
            }
            set
            {
                this.layoutStyleField = value;
            }
        }

        public string MailClass
        {
            get
            {
                return this.mailClassField;
            }
            set
            {
                this.mailClassField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "time")]
        public System.DateTime MailingCutoffTime
        {
            get
            {
                return this.mailingCutoffTimeField;
            }
            set
            {
                this.mailingCutoffTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MailingCutoffTimeSpecified
        {
            get
            {
                return this.mailingCutoffTimeFieldSpecified;
            }
            set
            {
                this.mailingCutoffTimeFieldSpecified = value;
            }
        }

        public string Mailpiece
        {
            get
            {
                return this.mailpieceField;
            }
            set
            {
                this.mailpieceField = value;
            }
        }

        public string NonDeliveryOption
        {
            get
            {
                return this.nonDeliveryOptionField;
            }
            set
            {
                this.nonDeliveryOptionField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Nonmachinable
        {
            get
            {
                return this.nonmachinableField;
            }
            set
            {
                this.nonmachinableField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool OmitRecipientAddress
        {
            get
            {
                return this.omitRecipientAddressField;
            }
            set
            {
                this.omitRecipientAddressField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool OmitReturnAddress
        {
            get
            {
                return this.omitReturnAddressField;
            }
            set
            {
                this.omitReturnAddressField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable = false)]
        public OrderItemType[] OrderContents
        {
            get
            {
                return this.orderContentsField;
            }
            set
            {
                this.orderContentsField = value;
            }
        }

        public string OrderDate
        {
            get
            {
                return this.orderDateField;
            }
            set
            {
                this.orderDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string OrderID
        {
            get
            {
                return this.orderIDField;
            }
            set
            {
                this.orderIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PackageDimensions", typeof(PrintItemTypePackageDimensions))]
        [System.Xml.Serialization.XmlElementAttribute("PackageDimensionSet", typeof(PrintItemTypePackageDimensionSet))]
        public object Item2
        {
            get
            {
                return this.item2Field;
            }
            set
            {
                this.item2Field = value;
            }
        }

        public string PaymentStatus
        {
            get
            {
                return this.paymentStatusField;
            }
            set
            {
                this.paymentStatusField = value;
            }
        }

        public PostageCostType PostageCost
        {
            get
            {
                return this.postageCostField;
            }
            set
            {
                this.postageCostField = value;
            }
        }

        public System.DateTime PrintDateTime
        {
            get
            {
                return this.printDateTimeField;
            }
            set
            {
                this.printDateTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrintDateTimeSpecified
        {
            get
            {
                return this.printDateTimeFieldSpecified;
            }
            set
            {
                this.printDateTimeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string PrintedMemo
        {
            get
            {
                return this.printedMemoField;
            }
            set
            {
                this.printedMemoField = value;
            }
        }

        public ulong PrintID
        {
            get
            {
                return this.printIDField;
            }
            set
            {
                this.printIDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrintIDSpecified
        {
            get
            {
                return this.printIDFieldSpecified;
            }
            set
            {
                this.printIDFieldSpecified = value;
            }
        }

        public PrintItemTypePrintResult PrintResult
        {
            get
            {
                return this.printResultField;
            }
            set
            {
                this.printResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrintResultSpecified
        {
            get
            {
                return this.printResultFieldSpecified;
            }
            set
            {
                this.printResultFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string Quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }

        public RecipientAddressType Recipient
        {
            get
            {
                return this.recipientField;
            }
            set
            {
                this.recipientField = value;
            }
        }

        public RecipientEmailOptionsType RecipientEmailOptions
        {
            get
            {
                return this.recipientEmailOptionsField;
            }
            set
            {
                this.recipientEmailOptionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string RefCode
        {
            get
            {
                return this.refCodeField;
            }
            set
            {
                this.refCodeField = value;
            }
        }

        public PrintItemTypeRefundType RefundType
        {
            get
            {
                return this.refundTypeField;
            }
            set
            {
                this.refundTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefundTypeSpecified
        {
            get
            {
                return this.refundTypeFieldSpecified;
            }
            set
            {
                this.refundTypeFieldSpecified = value;
            }
        }

        public bool Rollover
        {
            get
            {
                return this.rolloverField;
            }
            set
            {
                this.rolloverField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RolloverSpecified
        {
            get
            {
                return this.rolloverFieldSpecified;
            }
            set
            {
                this.rolloverFieldSpecified = value;
            }
        }

        public DALTEDORCostType DALTEDORCost
        {
            get
            {
                return this.dalteDorCostField;
            }
            set
            {
                this.dalteDorCostField = value;
            }
        }

        public AddressValueType Sender
        {
            get
            {
                return this.senderField;
            }
            set
            {
                this.senderField = value;
            }
        }

        public SenderEmailOptionsType SenderEmailOptions
        {
            get
            {
                return this.senderEmailOptionsField;
            }
            set
            {
                this.senderEmailOptionsField = value;
            }
        }

        public ServicesRequisitionType Services
        {
            get
            {
                return this.servicesField;
            }
            set
            {
                this.servicesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string TrackingNumber
        {
            get
            {
                return this.trackingNumberField;
            }
            set
            {
                this.trackingNumberField = value;
            }
        }

        public object UserData
        {
            get
            {
                return this.userDataField;
            }
            set
            {
                this.userDataField = value;
            }
        }

        public decimal WeightLb
        {
            get
            {
                return this.weightLbField;
            }
            set
            {
                this.weightLbField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightLbSpecified
        {
            get
            {
                return this.weightLbFieldSpecified;
            }
            set
            {
                this.weightLbFieldSpecified = value;
            }
        }

        public decimal WeightOz
        {
            get
            {
                return this.weightOzField;
            }
            set
            {
                this.weightOzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightOzSpecified
        {
            get
            {
                return this.weightOzFieldSpecified;
            }
            set
            {
                this.weightOzFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class PrintItemTypeDateCorrection
    {

        private System.DateTime valueField;

        [System.Xml.Serialization.XmlTextAttribute(DataType = "date")]
        public System.DateTime Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class PrintItemTypePostageCorrectionAmount
    {

        private decimal valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class PrintItemTypeStampAmount
    {

        private decimal valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class PrintItemTypeFromOtherXML
    {

        private string documentFileField;

        private string translationField;

        private PriorItemOriginType priorField;

        public string DocumentFile
        {
            get
            {
                return this.documentFileField;
            }
            set
            {
                this.documentFileField = value;
            }
        }

        public string Translation
        {
            get
            {
                return this.translationField;
            }
            set
            {
                this.translationField = value;
            }
        }

        public PriorItemOriginType Prior
        {
            get
            {
                return this.priorField;
            }
            set
            {
                this.priorField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class PrintItemTypeShippingProfile
    {

        private string displayNameField;

        private string identityField;

        private PriorItemOriginType priorField;

        public string DisplayName
        {
            get
            {
                return this.displayNameField;
            }
            set
            {
                this.displayNameField = value;
            }
        }

        public string Identity
        {
            get
            {
                return this.identityField;
            }
            set
            {
                this.identityField = value;
            }
        }

        public PriorItemOriginType Prior
        {
            get
            {
                return this.priorField;
            }
            set
            {
                this.priorField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class LayoutStyleType
    {

        private string indiciumGraphicField;

        private string recipientAddressFontNameField;

        private string recipientAddressFontSizeField;

        private string returnAddressFontNameField;

        private string returnAddressFontSizeField;

        private string returnAddressGraphicField;

        public string IndiciumGraphic
        {
            get
            {
                return this.indiciumGraphicField;
            }
            set
            {
                this.indiciumGraphicField = value;
            }
        }

        public string RecipientAddressFontName
        {
            get
            {
                return this.recipientAddressFontNameField;
            }
            set
            {
                this.recipientAddressFontNameField = value;
            }
        }

        public string RecipientAddressFontSize
        {
            get
            {
                return this.recipientAddressFontSizeField;
            }
            set
            {
                this.recipientAddressFontSizeField = value;
            }
        }

        public string ReturnAddressFontName
        {
            get
            {
                return this.returnAddressFontNameField;
            }
            set
            {
                this.returnAddressFontNameField = value;
            }
        }

        public string ReturnAddressFontSize
        {
            get
            {
                return this.returnAddressFontSizeField;
            }
            set
            {
                this.returnAddressFontSizeField = value;
            }
        }

        public string ReturnAddressGraphic
        {
            get
            {
                return this.returnAddressGraphicField;
            }
            set
            {
                this.returnAddressGraphicField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class PrintItemTypePackageDimensionSet
    {

        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class PrintItemTypePackageDimensions
    {

        private bool boxLikeField;

        private string heightField;

        private string lengthField;

        private string widthField;

        public PrintItemTypePackageDimensions()
        {
            this.boxLikeField = true;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool BoxLike
        {
            get
            {
                return this.boxLikeField;
            }
            set
            {
                this.boxLikeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class RecipientEmailOptionsType
    {

        private RecipientEmailOptionsTypeShipmentNotification shipmentNotificationField;

        public RecipientEmailOptionsTypeShipmentNotification ShipmentNotification
        {
            get
            {
                return this.shipmentNotificationField;
            }
            set
            {
                this.shipmentNotificationField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class RecipientEmailOptionsTypeShipmentNotification
    {

        private bool companyInSubjectField;

        private bool companyInSubjectFieldSpecified;

        private bool fromCompanyField;

        private bool fromCompanyFieldSpecified;

        private bool valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool companyInSubject
        {
            get
            {
                return this.companyInSubjectField;
            }
            set
            {
                this.companyInSubjectField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool companyInSubjectSpecified
        {
            get
            {
                return this.companyInSubjectFieldSpecified;
            }
            set
            {
                this.companyInSubjectFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool fromCompany
        {
            get
            {
                return this.fromCompanyField;
            }
            set
            {
                this.fromCompanyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fromCompanySpecified
        {
            get
            {
                return this.fromCompanyFieldSpecified;
            }
            set
            {
                this.fromCompanyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class SenderEmailOptionsType
    {

        private bool deliveryNotificationField;

        private bool shipmentNotificationField;

        public SenderEmailOptionsType()
        {
            this.deliveryNotificationField = true;
            this.shipmentNotificationField = true;
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool DeliveryNotification
        {
            get
            {
                return this.deliveryNotificationField;
            }
            set
            {
                this.deliveryNotificationField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool ShipmentNotification
        {
            get
            {
                return this.shipmentNotificationField;
            }
            set
            {
                this.shipmentNotificationField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class LayoutType
    {

        private LayoutTypeActual actualField;

        private LayoutTypeDesired desiredField;

        private object extensionDataField;

        private bool printReceiptField;

        private string serialNumberField;

        public LayoutType()
        {
            this.printReceiptField = true;
        }

        public LayoutTypeActual Actual
        {
            get
            {
                return this.actualField;
            }
            set
            {
                this.actualField = value;
            }
        }

        public LayoutTypeDesired Desired
        {
            get
            {
                return this.desiredField;
            }
            set
            {
                this.desiredField = value;
            }
        }

        public object ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool PrintReceipt
        {
            get
            {
                return this.printReceiptField;
            }
            set
            {
                this.printReceiptField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string SerialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class LayoutTypeActual
    {

        private string itemField;

        private ItemChoiceType itemElementNameField;

        private string startColField;

        private string startRowField;
        [System.Xml.Serialization.XmlElementAttribute("CustomMedia", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("MediaID", typeof(string), DataType = "positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("MediaName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PaperID", typeof(string), DataType = "positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("PaperName", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string StartCol
        {
            get
            {
                return this.startColField;
            }
            set
            {
                this.startColField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string StartRow
        {
            get
            {
                return this.startRowField;
            }
            set
            {
                this.startRowField = value;
            }
        }
    }
}
