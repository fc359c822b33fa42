#pragma warning disable 1591

namespace DbApi.BatchShippingServer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BatchV3Soap", Namespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3")]
    public class BatchV3 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetShipmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateShipmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllWebStoreTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebStoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateWebStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteWebStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddTestDataToUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddShipmentOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public BatchV3() {
            this.Url = "http://localhost/batch/batchv3.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetShipmentsCompletedEventHandler GetShipmentsCompleted;
        
        /// <remarks/>
        public event UpdateShipmentCompletedEventHandler UpdateShipmentCompleted;
        
        /// <remarks/>
        public event GetAllWebStoreTypesCompletedEventHandler GetAllWebStoreTypesCompleted;
        
        /// <remarks/>
        public event GetURLCompletedEventHandler GetURLCompleted;
        
        /// <remarks/>
        public event GetWebStoresCompletedEventHandler GetWebStoresCompleted;
        
        /// <remarks/>
        public event CreateWebStoreCompletedEventHandler CreateWebStoreCompleted;
        
        /// <remarks/>
        public event DeleteWebStoreCompletedEventHandler DeleteWebStoreCompleted;
        
        /// <remarks/>
        public event AddTestDataToUserCompletedEventHandler AddTestDataToUserCompleted;
        
        /// <remarks/>
        public event AddShipmentCompletedEventHandler AddShipmentCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/GetShipments", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Print", Namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1")]
        public Print GetShipments(ref string authenticator, string webStoreID, ShipmentType shipmentType, bool useModifiedDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> modifiedDateFrom, [System.Xml.Serialization.XmlIgnoreAttribute(), System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool modifiedDateFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> modifiedDateTo, [System.Xml.Serialization.XmlIgnoreAttribute(), System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool modifiedDateToSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> shipDateFrom, [System.Xml.Serialization.XmlIgnoreAttribute(), System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool shipDateFromSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> shipDateTo, [System.Xml.Serialization.XmlIgnoreAttribute(), System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool shipDateToSpecified, bool IDsOnly, string[] shipmentIDs, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] NamespaceMapping[] Mappings, [System.ComponentModel.DefaultValueAttribute("")] string XPATH, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] out System.Nullable<System.DateTime> computedModifiedDateTo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] out System.Nullable<System.DateTime> computedShipDateTo) {
            object[] results = this.Invoke("GetShipments", new object[] {
                        authenticator,
                        webStoreID,
                        shipmentType,
                        useModifiedDate,
                        modifiedDateFrom,
                        modifiedDateFromSpecified,
                        modifiedDateTo,
                        modifiedDateToSpecified,
                        shipDateFrom,
                        shipDateFromSpecified,
                        shipDateTo,
                        shipDateToSpecified,
                        IDsOnly,
                        shipmentIDs,
                        Mappings,
                        XPATH});
            authenticator = ((string)(results[1]));
            computedModifiedDateTo = ((System.Nullable<System.DateTime>)(results[2]));
            computedShipDateTo = ((System.Nullable<System.DateTime>)(results[3]));
            return ((Print)(results[0]));
        }
        
        /// <remarks/>
        public void GetShipmentsAsync(string authenticator, string webStoreID, ShipmentType shipmentType, bool useModifiedDate, System.Nullable<System.DateTime> modifiedDateFrom, bool modifiedDateFromSpecified, System.Nullable<System.DateTime> modifiedDateTo, bool modifiedDateToSpecified, System.Nullable<System.DateTime> shipDateFrom, bool shipDateFromSpecified, System.Nullable<System.DateTime> shipDateTo, bool shipDateToSpecified, bool IDsOnly, string[] shipmentIDs, NamespaceMapping[] Mappings, string XPATH) {
            this.GetShipmentsAsync(authenticator, webStoreID, shipmentType, useModifiedDate, modifiedDateFrom, modifiedDateFromSpecified, modifiedDateTo, modifiedDateToSpecified, shipDateFrom, shipDateFromSpecified, shipDateTo, shipDateToSpecified, IDsOnly, shipmentIDs, Mappings, XPATH, null);
        }
        
        /// <remarks/>
        public void GetShipmentsAsync(string authenticator, string webStoreID, ShipmentType shipmentType, bool useModifiedDate, System.Nullable<System.DateTime> modifiedDateFrom, bool modifiedDateFromSpecified, System.Nullable<System.DateTime> modifiedDateTo, bool modifiedDateToSpecified, System.Nullable<System.DateTime> shipDateFrom, bool shipDateFromSpecified, System.Nullable<System.DateTime> shipDateTo, bool shipDateToSpecified, bool IDsOnly, string[] shipmentIDs, NamespaceMapping[] Mappings, string XPATH, object userState) {
            if ((this.GetShipmentsOperationCompleted == null)) {
                this.GetShipmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetShipmentsOperationCompleted);
            }
            this.InvokeAsync("GetShipments", new object[] {
                        authenticator,
                        webStoreID,
                        shipmentType,
                        useModifiedDate,
                        modifiedDateFrom,
                        modifiedDateFromSpecified,
                        modifiedDateTo,
                        modifiedDateToSpecified,
                        shipDateFrom,
                        shipDateFromSpecified,
                        shipDateTo,
                        shipDateToSpecified,
                        IDsOnly,
                        shipmentIDs,
                        Mappings,
                        XPATH}, this.GetShipmentsOperationCompleted, userState);
        }
        
        private void OnGetShipmentsOperationCompleted(object arg) {
            if ((this.GetShipmentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetShipmentsCompleted(this, new GetShipmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/UpdateShipment", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        // The double and bool parameters carry no DefaultValueAttribute: Mono's XmlSerializer emits
        // invalid IL for a default-value check on a value-typed parameter, so they are always sent.
        public void UpdateShipment(ref string authenticator, string shipmentId, double postageCost, [System.ComponentModel.DefaultValueAttribute("")] string trackingNumber, bool markAsShipped, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> shipDate, [System.Xml.Serialization.XmlIgnoreAttribute(), System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] bool shipDateSpecified, bool markAsDeleted, bool unmarkAsDeleted, bool setService, [System.ComponentModel.DefaultValueAttribute("")] string mailclass) {
            object[] results = this.Invoke("UpdateShipment", new object[] {
                        authenticator,
                        shipmentId,
                        postageCost,
                        trackingNumber,
                        markAsShipped,
                        shipDate,
                        shipDateSpecified,
                        markAsDeleted,
                        unmarkAsDeleted,
                        setService,
                        mailclass});
            authenticator = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateShipmentAsync(string authenticator, string shipmentId, double postageCost, string trackingNumber, bool markAsShipped, System.Nullable<System.DateTime> shipDate, bool shipDateSpecified, bool markAsDeleted, bool unmarkAsDeleted, bool setService, string mailclass) {
            this.UpdateShipmentAsync(authenticator, shipmentId, postageCost, trackingNumber, markAsShipped, shipDate, shipDateSpecified, markAsDeleted, unmarkAsDeleted, setService, mailclass, null);
        }
        
        /// <remarks/>
        public void UpdateShipmentAsync(string authenticator, string shipmentId, double postageCost, string trackingNumber, bool markAsShipped, System.Nullable<System.DateTime> shipDate, bool shipDateSpecified, bool markAsDeleted, bool unmarkAsDeleted, bool setService, string mailclass, object userState) {
            if ((this.UpdateShipmentOperationCompleted == null)) {
                this.UpdateShipmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateShipmentOperationCompleted);
            }
            this.InvokeAsync("UpdateShipment", new object[] {
                        authenticator,
                        shipmentId,
                        postageCost,
                        trackingNumber,
                        markAsShipped,
                        shipDate,
                        shipDateSpecified,
                        markAsDeleted,
                        unmarkAsDeleted,
                        setService,
                        mailclass}, this.UpdateShipmentOperationCompleted, userState);
        }
        
        private void OnUpdateShipmentOperationCompleted(object arg) {
            if ((this.UpdateShipmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateShipmentCompleted(this, new UpdateShipmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/GetAllWebStoreTypes", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("webStoreTypes")]
        public WebStoreType[] GetAllWebStoreTypes(ref string authenticator) {
            object[] results = this.Invoke("GetAllWebStoreTypes", new object[] {
                        authenticator});
            authenticator = ((string)(results[1]));
            return ((WebStoreType[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllWebStoreTypesAsync(string authenticator) {
            this.GetAllWebStoreTypesAsync(authenticator, null);
        }
        
        /// <remarks/>
        public void GetAllWebStoreTypesAsync(string authenticator, object userState) {
            if ((this.GetAllWebStoreTypesOperationCompleted == null)) {
                this.GetAllWebStoreTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllWebStoreTypesOperationCompleted);
            }
            this.InvokeAsync("GetAllWebStoreTypes", new object[] {
                        authenticator}, this.GetAllWebStoreTypesOperationCompleted, userState);
        }
        
        private void OnGetAllWebStoreTypesOperationCompleted(object arg) {
            if ((this.GetAllWebStoreTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllWebStoreTypesCompleted(this, new GetAllWebStoreTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/GetURL", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("url")]
        public string GetURL(ref string authenticator, Operation operation, string webStoreId) {
            object[] results = this.Invoke("GetURL", new object[] {
                        authenticator,
                        operation,
                        webStoreId});
            authenticator = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetURLAsync(string authenticator, Operation operation, string webStoreId) {
            this.GetURLAsync(authenticator, operation, webStoreId, null);
        }
        
        /// <remarks/>
        public void GetURLAsync(string authenticator, Operation operation, string webStoreId, object userState) {
            if ((this.GetURLOperationCompleted == null)) {
                this.GetURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetURLOperationCompleted);
            }
            this.InvokeAsync("GetURL", new object[] {
                        authenticator,
                        operation,
                        webStoreId}, this.GetURLOperationCompleted, userState);
        }
        
        private void OnGetURLOperationCompleted(object arg) {
            if ((this.GetURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetURLCompleted(this, new GetURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/GetWebStores", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("response")]
        public MerchantInfo[] GetWebStores(ref string authenticator) {
            object[] results = this.Invoke("GetWebStores", new object[] {
                        authenticator});
            authenticator = ((string)(results[1]));
            return ((MerchantInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetWebStoresAsync(string authenticator) {
            this.GetWebStoresAsync(authenticator, null);
        }
        
        /// <remarks/>
        public void GetWebStoresAsync(string authenticator, object userState) {
            if ((this.GetWebStoresOperationCompleted == null)) {
                this.GetWebStoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebStoresOperationCompleted);
            }
            this.InvokeAsync("GetWebStores", new object[] {
                        authenticator}, this.GetWebStoresOperationCompleted, userState);
        }
        
        private void OnGetWebStoresOperationCompleted(object arg) {
            if ((this.GetWebStoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebStoresCompleted(this, new GetWebStoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/CreateWebStore", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("WebstoreId")]
        public string CreateWebStore(ref string authenticator, string merchantType, out string WebstoreName) {
            object[] results = this.Invoke("CreateWebStore", new object[] {
                        authenticator,
                        merchantType});
            authenticator = ((string)(results[1]));
            WebstoreName = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateWebStoreAsync(string authenticator, string merchantType) {
            this.CreateWebStoreAsync(authenticator, merchantType, null);
        }
        
        /// <remarks/>
        public void CreateWebStoreAsync(string authenticator, string merchantType, object userState) {
            if ((this.CreateWebStoreOperationCompleted == null)) {
                this.CreateWebStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateWebStoreOperationCompleted);
            }
            this.InvokeAsync("CreateWebStore", new object[] {
                        authenticator,
                        merchantType}, this.CreateWebStoreOperationCompleted, userState);
        }
        
        private void OnCreateWebStoreOperationCompleted(object arg) {
            if ((this.CreateWebStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateWebStoreCompleted(this, new CreateWebStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/DeleteWebStore", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteWebStore(ref string authenticator, string webStroeId) {
            object[] results = this.Invoke("DeleteWebStore", new object[] {
                        authenticator,
                        webStroeId});
            authenticator = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteWebStoreAsync(string authenticator, string webStroeId) {
            this.DeleteWebStoreAsync(authenticator, webStroeId, null);
        }
        
        /// <remarks/>
        public void DeleteWebStoreAsync(string authenticator, string webStroeId, object userState) {
            if ((this.DeleteWebStoreOperationCompleted == null)) {
                this.DeleteWebStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteWebStoreOperationCompleted);
            }
            this.InvokeAsync("DeleteWebStore", new object[] {
                        authenticator,
                        webStroeId}, this.DeleteWebStoreOperationCompleted, userState);
        }
        
        private void OnDeleteWebStoreOperationCompleted(object arg) {
            if ((this.DeleteWebStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteWebStoreCompleted(this, new DeleteWebStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/AddTestDataToUser", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddTestDataToUser(ref string authenticator) {
            object[] results = this.Invoke("AddTestDataToUser", new object[] {
                        authenticator});
            authenticator = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddTestDataToUserAsync(string authenticator) {
            this.AddTestDataToUserAsync(authenticator, null);
        }
        
        /// <remarks/>
        public void AddTestDataToUserAsync(string authenticator, object userState) {
            if ((this.AddTestDataToUserOperationCompleted == null)) {
                this.AddTestDataToUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddTestDataToUserOperationCompleted);
            }
            this.InvokeAsync("AddTestDataToUser", new object[] {
                        authenticator}, this.AddTestDataToUserOperationCompleted, userState);
        }
        
        private void OnAddTestDataToUserOperationCompleted(object arg) {
            if ((this.AddTestDataToUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddTestDataToUserCompleted(this, new AddTestDataToUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/AddShipment", RequestNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", ResponseNamespace="http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("shipmentId")]
        public string AddShipment(ref string authenticator, string webStoreId, ShipmentType shipmentType, string filename) {
            object[] results = this.Invoke("AddShipment", new object[] {
                        authenticator,
                        webStoreId,
                        shipmentType,
                        filename});
            authenticator = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddShipmentAsync(string authenticator, string webStoreId, ShipmentType shipmentType, string filename) {
            this.AddShipmentAsync(authenticator, webStoreId, shipmentType, filename, null);
        }
        
        /// <remarks/>
        public void AddShipmentAsync(string authenticator, string webStoreId, ShipmentType shipmentType, string filename, object userState) {
            if ((this.AddShipmentOperationCompleted == null)) {
                this.AddShipmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddShipmentOperationCompleted);
            }
            this.InvokeAsync("AddShipment", new object[] {
                        authenticator,
                        webStoreId,
                        shipmentType,
                        filename}, this.AddShipmentOperationCompleted, userState);
        }
        
        private void OnAddShipmentOperationCompleted(object arg) {
            if ((this.AddShipmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddShipmentCompleted(this, new AddShipmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
