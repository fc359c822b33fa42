// Batch server stand-in, REST V2 (JSON): the endpoints DbApi's ShipStationAPIProxy calls. Every call
// carries "Authorization: Basic b64(b64(batchAuthenticator):b64(token))"; Auth hands out the token
// (asked for with an empty one), the other calls need a token it handed out.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BatchServer
{
    internal class RestApi
    {
        private readonly ServerData data;

        public RestApi(ServerData data)
        {
            this.data = data;
        }

        public Reply Handle(string method, string path, NameValueCollection query, string authorization, string body)
        {
            string[] parts = path.Split('/').Select(Uri.UnescapeDataString).ToArray();
            string route = method + " " + parts[0].ToLowerInvariant() + (parts.Length > 1 && parts[0].ToLowerInvariant() == "stores" ? "/" + parts[1].ToLowerInvariant() : "");
            string batchAuth, token;
            if (!ReadAuthorization(authorization, out batchAuth, out token) || batchAuth != data.Authenticator || string.IsNullOrEmpty(batchAuth))
                return Error(401, "The batch authenticator is not valid");
            if (route == "GET auth")
            {
                token = "token-" + (data.Tokens.Count + 1);
                data.Tokens.Add(token);
                return Json(new JObject { ["Token"] = token }, "token issued");
            }
            if (!data.Tokens.Contains(token))
                return Error(401, "The session token is not valid");

            switch (route)
            {
                case "GET stores/getwebstoretypes":
                    return Json(new JArray(data.TypesV2.Select(t => new JObject
                    {
                        ["WebStoreTypeId"] = t.Id, ["WebStoreTypeName"] = t.Name, ["WebStoreTypeIdV1"] = t.IdV1,
                        ["WebStoreCreateURL"] = t.CreateUrl, ["WebStoreEditURL"] = t.EditUrl,
                    })), data.TypesV2.Count + " types");
                case "GET orders":
                    if (parts.Length == 2) return ListOrders(parts[1], query);
                    if (parts.Length == 3) return GetOrder(parts[1], parts[2]);
                    break;
                case "POST orders":
                    return MarkAsShipped(body);
                case "PUT stores/name":
                    return Rename(parts);
                case "PUT stores/status":
                    return SetStatus(parts);
                case "GET stores/sync":
                    return Sync(parts);
                case "GET stores/syncstatus":
                    return SyncStatus(parts);
            }
            if (method == "GET" && parts[0].ToLowerInvariant() == "stores")
            {
                string id = parts.Length > 1 ? parts[1] : "";
                var stores = data.Stores.Where(s => s.V2 && (id == "" || s.Id == id)).ToList();
                return Json(new JObject { ["stores"] = new JArray(stores.Select(StoreJson)) }, stores.Count + " stores");
            }
            return Error(404, "No such endpoint: " + method + " " + path);
        }

        private static bool ReadAuthorization(string header, out string batchAuth, out string token)
        {
            batchAuth = token = null;
            try
            {
                if (header == null || !header.StartsWith("Basic "))
                    return false;
                string[] halves = Decode(header.Substring(6)).Split(':');
                batchAuth = Decode(halves[0]);
                token = Decode(halves[1]);
                return halves.Length == 2;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private static string Decode(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        private Reply ListOrders(string storeId, NameValueCollection query)
        {
            Store store = data.FindStore(storeId, true);
            if (store == null)
                return Error(404, "Store " + storeId + " does not exist");
            int[] statuses = (query["OrderStatus"] ?? "2").Split('#').Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            DateTime from = ParseDateFrom(query["DateFrom"]);
            int page = int.Parse(query["PageID"] ?? "1", CultureInfo.InvariantCulture);
            DateTime now = DateTime.UtcNow;
            var orders = store.Orders.Where(o => o.Visible(now) && statuses.Contains(o.Status) && o.Modified >= from)
                .OrderBy(o => o.Modified).ThenBy(o => o.Identity).ToList();
            int pages = (orders.Count + data.PageSize - 1) / data.PageSize;
            var onPage = orders.Skip((page - 1) * data.PageSize).Take(data.PageSize).ToList();
            var json = new JObject
            {
                ["total"] = orders.Count, ["page"] = page, ["pages"] = pages, ["pageSize"] = data.PageSize,
                ["lastModifiedDateTime"] = onPage.Count > 0 ? onPage.Max(o => o.Modified) : DateTime.MinValue,
                ["Orders"] = onPage.Count > 0 ? PrintXml(onPage) : null,
            };
            return Json(json, "page " + page + " of " + pages + ": " + string.Join(",", onPage.Select(o => o.OrderId)));
        }

        /// <summary>DateFrom is UTC, "MM/dd/yyyy hh:mm:ss.fff tt" or DateTime.MinValue as text.</summary>
        private static DateTime ParseDateFrom(string text)
        {
            DateTime value;
            if (DateTime.TryParseExact(text, "MM/dd/yyyy hh:mm:ss.fff tt", CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.AssumeUniversal, out value)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out value))
                return value == DateTime.MinValue ? value : value.ToUniversalTime();
            return DateTime.MinValue;
        }

        private Reply GetOrder(string storeId, string orderNumber)
        {
            Store store = data.FindStore(storeId, true);
            if (store == null)
                return Error(404, "Store " + storeId + " does not exist");
            DateTime now = DateTime.UtcNow;
            var orders = store.Orders.Where(o => o.Visible(now) && o.OrderId == orderNumber && o.Status != 3 && o.Status != 4).ToList();
            if (orders.Count == 0)
                return Error(404, "Order " + orderNumber + " is not awaiting shipment in store " + storeId);
            return Json(new JObject { ["total"] = orders.Count, ["page"] = 1, ["pages"] = 1, ["pageSize"] = orders.Count,
                ["lastModifiedDateTime"] = orders.Max(o => o.Modified), ["Orders"] = PrintXml(orders) }, "order " + orderNumber);
        }

        private static string PrintXml(IEnumerable<Order> orders)
        {
            var doc = new XmlDocument();
            XmlElement print = (XmlElement)doc.AppendChild(doc.CreateElement("Print", ServerData.NsPrint));
            foreach (Order order in orders)
                print.AppendChild(doc.ImportNode(order.Item, true));
            return doc.OuterXml;
        }

        private Reply MarkAsShipped(string body)
        {
            JToken json = JToken.Parse(body);
            string storeId = (string)json["StoreId"], identity = (string)json["OrderId"];
            Store store = data.FindStore(storeId, true);
            Order order = store == null ? null : store.Orders.FirstOrDefault(o => o.Identity == identity);
            if (order == null)
                return Error(404, "Order " + identity + " does not exist in store " + storeId);
            order.Status = 3;
            order.TrackingNumber = (string)json["TrackingNumber"] ?? "";
            order.Carrier = (int?)json["Carrier"] ?? 0;
            order.ShipDate = (DateTime?)json["ShipDate"] ?? DateTime.UtcNow;
            order.Modified = DateTime.UtcNow;
            return Json(new JObject { ["orderId"] = order.Identity, ["orderStatusId"] = order.Status },
                "order " + order.OrderId + " shipped, tracking " + order.TrackingNumber + ", carrier " + order.Carrier);
        }

        private Reply Rename(string[] parts)
        {
            Store store = parts.Length == 4 ? data.FindStore(parts[2], true) : null;
            if (store == null || parts[3].Trim() == "")
                return Error(404, "No such store, or no name");
            store.Name = parts[3];
            store.Modified = DateTime.UtcNow;
            return Json(StoreJson(store), "store " + store.Id + " renamed " + store.Name);
        }

        private Reply SetStatus(string[] parts)
        {
            Store store = parts.Length == 4 ? data.FindStore(parts[2], true) : null;
            if (store == null || (parts[3] != "true" && parts[3] != "false"))
                return Error(400, "Expected stores/status/{storeId}/{true|false}");
            store.Enabled = parts[3] == "true";
            store.Modified = DateTime.UtcNow;
            return Json(StoreJson(store), "store " + store.Id + (store.Enabled ? " activated" : " deactivated"));
        }

        private Reply Sync(string[] parts)
        {
            Store store = parts.Length == 3 ? data.FindStore(parts[2], true) : null;
            if (store == null)
                return Error(404, "No such store");
            DateTime now = DateTime.UtcNow;
            store.SyncUntil = now.AddSeconds(data.SyncSeconds);
            store.LastRefresh = now;
            int arriving = 0;
            foreach (Order order in store.Orders.Where(o => o.AwaitsSync))
            {
                order.AwaitsSync = false;
                order.VisibleAt = store.SyncUntil;
                order.Modified = store.SyncUntil;
                arriving++;
            }
            return Json(new JObject { ["storeId"] = store.Id }, "store " + store.Id + " syncing, " + arriving + " new orders");
        }

        private Reply SyncStatus(string[] parts)
        {
            Store store = parts.Length == 3 ? data.FindStore(parts[2], true) : null;
            if (store == null)
                return Error(404, "No such store");
            bool running = DateTime.UtcNow < store.SyncUntil;
            return new Reply(running ? 206 : 200, "application/json", new JObject { ["running"] = running }.ToString(Newtonsoft.Json.Formatting.None),
                running ? "sync running" : "sync complete");
        }

        private static JObject StoreJson(Store s)
        {
            return new JObject
            {
                ["storeId"] = long.Parse(s.Id, CultureInfo.InvariantCulture), ["storeName"] = s.Name,
                ["marketplaceId"] = s.MarketplaceId, ["marketplaceName"] = s.Type, ["active"] = s.Enabled,
                ["refreshDate"] = s.SyncUntil, ["lastRefreshAttempt"] = s.LastRefresh,
                ["createDate"] = s.Created, ["modifyDate"] = s.Modified, ["autoRefresh"] = false,
            };
        }

        private static Reply Json(JToken json, string summary)
        {
            return new Reply(200, "application/json", json.ToString(Newtonsoft.Json.Formatting.None), summary);
        }

        /// <summary>Errors are a JSON string, which the client takes as the message.</summary>
        private static Reply Error(int status, string message)
        {
            return new Reply(status, "application/json", JsonConvert.SerializeObject(message), message);
        }
    }
}
