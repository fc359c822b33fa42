/*
 * Plain data classes with public fields hold an order with its addresses, items, weight,
 * dimensions, insurance, customs and advanced options, along with the shipment, fulfillment and
 * store records. Nothing here parses dates or checks values; every date stays a string. Only
 * JSONOrder has behavior, and it changes the order in place: SetGiftCode turns an incoming code
 * into the gift flag, and ApplyProfile fills blank customs fields from a profile.
 * ShipStationStoreUpdate adds only a store id to the fields of ShipStationStore.
 */
using System;
using System.Runtime.InteropServices;
using DbApi;
using DbApi.DataProviders.Odbc;
using DbApi.Profiles;

// Orders as JSON (the ShipStation order, shipment and fulfillment shapes). GetBatchOrdersJSON hands
// JSONOrder[] to the host; the host hands ShipStationShipment / ShipStationFulFillment back for
// postback, so these cross COM. Field names are the JSON names.
namespace ShipStationOrder
{
    [ComVisible(true)]
    [Serializable]
    public class JSONaddress
    {
        public string name;
        public string company;
        public string street1;
        public string street2;
        public string street3;
        public string city;
        public string state;
        public string postalCode;
        public string country;
        public string phone;
        /// <summary>
        /// An address that never has this set stays non-residential, which is the bool's default.
        /// </summary>
        public bool residential;
    }

    [ComVisible(true)]
    [Serializable]
    public class JSONweight
    {
        public decimal value;
        /// <summary>
        /// The value means nothing without its units, and the units text is neither checked nor
        /// converted here.
        /// </summary>
        public string units;
    }

    [ComVisible(true)]
    [Serializable]
    public class JSONdimensions
    {
        public decimal length;
        public decimal width;
        public decimal height;
        public string units;
    }

    [ComVisible(true)]
    [Serializable]
    public class JSONinsuranceOptions
    {
        public string provider;
        public decimal insuredValue;
    }

    [ComVisible(true)]
    [Serializable]
    public class JSONcustomsItem
    {
        public string description;
        public int quantity;
        public decimal value;
        public string harmonizedTariffCode;
        public string countryOfOrigin;
    }

    [ComVisible(true)]
    [Serializable]
    public class JSONinternationalOptions
    {
        public string contents;
        /// <summary>
        /// customsItems may be null or may hold null entries; ApplyProfile allows for both.
        /// </summary>
        public JSONcustomsItem[] customsItems;
        public string nonDelivery;
    }

    [ComVisible(true)]
    [Serializable]
    public class JSONitem
    {
        public string sku;
        public string name;
        public string imageUrl;
        public JSONweight weight;
        public int quantity;
        public decimal unitPrice;
        public decimal taxAmount;
        public decimal shippingAmount;
        public string fulfillmentSku;
        public string upc;
        public string harmonizedTariffCode;
        public string countryOfOrigin;
    }

    [ComVisible(true)]
    [Serializable]
    public class JSONadvancedOptions
    {
        public string customField1;
        public string customField2;
        public string customField3;
        public string source;
        public string billToParty;
        public string billToAccount;
        public string billToPostalCode;
        public string billToCountryCode;
    }

    [ComVisible(true)]
    [Serializable]
    public class JSONOrder
    {
        public string orderNumber;
        public string orderKey;
        public string orderDate;
        public string paymentDate;
        public string shipByDate;
        public string orderStatus;
        public string customerUsername;
        public string customerEmail;
        public JSONaddress billTo;
        public JSONaddress shipTo;
        public JSONitem[] items;
        public decimal orderTotal;
        public decimal amountPaid;
        public decimal taxAmount;
        public decimal shippingAmount;
        public string customerNotes;
        public string internalNotes;
        public bool gift;
        public string giftMessage;
        public string paymentMethod;
        public string requestedShippingService;
        public string carrierCode;
        public JSONweight weight;
        public JSONdimensions dimensions;
        public JSONinsuranceOptions insuranceOptions;
        public JSONinternationalOptions internationalOptions;
        public JSONadvancedOptions advancedOptions;

        /// <summary>
        /// The gift field arrives as the number of a GiftIndicatorUnit (the profile's gift codes
        /// already applied); only "gift" makes the order a gift.
        /// </summary>
        public void SetGiftCode(string code)
        {
            // A null or empty code gives false without calling the converter. Any other code is
            // converted, and gift becomes true only when it names GiftIndicatorUnit.gift, so every
            // other unit clears a flag that was set earlier.
            gift = !string.IsNullOrEmpty(code) && EnumConverter.FromString<GiftIndicatorUnit>(code) == GiftIndicatorUnit.gift;
        }

        /// <summary>
        /// As LordezoDocument.ApplyCustomsDefaults does for XML items: customs items missing a country
        /// of origin or tariff code take the profile's defaults.
        /// </summary>
        internal void ApplyProfile(Profile profile)
        {
            // Any missing link, from the profile down to the customs list, makes this a no-op. A
            // profile that does not support customs defaults is ignored even when it carries some.
            if (profile == null || !profile.SupportsCustomsDefaults || profile.CustomsDefaults == null
                || internationalOptions == null || internationalOptions.customsItems == null)
                return;

            // The country name is looked up once, before the loop, and shared by all items.
            string countryOfOrigin = profile.CustomsDefaults.GetCountryOfOriginName();
            foreach (JSONcustomsItem item in internationalOptions.customsItems)
            {
                // Null entries are passed over rather than replaced.
                if (item == null)
                    continue;
                // Each field is filled separately and only when it is empty. For example, an item
                // with a country of origin but no tariff code keeps its country and takes only the
                // profile's HSTariff.
                if (string.IsNullOrEmpty(item.countryOfOrigin))
                    item.countryOfOrigin = countryOfOrigin;
                if (string.IsNullOrEmpty(item.harmonizedTariffCode))
                    item.harmonizedTariffCode = profile.CustomsDefaults.HSTariff;
            }
        }
    }

    [ComVisible(true)]
    [Serializable]
    public class ShipStationShipment
    {
        /// <summary>
        /// Shipments and fulfillments carry both the numeric orderId and the orderNumber text.
        /// </summary>
        public long orderId;
        public string orderNumber;
        public string createDate;
        public string shipDate;
        public decimal shipmentCost;
        public decimal insuranceCost;
        public string trackingNumber;
        public string carrierCode;
        public string serviceCode;
        public string packageCode;
        public JSONaddress shipTo;
        public JSONweight weight;
        public JSONinsuranceOptions insuranceOptions;
        public JSONitem[] shipmentItems;
    }

    [ComVisible(true)]
    [Serializable]
    public class ShipStationFulFillment
    {
        public long orderId;
        public string orderNumber;
        public string trackingNumber;
        public string createDate;
        public string shipDate;
        public string carrierCode;
        public decimal fulfillmentFee;
        public JSONaddress shipTo;
    }

    /// <summary>
    /// A store as the managed host keeps it (IServiceManager.UpdateStore).
    /// </summary>
    [Serializable]
    public class ShipStationStore
    {
        public string storeName;
        public int marketplaceId;
    }

    /// <summary>
    /// The store sent for an update: it names the store it changes.
    /// </summary>
    [Serializable]
    public class ShipStationStoreUpdate : ShipStationStore
    {
        /// <summary>
        /// storeId is the only addition: the update names the store by its id and carries the new
        /// name and marketplace in the inherited fields.
        /// </summary>
        public string storeId;
    }
}
