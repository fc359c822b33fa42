// Batch server stand-in, the store web pages that DbApi opens in its browser (ModalBrowser): visiting
// a setup page sets the V1 store up (enables it), visiting a V2 store type's connect page connects a
// store (creates it, or with storeId reconnects it); the edit page shows the store, and the settings
// page's form (storeName) renames it.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;

namespace BatchServer
{
    internal class SitePages
    {
        private readonly ServerData data;

        public SitePages(ServerData data)
        {
            this.data = data;
        }

        public Reply Handle(string path, NameValueCollection query)
        {
            string[] parts = path.Split('/');
            string page = parts[0], id = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : "";
            if ((page == "connect" || page == "settings") && query["TransferAuthenticator"] != data.TransferAuthenticator)
                return Page(403, "Sign in required", "The transfer authenticator is not valid.");
            Store store;
            switch (page)
            {
                case "setup":
                case "edit":
                    store = data.FindStore(id, false);
                    if (store == null)
                        break;
                    if (page == "setup")
                    {
                        store.Enabled = true;
                        store.Status = "ok";
                        store.Modified = DateTime.UtcNow;
                        return Page(200, "Store set up", store.Name + " (" + store.Id + ") is set up and enabled.");
                    }
                    return Page(200, store.Name + " settings", Describe(store));
                case "connect":
                    return Connect(id, query);
                case "settings":
                    store = data.FindStore(id, true);
                    if (store == null)
                        break;
                    if (!string.IsNullOrEmpty(query["storeName"])) // the page's form: the user renames the store
                    {
                        store.Name = query["storeName"];
                        store.Modified = DateTime.UtcNow;
                        return Page(200, store.Name + " settings", "Saved. " + Describe(store));
                    }
                    return Page(200, store.Name + " settings", Describe(store));
            }
            return Page(404, "Not found", "No such page or store: " + path);
        }

        private Reply Connect(string marketplaceId, NameValueCollection query)
        {
            StoreType type = data.TypesV2.FirstOrDefault(t => t.Id == marketplaceId);
            if (type == null)
                return Page(404, "Not found", "No store type " + marketplaceId);
            Store store;
            string storeId = query["storeId"];
            if (!string.IsNullOrEmpty(storeId))
            {
                store = data.FindStore(storeId, true);
                if (store == null)
                    return Page(404, "Not found", "No store " + storeId);
                store.Enabled = true;
                store.Modified = DateTime.UtcNow;
                return Page(200, "Store reconnected", Describe(store));
            }
            // a V1 store moving to V2 (legacyId) is connected once
            string legacyId = query["legacyId"];
            store = data.Stores.FirstOrDefault(s => s.V2 && s.LegacyId != null && s.LegacyId == legacyId);
            if (store != null)
                return Page(200, "Store connected", Describe(store));
            int next = 1 + data.Stores.Where(s => s.V2).Select(s => int.Parse(s.Id, CultureInfo.InvariantCulture)).DefaultIfEmpty(500).Max();
            string name = query["storeName"];
            store = new Store
            {
                V2 = true, Id = next.ToString(CultureInfo.InvariantCulture),
                Name = string.IsNullOrEmpty(name) ? type.Name + " store " + next : name,
                Type = type.Name, MarketplaceId = long.Parse(type.Id, CultureInfo.InvariantCulture), Enabled = true,
                Created = DateTime.UtcNow, Modified = DateTime.UtcNow,
                LegacyId = legacyId == "LEGACYID" ? null : legacyId,
            };
            data.Stores.Add(store);
            return Page(200, "Store connected", Describe(store));
        }

        private static string Describe(Store s)
        {
            return s.Name + " (" + (s.V2 ? "store " + s.Id + ", marketplace " + s.MarketplaceId : s.Id + ", " + s.Type) + "): "
                + (s.Enabled ? "active" : "inactive") + ", " + s.Orders.Count + " orders.";
        }

        private static Reply Page(int status, string title, string text)
        {
            string html = "<html><head><title>" + WebUtility.HtmlEncode(title) + "</title></head><body><p>"
                + WebUtility.HtmlEncode(text) + "</p></body></html>";
            return new Reply(status, "text/html; charset=utf-8", html, title + ": " + text);
        }
    }
}
