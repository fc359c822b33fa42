/*
 * Connects a profile's web store to the V2 batch server. It builds the setup and edit URLs, reads,
 * polls and deactivates the store, downloads orders and posts shipments back. Every server call
 * goes through BatchServerInterfaceV2.GetBatchV2 with the shared bridge authenticator and URLV2 of
 * BatchServerInterface.Instance, so no method keeps a connection of its own. Batch downloads page
 * through ListOrders, sometimes after asking the server to sync and waiting for it. They merge all
 * item nodes into one LordezoDocument, then fix states, insurance and times. Postbacks send one
 * MarkAsShipped request per item node, and authentication failures are mostly logged and
 * swallowed, so callers get empty or partial results rather than exceptions.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Windows.Forms;
using System.Threading;
using DbApi.DataProviders.WebStores;
using DbApi.Profiles;
using DbApi.SSBatchSeverInterface;
using SmuiOrig;
using DbApi.UI;
using DbApi.BatchShippingServer;

namespace DbApi.DataProviders.WebStores
{
    [Serializable]
    public class WebStoreProviderV2 : WebStoreProvider
    {
        /// <summary>
        /// The explicit numbers are what PostbackSingleItemSS casts into
        /// MarkedAsShippedInfoResultItem.Carrier, so renumbering a member changes the carrier
        /// reported to the server.
        /// </summary>
        internal enum ShipStationCarrier {
            USPS = 1,
            UNKNOWN = 2,
            UPS = 3,
            FEDEX = 4,
            DHL = 5,
            GP = 6
        }

        public WebStoreProviderV2() : base()
        {
        }

        /// <summary>
        /// GetSetupUrl, GetEditUrl and GetDisplayPrefix read StoreTypeInfo; with the parameterless
        /// constructor it stays unset unless assigned elsewhere, and the URL methods then return an
        /// empty string.
        /// </summary>
        public WebStoreProviderV2(WebStoreTypeV2 info)
        {
            this.StoreTypeInfo = info;
        }

        /// <summary>
        /// Swaps the store type's ShipStationToken placeholder pair for a fresh
        /// TransferAuthenticator pair and fills in the client name. Without StoreTypeInfo the
        /// result is an empty string.
        /// </summary>
        public override string GetSetupUrl()
        {
            string setupUrl = "";
            if (this.StoreTypeInfo != null)
            {
                setupUrl = this.StoreTypeInfo.WebStoreCreateURL;
                string transferAuthenticator = "TransferAuthenticator=";
                transferAuthenticator += SmuiApi.GetTransferAuthenticator();

                // Only the exact text "ShipStationToken=SHIPSTATIONTOKEN" is replaced; a URL
                // spelled any other way keeps its placeholder.
                setupUrl = setupUrl.Replace("ShipStationToken=SHIPSTATIONTOKEN", transferAuthenticator);
                setupUrl = setupUrl.Replace("CLIENTNAME", "winclient");

                return setupUrl;
            }

            return setupUrl;
        }

        public override string GetEditUrl()
        {
            string editUrl = "";
            if (this.StoreTypeInfo != null)
            {
                editUrl = this.StoreTypeInfo.WebStoreEditURL;
                string transferAuthenticator = "TransferAuthenticator=";
                transferAuthenticator += SmuiApi.GetTransferAuthenticator();
                editUrl = editUrl.Replace("ShipStationToken=SHIPSTATIONTOKEN", transferAuthenticator);

                // Picks the separator for the appended flag: "edit" becomes
                // "edit?isPostalEnabled=…", and "edit?id=5" becomes "edit?id=5&isPostalEnabled=…".
                // A URL ending in a bare "?" has no '=' after it, so nothing is added before the
                // flag.
                int indexOfQuestionMark = editUrl.IndexOf('?');
                if (indexOfQuestionMark == -1)
                {
                    editUrl += "?";
                }
                else if(editUrl.IndexOf('=',indexOfQuestionMark) != -1)
                {
                    editUrl += "&";
                }

                // The flag is always appended, true or false, so the edit page always receives a
                // value.
                if (SmuiApi.IsETOEEligible())
                {
                    editUrl += "isPostalEnabled=true";
                }
                else
                {
                    editUrl += "isPostalEnabled=false";
                }
            }
            return editUrl;
        }

        /// <summary>
        /// Prefers the type name from StoreTypeInfo. Otherwise it searches ProfileManager.enabled
        /// for the entry whose WebStoreTypeId matches StoreType. No match yields an empty string,
        /// and any exception during the lookup yields "Other".
        /// </summary>
        public override string GetDisplayPrefix()
        {
            string storeTypeName = "";
            try
            {
                if (this.StoreTypeInfo != null)
                {
                    storeTypeName = this.StoreTypeInfo.WebStoreTypeName;
                }
                else
                {
                    var type = DbApi.Profiles.ProfileManager.enabled;

                    foreach (WebStoreTypeV2 item in type)
                    {
                        if (item.WebStoreTypeId == this.StoreType)
                        {
                            storeTypeName = item.WebStoreTypeName;
                            break;
                        }

                    }
                }
            }
            catch (Exception)
            {

                return "Other";
            }

            return storeTypeName;
        }

        /// <summary>
        /// Maps the server's store record onto the older MerchantInfo shape. Numeric store and
        /// marketplace ids become strings, so the rest of the client keeps working with string ids.
        /// </summary>
        private DbApi.BatchShippingServer.MerchantInfo ConvertToMerchantInfo(MerchantInfoV2 info)
        {
            DbApi.BatchShippingServer.MerchantInfo info1 = new DbApi.BatchShippingServer.MerchantInfo() {
                Enabled = info.active,
                WebstoreName = info.storeName,
                WebstoreId = info.storeId.ToString(),
                LastDownloadedAt = info.lastRefreshAttempt,
                MerchantType = info.marketplaceId.ToString()
            };

            return info1;
        }

        /// <summary>
        /// Deactivates the store on the server only when this object has a StoreId. On an
        /// authentication failure it logs the failure, shows an error box and returns without
        /// throwing.
        /// </summary>
        public override void Remove()
        {
            try
            {
                if (!string.IsNullOrEmpty(StoreId))
                {
                    BatchServerInterfaceV2 batchV2a = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2);

                    batchV2a.DeActivateStore(StoreId);
                }
            }
            catch (SSAuthRetrievalException ex)
            {
                SSAuthRetrievalException authException = ex as SSAuthRetrievalException;
                SmuiApi.AlwaysLogMessage(authException);

                System.Windows.Forms.MessageBox.Show("Unable to Remove profile", "We are unable to Remove profile at the moment. Please try again later", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On an authentication failure this returns a blank MerchantInfo rather than null, so
        /// UpdateFromServer still receives an object to compare against.
        /// </summary>
        public override MerchantInfo GetWebStore()
        {
            MerchantInfo info = new MerchantInfo();
            MerchantInfoV2 infoV2 = new MerchantInfoV2();
            try
            {
                infoV2 = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).GetStore(StoreId);
            }
            catch (SSAuthRetrievalException ex)
            {
                SSAuthRetrievalException authException = ex as SSAuthRetrievalException;
                SmuiApi.AlwaysLogMessage(authException);

                System.Windows.Forms.MessageBox.Show("Unable to retrieve profiles", "We are unable to retrieve profiles at the moment. Please try again later", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return info;
            }
            return this.ConvertToMerchantInfo(infoV2);
        }

        /// <summary>
        /// Orders two stores by createDate, in the comparer convention used by List.Sort: 1 when a
        /// is newer, -1 when older and 0 when equal.
        /// </summary>
        public int GetLatest(MerchantInfoV2 a, MerchantInfoV2 b)
        {
            if (a.createDate == b.createDate)
            {
                return 0;
            }
            else if (a.createDate > b.createDate)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// A prevCount of -1 asks for the store's own active flag. Any other value polls the store
        /// list up to three times, two seconds apart, and reports whether the count grew. Example:
        /// prevCount 4, first call lists 4, then after a 2 s sleep the list has 5, so the loop
        /// stops and true is returned. With the default 0, true means at least one store is listed.
        /// </summary>
        public override bool StoreEnabled(int prevCount = 0)
        {

            try
            {
                if (prevCount == -1)
                {
                    MerchantInfoV2 currentStore = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).GetStore(this.StoreId);
                    return currentStore.active;
                }
                else
                {
                    int count = prevCount;
                    int index = 1;
                    while (count <= prevCount && index <= 3)
                    {
                        if (index > 1)
                        {
                            System.Threading.Thread.Sleep(2000);
                        }
                        count = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).ListStores().Count;
                        index++;
                    }
                    return count > prevCount;
                }

            }
            catch (SSAuthRetrievalException ex)
            {
                SSAuthRetrievalException authException = ex as SSAuthRetrievalException;
                SmuiApi.AlwaysLogMessage(authException);
            }

            // Reached only after an authentication failure, so a failed lookup reads as a disabled
            // store.
            return false;
        }

        /// <summary>
        /// Carrier types without a case here, including unknown ones, fall back to USPS.
        /// </summary>
        private static ShipStationCarrier MailClass_to_ShipStation_Carrier(string lordezoMailClassName)
        {
            // The mail class was passed in the order and we need to translate it
            // to a ShipStation carrier: mail class -> carrier -> ShipStation carrier

            MailClass mailClass = LordezoDocument.GetMailClass(lordezoMailClassName);

            Carrier carrier = MailServices.GetCarrier(mailClass);
            switch (carrier.Type)
            {
                case CarrierType.USPS:
                    return ShipStationCarrier.USPS;
                case CarrierType.UPS:
                    return ShipStationCarrier.UPS;
                case CarrierType.FedEx:
                    return ShipStationCarrier.FEDEX;
                case CarrierType.DHL:
                    return ShipStationCarrier.DHL;
                case CarrierType.GP:
                    return ShipStationCarrier.GP;
                default:
                    return ShipStationCarrier.USPS;
            }
        }

        // Shared implementation of PostBack by both batch and singlescan
        private void PostbackSingleItemSS(LordezoDocument printResults, XmlNode item)
        {
            // Builds one shipment confirmation from an item node, mostly from fixed flags plus the
            // tracking number, mail class, ids, recipient name, email and country.
            MarkedAsShippedInfoResultItem result = new MarkedAsShippedInfoResultItem();
            result.TrackingNumber = printResults.GetChildString(item, "TrackingNumber");

            result.Carrier = (int)MailClass_to_ShipStation_Carrier(printResults.GetChildString(item, "MailClass"));
            result.NotifyMarketPlace = true;
            // Int32.Parse throws if Identity or StoreId is not numeric. Only
            // SSAuthRetrievalException is caught below, so a parse error stops the caller's loop
            // over items.
            result.OrderId = Int32.Parse(printResults.GetChildString(item, "Identity"));
            result.ShipName = printResults.GetChildString(item, "Recipient/AddressFields/FirstName") + " " + printResults.GetChildString(item, "Recipient/AddressFields/LastName");
            result.OrderNumber = printResults.GetChildString(item, "OrderID");
            result.OrderStatusId = 2;
            result.StoreId = Int32.Parse(this.StoreId);
            result.StoreName = this.StoreName;
            result.BuyerEmail = printResults.GetChildString(item, "Recipient/AddressFields/OrderedEmailAddresses/Address");
            result.ShipCountryCode = printResults.GetChildString(item, "Recipient/AddressFields/Country");
            result.CanConfirmMultipleShipments = false;
            result.StoreHasEmailTemplate = false;
            result.AddressVerified = "0";
            result.NotifyCustomer = true;
            result.AllocateInventory = true;
            result.IgnoreWarnings = false;
            result.CanNotifyCustomer = true;
            result.CanNotifyMarketPlace = true;
            result.MarketPlace = this.StoreType;

            // The mailing date is parsed with US formats and pinned to 17:00 local time before
            // conversion to UTC. For example, "03/15/2024" becomes 5 PM local on that day. An
            // empty or unparsable date leaves ShipDate unset.
            string shipDateStr = printResults.GetChildString(item, "ActualMailingDate");
            DateTime shipDate;
            if (!String.IsNullOrEmpty(shipDateStr) && DateTime.TryParse(shipDateStr, CultureInfo.GetCultureInfo("en-us").DateTimeFormat, DateTimeStyles.None, out shipDate))
                result.ShipDate = shipDate.Date.AddHours(17).ToUniversalTime();

            try
            {
                // Sending order to SS uses a Webservice instead of a HTTP Post
                BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).MarkAsShipped(result);

            }
            catch (SSAuthRetrievalException ex)
            {
                SSAuthRetrievalException authException = ex as SSAuthRetrievalException;
                SmuiApi.AlwaysLogMessage(authException);
            }
        }

        /// <summary>
        /// Checks the store first, then posts every item that the print result holds for this
        /// profile. Each item is timed separately, and only its exit is logged.
        /// </summary>
        public override void PostbackBatchOrders(Profile profile, LordezoDocument printResults)
        {
            CheckStoreValidity();

            XmlNode[] items = printResults.GetItemsForProfile(profile);
            foreach (XmlNode item in items)
            {
                using (Timer timer = new Timer("Postback.Shipment", Timer.LogOption.LogExitOnly))
                {
                    PostbackSingleItemSS(printResults, item);
                }
            }
        }

        /// <summary>
        /// Same as the batch path, but only for the items of a single order id, and without timing.
        /// </summary>
        public override void PostbackSingleScanOrder(Profile profile, string orderId, LordezoDocument printResult)
        {
            CheckStoreValidity();

            XmlNode[] items = printResult.GetItemsForOrderId(profile, orderId);
            foreach (XmlNode item in items)
            {
                PostbackSingleItemSS(printResult, item);
            }
        }

        /// <summary>
        /// This provider never returns batch history identities: the result is always an empty
        /// array.
        /// </summary>
        public override string[] GetBatchHistoryOrderIdentities(Profile profile, DateTime? minDateLocalTime, DateTime? maxDateLocalTime)
        {
            string[] returnIdentities = new string[0];

            return returnIdentities;

        }

        /// <summary>
        /// Fetches one order by id into a document. Any failure during the fetch is logged and
        /// returns a new, empty document without the state, insurance or time fixes.
        /// </summary>
        public override LordezoDocument GetSingleScanOrder(Profile profile, string orderId)
        {
            LordezoDocument wsDoc = LordezoDocument.CreateNewDocument();

            var filter = GetShipmentFilter.AllowOrderIdOnly(orderId);

            try
            {
                BatchServerInterfaceV2 BatchV2 = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2);

                string orderIdDoc = BatchV2.GetOrder(this.StoreId, orderId).Orders;

                if (!String.IsNullOrEmpty(orderIdDoc))
                {
                    // When the server returns an empty order string, wsDoc stays the blank
                    // document, and the item check below then treats the order as not found.
                    wsDoc = LordezoDocument.CreateFromString(orderIdDoc);
                }
            }
            catch (Exception ex)
            {
                SmuiApi.AlwaysLogMessage(ex);
                return wsDoc;
            }

            wsDoc.FixRecipientAddressState();
            wsDoc.FixBillingAddressState();

            wsDoc.FixInsurance();
            wsDoc.ConvertToLocalTime();

            XmlNode[] items = wsDoc.GetItemNodes();

            // Thow if this was not found
            if (items.Length == 0)
            {
                // The store is checked before the not-found exception, so an invalid store is
                // reported instead of a missing order when CheckStoreValidity raises.
                CheckStoreValidity();
                throw new OrderIdNotFoundException(profile, orderId);
            }

            // For single scan orders, we need the DALTEDOR Insurance to be zero
            XmlNode item = items[0];
            // Only the first item has its insurance value overwritten. Services is made first when the
            // order has none, since SetChildValue adds only the last step of a path.
            if (item != null)
                wsDoc.SetChildValue(wsDoc.GetOrAddChildNode(item, "Services"), "DALTEDORInsurance", "0.0");

            return wsDoc;
        }

        /// <summary>
        /// Polls IsSyncComplete up to 10 times with waits of up to 5 s between tries, so it gives
        /// up after about 45 s. Signalling cancelMre ends a wait early and stops polling, and the
        /// result is then whatever the last poll returned.
        /// </summary>
        private bool CanContinue(EventWaitHandle cancelMre)
        {
            int totalTryCount = 10;
            int totalTry = 0;

            bool canContinue = false;

            do
            {
                totalTry++;
                canContinue = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).IsSyncComplete(this.StoreId);
                // 5 sec wait between tries, stops early when cancel is requested
            } while (totalTry < totalTryCount && !canContinue && !cancelMre.WaitOne(5000));

            return canContinue;
        }

        /// <summary>
        /// Syncs before downloading. The paging afterwards is the same as in GetBatchOrdersSS, but
        /// it runs only if CanContinue reports that the sync finished.
        /// </summary>
        private LordezoDocument GetBatchOrdersSSAfterSync(string StoreId, Dictionary<string, string> QueryString, ProgressCallbacks callbacks, out DateTime lastModifiedTime, EventWaitHandle cancelMre)
        {
            // Page System reset
            LordezoDocument doc = LordezoDocument.CreateNewDocument();
            int PageNo = 1;
            int totalPageCount = 1;

            lastModifiedTime = DateTime.MinValue;

            // SyncStores is called only when the server reports that no sync is running, then
            // CanContinue waits for completion. These two calls are outside the try, so an
            // authentication failure here reaches the caller.
            if (BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).IsSyncComplete(this.StoreId))
                BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).SyncStores(this.StoreId);


            if (CanContinue(cancelMre))
            {
                do
                {
                    try
                    {

                        // ListOrders reads the PageID entry of QueryString. The entry is updated
                        // in place below, so the caller's dictionary ends holding the page after
                        // the last one fetched.
                        OrderResponse result = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).ListOrders(this.StoreId, QueryString);
                        // The page count comes from the latest response, and SetTotal gets
                        // pageSize from every response.
                        totalPageCount = result.pages;
                        callbacks.SetTotal(result.pageSize);

                        //Increment the page count
                        PageNo++;
                        QueryString["PageID"] = PageNo.ToString(); // Just change the page no;

                        if (result.Orders != null)
                        {
                            LordezoDocument docPart = LordezoDocument.CreateFromString(result.Orders);
                            foreach (XmlNode node in docPart.GetItemNodes())
                            {
                                doc.ImportChild(doc.PrintElement, node);
                            }
                            // Only pages that carried orders move lastModifiedTime, so it keeps
                            // the value from the last non-empty page.
                            lastModifiedTime = result.lastModifiedDateTime;

                            if (callbacks.IsCancelRequested())
                                break;
                        }
                    }
                    catch (SSAuthRetrievalException ex)
                    {
                        SSAuthRetrievalException authException = ex as SSAuthRetrievalException;
                        SmuiApi.AlwaysLogMessage(authException);

                        return doc;
                    }

                } while (PageNo <= totalPageCount);
            }
            return doc;
        }

        // Shared method to get data
        private LordezoDocument GetBatchOrdersSS(string StoreId, Dictionary<string, string> QueryString, ProgressCallbacks callbacks, out DateTime lastModifiedTime)
        {
            // Page System reset
            LordezoDocument doc = LordezoDocument.CreateNewDocument();
            int PageNo = 1;
            int totalPageCount = 1;

            lastModifiedTime = DateTime.MinValue;
            do
            {
                try
                {
                    OrderResponse result = BatchServerInterfaceV2.GetBatchV2(BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2).ListOrders(this.StoreId, QueryString);
                    totalPageCount = result.pages;
                    callbacks.SetTotal(result.pageSize);

                    //Increment the page count
                    PageNo++;
                    QueryString["PageID"] = PageNo.ToString(); // Just change the page no;

                    if (result.Orders != null)
                    {
                        LordezoDocument docPart = LordezoDocument.CreateFromString(result.Orders);
                        foreach (XmlNode node in docPart.GetItemNodes())
                        {
                            doc.ImportChild(doc.PrintElement, node);
                        }
                        lastModifiedTime = result.lastModifiedDateTime;


                        if (callbacks.IsCancelRequested())
                            break;
                    }
                }
                catch (SSAuthRetrievalException ex)
                {
                    SSAuthRetrievalException authException = ex as SSAuthRetrievalException;
                    SmuiApi.AlwaysLogMessage(authException);

                    // An authentication failure ends paging but keeps the pages already merged.
                    return doc;
                }

            } while (PageNo <= totalPageCount);

            return doc;
        }

        /// <summary>
        /// Builds the order query, then downloads all pages, with or without a server sync first.
        /// It normalises the merged document and moves the profile's refresh time forward.
        /// </summary>
        internal override LordezoDocument GetBatchOrders(Profile profile, DateTime? minDateLocalTime, DateTime? maxDateLocalTime, ProgressCallbacks callbacks, EventWaitHandle cancelMre, bool isSyncRequired)
        {
            var QueryString = new Dictionary<string, string>();
            LordezoDocument doc = LordezoDocument.CreateNewDocument();

            DateTime? minDateUtc = null;
            if (minDateLocalTime.HasValue)
            {
                minDateUtc = minDateLocalTime.Value.ToUniversalTime();
            }
            DateTime lastModifiedTime;

            // The status filter is sent as one '#'-separated value.
            QueryString.Add("OrderStatus", "2#5#7");

            if (minDateUtc.HasValue)
            {
                // DateFrom uses a 12-hour clock with an AM/PM marker in the invariant date order
                // MM/dd/yyyy; with no minimum date, DateTime.MinValue is sent in the current
                // culture's default format.
                QueryString.Add("DateFrom", minDateUtc.Value.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
            }
            else
            {
                QueryString.Add("DateFrom", DateTime.MinValue.ToString());
            }

            // Initial page ID
            QueryString.Add("PageID", "1");
            QueryString.Add("caller", "0");
            String cVersion = SmuiApi.GetClientVersion();
            QueryString.Add("ClientVersion", cVersion);

            if (callbacks.IsCancelRequested())
            {
                return doc;
            }

            if (isSyncRequired)
            {
                doc = GetBatchOrdersSSAfterSync(StoreId, QueryString, callbacks, out lastModifiedTime, cancelMre);
            }
            else
            {
                doc = GetBatchOrdersSS(StoreId, QueryString, callbacks, out lastModifiedTime);
            }

            doc.FixRecipientAddressState();
            doc.FixBillingAddressState();
            doc.FixInsurance();
            doc.ConvertToLocalTime();

            // LastRefreshTime is advanced only when the download was not cancelled and at least
            // one page carried orders. The extra second keeps the next query from starting at an
            // order already fetched at that exact time, for example 10:00:05 becomes 10:00:06.
            if (!callbacks.IsCancelRequested() && lastModifiedTime > DateTime.MinValue)
            {
                profile.LastRefreshTime = lastModifiedTime.AddSeconds(1) ;
            }

            return doc;
        }

        public override void CreateWebStore()
        {
        }

        /// <summary>
        /// Refreshes this object from the server only while connected, and returns whether
        /// UpdateFrom found a change. When not connected it returns false without a call.
        /// </summary>
        public override bool UpdateFromServer()
        {
            // Getting web store information is a one off request
            bool isModified = false;
            if (SmuiApi.IsConnected())
            {
                // First get the current info
                DbApi.BatchShippingServer.MerchantInfo info = this.GetWebStore();

                // Next update this web store objects members and record whether something changed
                isModified = this.UpdateFrom(info);
            }

            return isModified;
        }
    }
}
