// Batch server stand-in: the account, store types, stores and orders it keeps in memory, loaded from
// the XML data file given at its start (see tests/data/webstore/stores.xml for the form).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace BatchServer
{
    /// <summary>A V1 (SOAP) store, or with V2 set a V2 (REST) store.</summary>
    public class Store
    {
        public bool V2;
        public string Id;
        public string Name;
        /// <summary>V1: the merchant type (ebay, amazon, volusion, ...).</summary>
        public string Type;
        /// <summary>V1 Enabled, V2 active.</summary>
        public bool Enabled;
        public string Status = "ok";
        public string StatusMessage = "";
        public List<string> SupportedElements = new List<string>();
        public long MarketplaceId;
        public DateTime Created, Modified, LastRefresh;
        /// <summary>V2: the V1 store it was connected in place of (legacyId on the connect page).</summary>
        public string LegacyId;
        /// <summary>V2: a sync runs until this time.</summary>
        public DateTime SyncUntil;
        public List<Order> Orders = new List<Order>();
    }

    public class Order
    {
        public string Identity;
        public string OrderId;
        /// <summary>The order as a Print Item (BatchProcessingV1 namespace), served as it is.</summary>
        public XmlElement Item;
        public DateTime Modified;
        public DateTime? ShipDate;
        /// <summary>V1: shipped orders are History, the others Pending.</summary>
        public bool Shipped, Deleted;
        /// <summary>V2 order status: 2 awaiting shipment, 3 shipped, 4 cancelled, 5 on hold, 7 pending fulfillment.</summary>
        public int Status = 2;
        /// <summary>V2: an order the marketplace has not handed over yet; a store sync brings it in at this time.</summary>
        public DateTime? VisibleAt;
        public bool AwaitsSync;
        public string TrackingNumber = "", MailClass = "";
        public double PostageCost;
        public int Carrier;

        public bool Visible(DateTime now)
        {
            return !AwaitsSync && (VisibleAt == null || VisibleAt <= now);
        }
    }

    public class StoreType
    {
        public string Id, Name, IdV1, CreateUrl, EditUrl;
    }

    public class ServerData
    {
        public const string NsPrint = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1";

        /// <summary>The batch shipping authenticator the account's client sends (SOAP, and inside the REST header).</summary>
        public string Authenticator;
        /// <summary>The transfer authenticator the store web pages accept.</summary>
        public string TransferAuthenticator;
        public int PageSize = 100;
        public double SyncSeconds;
        public List<StoreType> Types = new List<StoreType>();
        public List<StoreType> TypesV2 = new List<StoreType>();
        public List<Store> Stores = new List<Store>();
        public HashSet<string> Tokens = new HashSet<string>();
        public HashSet<string> DeletedStores = new HashSet<string>();
        /// <summary>The address of the store web pages (SitePages).</summary>
        public string SiteUrl;

        /// <summary>Reads the data file; "{site}" in a store type's URLs becomes the server's page address.</summary>
        public static ServerData Load(string path, string siteUrl)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            XmlElement root = doc.DocumentElement;
            var data = new ServerData
            {
                Authenticator = root.GetAttribute("authenticator"),
                TransferAuthenticator = root.GetAttribute("transferAuthenticator"),
                PageSize = Int(root, "pageSize", 100),
                SyncSeconds = root.HasAttribute("syncSeconds") ? double.Parse(root.GetAttribute("syncSeconds"), CultureInfo.InvariantCulture) : 0,
                SiteUrl = siteUrl,
            };
            foreach (XmlElement e in root.ChildNodes.OfType<XmlElement>())
            {
                switch (e.LocalName)
                {
                    case "StoreType":
                    case "StoreTypeV2":
                        var type = new StoreType
                        {
                            Id = e.GetAttribute("id"), Name = e.GetAttribute("name"), IdV1 = e.GetAttribute("idV1"),
                            CreateUrl = e.GetAttribute("createUrl").Replace("{site}", siteUrl),
                            EditUrl = e.GetAttribute("editUrl").Replace("{site}", siteUrl),
                        };
                        (e.LocalName == "StoreType" ? data.Types : data.TypesV2).Add(type);
                        break;
                    case "Store":
                    case "StoreV2":
                        data.Stores.Add(LoadStore(e, e.LocalName == "StoreV2"));
                        break;
                    default:
                        throw new FormatException("unknown element in " + path + ": " + e.LocalName);
                }
            }
            return data;
        }

        static Store LoadStore(XmlElement e, bool v2)
        {
            DateTime loaded = DateTime.UtcNow, created = Date(e, "created") ?? loaded;
            var store = new Store
            {
                V2 = v2,
                Id = e.GetAttribute("id"),
                Name = e.GetAttribute("name"),
                Type = e.GetAttribute("type"),
                Enabled = e.GetAttribute(v2 ? "active" : "enabled") != "false",
                Status = e.HasAttribute("status") ? e.GetAttribute("status") : "ok",
                StatusMessage = e.GetAttribute("statusMessage"),
                MarketplaceId = Int(e, "marketplaceId", 0),
                Created = created,
                Modified = Date(e, "modified") ?? created,
            };
            if (e.HasAttribute("supportedElements"))
                store.SupportedElements.AddRange(e.GetAttribute("supportedElements").Split(','));
            foreach (XmlElement o in e.GetElementsByTagName("Order"))
            {
                var item = (XmlElement)o.GetElementsByTagName("Item", NsPrint)[0];
                var order = new Order
                {
                    Item = item,
                    Identity = Child(item, "Identity"),
                    OrderId = Child(item, "OrderID"),
                    Shipped = o.GetAttribute("shipped") == "true",
                    Deleted = o.GetAttribute("deleted") == "true",
                    Status = Int(o, "status", o.GetAttribute("shipped") == "true" ? 3 : 2),
                    AwaitsSync = o.GetAttribute("arrivesOnSync") == "true",
                    ShipDate = Date(o, "shipDate"),
                };
                // without a modified time, the order reached the server when the server loaded it
                order.Modified = Date(o, "modified") ?? loaded;
                store.Orders.Add(order);
            }
            return store;
        }

        public Store FindStore(string id, bool v2)
        {
            return Stores.FirstOrDefault(s => s.V2 == v2 && s.Id == id);
        }

        public static string Child(XmlElement item, string name)
        {
            XmlNode node = item[name, NsPrint];
            return node == null ? "" : node.InnerText.Trim();
        }

        static int Int(XmlElement e, string name, int defaultValue)
        {
            return e.HasAttribute(name) ? int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : defaultValue;
        }

        static DateTime? Date(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? ParseDate(e.GetAttribute(name)) : null;
        }

        /// <summary>An ISO date; without an offset it is taken as UTC.</summary>
        public static DateTime? ParseDate(string text)
        {
            DateTime value;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out value))
                return value;
            return null;
        }
    }
}
