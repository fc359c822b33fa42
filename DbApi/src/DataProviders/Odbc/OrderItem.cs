/*
 * Reads one order-item row through DBRecord and writes it into a LordezoNode tree as an
 * order-contents item and, when the order qualifies for customs, as a customs item. DBItem holds
 * the record and provides typed field getters: strings are cut to a Limits length, prices and
 * weights are clamped, and quantities outside 1..99 come back as null. OrderItem is built only
 * through CreateFrom, which rejects null or invalid records. AddToLordezo then checks the quantity
 * before anything is written, so a parent never gets an item without a usable quantity.
 */
using System;

namespace DbApi.DataProviders.Odbc
{
    /// <summary>
    /// Base for row wrappers; every getter reads from the single record given at construction, and
    /// derived classes add nodes from those values.
    /// </summary>
    internal class DBItem
    {
        /// <summary>
        /// Never reassigned after construction; a null record passed to a derived constructor would
        /// fail on the first getter call.
        /// </summary>
        protected DBRecord dbRecord;

        protected DBItem(DBRecord record)
        {
            dbRecord = record;
        }

        /// <summary>
        /// Any limit at or below Limits.None disables truncation; otherwise the enum's integer
        /// value is the maximum length, so a limit of 5 turns "abcdefg" into "abcde", and null
        /// passes through unchanged.
        /// </summary>
        protected static string LimitLength(string s, Limits limit)
        {
            if (limit > Limits.None && s != null && s.Length > (int)limit)
                s = s.Substring(0, (int)limit);

            return s;
        }

        protected string GetFieldOrNull(OdbcFieldId id, Limits limit)
        {
            string s;
            // Returns null when the record reports no content for the field, which lets callers
            // tell an absent value apart from a present one.
            if (dbRecord.HasContent(id, out s))
            {
                return LimitLength(s, limit);
            }
            return null;
        }

        protected internal string GetFieldOrNull(OdbcFieldId id)
        {
            return GetFieldOrNull(id, Limits.None);
        }

        protected string GetStringField(OdbcFieldId id, Limits limit)
        {
            // Reads the value whether or not it has content and only truncates it, so the result
            // is whatever GetStringValue returns, cut to length.
            return LimitLength(dbRecord.GetStringValue(id), limit);
        }

        protected string GetStringField(OdbcFieldId id)
        {
            return GetStringField(id, Limits.None);
        }

        protected bool GetGiftField()
        {
            var giftValue = dbRecord.GetFieldValue(OdbcFieldId.GiftIndicator);

            // A missing or empty indicator counts as not a gift, so EnumConverter is only asked to
            // parse a non-empty string.
            if (String.IsNullOrEmpty(giftValue))
                return false;

            var unit = EnumConverter.FromString<GiftIndicatorUnit>(giftValue);

            return unit == GiftIndicatorUnit.gift;
        }

        protected bool GetResidentialField()
        {
            var residentialValue = dbRecord.GetFieldValue(OdbcFieldId.RecipientResidential);

            if (String.IsNullOrEmpty(residentialValue))
                return false;

            // True only when the parsed value is Residential; every other parsed value gives
            // false.
            var residential = EnumConverter.FromString<ResidentialUnit>(residentialValue);

            return residential == ResidentialUnit.Residential;
        }

        // Item value ranges are restricted to less than 100,000
        //
        protected decimal? GetPriceField(OdbcFieldId id)
        {
            decimal price;

            if (dbRecord.TryGetCurrency(id, out price))
            {
                // Clamping in hundredths caps the price at 9999999 / 100 = 99999.99 and floors
                // negatives at 0; for example 123456.78 becomes 99999.99. The value is not
                // rounded, so 1.234 stays 1.234.
                decimal price100 = price * 100;
                price100 = Math.Min(price100, 9999999);
                price100 = Math.Max(price100, 0);

                return price100 / 100;
            }

            return null;
        }

        // Quantities outside 1..99 are treated as missing
        //
        protected int? GetQuantityField(OdbcFieldId id)
        {
            int quantity;

            if (dbRecord.TryGetQuantity(id, out quantity))
            {
                // A parsed value of 0 or 100 returns null, the same result as a field that cannot
                // be parsed at all.
                if (quantity < 1 || quantity > 99)
                    return null;

                return quantity;
            }

            return null;
        }

        // Weight ranges are restricted to less than 1120 oz. (note 70 lb. = 1120 oz.)
        //
        protected double? GetWeightField(OdbcFieldId id)
        {
            double weight;

            if (dbRecord.TryGetDouble(id, out weight))
            {
                // Clamps to 0..1120 rather than rejecting, so 1500 becomes 1120 and -3 becomes 0;
                // only an unparseable field gives null.
                weight = Math.Min(weight, 1120d);
                weight = Math.Max(weight, 0d);

                return weight;
            }

            return null;
        }
    }

    internal class OrderItem : DBItem
    {
        /// <summary>
        /// Protected so instances come from CreateFrom, which checks the record first.
        /// </summary>
        protected OrderItem(DBRecord record)
            : base(record)
        {
            return;
        }

        internal static OrderItem CreateFrom(DBRecord record)
        {
            // Returns null rather than throwing for a null record or one that IsValidOrderItem
            // rejects, so callers must check the result.
            if (record != null && record.IsValidOrderItem())
                return new OrderItem(record);
            else
                return null;
        }


        internal void AddToLordezo(LordezoNode parent, bool isCustomsEligible)
        {
            if (parent != null)
            {
                if (HasValidItemQuantity())
                {
                    // The customs item is added before the order item, so when neither container
                    // exists yet, CustomsInfo is created under the parent ahead of OrderContents.
                    if (isCustomsEligible)
                        AddCustomsItem(parent);

                    AddOrderItem(parent);
                }
            }
        }

        // -------------------------------------------------------------------------
        // private methods
        // -------------------------------------------------------------------------

        // Quantites less than 1 result in the olpClearOrderItems command
        // and this throws an exception if there are no groups
        //
        private bool HasValidItemQuantity()
        {
            // Relies on GetQuantityField, which already returns null outside 1..99.
            var quantity = GetQuantityField(OdbcFieldId.OrderItemQuantity);

            return 
                quantity != null &&
                quantity.Value >= 1 &&
                quantity.Value <= 99;
        }

        // <OrderContents>
        //
        //     <Item>                               MI  single item in order
        //       <ExternalID />                     MI           sku
        //       <Name />                           MI       description
        //       <Price />                          MI  item unit price
        //       <Quantity />                       MI  quantity in order
        //       <Total />                              price extended
        //     </Item>
        //
        // </OrderContents>
        //
        private LordezoNode AddOrderItem(LordezoNode parent)
        {
            // GetOrAddChild reuses one OrderContents container per parent, while AddChild below
            // appends a new Item on each call, so repeated calls list several items under one
            // container.
            var node = parent.GetOrAddChild("OrderContents");

            var itemNode = node.AddChild("Item");

            itemNode.AddValue("ExternalID", GetStringField(OdbcFieldId.OrderItemSKU, Limits.OrderItemSKU));
            itemNode.AddValue("Name", GetStringField(OdbcFieldId.OrderItemName, Limits.OrderItemName));

            // A missing price is written as 0, so Total also becomes 0.
            var itemPrice = GetPriceField(OdbcFieldId.OrderItemUnitPrice) ?? 0.0m;
            itemNode.AddValue("Price", itemPrice);

            var itemQty = GetQuantityField(OdbcFieldId.OrderItemQuantity) ?? 0;
            itemNode.AddValue("Quantity", itemQty);

            // Extended price is unit price times quantity, for example 12.50 * 3 = 37.50, computed
            // from the already clamped price.
            var itemTotal = itemPrice * itemQty;
            itemNode.AddValue("Total", itemTotal);

            return itemNode;
        }

        // <CustomsInfo>
        //
        //     <Contents>
        //
        //       <Item>                             MI  single customs item
        //         <Description />                  MI  item description
        //         <Quantity />                     MI  item quantity
        //         <Value />                        MI  item unit price
        //         <HarmonizedTariffCode />            item HS code
        //         <SKU />                             item sku
        //         <Weight>                            item weight (unit weight)
        //           <Value />                         item weight (unit weight)
        //           <Units />                         item weight (unit weight) units
        //         </Weight>
        //         <CountryOfOrigin />              MI  item country of origin
        //       </Item>
        //
        //     </Contents>
        //
        // </CustomsInfo>
        //
        private LordezoNode AddCustomsItem(LordezoNode parent)
        {
            // CustomsInfo and its Contents are shared by all items added to the same parent; only
            // Item is new on each call.
            var node = parent.GetOrAddChild("CustomsInfo");

            var contents = node.GetOrAddChild("Contents");

            var itemNode = contents.AddChild("Item"); // MI

            // The item name doubles as the customs description and uses the same length limit as
            // the order item's Name.
            itemNode.AddValue("Description", GetStringField(OdbcFieldId.OrderItemName, Limits.OrderItemName));

            var itemQty = GetQuantityField(OdbcFieldId.OrderItemQuantity) ?? 0;
            itemNode.AddValue("Quantity", itemQty);

            var itemPrice = GetPriceField(OdbcFieldId.OrderItemUnitPrice) ?? 0.0m;
            itemNode.AddValue("Value", itemPrice);

            itemNode.AddValue("HarmonizedTariffCode", GetStringField(OdbcFieldId.OrderItemHsTariff, Limits.OrderItemHSTariff));

            // The same SKU field is cut to the customs SKU limit here, which may differ from the
            // OrderItemSKU limit used for ExternalID.
            itemNode.AddValue("SKU", GetStringField(OdbcFieldId.OrderItemSKU, Limits.CustomsItemSKU));

            // A missing weight is passed on as 0 instead of leaving the weight out.
            var itemWeight = GetWeightField(OdbcFieldId.OrderItemUnitWeight) ?? 0d;
            itemNode.AddWeight(itemWeight);

            // Limits.None means the country of origin is passed through at full length.
            itemNode.AddValue("CountryOfOrigin", GetStringField(OdbcFieldId.OrderItemCountryOfOrigin, Limits.None));

            return itemNode;
        }
    }
}
