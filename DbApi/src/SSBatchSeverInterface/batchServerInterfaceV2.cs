/*
 * Wraps a REST service for web stores, orders and store syncing behind one cached instance that
 * looks after its own authentication. GetBatchV2 builds or rebuilds that instance from the bridge
 * authenticator of BatchServerInterface. Init then creates the HTTP proxy, and GetAuth exchanges
 * the double Base64-encoded credentials for a token. Every operation goes through Execute, which
 * sends the stored header and, on a 401, 403 or 500 reply, fetches a new token and retries once. A
 * failed reply is logged and turned into an empty object, empty list, false or empty string, but a
 * failed re-authentication throws SSAuthRetrievalException out of every operation except
 * ListStores, which catches all exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using RestSharp;
using Newtonsoft.Json;
using SmuiOrig;
using DbApi.DataProviders.WebStores;

namespace DbApi.SSBatchSeverInterface
{
 
    public class BatchServerInterfaceV2
    {
        /// <summary>
        /// Shape of the JSON body returned by the store endpoints. The constructor fills stores
        /// with an empty list, so a body without a stores member leaves the list empty instead of
        /// null after Newtonsoft deserialization.
        /// </summary>
        public class DALTEDORStoresAPIResponse
        {
            public List<MerchantInfoV2> stores;
            public DALTEDORStoresAPIResponse()
            {
                stores = new List<MerchantInfoV2>();
            }
        }

        /// <summary>
        /// Shared by all callers and replaced only by GetBatchV2; the Instance property returns it
        /// as is, which is null until the first GetBatchV2 call.
        /// </summary>
        private static BatchServerInterfaceV2 instance = null;

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static BatchServerInterfaceV2 Instance
        {
            get { return instance; }
        }
      
        /// <summary>
        /// Gets the batch v2.
        /// </summary>
        /// <param name="batchAuthenticator">The batch authenticator.</param>
        /// <param name="url">The URL.</param>
        /// <returns>BatchServerInterfaceV2.</returns>
        public static BatchServerInterfaceV2 GetBatchV2(string batchAuthenticator, string url)
        {
          // Rebuilds when nothing is cached or when the custid in the given authenticator differs
          // from the cached one. The new object is built from
          // BatchServerInterface.Instance.bridgeauthenticator after GetAuthenticator(true), not
          // from the argument, which only decides whether to rebuild.
          if (instance == null || instance.IsbatchAuthDifferent(batchAuthenticator))
            {
                BatchServerInterface.Instance.GetAuthenticator(true);
                // The field is assigned before Init, so if GetAuth throws, the exception leaves
                // GetBatchV2 but the new object stays cached, and a later call with the same
                // custid returns it.
                instance = new BatchServerInterfaceV2(BatchServerInterface.Instance.bridgeauthenticator, url);
                instance.Init();
            }
            return Instance;
        }
        /// <summary>
        /// Holds the custid taken from the authenticator at construction; IsbatchAuthDifferent
        /// compares against this value.
        /// </summary>
        private string currCustId_ = "";
        protected string batchAuth_ = "";
        private BatchServerInterfaceV2(string batchAuthenticator, string url)
        {
            batchAuth_ = batchAuthenticator;
            BatchV2URL = url;
            IsInitialized = false;
            currCustId_ = GetCustID(batchAuthenticator);
        }
        /// <summary>
        /// Returns the text after the "&amp;custid=" marker (8 characters long) up to the next
        /// '&amp;' or the end of the string. Example: "u=a&amp;custid=42&amp;x=1" gives custIdStart
        /// 3, the value starts at 11 and the next '&amp;' is at 13, so Substring(11, 2) is "42". A
        /// null or empty input, a missing marker or a marker at index 0 yields an empty string.
        /// </summary>
        private string GetCustID(string batchAuthenticator)
        {
            string custId = "";
            if (!string.IsNullOrEmpty(batchAuthenticator))
            {
                int custIdStart = batchAuthenticator.IndexOf("&custid=");
                if (custIdStart > 0)
                {
                    int custIdEnd = batchAuthenticator.IndexOf('&', custIdStart + 8);
                    if (custIdEnd < 0)
                    {
                        custIdEnd = batchAuthenticator.Length;
                    }
                    custId = batchAuthenticator.Substring(custIdStart + 8, custIdEnd - (custIdStart + 8));
                }
            }
            return custId;
        }
        /// <summary>
        /// Only custids are compared, so authenticators that differ in other parameters count as
        /// the same, and two authenticators that both lack a custid also match.
        /// </summary>
        public bool IsbatchAuthDifferent(string batchAuthenticator)
        {
            string custId = GetCustID(batchAuthenticator);
            if (currCustId_.CompareTo(custId) != 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Encode the batch and SS authentication for the request header
        /// </summary>
        private string EncodeBase64()
        {
            // Falls back to the bridge authenticator when none was stored at construction.
            if (string.IsNullOrEmpty(batchAuth_))
            {
                batchAuth_ = BatchServerInterface.Instance.bridgeauthenticator;
            }
            byte[] batchBytes = Encoding.UTF8.GetBytes(batchAuth_);
            byte[] ssBytes = Encoding.UTF8.GetBytes(SSAuth_);
            // Each credential is Base64-encoded separately, the two are joined with a colon, and
            // the joined text is Base64-encoded again. GetAuth sends this before a token exists,
            // using whatever SSAuth_ holds at that moment, and afterwards keeps the re-encoded
            // result as the request header.
            string combined = string.Format("{0}:{1}", Convert.ToBase64String(batchBytes), Convert.ToBase64String(ssBytes));
            byte[] combinedBytes = Encoding.UTF8.GetBytes(combined);
            return Convert.ToBase64String(combinedBytes);
        }
      
        protected string BatchV2URL;
        protected ShipStationAPIProxy APIProxyInterface;
        private bool isInitialized;

        public bool IsInitialized
        {
            get { return isInitialized; }
            set { isInitialized = value; }
        }
        /// <summary>
        /// SS Authentication
        /// </summary>
        private string ssAuth_ = "";
        protected string SSAuth_
        {
            get { return ssAuth_; }
            set { ssAuth_ = value; }
        }
        /// <summary>
        /// Header value sent on every Execute call. GetAuth clears it first and sets it again only
        /// after a token arrives, so after a failed GetAuth it stays empty.
        /// </summary>
        protected string headerAuth_;

        /// <summary>
        /// Init
        /// </summary>
        public void Init()
        {
            // Does nothing if the instance is already initialized or already holds a token.
            // GetAuth sets IsInitialized to true whether it succeeds or throws, so a failed Init
            // is not retried by a second Init call.
            if (!IsInitialized && string.IsNullOrEmpty(ssAuth_))
            {
                APIProxyInterface = new ShipStationAPIProxy(BatchV2URL, 3);

                GetAuth();
            }
        }
       
        /// <summary>
        /// Execute  http 
        /// </summary>
        protected RestSharp.IRestResponse Execute(ShipStationEndPoints ep, string JSONInput, params object[] args)
        {
            // headerAuth_ is read at each call, so the retry below picks up the header that
            // GetAuth has just rewritten.
            var response = APIProxyInterface.Execute(ep, JSONInput, headerAuth_, args);
            //Handle 401 and 500 happens when session could be invalid/expired
          if (response.StatusCode == HttpStatusCode.Unauthorized||response.StatusCode == HttpStatusCode.InternalServerError || response.StatusCode == HttpStatusCode.Forbidden)
            {
                // Retries at most once, and a second 401, 403 or 500 is returned to the caller as
                // is. If GetAuth throws here, the SSAuthRetrievalException propagates out of
                // Execute.
                GetAuth();
                response = APIProxyInterface.Execute(ep, JSONInput, headerAuth_, args);
            }
            return response;
        }
        /// <summary>
        /// Get Authentication SS Token
        /// </summary>
        public void GetAuth()
        {
            try
            {
                headerAuth_ = "";
                // The token request carries the freshly encoded credentials as its header argument
                // instead of headerAuth_.
                var response = APIProxyInterface.Execute(ShipStationEndPoints.GetAuth, null, EncodeBase64());
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The body must be a JSON object with a Token string member. A missing key
                    // raises KeyNotFoundException, which the catch below turns into
                    // SSAuthRetrievalException.
                    var respdata = JsonConvert.DeserializeObject<Dictionary<string, string>>(response.Content);
                    SSAuth_ = respdata["Token"];
                    headerAuth_ = EncodeBase64();
                    IsInitialized = true;
                }
                else
                {
                    SmuiApi.LogMessage("Get Auth Failed to retrieve authorization code");
                    throw new SSAuthRetrievalException("Get Auth Failed to retrieve authorization code");
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here, including the throw in the non-OK branch above. The
                // instance is marked initialized before rethrowing, so Init will not call GetAuth
                // again, although Execute still does on the next 401, 403 or 500.
                IsInitialized = true;
                SmuiApi.LogMessage(ex);
                throw new SSAuthRetrievalException("Get Auth Failed to retrieve authorization code");
            }
        }
        /// <summary>
        /// Get  store types
        /// </summary>
        public List<WebStoreTypeV2> GetWebStoreTypes()
        {
            List<WebStoreTypeV2> storetypes = new List<WebStoreTypeV2>();
            // A non-OK reply leaves the empty list in place, so only the log tells a failure apart
            // from a service with no store types.
            var response = Execute(ShipStationEndPoints.GetWebStoreTypes, null);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var respdata = JsonConvert.DeserializeObject<List<WebStoreTypeV2>>(response.Content);
                storetypes = respdata;
            }
            else
            {
                SmuiApi.LogMessage("GetWebStoreTypes failed to retrieve Web Store Types");
            }
            return storetypes;
        }
        /// <summary>
        /// retrieve orders 
        /// </summary>
        public OrderResponse ListOrders(params object[] args)
        {
            OrderResponse orders = new OrderResponse();
            // args are passed unchanged to the proxy for the ListOrders endpoint; a non-OK reply
            // returns an empty OrderResponse.
            var response = Execute(ShipStationEndPoints.ListOrders, null, args);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var respdata = JsonConvert.DeserializeObject<OrderResponse>(response.Content);
                orders = respdata;
            }
            else
            {
                SmuiApi.LogMessage("ListOrders failed to retrieve Orders");
            }
            return orders;
        }
        /// <summary>
        /// Sync with  Store  
        /// </summary>
        public void SyncStores(string StoreId)
        {
            //#Just sync  in one and done
            var response = Execute(ShipStationEndPoints.SyncStore, null, StoreId);

            // Only starts a sync and logs the outcome; callers poll IsSyncComplete to learn when
            // it has finished.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                SmuiApi.LogMessage(string.Format("SyncStores completed to Sync StoreId={0}", StoreId));
            }
            else
            {
                SmuiApi.LogMessage(string.Format("SyncStores failed to  Sync StoreId={0}", StoreId));
            }
        }
        /// <summary>
        /// check if sync is complete
        /// </summary>
        public bool IsSyncComplete(string StoreId)
        {
            bool isSyncComplete = false;
            var response = Execute(ShipStationEndPoints.syncStatus, null, StoreId);

            // Only 200 means done. 206 is logged as still running, and any other status, failures
            // included, also returns false but writes no log entry.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                isSyncComplete = true;
            }
            //#Partial content indicate sync is  in progress
            else if (response.StatusCode == HttpStatusCode.PartialContent)
            {
                SmuiApi.LogMessage(string.Format("Sync is  in progress to  Sync StoreId={0}", StoreId));
            }
            return isSyncComplete;
        }
        /// <summary>
        /// Get individual order 
        /// </summary>
        public OrderResponse GetOrder(string StoreId, string OrderId)
        {
            OrderResponse orders = new OrderResponse();
            // Both ids are passed as endpoint arguments in this order; a non-OK reply returns an
            // empty OrderResponse.
            var response = Execute(ShipStationEndPoints.GetOrder, null, StoreId,OrderId);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var respdata = JsonConvert.DeserializeObject<OrderResponse>(response.Content);
                orders = respdata;
            }
            else
            {
                SmuiApi.LogMessage(string.Format("GetOrder failed to retrieve Order{0}", OrderId));
            }
            return orders;
        }
        /// <summary>
        /// MarkOrder as shipped
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool MarkAsShipped(MarkedAsShippedInfoResultItem obj)
        {
            bool isMarksAsShipped = false;
            
            //Convert to JSON object
            var objectStr = JsonConvert.SerializeObject(obj);

            // The serialized object travels as the JSON body. A lone null for the params argument
            // makes args itself null rather than a one-element array.
            var response = Execute(ShipStationEndPoints.MarkAsShipped, objectStr, null);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                isMarksAsShipped = true;
            }
            else
            {
                SmuiApi.LogMessage("MarkAsShipped failed to postback");
            }
            return isMarksAsShipped;
        }
        /// <summary>
        /// An empty storeId is still passed to the endpoint. From a 200 reply the stores are sorted
        /// newest modifyDate first (the -1 reverses CompareTo) and the first one is returned. With
        /// no stores, or with a non-OK reply, a new empty MerchantInfoV2 comes back.
        /// </summary>
        public MerchantInfoV2 GetStore(string storeId="")
        {
            MerchantInfoV2 store = new MerchantInfoV2();
          
            var response = Execute(ShipStationEndPoints.GetStore, null, storeId);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var stores = JsonConvert.DeserializeObject<DALTEDORStoresAPIResponse>(response.Content);
                if (stores !=null && stores.stores.Count > 0)
                {
                    //#Sort by date
                    stores.stores.Sort((s1, s2) => -1 * s1.modifyDate.CompareTo(s2.modifyDate));
                    store = stores.stores[0];
                }
            }
            else
            {
                SmuiApi.LogMessage(string.Format("GetStore failed to retrieve Store{0}", storeId));
            }
            return store;
        }
        /// <summary>
        /// retrieve all stores
        /// </summary>
        public List<MerchantInfoV2> ListStores()
        {
            List<MerchantInfoV2> stores = new List<MerchantInfoV2>();
            // Unlike the other operations, this one catches any exception, such as an
            // SSAuthRetrievalException from Execute or a null deserialization result. It logs only
            // the message and returns an empty list.
            try
            {
                var response = Execute(ShipStationEndPoints.ListStores, null);
                  
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var resp = JsonConvert.DeserializeObject<DALTEDORStoresAPIResponse>(response.Content);
                    stores = resp.stores;
                }
                else
                {
                    SmuiApi.LogMessage("ListStores failed to retrieve Store");
                }
            }
            catch (Exception e)
            {
                SmuiApi.LogMessage(e.Message);
            }
            return stores;
        }
        /// <summary>
        /// DeActivate Store
        /// </summary>
        public bool DeActivateStore(string StoreID)
        {
            bool isDeActivated = false;
            // The trailing "false" is sent as a second endpoint argument, while ActivateStore
            // sends "true" to its own endpoint; the result is true only on 200.
            var response = Execute(ShipStationEndPoints.DeActivateStore, null, StoreID, "false");
            if (response.StatusCode == HttpStatusCode.OK)
            {
                isDeActivated = true;
            }
            else
            {
                SmuiApi.LogMessage(string.Format("DeActivateStore failed to Deactivate{0}", StoreID));
            }
            return isDeActivated;
        }
     
        public string GetEditURL(string StoreID, string marketPlaceID)
        {
            string editUrl = "";
            var response = Execute(ShipStationEndPoints.GetEditURL, null, StoreID, marketPlaceID);
            if (response.StatusCode == HttpStatusCode.OK)
            {
               // The body is returned as raw text and is not deserialized from JSON.
               editUrl = response.Content;
            }
            else
            {
                SmuiApi.LogMessage(string.Format("GetEditURL failed to retrieve the edit URL of Store{0}", StoreID));
            }
            return editUrl;
        }
        public bool UpdateStoreName(string StoreId, string Storename)
        {
            bool isSuccess = false;
            // The new name goes to the endpoint as the second argument; the result is true only on
            // 200.
            var response = Execute(ShipStationEndPoints.UpdateStores, null, StoreId, Storename);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                isSuccess = true;
            }
            else
            {
                SmuiApi.LogMessage(string.Format("DeActivateStore failed to Deactivate{0}", StoreId));
            }
            return isSuccess;
        }
        /// <summary>
        /// Reactivate Store
        /// </summary>
        public bool ActivateStore(string StoreID)
        {
            bool isReactivated = false;
            var response = Execute(ShipStationEndPoints.ReActivateStore, null, StoreID, "true");
            if (response.StatusCode == HttpStatusCode.OK)
            {
                isReactivated = true;
            }
            else
            {
                SmuiApi.LogMessage(string.Format("ReActivateStore failed to Reactivate{0}", StoreID));
            }
            return isReactivated;
        }
     }    //End of Class
}//End of namespace
