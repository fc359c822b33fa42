using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Threading;
using System.Linq;
using DbApi.Profiles;
using DbApi.BatchShippingServer;

namespace DbApi.DataProviders.WebStores
{
    /// <summary>
    /// WebStoreProvider is the concrete implementation of DataProvider used for Web Stores (eBay, Yahoo!, etc...)
    /// </summary>
    [Serializable]
    public class WebStoreProvider : DataProvider
    {
        public WebStoreProvider() {}

        public WebStoreTypeV2 StoreTypeInfo;

        /// <summary>
        /// Gets the ID of this particular store
        /// </summary>
        public String StoreId = String.Empty;

        /// <summary>
        /// Gets the name of the store
        /// </summary>
        public String StoreName = String.Empty;

        /// <summary>
        /// Gets the type of the store
        /// </summary>
        public String StoreType = String.Empty;

        /// <summary>
        /// A list of elements this store supports. This will be expanded to handle custom elements.
        /// </summary>
        public List<String> SupportedOrderElements = new List<String>();

        /// <summary>
        /// Returns true if the data in this Profile is valid and complete.
        /// </summary>
        public override bool IsValid()
        {
            // A store profile needs a type, id and name in addition to the base checks.
            return base.IsValid() &&
                Validating.HasContent(StoreType) && 
                Validating.HasContent(StoreId) && 
                Validating.HasContent(StoreName);
        }

        /// <summary>
        /// Get the prefix to display in manage profiles.
        /// For example "Yahoo! |"
        /// </summary>
        public override string GetDisplayPrefix()
        {
            try 
	        {	        
                switch (GetProfileType())
                {
                    case ProfileType.WebStoreAmazon:
                        return "Amazon";

                    case ProfileType.WebStoreEbay:
                        return "eBay";

                    case ProfileType.WebStoreGoogle:
                        return "Google";

                    case ProfileType.WebStorePayPal:
                        return "PayPal";
                
                    case ProfileType.WebStoreYahoo:
                        return "Yahoo";

                    case ProfileType.WebStoreOther:
                        {
                            string displayName = "Web Store";
                            // Names for generic stores come from StoreType, matched
                            // case-insensitively. An unlisted type shows "Web Store".
                            if (StoreType.ToLower() == "volusion")
                                displayName = "Volusion";
                            else if (StoreType.ToLower() == "bigcommerce")
                                displayName = "Bigcommerce";
                            else if (StoreType.ToLower() == "channeladvisor")
                                displayName = "ChannelAdvisor";
                            else if (StoreType.ToLower() == "cscart")
                                displayName = "CS-Cart";
                            else if (StoreType.ToLower() == "sears")
                                displayName = "Marketplace at Sears.com";
                            else if (StoreType.ToLower() == "opencart")
                                displayName = "OpenCart";
                            else if (StoreType.ToLower() == "prestashop")
                                displayName = "PrestaShop";
                            else if (StoreType.ToLower() == "buy_com")
                                displayName = "Rakuten (Buy.com)";
                            else if (StoreType.ToLower() == "3dcart")
                                displayName = "3D Cart";
                            else if (StoreType.ToLower() == "shopify")
                                displayName = "Shopify";

                            return displayName;
                        }

                    case ProfileType.WebStorePhpZenCart:
                        return "Zen Cart";

                    case ProfileType.WebStorePhpXCart:
                        return "X-Cart";

                    case ProfileType.WebStorePhpMagento:
                        return "Magento";

                    case ProfileType.WebStorePhpOSCommerce:
                        return "OsCommerce";

                    case ProfileType.WebStoreEtsy:
                        return "Etsy";

                    default:
                        return "???";
                }
	        }
	        catch (Exception)
	        {
                // Any failure while resolving the type shows the same "???" as an unknown type.
                return "???";
	        }
        }

        /// <summary>
        /// Returns a type defining webstores.
        /// </summary>
        public override string GetBridgeProfileType()
        {
            return StoreType;
        }

        protected override void DeepCopyFrom(DataProvider provider)
        {
            // The argument must be a WebStoreProvider. Otherwise copyFrom is null and the copy
            // below throws.
            WebStoreProvider copyFrom = provider as WebStoreProvider;

            // Supported Elements
            this.SupportedOrderElements = new List<string>();
            // A new list is made so that changing the clone's supported elements does not change
            // the original.
            this.SupportedOrderElements.AddRange(copyFrom.SupportedOrderElements);

            base.DeepCopyFrom(provider);
        }

        public override object Clone()
        {
            // MemberwiseClone shares every field, including the list. DeepCopyFrom then gives the
            // clone its own list.
            WebStoreProvider clone = this.MemberwiseClone() as WebStoreProvider;
            clone.DeepCopyFrom(this);
            return clone;
        }

        /// <summary>
        /// Gets a single print result node for this profile.
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        /// <exception cref="OrderIdNotFoundException">Thrown if the specified order ID is not found.</exception>
        /// <exception cref="WebStoreException">This is thrown if the store has an error status.</exception>
        public override LordezoDocument GetSingleScanOrder(Profile profile, string orderId)
        {
            // The search window runs from local midnight seven days ago up to now, so a pending
            // order older than that cannot be found by a single scan. For example, a scan at 14:30
            // on a Wednesday searches back to 00:00 on the previous Wednesday. Both bounds are
            // converted to UTC for the server.
            DateTime minDateLocal = new DateTime(System.DateTime.Now.Ticks, DateTimeKind.Local).Date.Subtract(TimeSpan.FromDays(7));
            DateTime maxDateLocal = System.DateTime.Now;

            // Add in the orderId too.
            GetShipmentFilter filter = GetShipmentFilter.AllowOrderIdOnly(orderId);

            // Get the shipment identities that match the filter
            DateTime? refreshDate = null;
            DateTime? serverTime = null;
            string[] shipmentIds = BatchServerInterface.Instance.GetShipmentIds(StoreId,
                ShipmentType.Pending,
                minDateLocal.ToUniversalTime(),
                maxDateLocal.ToUniversalTime(),
                filter,
                ref refreshDate, 
                ref serverTime);

            LordezoDocument doc = LordezoDocument.CreateNewDocument();

            // A null or empty id list skips the detail fetch, which leaves an empty document.
            if (shipmentIds != null && shipmentIds.Length > 0)
            {
                doc = BatchServerInterface.Instance.GetShipmentDetails(
                    StoreName, 
                    StoreId, 
                    ShipmentType.Pending, 
                    shipmentIds, 
                    filter, 
                    new ProgressCallbacks());

                // These corrections run only on fetched details, before the document is returned.
                doc.FixRecipientAddressState();
                doc.FixBillingAddressState();
                doc.FixInsurance();
                doc.ConvertToLocalTime();
            }

            //If no orders are found, check to see if the store is invalid, otherwise throw an exception.
            if (doc.GetItemNodes().Length == 0)
            {
                // The store's status is checked before reporting a missing order. A store in error
                // status then surfaces its server message as a WebStoreException instead of
                // OrderIdNotFoundException.
                CheckStoreValidity();

                throw new OrderIdNotFoundException(profile, orderId);
            }

            return doc;
        }

        internal override LordezoDocument GetBatchOrders(Profile profile, DateTime? minDateLocalTime, DateTime? maxDateLocalTime, ProgressCallbacks callbacks, EventWaitHandle cancelMre, bool isSyncRequired)
        {
            // A missing bound stays null and is passed to the server as such.
            DateTime? minRefreshDate = null;
            if (minDateLocalTime.HasValue)
            {
                minRefreshDate = minDateLocalTime.Value.ToUniversalTime();
            }

            DateTime? maxRefreshDate = null;
            if (maxDateLocalTime.HasValue)
            {
                maxRefreshDate = maxDateLocalTime.Value.ToUniversalTime();
            }

            GetShipmentFilter filter = GetShipmentFilter.AllowAll();

            // Get the shipment identities that match the filter
            DateTime? refreshDate = null;
            DateTime? serverTime = null;
            string[] shipmentIds = BatchServerInterface.Instance.GetShipmentIds(
                StoreId,
                ShipmentType.Pending,
                minRefreshDate,
                maxRefreshDate,
                filter,
                ref refreshDate, 
                ref serverTime);

            LordezoDocument doc;
            doc = LordezoDocument.CreateNewDocument();

            // Cancel is checked after the id lookup but before the detail fetch. It returns an
            // empty document and leaves LastRefreshTime unchanged.
            if (callbacks.IsCancelRequested())
            {
                return doc;
            }

            // An empty result checks store validity so that an error status is thrown instead of
            // returning an empty document.
            if (shipmentIds == null || shipmentIds.Length == 0)
            {
                CheckStoreValidity();
            }
            else
            {
                doc = BatchServerInterface.Instance.GetShipmentDetails(
                        StoreName, 
                        StoreId, 
                        ShipmentType.Pending, 
                        shipmentIds, 
                        filter,
                        callbacks);

                doc.FixRecipientAddressState();
                doc.FixBillingAddressState();
                doc.FixInsurance();
                doc.ConvertToLocalTime();
    
            }

            // LastRefreshTime moves forward only when the server returned a refresh date and no
            // cancel was requested. A cancelled refresh keeps the old time, so the next refresh
            // covers the same window again.
            if (refreshDate.HasValue && !callbacks.IsCancelRequested())
            {
                profile.LastRefreshTime = refreshDate.Value;
            }

            return doc;
        }

        public override string[] GetBatchHistoryOrderIdentities(Profile profile, DateTime? minDateLocalTime, DateTime? maxDateLocalTime)
        {      
            DateTime? minRefreshDate = null;
            if(minDateLocalTime.HasValue) 
            {
                minRefreshDate = minDateLocalTime.Value.ToUniversalTime();
            }

            DateTime? maxRefreshDate = null;
            if (maxDateLocalTime.HasValue)
            {
                maxRefreshDate = maxDateLocalTime.Value.ToUniversalTime();
            }

            GetShipmentFilter filter = GetShipmentFilter.AllowAll();

            // Get the shipment identities that match the filter
            DateTime? refreshDate = null;
            DateTime? serverTime = null;
            // History lookups return ids only. The refresh and server times are ignored, and
            // LastRefreshTime is not touched.
            string[] shipmentIds = BatchServerInterface.Instance.GetShipmentIds(
                StoreId,
                ShipmentType.History,
                minRefreshDate,
                maxRefreshDate,
                filter,
                ref refreshDate, 
                ref serverTime);

            return shipmentIds;
        }

        /// <summary>
        /// Postbacks a single scan.
        /// </summary>
        public override void PostbackSingleScanOrder(Profile profile, string orderId, LordezoDocument printResult)
        {
            // The store is checked before any item is posted, so a store in error status throws
            // before anything is sent.
            CheckStoreValidity();

            XmlNode[] items = printResult.GetItemsForOrderId(profile, orderId);

            foreach (XmlNode item in items)
            {
                PostbackSingleItem(printResult, item);
            }
        }

        /// <summary>
        /// Posts back a group of Items to a store handler (eBay, Amazon) using the data passed in and the
        /// profile setup to talk to a particular handler.
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="printResults"></param>
        public override void PostbackBatchOrders(Profile profile, LordezoDocument printResults)
        {
            // The store is checked once before any item is posted, so a store in error status
            // throws before anything is sent.
            CheckStoreValidity();

            XmlNode[] items = printResults.GetItemsForProfile(profile);

            // Go through all the orders
            foreach (XmlNode item in items)
            {
                // Items are posted one at a time. An exception stops the loop, and items already
                // posted stay updated on the server.
                using (new Timer("Postback.Shipment", Timer.LogOption.LogExitOnly))
                {
                    PostbackSingleItem(printResults, item);
                }
            }
        }

        /// <summary>
        /// Posts back a single shipment item to the server.
        /// </summary>
        /// <param name="printResults">the LordezoDocument for this result.</param>
        /// <param name="item">The print result xml node to to postback.</param>
        private void PostbackSingleItem(LordezoDocument printResults, XmlNode item)
        {
            PostbackData postbackData = new PostbackData();

            postbackData.shipmentId = printResults.GetChildString(item, "Identity");
            postbackData.trackingNumber = printResults.GetChildString(item, "TrackingNumber");
            postbackData.mailClass = printResults.GetChildString(item, "MailClass");

            // Find the postage cost, if it exists.
            XmlNode postageCost = printResults.GetChildNode(item, "PostageCost");
            if (postageCost != null)
            {
                string total = printResults.GetChildString(postageCost, "Total");
                double totalVal;
                // A Total that does not parse leaves postageCost unset rather than failing the
                // postback. Parsing uses the invariant culture's decimal separator.
                if (double.TryParse(total, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out totalVal))
                {
                    postbackData.postageCost = totalVal;
                }
            }

            // Every print postback marks the shipment shipped and never deleted, whatever the
            // item's state.
            postbackData.markAsShipped = true;
            postbackData.markAsDeleted = false;
            // use the mailing date, set to 17:00
            postbackData.shipDate = null;
            string mailingDateString = printResults.GetChildString(item, "ActualMailingDate");
            DateTime mailingDate;
            if (!string.IsNullOrEmpty(mailingDateString) && DateTime.TryParse(mailingDateString, out mailingDate))
                postbackData.shipDate = mailingDate.Date.AddHours(17).ToUniversalTime();

            BatchServerInterface.Instance.UpdateShipment(postbackData);
        }

        public override void UpdateBatchOrder(string shipmentId, OrderUpdateType type)
        {
            CheckStoreValidity();

            PostbackData postbackData = new PostbackData();

            postbackData.shipmentId = shipmentId;

            // Each update type sets exactly one flag, and the others keep their PostbackData
            // defaults. Cancel and uncancel use separate flags, so uncancel is not the same as
            // markAsDeleted = false. A type not listed here still sends an update carrying only
            // the shipment id.
            switch (type)
            {
                case OrderUpdateType.Printed:
                    {
                        postbackData.markAsShipped = true;
                        break;
                    }
                case OrderUpdateType.Unprinted:
                    {
                        postbackData.markAsShipped = false;
                        break;
                    }

                case OrderUpdateType.Canceled:
                    {
                        postbackData.markAsDeleted = true;
                        break;
                    }

                case OrderUpdateType.Uncanceled:
                    {
                        postbackData.markAsUndeleted = true;
                        break;
                    }
            }

            BatchServerInterface.Instance.UpdateShipment(postbackData);
        }

        /// <summary>
        /// Create the web store using the store type and set the new StoreID and StoreName.
        /// </summary>
        public virtual void CreateWebStore()
        {
            // Send to the server
            string storeId = string.Empty;
            string storeName = string.Empty;
            // The server fills storeName through the ref argument and returns the new id.
            storeId = BatchServerInterface.Instance.CreateWebStore(StoreType, ref storeName);
            this.StoreId = storeId; //Need to call webstoreprovider.StoreId because StoreNode will not update via reference to storeId.
            this.StoreName = storeName;
        }

        /// <summary>
        /// Used to setup a store after a customer has created it. 
        /// Some WebStores require user input for each store. This function 
        /// will trigger the browser to go to the setup page for a given 
        /// store.
        /// </summary>
        public virtual string GetSetupUrl()
        {
            return BatchServerInterface.Instance.GetSetupUrl(StoreId);
        }

        public virtual string GetEditUrl()
        {
            return BatchServerInterface.Instance.GetEditUrl(StoreId);
        }

        public virtual MerchantInfo GetWebStore()
        {
            return BatchServerInterface.Instance.GetWebStore(StoreId);
        }

        public virtual bool StoreEnabled(int prevCount=0)
        {
            bool enabled = false;
            // No store info from the server counts as disabled.
            MerchantInfo mInfo = GetWebStore();
            if (mInfo != null)
                enabled = mInfo.Enabled;
            return enabled;
        }

        public override string GetProviderId()
        {
            return StoreId;
        }

        public override void Remove()
        {
            BatchServerInterface.Instance.DeleteWebStore(StoreId);
        }

        /// <summary>
        /// This compares element by element in order, using the invariant culture. Lists of
        /// different length are never equal, and two empty lists are equal. Callers sort both lists
        /// first.
        /// </summary>
        internal bool StringListsIdentical( List<string> first, List<string> second )
        {
            bool equal = false;

            if( first.Count == second.Count )
            {
                int count = 0;

                for( ;count < first.Count; count++ )
                {
                    if( !StringComparer.InvariantCulture.Equals( first[count], second[count] ) )
                    {
                        break;
                    }
                }

                if( count == first.Count )
                {
                    equal = true;
                }
            }

            return equal;
        }

        internal bool UpdateFrom(MerchantInfo info)
        {
            bool changed = false;
            
            if (null != info)
            {
                // `|=` does not short-circuit, so every field is updated even after an earlier one
                // has changed.
                changed |= Validating.UpdateIfDifferent(ref StoreId, info.WebstoreId);
                changed |= Validating.UpdateIfDifferent(ref StoreName, info.WebstoreName);
                changed |= Validating.UpdateIfDifferent(ref StoreType, info.MerchantType);

                if (null != info.SupportedElements)
                {
                    // A null SupportedElements keeps the current list and does not count as a
                    // change. Both lists are sorted so that a different order alone is not a
                    // change. For example, old [OrderID, OrderDate] against server [OrderDate,
                    // OrderID] gives no change.
                    List<string> oldSupported = SupportedOrderElements;
                    SupportedOrderElements = new List<string>(info.SupportedElements);
                    
                    oldSupported.Sort(StringComparer.InvariantCulture);
                    SupportedOrderElements.Sort( StringComparer.InvariantCulture );

                    changed |= !StringListsIdentical( oldSupported, SupportedOrderElements );
                }
            }

            return changed;
        }
        internal bool UpdateFromV2(MerchantInfoV2 info)
        {
            bool changed = false;

            if (null != info)
            {
                // V2 ids are numeric and stored as text. StoreType holds the marketplace id, which
                // ToProfileType and IsAmazon then read. The supported element list is not touched
                // here.
                changed |= Validating.UpdateIfDifferent(ref StoreId, info.storeId.ToString());
                changed |= Validating.UpdateIfDifferent(ref StoreName, info.storeName);
                changed |= Validating.UpdateIfDifferent(ref StoreType, info.marketplaceId.ToString());
            }

            return changed;
        }
        
        /// <summary>
        /// Creates a profile wrapper with a WebStoreProvider set up to handle the passed in member info.
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        internal static Profile CreateProfileFrom(MerchantInfo mi)
        {
            Profile newProfile = new Profile(ProviderType.WebStore, null);
            // This relies on Profile creating a WebStoreProvider for ProviderType.WebStore.
            // Otherwise newBridge is null and the next line throws.
            WebStoreProvider newBridge = (newProfile.Provider as WebStoreProvider);
            newBridge.UpdateFrom(mi);
            // The provider fields must be filled before this call, because UpdateProfile copies
            // id, name and type from them into the profile.
            newBridge.UpdateProfile(newProfile);
            return newProfile;
        }
        internal static Profile CreateProfileFromV2(MerchantInfoV2 mi)
        {
            Profile newProfile = new Profile(ProviderType.WebStoreV2, null);
            WebStoreProviderV2 newBridge = (newProfile.Provider as WebStoreProviderV2);
            newBridge.UpdateFromV2(mi);
            newBridge.UpdateProfile(newProfile);

            // EditURL comes from the first enabled store type whose id equals StoreType. If none
            // matches, EditURL is left as it was.
            foreach (WebStoreTypeV2 wst in Profiles.ProfileManager.enabled)
            {
                if (wst.WebStoreTypeId == newBridge.StoreType)
                {
                    newProfile.EditURL = wst.WebStoreEditURL;
                    break;
                }
            }
           
            return newProfile;
        }
        
        public ProfileType GetProfileType()
        {
            return ToProfileType(StoreType);
        }

        /// <summary>
        /// Converts the store string identifier to a ProfileType that we can use for 
        /// display and differentiation
        /// </summary>
        /// <param name="storeType"></param>
        /// <returns></returns>
        public static ProfileType ToProfileType(string storeType)
        {
            if (String.IsNullOrEmpty(storeType))
            {
                return ProfileType.None;
            }

            // Matching is case-insensitive. Any other non-empty value becomes WebStoreOther, and
            // null or empty becomes None.
            switch (storeType.ToLower())
            {
                case "amazon":
                    return ProfileType.WebStoreAmazon;

                case "ebay":
                case "1":
                    return ProfileType.WebStoreEbay;

                case "google_checkout":
                    return ProfileType.WebStoreGoogle;

                case "paypal_realtime":
                case "paypal_xml":
                    return ProfileType.WebStorePayPal;
                
                case "yahoo_realtime":
                case "yahoo_xml":
                    return ProfileType.WebStoreYahoo;

                case "zencart":
                    return ProfileType.WebStorePhpZenCart;
                
                case "xcart":
                    return ProfileType.WebStorePhpXCart;

                case "magento":
                    return ProfileType.WebStorePhpMagento;

                case "oscommerce":
                    return ProfileType.WebStorePhpOSCommerce;

                case "etsy":
                    return ProfileType.WebStoreEtsy;
                
                default:
                    return ProfileType.WebStoreOther;
            }
        }

        /// <summary>
        /// Converts WebStoreType object to profiletype.
        /// </summary>
        public static ProfileType ToProfileType(DbApi.BatchShippingServer.WebStoreType storeType)
        {
            // Non-V2 types map by their id, while V2 types map by their name.
            if (storeType is WebStoreTypeV2 == false)
            {
                return ToProfileType(storeType.WebStoreTypeId);
            }
            return ToProfileType(storeType.WebStoreTypeName);
        }

        public override bool UpdateFromServer() // Super method
        {
            bool changed = false;
            // When not connected, the server is not queried and no change is reported.
            if (SmuiOrig.SmuiApi.IsConnected())
            {
                MerchantInfo mi = GetWebStore();
                changed = UpdateFrom(mi);
            }

            return changed;
        }

        public override bool UpdateProfile(Profile owner) // Super method
        {
            bool changed = false;
            if (null != owner)
            {
                changed |= Validating.UpdateIfDifferent(ref owner.ID, StoreId);
                changed |= Validating.UpdateIfDifferent(ref owner.Name, StoreName);
                changed |= Validating.UpdateIfDifferent(ref owner.ProfileType, GetProfileType());
            }
            return changed;
        }

        /// <summary>
        /// Gets the status of the web store from the server, and if it is an error status, the error
        /// message is thrown as an exception.
        /// </summary>
        protected void CheckStoreValidity()
        {
            MerchantInfo mi = GetWebStore();
            // This throws only when the status is "error" in any case and a message is present. An
            // error status with an empty message passes without an exception.
            if (mi != null && String.Compare(mi.Status, "error", true) == 0 && 
                !String.IsNullOrEmpty(mi.StatusMessage))
            {
                throw new WebStoreException(mi.StatusMessage);
            }
        }

        public override ProfileStatus GetStatus()
        {
            return ProfileStatus.Enabled | ProfileStatus.RequiresLogin;
        }

        /// <summary>
        /// Indicates if the WebStoreProvider supports printing of packing slips.
        /// </summary>
        public override bool SupportsPackingSlips
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates if the WebStoreProvider supports auto-completion of electronic commerce customs forms.
        /// </summary>
        public override bool SupportsAutoCompleteCustomsForm
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates if the WebStoreProvider supports the determination of ship methods.
        /// </summary>
        public override bool SupportsShipMethods
        {
            get { return true; }
        }


        internal override void InitFromXml(XmlNode providerNode, int version)
        {
            base.InitFromXml(providerNode, version);

            // Read this particular node.
            XmlProcessing.GetValue(providerNode, "StoreId/text()", ref StoreId);
            XmlProcessing.GetValue(providerNode, "StoreName/text()", ref StoreName);
            XmlProcessing.GetValue(providerNode, "StoreType/text()", ref StoreType);

            // Schema version 3 and later store the list. Older profiles get OrderDate and OrderID
            // appended as the supported elements.
            if (version >= 3)
            {
                XmlProcessing.Deserialize(providerNode, "SupportedOrderElements", ref SupportedOrderElements);
            }
            else
            {
                //populate the supported order element list for older versions of the schema, so as not to break
                //existing implementations until customers can be brought on to the latest version.
                SupportedOrderElements.Add("OrderDate");
                SupportedOrderElements.Add("OrderID");
            }
        }

        public override bool SupportsStoreType(string storeType)
        {
            // This is an exact, case-sensitive match, unlike ToProfileType.
            return StoreType == storeType;
        }

        internal override bool IsAmazon
        {
            get
            {
                string storeType;
                // V2 StoreType already holds the numeric marketplace id. Older type strings are
                // converted first, so both paths compare against the same id.
                if (this is WebStoreProviderV2)
                {
                    storeType = StoreType.ToLower();
                }
                else
                {
                    storeType = ProfileManager.ConvertDALTEDORTypeToSSType(StoreType.ToLower());
                }
                return storeType == "2";
            }
        }
    }
}
