// Batch server stand-in, SOAP BatchV3 (document/literal, wrapped): the operations that DbApi's BatchV3
// proxy and WebStoreApi's hand-built GetShipments envelope call. Faults carry
// <sdcerror code="..."> in the fault namespace, with the code in hex digits, as DbApi reads them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace BatchServer
{
    internal class SoapApi
    {
        const string NsSoap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string NsBatch = "http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3";
        const string NsFault = "http://stamps.com/xml/namespace/2008/01/fault";
        const string NsXsi = "http://www.w3.org/2001/XMLSchema-instance";

        // Error codes of the batch server (the codes 004's error texts know)
        const string InvalidAuthenticator = "00500101";
        const string InvalidStoreType = "00500104";
        const string WebStoreNotExist = "00500201";
        const string InvalidArgument = "004B0102";

        private readonly ServerData data;
        private XmlElement call;
        private XmlDocument response;
        private XmlElement result;

        public SoapApi(ServerData data)
        {
            this.data = data;
        }

        public Reply Handle(string body)
        {
            var request = new XmlDocument();
            request.LoadXml(body);
            var ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", NsSoap);
            call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            string op = call.LocalName;

            response = new XmlDocument();
            XmlElement envelope = response.CreateElement("soap", "Envelope", NsSoap);
            envelope.SetAttribute("xmlns:xsi", NsXsi);
            response.AppendChild(envelope);
            XmlElement soapBody = (XmlElement)envelope.AppendChild(response.CreateElement("soap", "Body", NsSoap));
            result = (XmlElement)soapBody.AppendChild(response.CreateElement(op + "Response", NsBatch));

            if (Param("authenticator") != data.Authenticator || string.IsNullOrEmpty(data.Authenticator))
                return Fault(InvalidAuthenticator, "Invalid authenticator");

            string summary;
            try
            {
                switch (op)
                {
                    case "GetShipments": summary = GetShipments(); break;
                    case "UpdateShipment": summary = UpdateShipment(); break;
                    case "GetAllWebStoreTypes": summary = GetAllWebStoreTypes(); break;
                    case "GetURL": summary = GetUrl(); break;
                    case "GetWebStores": summary = GetWebStores(); break;
                    case "CreateWebStore": summary = CreateWebStore(); break;
                    case "DeleteWebStore": summary = DeleteWebStore(); break;
                    default: throw new SoapFault(InvalidArgument, "Unknown operation " + op);
                }
            }
            catch (SoapFault fault)
            {
                return Fault(fault.Code, fault.Message);
            }
            return new Reply(200, "text/xml; charset=utf-8", response.OuterXml, op + ": " + summary);
        }

        private string GetShipments()
        {
            Store store = V1Store(Param("webStoreID"));
            string type = Param("shipmentType");
            if (type != "Pending" && type != "History")
                throw new SoapFault(InvalidArgument, "Shipment type " + type + " is not supported");
            bool useModifiedDate = Bool("useModifiedDate");
            DateTime? from = DateParam(useModifiedDate ? "modifiedDateFrom" : "shipDateFrom");
            DateTime? to = DateParam(useModifiedDate ? "modifiedDateTo" : "shipDateTo");
            XmlElement idList = Child(call, "shipmentIDs");
            var ids = idList == null ? null : idList.ChildNodes.OfType<XmlElement>().Select(e => e.InnerText).ToList();
            bool idsOnly = Bool("IDsOnly");

            // the filter: an XPath on each item, with the prefixes the caller maps
            string xpath = Param("XPATH");
            var mappings = new Dictionary<string, string>();
            XmlElement mappingList = Child(call, "Mappings");
            if (mappingList != null)
                foreach (XmlElement m in mappingList.ChildNodes.OfType<XmlElement>())
                    mappings[Child(m, "Prefix").InnerText] = Child(m, "Namespace").InnerText;

            XmlElement print = response.CreateElement("Print", ServerData.NsPrint);
            result.AppendChild(print);
            DateTime now = DateTime.UtcNow;
            var ofType = store.Orders.Where(o => !o.Deleted && o.Shipped == (type == "History")).ToList();
            var orders = ids == null ? ofType : ids.Select(id => ofType.FirstOrDefault(o => o.Identity == id)).Where(o => o != null).ToList();
            int count = 0;
            foreach (Order order in orders)
            {
                DateTime? date = useModifiedDate ? order.Modified : order.ShipDate;
                if ((from.HasValue || to.HasValue) && date == null) continue;
                if (from.HasValue && date < from.Value) continue;
                if (to.HasValue && date > to.Value) continue;
                if (!string.IsNullOrEmpty(xpath) && !Matches(order.Item, xpath, mappings)) continue;

                XmlElement item = (XmlElement)response.ImportNode(order.Item, !idsOnly);
                if (idsOnly)
                {
                    item.AppendChild(PrintChild("Identity", order.Identity));
                    item.AppendChild(PrintChild("OrderDate", ServerData.Child(order.Item, "OrderDate")));
                }
                print.AppendChild(item);
                count++;
            }
            Add("authenticator", data.Authenticator);
            AddDate("computedModifiedDateTo", useModifiedDate ? to ?? now : (DateTime?)null);
            AddDate("computedShipDateTo", useModifiedDate ? (DateTime?)null : to ?? now);
            return count + " " + type + (idsOnly ? " ids" : " shipments") + " of store " + store.Id;
        }

        private static bool Matches(XmlElement item, string xpath, Dictionary<string, string> mappings)
        {
            var doc = new XmlDocument();
            XmlElement print = doc.CreateElement("Print", ServerData.NsPrint);
            doc.AppendChild(print);
            XmlNode copy = print.AppendChild(doc.ImportNode(item, true));
            var ns = new XmlNamespaceManager(doc.NameTable);
            foreach (var m in mappings)
                ns.AddNamespace(m.Key, m.Value);
            try
            {
                return copy.SelectNodes(xpath, ns).Count > 0;
            }
            catch (XPathException e)
            {
                throw new SoapFault(InvalidArgument, "Invalid XPATH: " + e.Message);
            }
        }

        private string UpdateShipment()
        {
            string id = Param("shipmentId");
            Order order = data.Stores.Where(s => !s.V2).SelectMany(s => s.Orders).FirstOrDefault(o => o.Identity == id);
            if (order == null)
                throw new SoapFault(InvalidArgument, "Shipment " + id + " does not exist");
            order.Shipped = Bool("markAsShipped");
            if (Bool("markAsDeleted")) order.Deleted = true;
            if (Bool("unmarkAsDeleted")) order.Deleted = false;
            if (Param("trackingNumber") != "") order.TrackingNumber = Param("trackingNumber");
            if (Param("postageCost") != "") order.PostageCost = double.Parse(Param("postageCost"), CultureInfo.InvariantCulture);
            if (Bool("setService")) order.MailClass = Param("mailclass");
            order.ShipDate = DateParam("shipDate") ?? (order.Shipped ? DateTime.UtcNow : (DateTime?)null);
            order.Modified = DateTime.UtcNow;
            Add("authenticator", data.Authenticator);
            return "shipment " + id + (order.Shipped ? " shipped" : " not shipped") + (order.Deleted ? ", deleted" : "")
                + (order.TrackingNumber != "" ? ", tracking " + order.TrackingNumber : "")
                + (order.PostageCost != 0 ? ", postage " + order.PostageCost.ToString(CultureInfo.InvariantCulture) : "");
        }

        private string GetAllWebStoreTypes()
        {
            XmlElement list = Add("webStoreTypes", null);
            foreach (StoreType type in data.Types)
            {
                XmlElement e = (XmlElement)list.AppendChild(response.CreateElement("WebStoreType", NsBatch));
                Add(e, "WebStoreTypeId", type.Id);
                Add(e, "WebStoreTypeName", type.Name);
            }
            Add("authenticator", data.Authenticator);
            return data.Types.Count + " types";
        }

        private string GetUrl()
        {
            Store store = V1Store(Param("webStoreId"));
            string url = SiteUrl(store, Param("operation"));
            Add("url", url);
            Add("authenticator", data.Authenticator);
            return url;
        }

        private string SiteUrl(Store store, string operation)
        {
            return data.SiteUrl + (operation == "Edit" ? "edit/" : "setup/") + store.Id;
        }

        private string GetWebStores()
        {
            XmlElement list = Add("response", null);
            var stores = data.Stores.Where(s => !s.V2).ToList();
            foreach (Store store in stores)
            {
                XmlElement e = (XmlElement)list.AppendChild(response.CreateElement("MerchantInfo", NsBatch));
                Add(e, "WebstoreId", store.Id);
                Add(e, "Enabled", store.Enabled ? "true" : "false");
                Add(e, "WebstoreName", store.Name);
                Add(e, "MerchantType", store.Type);
                Add(e, "SetupUrl", SiteUrl(store, "Setup"));
                Add(e, "EditUrl", SiteUrl(store, "Edit"));
                Add(e, "DeleteUrl", "");
                Add(e, "LastDownloadedAt", XmlConvert.ToString(store.LastRefresh, XmlDateTimeSerializationMode.Utc));
                Add(e, "LastDownloadedOrderNumber", "");
                Add(e, "Status", store.Status);
                Add(e, "StatusMessage", store.StatusMessage);
                XmlElement supported = Add(e, "SupportedElements", null);
                foreach (string name in store.SupportedElements)
                    Add(supported, "string", name);
            }
            Add("authenticator", data.Authenticator);
            return stores.Count + " stores";
        }

        private string CreateWebStore()
        {
            string typeId = Param("merchantType");
            StoreType type = data.Types.FirstOrDefault(t => t.Id == typeId);
            if (type == null)
                throw new SoapFault(InvalidStoreType, "Web store type " + typeId + " is not available");
            int next = 1 + data.Stores.Where(s => !s.V2).Select(s => { int n; return int.TryParse(s.Id.Substring(s.Id.IndexOf('-') + 1), out n) ? n : 0; }).DefaultIfEmpty(0).Max();
            var store = new Store
            {
                Id = "WS-" + next, Name = type.Name + " store " + next, Type = type.Id,
                Enabled = false, Status = "setup", Created = DateTime.UtcNow, Modified = DateTime.UtcNow,
                SupportedElements = { "OrderDate", "OrderID" },
            };
            data.Stores.Add(store);
            Add("WebstoreId", store.Id);
            Add("authenticator", data.Authenticator);
            Add("WebstoreName", store.Name);
            return "created " + store.Id + " (" + store.Name + "), to be set up";
        }

        private string DeleteWebStore()
        {
            // deleting a store that is already deleted changes nothing
            string id = Param("webStroeId");
            Add("authenticator", data.Authenticator);
            if (data.DeletedStores.Contains(id))
                return id + " was deleted already";
            Store store = V1Store(id);
            data.Stores.Remove(store);
            data.DeletedStores.Add(id);
            return "deleted " + store.Id;
        }

        private Store V1Store(string id)
        {
            Store store = data.FindStore(id, false);
            if (store == null)
                throw new SoapFault(WebStoreNotExist, "Web store " + id + " does not exist");
            return store;
        }

        private Reply Fault(string code, string message)
        {
            var doc = new XmlDocument();
            XmlElement envelope = (XmlElement)doc.AppendChild(doc.CreateElement("soap", "Envelope", NsSoap));
            XmlElement fault = (XmlElement)envelope.AppendChild(doc.CreateElement("soap", "Body", NsSoap))
                .AppendChild(doc.CreateElement("soap", "Fault", NsSoap));
            fault.AppendChild(doc.CreateElement("faultcode")).InnerText = "soap:Server";
            fault.AppendChild(doc.CreateElement("faultstring")).InnerText = message;
            XmlElement error = (XmlElement)fault.AppendChild(doc.CreateElement("detail")).AppendChild(doc.CreateElement("sdcerror", NsFault));
            error.SetAttribute("code", code);
            error.InnerText = message;
            return new Reply(500, "text/xml; charset=utf-8", doc.OuterXml, call.LocalName + ": fault " + code + " " + message);
        }

        private string Param(string name)
        {
            XmlElement e = Child(call, name);
            return e == null ? "" : e.InnerText;
        }

        private bool Bool(string name)
        {
            return Param(name) == "true";
        }

        private DateTime? DateParam(string name)
        {
            XmlElement e = Child(call, name);
            if (e == null || e.GetAttribute("nil", NsXsi) == "true" || e.InnerText == "")
                return null;
            return ServerData.ParseDate(e.InnerText);
        }

        private static XmlElement Child(XmlElement parent, string name)
        {
            return parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == name);
        }

        private XmlElement PrintChild(string name, string value)
        {
            XmlElement e = response.CreateElement(name, ServerData.NsPrint);
            e.InnerText = value;
            return e;
        }

        private XmlElement Add(string name, string value)
        {
            return Add(result, name, value);
        }

        private XmlElement Add(XmlElement parent, string name, string value)
        {
            XmlElement e = (XmlElement)parent.AppendChild(response.CreateElement(name, NsBatch));
            if (value != null)
                e.InnerText = value;
            return e;
        }

        private void AddDate(string name, DateTime? value)
        {
            XmlElement e = Add(name, value.HasValue ? XmlConvert.ToString(value.Value, XmlDateTimeSerializationMode.Utc) : null);
            if (!value.HasValue)
                e.SetAttribute("nil", NsXsi, "true");
        }

        private class SoapFault : Exception
        {
            public readonly string Code;

            public SoapFault(string code, string message) : base(message)
            {
                Code = code;
            }
        }
    }
}
