namespace DbApi.BatchShippingServer {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public enum CleanseItemTypeCleanseResult {
        
        cleansed,
        
        [System.Xml.Serialization.XmlEnumAttribute("not found")]
        notfound,
        
        ambiguous,
        
        [System.Xml.Serialization.XmlEnumAttribute("invalid contents")]
        invalidcontents,
        
        canceled,
        
        failed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1", IncludeInSchema=false)]
    public enum ItemChoiceType2 {
        
        DeliveryConfirmation,
        
        SignatureConfirmation,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public enum PrintItemTypePrintResult {
        
        printed,
        
        reprinted,
        
        [System.Xml.Serialization.XmlEnumAttribute("printed sample")]
        printedsample,
        
        [System.Xml.Serialization.XmlEnumAttribute("failed to print")]
        failedtoprint,
        
        canceled,
        
        [System.Xml.Serialization.XmlEnumAttribute("service not supported")]
        servicenotsupported,
        
        [System.Xml.Serialization.XmlEnumAttribute("issued but not printed")]
        issuedbutnotprinted,
        
        [System.Xml.Serialization.XmlEnumAttribute("cost code not valid")]
        costcodenotvalid,
        
        [System.Xml.Serialization.XmlEnumAttribute("printed but not updated")]
        printedbutnotupdated,
        
        [System.Xml.Serialization.XmlEnumAttribute("recipient not cleansed")]
        recipientnotcleansed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
    public enum PrintItemTypeRefundType {
        
        [System.Xml.Serialization.XmlEnumAttribute("mail-in")]
        mailin,
        
        electronic,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1", IncludeInSchema=false)]
    public enum Item2ChoiceType {
        
        PostalCode,
        
        ZIP,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        CustomMedia,
        
        MediaID,
        
        MediaName,
        
        PaperID,
        
        PaperName,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        
        CustomMedia,
        
        MediaID,
        
        MediaName,
        
        PaperID,
        
        PaperName,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1", IncludeInSchema=false)]
    public enum Item3ChoiceType {
        
        Province,
        
        State,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3")]
    public enum ShipmentType {
        
        Unknown,
        
        Pending,
        
        History,
        
        Favorites,
        
        Search,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3")]
    public enum Operation {
        
        Setup,
        
        Edit,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void AddShipmentCompletedEventHandler(object sender, AddShipmentCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void UpdateShipmentCompletedEventHandler(object sender, UpdateShipmentCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetShipmentsCompletedEventHandler(object sender, GetShipmentsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetWebStoresCompletedEventHandler(object sender, GetWebStoresCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void CreateWebStoreCompletedEventHandler(object sender, CreateWebStoreCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void DeleteWebStoreCompletedEventHandler(object sender, DeleteWebStoreCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetAllWebStoreTypesCompletedEventHandler(object sender, GetAllWebStoreTypesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetURLCompletedEventHandler(object sender, GetURLCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void AddTestDataToUserCompletedEventHandler(object sender, AddTestDataToUserCompletedEventArgs e);
}
