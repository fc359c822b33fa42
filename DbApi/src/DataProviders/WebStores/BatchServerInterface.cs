using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Web.Services.Protocols;
using System.Xml;
using System.Web;
using Microsoft.Win32;

using DbApi;
using DbApi.BatchShippingServer;

using SmuiApi = SmuiOrig.SmuiApi;

namespace DbApi.DataProviders.WebStores
{
    // Low-level access to the Batch Shipping server
    internal class BatchServerInterface
    {
        /// <summary>
        /// The SOAP proxy must exist before the two registry refreshes, because they write
        /// batch.Url and batch.Timeout. Caching the connection state last means the first
        /// GetAuthenticator call sees no spurious "state changed".
        /// </summary>
        private BatchServerInterface()
        {
            batch = new BatchV3();
            RefreshUrlFromRegistry();
            RefreshTimeoutFromRegistry();
            authenticator = string.Empty;
            UpdateUserConnectionState();
        }

        /// <summary>
        /// This is the single shared instance. The constructor calls SmuiApi outside any try, so an
        /// exception there surfaces as a type-initialization failure on first use of the class.
        /// </summary>
        public static readonly BatchServerInterface Instance = new BatchServerInterface();

        // The default URL for the batch shipping server
        // We now read this from the registry
        private const string DEFAULT_BATCH_SERVER_URL = "https://labels.stamps.com/swsim/swsimbatchv3.asmx";

        /// <summary>
        /// This default feeds only URLV2. The batch proxy never uses it.
        /// </summary>
        private const string DEFAULT_BATCHV2_SERVER_URL = "https://labels.stamps.com/swsim/swsimbatchv2.asmx";

        // The default time-out for a request to the batch shipping server, in seconds
        // 40 is too short for cases where our server is going to Amazon
        // 100 should be sufficient in most cases where the server went to the Internet
        private const int DEFAULT_BATCH_SERVER_TIMEOUT_SECONDS = 100;

        // Reference to our SOAP service
        internal BatchV3 batch;

        // An authenticated user is required for this service
        // If this is non-empty then we have an authenticator
        // Otherwise there is no authenticator for this user
        internal string authenticator = string.Empty;
        /// <summary>
        /// Assigned together with authenticator in GetAuthenticator, but nothing here clears it.
        /// </summary>
        internal string bridgeauthenticator = string.Empty;

        // The customer ID we last retrieved an authenticator for
        internal int customerId;

        internal string URLV2 = string.Empty;
        // Whether the user was connected when we last checked
        internal bool isConnected;

        private String HKEY_IPOSTAGE() => res.WLS("HKLM_SOFTWARE_STAMPS_IPOSTAGE");

        // The duration of the SOAP call time-out, in milliseconds
        public int Timeout
        {
            // The value is in milliseconds. -1 means no time-out.
            get { return batch.Timeout; }
            set { batch.Timeout = value; }
        }
        private static bool IsSameStoreId(string lhs, string rhs)
        {
            // String.Compare is case-sensitive and culture-aware. A null on either side never
            // matches, even when both are null.
            return lhs != null && rhs != null && String.Compare(lhs, rhs) == 0;
        }
        private static bool IsSameStore(MerchantInfo lhs, MerchantInfo rhs)
        {
            return lhs != null && rhs != null && IsSameStoreId(lhs.WebstoreId, rhs.WebstoreId);
        }
        /// <summary>
        /// Returns the first matching index, or -1 when there is no match or either argument is
        /// null.
        /// </summary>
        private static int IndexIn(MerchantInfo[] stores, MerchantInfo store)
        {
            int index = -1;

            if (stores != null && store != null)
            {
                for (int i = 0; i < stores.Length && index == -1; i++)
                {
                    if (IsSameStore(stores[i], store))
                        index = i;
                }
            }

            return index;
        }

        // Returns an array of WebStore types the customer is allowed to create
        // First in the array is the only type we might return
        public WebStoreType[] GetWebStoreTypes()
        {
            GetWebStoreTypesApi api = new GetWebStoreTypesApi();
            api.Execute();
            return api.types;
        }

        // Returns an array of WebStores enrolled for this customer
        public MerchantInfo[] GetWebStores()
        {
            GetWebStoresApi api = new GetWebStoresApi();
            api.Execute();
            return api.stores;
        }

        // Returns an array of new shipments for the specified store
        public String[] GetShipmentIds(String storeId,
                                       ShipmentType shipmentType,
                                       DateTime? startDate,
                                       DateTime? endDate,
                                       GetShipmentFilter filter,
                                       ref DateTime? computedModifiedDateTo,
                                       ref DateTime? computedShipDateTo)
        {
            GetShipmentIdsApi api = new GetShipmentIdsApi(storeId, shipmentType, startDate, endDate, filter);
            api.Execute();

            // The ref values are left as the caller passed them when the server computes none. A
            // value whose Kind is Unspecified is treated as local time by ToUniversalTime.
            if (api.computedModifiedDateTo != null)
            {
                computedModifiedDateTo = api.computedModifiedDateTo.Value.ToUniversalTime();
            }

            if (api.computedShipDateTo != null)
            {
                computedShipDateTo = api.computedShipDateTo.Value.ToUniversalTime();
            }

            var printElementData = api.print;
            var ids = new List<string>();
            // Items without an OrderDate are dropped. A missing list yields an empty array, never
            // null.
            if (printElementData != null && printElementData.Item != null) // Check for empty list
            {
                foreach (var item in printElementData.Item)
                {
                    if (item != null && String.IsNullOrEmpty(item.OrderDate) == false)
                    {
                        ids.Add(item.Identity);
                    }
                }
            }
            return ids.ToArray();
        }

        // Load the batch shipment details for the list of shipments
        public LordezoDocument GetShipmentDetails(string storeName,
                                                string storeId,
                                                ShipmentType shipmentType,
                                                String[] shipmentIds,
                                                GetShipmentFilter filter,
                                                ProgressCallbacks callbacks)
        {
            // At most this many ids are sent per request, 5 by default. For example, 12 ids with
            // chunks of 5 give requests of 5, 5 and 2, with status lines "1 of 12", "6 of 12" and
            // "11 of 12".
            int chunkSize = SmuiApi.GetRestrictedDebugRegInt("GetShipmentDetailsChunkSize", 5);

            LordezoDocument document = LordezoDocument.CreateNewDocument();

            // The ids are copied so the caller's array is not consumed. A null array throws
            // ArgumentNullException here.
            List<string> ids = new List<string>(shipmentIds);
            int total = ids.Count;
            int pos = 0;

            callbacks.SetTotal(total);

            while (ids.Count > 0)
            {
                // Determine how many to get this round
                int count = Math.Min(chunkSize, ids.Count);

                // Update our history
                string message = string.Format("Importing Order {0} of {1}...", pos + 1, total);

                callbacks.UpdateStatus(message, pos);

                // Get this chunk
                List<string> subList = ids.GetRange(0, count);
                GetShipmentDetailsApi api = new GetShipmentDetailsApi(storeId, shipmentType, subList.ToArray(), filter);
                api.Execute();
                LordezoDocument doc = LordezoDocument.CreateFromString(api.lordezo.OuterXml);

                // Each Item element represents a unique shipment
                foreach (XmlNode item in doc.GetItemNodes())
                {
                    // Items from every chunk accumulate under one print element, in request order.
                    document.ImportChild(document.PrintElement, item);
                }

                ids.RemoveRange(0, count);
                pos += count;

                // Cancel is checked only after a chunk completes. A cancelled import returns the
                // orders fetched so far rather than throwing.
                if (callbacks.IsCancelRequested())
                {
                    break;
                }

            }

            return document;
        }

        // Get the URL to an initial-setup page with this WebStore
        public String GetSetupUrl(String storeId)
        {
            var api = new GetUrlApi(storeId, Operation.Setup);
            api.Execute();
            return api.url;
        }

        // Get the URL to an edit-settings page with this WebStore
        public String GetEditUrl(String storeId)
        {
            var api = new GetUrlApi(storeId, Operation.Edit);
            api.Execute();
            return api.url;
        }

        // Create a WebStore
        public String CreateWebStore(String merchantType, 
                                     ref String name)
        {
            var api = new CreateWebStoreApi(merchantType);
            api.Execute();
            name = api.storeName;
            return api.storeId;
        }

        // Delete a WebStore
        public void DeleteWebStore(String storeId)
        {
            var api = new DeleteWebStoreApi(storeId);
            api.Execute();
        }

        // Called in response to the user choosing their shipping options in our ASP.NET user interface for shopping carts
        public void UpdateShipment(PostbackData data)
        {
            var api = new UpdateShipmentApi(data);
            api.Execute();
        }

        // Get information for a web store
        public MerchantInfo GetWebStore(String storeId)
        {
            // So grab the list of webstores…
            MerchantInfo[] stores = GetWebStores();

            // Find our match while working
            MerchantInfo myStore = null;
            // A null store list throws here. The first store with a matching id wins, and null is
            // returned when none matches.
            foreach (MerchantInfo store in stores)
            {
                // Compare the store ID (compare instead of equals in case of empty strings)
                if (IsSameStoreId(storeId, store.WebstoreId))
                {
                    // This is our match
                    myStore = store;

                    // And we found it
                    break;
                }
            }

            // Return the web store
            return myStore;
        }

        /// <summary>
        /// Each call fetches the whole store list from the server. An unknown store reads as
        /// disabled.
        /// </summary>
        public bool IsEnabled(String storeId)
        {
            var webstore = GetWebStore(storeId);
            return webstore != null && webstore.Enabled;
        }

        // Get a string value from the registry
        // If the value cannot be retrieved, return the given default
        private string GetRegistryString(string name, string defaultValue)
        {
            // Assume the default in case we cannot get the value for some reason
            string value = defaultValue;

            // Registry.GetValue returns null when the key itself is missing, and defaultValue is
            // used in its place. A non-string value throws InvalidCastException,
            // which is swallowed, so the default is returned.
            try
            {
                // Get the value or the default
                value = (string)Registry.GetValue(HKEY_IPOSTAGE(), name, defaultValue) ?? defaultValue;
            }
            catch (Exception)
            {
            }

            // Return the final output
            return value;
        }

        // Get an integer value from the registry
        // If the value cannot be retrieved, return the given default
        private int GetRegistryInt(string name, int defaultValue)
        {
            // Assume the default in case we cannot get the value for some reason
            int value = defaultValue;

            // A missing key gives null, and unboxing null to int throws, as does a value stored as
            // a string such as "100". Both are caught, so the default is returned.
            try
            {
                // Get the value or the default
                value = (int)Registry.GetValue(HKEY_IPOSTAGE(), name, defaultValue);
            }
            catch (Exception)
            {
            }

            // Return the final output
            return value;
        }

        // NOTE: Only verifies that authenticator is non-empty, this version will not issue any SNAPI calls
        private bool HasAuthenticator
        {
            // This getter has a side effect. When SmuiApi reports no connection, it clears
            // authenticator but leaves bridgeauthenticator unchanged.
            get
            {
                // First check whether the user has visited the SmuiAuth page and confirmed our
                // Explicit Login prompt.  If not then reset the authenticator and return empty.
                if (!SmuiApi.IsConnected()) {
                    authenticator = string.Empty;
                }

                // See if we have an authenticator yet for the current logged in user
                return !String.IsNullOrEmpty(authenticator);
            }
        }

        // NOTE: Really get the authenticator, utilizing SmuiApi.GetBatchShippingAuthenticator(), if necessary
        internal void GetAuthenticator(bool forceRefresh)
        {
            // Use the user connection state to determine whether we need to refresh our authenticator
            int previousCustomerId = customerId;
            if (UserConnectionStateChanged()) {
                forceRefresh = true;
                UpdateUserConnectionState();
            }

            // If there's no authenticator or the customer changed
            if (forceRefresh || !HasAuthenticator)
            {
                try
                {
                    // Get a new authenticator
                    bridgeauthenticator = authenticator = SmuiApi.GetBatchShippingAuthenticator();
                }
                catch (Exception e)
                {
                    var message = "Error authenticating user";
                    // The original failure is kept as the inner exception.
                    throw new AuthenticationException(message, e);
                }

                // Get the customer ID we are using
                int oldCustomerId = previousCustomerId;
                int newCustomerId = SmuiApi.GetCustomerID();

                // See whether the customer changed
                if (oldCustomerId != newCustomerId)
                {
                    // Changed user, let server-side realize the import user change now
                    SmuiApi.SetOldAndNewCustomerIDs(oldCustomerId, newCustomerId);
                    // Update our data to reflect new user
                    UpdateUserConnectionState();

                    // We need the user to reload the import source controls
                    throw new UserChangedException(oldCustomerId, newCustomerId);
                }

                // If we still don't have an authenticator then no one is signed in (or we otherwise could not get one)
                if (!HasAuthenticator) {
                    // This is reached when the fetch returned empty, or when the connection
                    // dropped and the HasAuthenticator getter cleared the value.
                    throw new LoginRequiredException("Login is required for this operation");
                }
            }

            // If the user is not changing customers, but the connection state has changed, be sure to refresh profiles.
            if (UserConnectionStateChanged())
                RefreshProfiles();
        }

        // Return whether the user connection state has changed since our last UpdateUserConnectionState() call
        private bool UserConnectionStateChanged()
        {
            // Either a different customer id or a flipped connected flag counts as a change.
            return SmuiApi.GetCustomerID() != customerId || SmuiApi.IsConnected() != isConnected;
        }

        // Refreshes the cached value of the user connection state
        internal void UpdateUserConnectionState()
        {
            customerId = SmuiApi.GetCustomerID();
            isConnected = SmuiApi.IsConnected();       // false means not connected
        }

        // User customer info changed so we need to refresh profiles.
        private void RefreshProfiles()
        {
            // Need to refresh the profiles (like the Smui client does) since they may now be out of date.
            UpdateUserConnectionState();
            DbApi.Profiles.ProfileManager.RefreshProfiles();
        }

        // Really get the authenticator, utilizing SmuiApi.GetBatchShippingAuthenticator(), if necessary
        internal void GetAuthenticator()
        {
            GetAuthenticator(false);
        }

        // NOTE: Really get the authenticator, utilizing SmuiApi.GetBatchShippingAuthenticator(), if necessary, but only if already connected
        internal bool GetAuthenticatorIfConnected()
        {
            // When not connected, nothing is fetched, and HasAuthenticator clears any held
            // authenticator and returns false.
            if(SmuiApi.IsConnected()) {
                GetAuthenticator();
            }
            return HasAuthenticator;
        }

        // Refresh the URL we are to transact with
        // This is helpful for testing against specific batch servers
        // We recommend updating this before every API call to the batch shipping server
        internal void RefreshUrlFromRegistry()
        {
            // Use the default URL if we cannot update
            batch.Url = GetRegistryString("BatchServerURL", DEFAULT_BATCH_SERVER_URL);
            // Re-read on each refresh, so a registry edit takes effect without restarting.
            URLV2 = GetRegistryString("BatchServerV2URL", DEFAULT_BATCHV2_SERVER_URL);            
        }

        // Refresh the timeout we are to transact with
        internal void RefreshTimeoutFromRegistry()
        {
            // The registry timeout is in seconds whereas the WebService.TimeOut is in milliseconds
            int timeoutMilliseconds = GetRegistryInt("BatchServerTimeoutSeconds", DEFAULT_BATCH_SERVER_TIMEOUT_SECONDS) * 1000;

            // Make sure the value is not UINT32 < 0 which would make the service wait forever
            if (timeoutMilliseconds <= 0)
            {
                // Never time out
                Timeout = -1;
            }
            else
            {
                // Wait this long before giving up on the batch server
                Timeout = timeoutMilliseconds;
            }
        }

        // Extract the DALTEDOR error node from the exception
        internal static XmlNode GetDaltedorErrorNode(Exception ex)
        {
            // Assume we do not find it
            XmlNode errorNode = null;

            // Cast to the Soap exception
            // Extract the detail element and look for child nodes with the sdcerror element
            try
            {
                SoapException soapException = ex as SoapException;
                if (soapException != null && soapException.Detail != null && (!string.IsNullOrEmpty(soapException.Detail.InnerXml)))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external references in the fault detail are not fetched
                    // during load.
                    doc.XmlResolver = null;

                    XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
                    manager.AddNamespace("fault", "http://stamps.com/xml/namespace/2008/01/fault");
                    doc.LoadXml(soapException.Detail.InnerXml);
                    // The search covers the whole detail and returns the first sdcerror in that
                    // exact namespace. A detail that fails to parse gives null.
                    errorNode = doc.SelectSingleNode("//fault:sdcerror", manager);
                }
            }
            catch (Exception)
            {
                // Ignore errors, we cannot retrieve the node and fall back to the legacy behavior.
            }
            return errorNode;
        }

        // Extract the DALTEDOR error code from a SOAP error
        internal static string GetDaltedorErrorCode(Exception ex)
        {
            string errorCode = string.Empty; // Assume invalid

            // Dig the error node
            XmlNode errorNode = GetDaltedorErrorNode(FindSoapException(ex));
            if (errorNode != null)
            {
                // Extract the "code" attribute
                XmlAttribute errorAttr = errorNode.Attributes["code"];
                if (errorAttr != null)
                {
                    // Extract the value
                    string value = errorAttr.Value;

                    // Ensure error code starts with "0x"
                    if (value.Length >= 2)
                    {
                        if (!(value[0] == '0' && (value[1] == 'x' || value[1] == 'X')))
                            value = "0x" + value;
                        value = value.Replace('X', 'x');
                        errorCode = value;
                    }
                }
            }

            return errorCode;
        }

        // Extract the fault from the given exception
        internal static string GetFaultString(Exception ex)
        {
            string error = string.Empty;

            // Make sure we got an exception
            if (ex != null)
            {
                // Get the message
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    error = ex.Message;
                }
            }

            return error;
        }

        // Extract the error message from the SOAP exception
        internal static string GetDaltedorError(Exception ex)
        {
            string error = string.Empty;

            XmlNode errorNode = GetDaltedorErrorNode(FindSoapException(ex));
            if (errorNode != null && (!string.IsNullOrEmpty(errorNode.InnerText)))
            {
                error = errorNode.InnerText;
            }

            return error;
        }

        // What is the URL to help text about the some DALTEDOR error code?
        internal static string GetDaltedorHelpURL(string errorCode, string errorDetails)
        {
            // A null errorCode encodes to null, leaving "?errorcode=" empty. errortext is added
            // only when details are non-null, so an empty string still appends "&errortext=".
            var daltedorURL = res.WLS("DALTEDOR_HELP_URL") + "?errorcode=" + HttpUtility.UrlEncode(errorCode);
            string encodedDetails = errorDetails;
            return encodedDetails == null ? daltedorURL : daltedorURL + "&errortext=" + System.Web.HttpUtility.UrlEncode(encodedDetails);
        }

        // Find the most specific inner SOAP exception
        internal static Exception FindSoapException(Exception ex)
        {
            // Walks inward and stops at the first SoapException met. If there is none, the
            // innermost exception is returned, and GetDaltedorErrorNode then yields null for it. A null
            // input returns null.
            Exception foundException = ex;
            while (foundException != null && foundException.InnerException != null)
            {
                if (foundException is SoapException)
                    break;
                foundException = foundException.InnerException;
            }

            return foundException;
        }
    }
}
