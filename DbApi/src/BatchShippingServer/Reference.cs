using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace DbApi.BatchShippingServer
{
    [GeneratedCode("System.Xml", "4.8.4084.0"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(AnonymousType=true, Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public class LayoutTypeDesired
    {
        private string itemField;

        private ItemChoiceType1 itemElementNameField;

        private string startColField;

        private string startRowField;

        private LayoutStyleType styleField;

        [XmlElement("MediaName", typeof(string)), XmlElement("CustomMedia", typeof(string)), XmlElement("MediaID", typeof(string), DataType="positiveInteger"), XmlElement("PaperName", typeof(string)), XmlElement("PaperID", typeof(string), DataType="positiveInteger"), XmlChoiceIdentifier("ItemElementName")]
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

        [XmlIgnore]
        public ItemChoiceType1 ItemElementName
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

        [XmlElement(DataType="positiveInteger")]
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

        [XmlElement(DataType="positiveInteger")]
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

        public LayoutStyleType Style
        {
            get
            {
                return this.styleField;
            }
            set
            {
                this.styleField = value;
            }
        }
    }

    [Serializable, XmlType(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1"), GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code"), DebuggerStepThrough]
    public class UIType
    {
        private bool showAMSField;

        private bool showAMSFieldSpecified;

        private bool showLoginField;

        private bool showLoginFieldSpecified;

        private bool showProgressField;

        private bool showProgressFieldSpecified;

        private bool showWarningsField;

        private bool showWarningsFieldSpecified;

        public bool ShowAMS
        {
            get
            {
                return this.showAMSField;
            }
            set
            {
                this.showAMSField = value;
            }
        }

        [XmlIgnore]
        public bool ShowAMSSpecified
        {
            get
            {
                return this.showAMSFieldSpecified;
            }
            set
            {
                this.showAMSFieldSpecified = value;
            }
        }

        public bool ShowLogin
        {
            get
            {
                return this.showLoginField;
            }
            set
            {
                this.showLoginField = value;
            }
        }

        [XmlIgnore]
        public bool ShowLoginSpecified
        {
            get
            {
                return this.showLoginFieldSpecified;
            }
            set
            {
                this.showLoginFieldSpecified = value;
            }
        }

        public bool ShowProgress
        {
            get
            {
                return this.showProgressField;
            }
            set
            {
                this.showProgressField = value;
            }
        }

        [XmlIgnore]
        public bool ShowProgressSpecified
        {
            get
            {
                return this.showProgressFieldSpecified;
            }
            set
            {
                this.showProgressFieldSpecified = value;
            }
        }

        public bool ShowWarnings
        {
            get
            {
                return this.showWarningsField;
            }
            set
            {
                this.showWarningsField = value;
            }
        }

        [XmlIgnore]
        public bool ShowWarningsSpecified
        {
            get
            {
                return this.showWarningsFieldSpecified;
            }
            set
            {
                this.showWarningsFieldSpecified = value;
            }
        }
    }

    [Serializable, XmlType(Namespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3"), GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code"), DebuggerStepThrough]
    public class MerchantInfo
    {
        private string webstoreIdField;

        private bool enabledField;

        private string webstoreNameField;

        private string merchantTypeField;

        private string setupUrlField;

        private string editUrlField;

        private string deleteUrlField;

        private DateTime lastDownloadedAtField;

        private string lastDownloadedOrderNumberField;

        private string statusField;

        private string statusMessageField;

        private string[] supportedElementsField;

        public string WebstoreId
        {
            get
            {
                return this.webstoreIdField;
            }
            set
            {
                this.webstoreIdField = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabledField;
            }
            set
            {
                this.enabledField = value;
            }
        }

        public string WebstoreName
        {
            get
            {
                return this.webstoreNameField;
            }
            set
            {
                this.webstoreNameField = value;
            }
        }

        public string MerchantType
        {
            get
            {
                return this.merchantTypeField;
            }
            set
            {
                this.merchantTypeField = value;
            }
        }

        public string SetupUrl
        {
            get
            {
                return this.setupUrlField;
            }
            set
            {
                this.setupUrlField = value;
            }
        }

        public string EditUrl
        {
            get
            {
                return this.editUrlField;
            }
            set
            {
                this.editUrlField = value;
            }
        }

        public string DeleteUrl
        {
            get
            {
                return this.deleteUrlField;
            }
            set
            {
                this.deleteUrlField = value;
            }
        }

        public DateTime LastDownloadedAt
        {
            get
            {
                return this.lastDownloadedAtField;
            }
            set
            {
                this.lastDownloadedAtField = value;
            }
        }

        public string LastDownloadedOrderNumber
        {
            get
            {
                return this.lastDownloadedOrderNumberField;
            }
            set
            {
                this.lastDownloadedOrderNumberField = value;
            }
        }

        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public string StatusMessage
        {
            get
            {
                return this.statusMessageField;
            }
            set
            {
                this.statusMessageField = value;
            }
        }

        public string[] SupportedElements
        {
            get
            {
                return this.supportedElementsField;
            }
            set
            {
                this.supportedElementsField = value;
            }
        }
    }

    [Serializable, XmlType(Namespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3"), GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code"), DebuggerStepThrough]
    public class WebStoreType
    {
        private string webStoreTypeIdField;

        private string webStoreTypeNameField;

        public string WebStoreTypeId
        {
            get
            {
                return this.webStoreTypeIdField;
            }
            set
            {
                this.webStoreTypeIdField = value;
            }
        }

        public string WebStoreTypeName
        {
            get
            {
                return this.webStoreTypeNameField;
            }
            set
            {
                this.webStoreTypeNameField = value;
            }
        }
    }

    [Serializable, XmlType(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1"), GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code"), DebuggerStepThrough]
    public class ActualPrinterType
    {
        private string nameField;

        private string binField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string Bin
        {
            get
            {
                return this.binField;
            }
            set
            {
                this.binField = value;
            }
        }
    }

    [Serializable, XmlType(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1"), GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code"), DebuggerStepThrough]
    public class PrintConfigurationType
    {
        private ActualPrinterType desiredPrinterField;

        private object extensionDataField;

        private DateTime mailingCutoffTimeField;

        private bool mailingCutoffTimeFieldSpecified;

        private ActualPrinterType printerUsedField;

        private RecipientEmailOptionsType recipientEmailOptionsField;

        private PrintConfigurationTypeResultFile resultFileField;

        private bool rolloverField;

        private bool sampleField;

        private SenderEmailOptionsType senderEmailOptionsField;

        private UIType uiField;

        public PrintConfigurationType()
        {
            this.rolloverField = true;
            this.sampleField = true;
        }

        public ActualPrinterType DesiredPrinter
        {
            get
            {
                return this.desiredPrinterField;
            }
            set
            {
                this.desiredPrinterField = value;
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

        [XmlElement(DataType="time")]
        public DateTime MailingCutoffTime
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

        [XmlIgnore]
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

        public ActualPrinterType PrinterUsed
        {
            get
            {
                return this.printerUsedField;
            }
            set
            {
                this.printerUsedField = value;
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

        public PrintConfigurationTypeResultFile ResultFile
        {
            get
            {
                return this.resultFileField;
            }
            set
            {
                this.resultFileField = value;
            }
        }

        [DefaultValue(true)]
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

        [DefaultValue(true)]
        public bool Sample
        {
            get
            {
                return this.sampleField;
            }
            set
            {
                this.sampleField = value;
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

        public UIType UI
        {
            get
            {
                return this.uiField;
            }
            set
            {
                this.uiField = value;
            }
        }
    }

    [Serializable, XmlType(AnonymousType=true, Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1"), GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code"), DebuggerStepThrough]
    public class PrintConfigurationTypeResultFile
    {
        private bool omitDesiredMailingDateField;

        private bool omitUnspecifiedInputField;

        private string valueField;

        public PrintConfigurationTypeResultFile()
        {
            this.omitDesiredMailingDateField = false;
            this.omitUnspecifiedInputField = false;
        }

        [DefaultValue(false), XmlAttribute]
        public bool omitDesiredMailingDate
        {
            get
            {
                return this.omitDesiredMailingDateField;
            }
            set
            {
                this.omitDesiredMailingDateField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool omitUnspecifiedInput
        {
            get
            {
                return this.omitUnspecifiedInputField;
            }
            set
            {
                this.omitUnspecifiedInputField = value;
            }
        }

        [XmlText]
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

    [Serializable, XmlType(AnonymousType=true, Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1"), GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code"), DebuggerStepThrough]
    public class Print
    {
        private PrintConfigurationType configurationField;

        private LayoutType layoutField;

        private object[] addressSchemaField;

        private PrintItemType[] itemField;

        private string usernameField;

        public PrintConfigurationType Configuration
        {
            get
            {
                return this.configurationField;
            }
            set
            {
                this.configurationField = value;
            }
        }

        public LayoutType Layout
        {
            get
            {
                return this.layoutField;
            }
            set
            {
                this.layoutField = value;
            }
        }

        [XmlElement("AddressSchema")]
        public object[] AddressSchema
        {
            get
            {
                return this.addressSchemaField;
            }
            set
            {
                this.addressSchemaField = value;
            }
        }

        [XmlElement("Item")]
        public PrintItemType[] Item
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

        [XmlAttribute]
        public string username
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetShipmentsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public Print Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (Print) this.results[0];
            }
        }

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[1];
            }
        }

        public DateTime? computedModifiedDateTo
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (DateTime?) this.results[2];
            }
        }

        public DateTime? computedShipDateTo
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (DateTime?) this.results[3];
            }
        }

        internal GetShipmentsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0"), DebuggerStepThrough, DesignerCategory("code")]
    public class UpdateShipmentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }

        internal UpdateShipmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    [DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public class GetAllWebStoreTypesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public WebStoreType[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (WebStoreType[]) this.results[0];
            }
        }

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[1];
            }
        }

        internal GetAllWebStoreTypesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetURLCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[1];
            }
        }

        internal GetURLCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetWebStoresCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public MerchantInfo[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (MerchantInfo[]) this.results[0];
            }
        }

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[1];
            }
        }

        internal GetWebStoresCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    [DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public class CreateWebStoreCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[1];
            }
        }

        public string WebstoreName
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[2];
            }
        }

        internal CreateWebStoreCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0"), DebuggerStepThrough, DesignerCategory("code")]
    public class DeleteWebStoreCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }

        internal DeleteWebStoreCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0"), DebuggerStepThrough, DesignerCategory("code")]
    public class AddTestDataToUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }

        internal AddTestDataToUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0"), DebuggerStepThrough, DesignerCategory("code")]
    public class AddShipmentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }

        public string authenticator
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[1];
            }
        }

        internal AddShipmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }
}
