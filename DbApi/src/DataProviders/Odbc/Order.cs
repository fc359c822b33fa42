/*
 * Wraps one order's main DBRecord, plus the OrderItem records attached to it, and turns them into
 * one of two outputs: a ShipStation JSON order (AddToJSONOrder) or an "Item" node in a Lordezo
 * document (AddToLordezo). Items must be added through AddNewOrderItemFrom before either
 * conversion runs, because both read the item list as it stands. Field values are read as text.
 * Numeric fields that are missing or fail to parse become 0 in the JSON path. Several text fields
 * are normalised by converting them through an enum and back to its name.
 */
using System;
using System.Collections.Generic;

using DbApi.Profiles;
using SmuiOrig;
using static DbApi.DbApiBatch;

namespace DbApi.DataProviders.Odbc
{
    class Order : DBItem
    {
        /// <summary>
        /// Filled only by AddNewOrderItemFrom. UpdateInternationOptions, UpdateItems and
        /// AddToLordezo size or walk their output from this list's count at the time of the call.
        /// </summary>
        List<OrderItem> items = new List<OrderItem>();

        protected Order(DBRecord record) : base(record)
        {
        }

        /// <summary>
        /// The constructor is protected, so this is the way in. It returns null for a null record
        /// or one that fails IsValidOrder, and callers must check for that.
        /// </summary>
        internal static Order CreateFrom(DBRecord record)
        {
            if (record != null && record.IsValidOrder())
                return new Order(record);
            return null;
        }

        /// <summary>
        /// The field is parsed as an integer, cast to the enum and checked with Validating.IsValid.
        /// An empty field, non-integer text such as "abc", or a number outside the valid set all
        /// fall back to Other.
        /// </summary>
        CustomsContentType GetCustomsContentType()
        {
            string typeStr = dbRecord.GetFieldValue(OdbcFieldId.CustomsContentType);
            if (!string.IsNullOrEmpty(typeStr))
            {
                int typeInt;
                if (int.TryParse(typeStr, out typeInt))
                {
                    CustomsContentType type = (CustomsContentType)typeInt;
                    if (Validating.IsValid(type))
                        return type;
                }
            }
            return CustomsContentType.Other;
        }

        /// <summary>
        /// Replaces billTo with a new address. The full-name field wins when it has text. Otherwise
        /// first and last name are trimmed and joined only when both have text: " Ann " and "Lee "
        /// give "Ann Lee". If only one is present, the name keeps the empty value read from the
        /// full-name field.
        /// </summary>
        internal void UpdateBillTo(ref ShipStationOrder.JSONOrder order)
        {
            order.billTo = new ShipStationOrder.JSONaddress();
            order.billTo.name = GetFieldOrNull(OdbcFieldId.BillingFullName);
            if (string.IsNullOrEmpty(order.billTo.name))
            {
                string first = GetFieldOrNull(OdbcFieldId.BillingFirstName);
                string last = GetFieldOrNull(OdbcFieldId.BillingLastName);
                if (!string.IsNullOrEmpty(first) && !string.IsNullOrEmpty(last))
                    order.billTo.name = first.Trim() + " " + last.Trim();
            }
            order.billTo.company = GetFieldOrNull(OdbcFieldId.BillingCompany);
            order.billTo.street1 = GetFieldOrNull(OdbcFieldId.BillingAddress1);
            order.billTo.street2 = GetFieldOrNull(OdbcFieldId.BillingAddress2);
            order.billTo.street3 = GetFieldOrNull(OdbcFieldId.BillingAddress3);
            order.billTo.city = GetFieldOrNull(OdbcFieldId.BillingBuyerCity);
            order.billTo.state = GetFieldOrNull(OdbcFieldId.BillingBuyerState);
            order.billTo.postalCode = GetFieldOrNull(OdbcFieldId.BillingBuyerZIPPostalCode);
            order.billTo.country = GetFieldOrNull(OdbcFieldId.BillingBuyerCountry);
        }

        /// <summary>
        /// The recipient name is built differently from the billing name. Missing parts are treated
        /// as empty and joined anyway, so a null first name with last name "Lee" gives " Lee", and
        /// two missing parts give a single space.
        /// </summary>
        internal void UpdateShipTo(ref ShipStationOrder.JSONOrder order)
        {
            order.shipTo = new ShipStationOrder.JSONaddress();
            order.shipTo.name = GetFieldOrNull(OdbcFieldId.RecipientFullName);
            if (string.IsNullOrEmpty(order.shipTo.name))
            {
                string first = GetFieldOrNull(OdbcFieldId.RecipientFirstName);
                string last = GetFieldOrNull(OdbcFieldId.RecipientLastName);
                order.shipTo.name = (first ?? string.Empty).Trim() + " " + (last ?? string.Empty).Trim();
            }
            order.shipTo.company = GetFieldOrNull(OdbcFieldId.RecipientCompany);
            order.shipTo.street1 = GetFieldOrNull(OdbcFieldId.RecipientAddress1);
            order.shipTo.street2 = GetFieldOrNull(OdbcFieldId.RecipientAddress2);
            order.shipTo.street3 = GetFieldOrNull(OdbcFieldId.RecipientAddress3);
            order.shipTo.city = GetFieldOrNull(OdbcFieldId.RecipientCity);
            order.shipTo.state = GetFieldOrNull(OdbcFieldId.RecipientState);
            order.shipTo.postalCode = GetFieldOrNull(OdbcFieldId.RecipientZip);
            order.shipTo.country = GetFieldOrNull(OdbcFieldId.RecipientCountry);
            order.shipTo.phone = GetFieldOrNull(OdbcFieldId.RecipientPhone);
            order.shipTo.residential = GetResidentialField();
        }

        /// <summary>
        /// The billing party text is passed through the BillingParty enum and back to its name. An
        /// empty or null field is stored as read.
        /// </summary>
        internal void UpdateAdvancedOptions(ref ShipStationOrder.JSONOrder order)
        {
            order.advancedOptions = new ShipStationOrder.JSONadvancedOptions();
            order.advancedOptions.billToAccount = GetFieldOrNull(OdbcFieldId.BillingAccountNum);
            string billToPartyGetfield = GetFieldOrNull(OdbcFieldId.BillingParty);
            if (!string.IsNullOrEmpty(billToPartyGetfield))
                billToPartyGetfield = EnumConverter.FromString<BillingParty>(billToPartyGetfield).ToString();
            order.advancedOptions.billToParty = billToPartyGetfield;
            order.advancedOptions.billToPostalCode = GetFieldOrNull(OdbcFieldId.BillingToZIP);
            order.advancedOptions.billToCountryCode = GetFieldOrNull(OdbcFieldId.BillingToCountry);
            order.advancedOptions.source = GetFieldOrNull(OdbcFieldId.OrderSource);
            order.advancedOptions.customField1 = GetFieldOrNull(OdbcFieldId.CustomField1);
            order.advancedOptions.customField2 = GetFieldOrNull(OdbcFieldId.CustomField2);
            order.advancedOptions.customField3 = GetFieldOrNull(OdbcFieldId.CustomField3);
        }

        /// <summary>
        /// Units are copied as raw text. A missing or unparsable weight gives 0, because
        /// decimal.TryParse sets its out value to 0 on failure.
        /// </summary>
        internal void UpdateWeight(ref ShipStationOrder.JSONOrder order)
        {
            order.weight = new ShipStationOrder.JSONweight();
            order.weight.units = GetFieldOrNull(OdbcFieldId.weightunit);
            decimal weightValue = 0;
            decimal.TryParse(GetFieldOrNull(OdbcFieldId.Weight), out weightValue);
            order.weight.value= weightValue;
        }

        /// <summary>
        /// Each side is parsed on its own: "12.5" gives 12.5, and "" gives 0. This path reads the
        /// Package* fields, while AddLordezoDimensions reads the Height, Length and Width fields.
        /// </summary>
        internal void UpdateDimension(ref ShipStationOrder.JSONOrder order)
        {
            order.dimensions = new ShipStationOrder.JSONdimensions();
            order.dimensions.units = GetFieldOrNull(OdbcFieldId.dimensionunit);
            decimal dheight = 0;
            decimal.TryParse(GetFieldOrNull(OdbcFieldId.PackageHeight), out dheight);
            order.dimensions.height = dheight;
            decimal dlength = 0;
            decimal.TryParse(GetFieldOrNull(OdbcFieldId.PackageLength), out dlength);
            order.dimensions.length = dlength;
            decimal dwidth = 0;
            decimal.TryParse(GetFieldOrNull(OdbcFieldId.PackageWidth), out dwidth);
            order.dimensions.width = dwidth;
        }

        /// <summary>
        /// The provider text is converted through InsuranceProviderTypesSS to its enum name when
        /// present. An unparsable insured value becomes 0.
        /// </summary>
        internal void UpdateInsuranceOptions(ref ShipStationOrder.JSONOrder order)
        {
            order.insuranceOptions = new ShipStationOrder.JSONinsuranceOptions();
            string ipGetfield = GetFieldOrNull(OdbcFieldId.InsuranceProvider);
            if (!string.IsNullOrEmpty(ipGetfield))
                ipGetfield = EnumConverter.FromString<InsuranceProviderTypesSS>(ipGetfield).ToString();
            order.insuranceOptions.provider = ipGetfield;
            decimal insValue = 0;
            decimal.TryParse(GetFieldOrNull(OdbcFieldId.InsuranceValue), out insValue);
            order.insuranceOptions.insuredValue =  insValue;
        }

        /// <summary>
        /// When the fields are empty, nonDelivery defaults to return_to_sender and contents
        /// defaults to documents. Otherwise each is converted with EnumConverter.FromString to NDO
        /// or CustomsContentTypeSS and back to a name.
        /// </summary>
        internal void UpdateInternationOptions(ref ShipStationOrder.JSONOrder order)
        {
            order.internationalOptions = new ShipStationOrder.JSONinternationalOptions();
            string custom = GetFieldOrNull(OdbcFieldId.CustomsContentType);
            string ndo = GetFieldOrNull(OdbcFieldId.NonDeliveryOption);
            if (!string.IsNullOrEmpty(ndo))
                ndo = EnumConverter.FromString<NDO>(ndo).ToString();
            else
                ndo = NDO.return_to_sender.ToString();
            order.internationalOptions.nonDelivery = ndo;
            if (!string.IsNullOrEmpty(custom))
                custom = EnumConverter.FromString<CustomsContentTypeSS>(custom).ToString();
            else
                custom = CustomsContentTypeSS.documents.ToString();
            order.internationalOptions.contents = custom;
            // Allocated with one empty slot per order item. UpdateItems fills these slots, so this
            // method must run before UpdateItems.
            order.internationalOptions.customsItems = new ShipStationOrder.JSONcustomsItem[items.Count];
        }

        /// <summary>
        /// Builds a JSON item and a customs item for each OrderItem and puts them at the same index
        /// in both arrays. The chained assignments share values between the two: the item name is
        /// also the customs description, and the unit price is also the customs value. Quantity,
        /// tariff code and country of origin are shared as well.
        /// </summary>
        internal void UpdateItems(ref ShipStationOrder.JSONOrder order)
        {
            int count = 0;
            order.items = new ShipStationOrder.JSONitem[items.Count];
            foreach (OrderItem oitem in items)
            {
                ShipStationOrder.JSONitem item = new ShipStationOrder.JSONitem();
                ShipStationOrder.JSONcustomsItem citem = new ShipStationOrder.JSONcustomsItem();
                item.sku = oitem.GetFieldOrNull(OdbcFieldId.OrderItemSKU);
                citem.description = item.name = oitem.GetFieldOrNull(OdbcFieldId.OrderItemName);
                item.imageUrl = oitem.GetFieldOrNull(OdbcFieldId.OrderItemImageURL);
                int quanityInt = 0;
                // The quantity is parsed as an int, so "3" gives 3, while "3.0" or an empty field
                // gives 0.
                int.TryParse(oitem.GetFieldOrNull(OdbcFieldId.OrderItemQuantity), out quanityInt);
                citem.quantity = item.quantity = quanityInt;
                item.weight = new ShipStationOrder.JSONweight();
                item.weight.units = oitem.GetFieldOrNull(OdbcFieldId.itemweightunit); 
                decimal itemweightvalue = 0;
                decimal.TryParse(oitem.GetFieldOrNull(OdbcFieldId.OrderItemUnitWeight), out itemweightvalue);
                item.weight.value = itemweightvalue;
                decimal unitprice = 0;
                decimal.TryParse(oitem.GetFieldOrNull(OdbcFieldId.OrderItemUnitPrice), out unitprice);
                citem.value = item.unitPrice = unitprice;
                decimal unittax = 0;
                decimal.TryParse(oitem.GetFieldOrNull(OdbcFieldId.OrderItemUnitTax), out unittax);
                item.taxAmount = unittax;
                decimal unitshipping = 0;
                decimal.TryParse(oitem.GetFieldOrNull(OdbcFieldId.OrderItemUnitShipping), out unitshipping);
                item.shippingAmount = unitshipping;
                item.fulfillmentSku = oitem.GetFieldOrNull(OdbcFieldId.OrderItemFulfillmentSKU);
                item.upc = oitem.GetFieldOrNull(OdbcFieldId.OrderItemUPC);
                citem.harmonizedTariffCode = item.harmonizedTariffCode = oitem.GetFieldOrNull(OdbcFieldId.OrderItemHsTariff);
                citem.countryOfOrigin = item.countryOfOrigin = oitem.GetFieldOrNull(OdbcFieldId.OrderItemCountryOfOrigin);

                order.items[count] = item;
                order.internationalOptions.customsItems[count] = citem;
                count++;
            }
        }

        /// <summary>
        /// Fills the top-level fields, then calls the Update* helpers, each of which replaces its
        /// own sub-object. UpdateInternationOptions must come before UpdateItems because it creates
        /// the customsItems array that UpdateItems writes into.
        /// </summary>
        internal ShipStationOrder.JSONOrder AddToJSONOrder()
        {
            ShipStationOrder.JSONOrder jsonorder = new ShipStationOrder.JSONOrder();
            // orderNumber and orderKey both take the order ID field.
            jsonorder.orderNumber = GetFieldOrNull(OdbcFieldId.OrderId);
            jsonorder.orderKey = GetFieldOrNull(OdbcFieldId.OrderId);
            jsonorder.orderDate = GetFieldOrNull(OdbcFieldId.OrderDate);
            jsonorder.paymentDate = GetFieldOrNull(OdbcFieldId.BillingPaymentDate);
            jsonorder.shipByDate = GetFieldOrNull(OdbcFieldId.ShipByDate);
            jsonorder.orderStatus = GetFieldOrNull(OdbcFieldId.Status); 
            jsonorder.customerUsername = GetFieldOrNull(OdbcFieldId.RecipientCustomerUsername);
            jsonorder.customerEmail = GetFieldOrNull(OdbcFieldId.RecipientEmail);
            decimal amountPaid = 0;
            decimal.TryParse(GetFieldOrNull(OdbcFieldId.BillingTotalAmountPaid), out amountPaid);
            jsonorder.amountPaid = amountPaid;
            decimal taxamount = 0;
            decimal.TryParse(GetFieldOrNull(OdbcFieldId.BillingTaxAmount), out taxamount);
            jsonorder.taxAmount = taxamount;
            jsonorder.SetGiftCode(GetFieldOrNull(OdbcFieldId.GiftIndicator));
            // The total is amount paid plus tax, for example 10.00 + 0.80 = 10.80. The shipping
            // amount below is not added in.
            jsonorder.orderTotal = amountPaid + taxamount;
            decimal amountPaidforShipping = 0;
            decimal.TryParse(GetFieldOrNull(OdbcFieldId.BillingShippingAmountPaid), out amountPaidforShipping);
            jsonorder.shippingAmount = amountPaidforShipping;
            jsonorder.customerNotes = GetFieldOrNull(OdbcFieldId.CustomerNotes);
            jsonorder.internalNotes = GetFieldOrNull(OdbcFieldId.InternalNotes);
            jsonorder.gift = GetGiftField();
            jsonorder.giftMessage = GetFieldOrNull(OdbcFieldId.GiftMessage);
            jsonorder.paymentMethod = GetFieldOrNull(OdbcFieldId.BillingPaymentMethod);
            jsonorder.requestedShippingService = GetFieldOrNull(OdbcFieldId.ShipMethodRequested);
            jsonorder.carrierCode = GetFieldOrNull(OdbcFieldId.Carrier);

            UpdateBillTo(ref jsonorder);
            UpdateShipTo(ref jsonorder);
            UpdateWeight(ref jsonorder);
            UpdateDimension(ref jsonorder);
            UpdateInsuranceOptions(ref jsonorder);
            UpdateInternationOptions(ref jsonorder);
            UpdateItems(ref jsonorder);
            UpdateAdvancedOptions(ref jsonorder);

            return jsonorder;
        }

        /// <summary>
        /// Appends one "Item" node under parent and fills it in order: header values, dimensions,
        /// mail class, recipient, sender and services, then the optional weight, customs info and
        /// one entry per order item.
        /// </summary>
        internal LordezoNode AddToLordezo(LordezoNode parent)
        {
            LordezoNode item = parent.AddChild("Item");
            item.AddValue("OrderDate", GetFieldOrNull(OdbcFieldId.OrderDate));
            item.AddValue("OrderID", GetFieldOrNull(OdbcFieldId.OrderId));
            item.AddValue("ShipMethod", GetFieldOrNull(OdbcFieldId.ShipMethod));
            item.AddValue("PrintedMemo", GetFieldOrNull(OdbcFieldId.PrintedMessage));
            AddLordezoDimensions(item);
            // The mail class returned here decides which insurance element AddLordezoServices
            // writes.
            MailClass mc = AddLordezoMailClass(item);
            AddLordezoRecipient(item);
            AddLordezoSender(item);
            AddLordezoServices(item, mc);
            // The weight element is added only when GetWeightField yields a value.
            double? weight = GetWeightField(OdbcFieldId.Weight);
            if (weight != null)
                item.AddWeight(weight.Value);
            // Customs info is written only when the address is customs eligible and the record
            // also has customs data. Each item still receives the eligibility flag either way.
            bool customsEligible = IsCustomsEligible();
            if (customsEligible && dbRecord.HasCustomsInfo())
                AddLordezoCustomsInfo(item);
            foreach (OrderItem oitem in items)
                oitem.AddToLordezo(item, customsEligible);
            return item;
        }

        /// <summary>
        /// Writes the content type, then the fields that depend on it. CommercialSample gets
        /// certificate, invoice and license values. Other gets a description cut to the
        /// CustomsContentOtherDescription limit, and every other type gets a description cut to the
        /// CustomsContentDescription limit. Importer fax and phone are always written as empty
        /// strings.
        /// </summary>
        void AddLordezoCustomsInfo(LordezoNode parent)
        {
            LordezoNode info = parent.AddChild("CustomsInfo");
            CustomsContentType type = GetCustomsContentType();
            info.AddValue("ContentsType", LordezoDocument.ToLordezoName(type));
            switch (type)
            {
                case CustomsContentType.CommercialSample:
                    {
                        LordezoNode sample = info.AddChild("CommercialSampleInfo");
                        sample.AddValue("Certificate", GetStringField(OdbcFieldId.CustomsCertificateNumber, Limits.CustomsCertificate));
                        sample.AddValue("Invoice", GetStringField(OdbcFieldId.CustomsInvoiceNumber, Limits.CustomsContentOtherDescription));
                        sample.AddValue("License", GetStringField(OdbcFieldId.CustomsLicenseNumber, Limits.CustomsLicense));
                    }
                    break;

                case CustomsContentType.Other:
                    info.AddValue("OtherContentsInfo", GetFieldOrNull(OdbcFieldId.CustomsContentDescription, Limits.CustomsContentOtherDescription));
                    break;

                default:
                    info.AddValue("OtherContentsInfo", GetFieldOrNull(OdbcFieldId.CustomsContentDescription, Limits.CustomsContentDescription));
                    break;
            }
            info.AddValue("InternalTransactionNumber", GetStringField(OdbcFieldId.CustomsInternalTransactionNumber, Limits.CustomsInternalTransactionNumber));
            info.AddValue("ImporterFax", string.Empty);
            info.AddValue("ImporterPhone", string.Empty);
            info.AddValue("ImportLicenseNumber", GetStringField(OdbcFieldId.CustomsImportLicenseNumber, Limits.CustomsImportLicenseNumber));
        }

        /// <summary>
        /// The PackageDimensions node is created only when at least one of the three fields is
        /// present. Each attribute is then set only if its own field has content, so the node can
        /// carry one or two attributes instead of three.
        /// </summary>
        void AddLordezoDimensions(LordezoNode item)
        {
            const OdbcFieldId HEIGHT_FIELD = OdbcFieldId.Height;
            const OdbcFieldId LENGTH_FIELD = OdbcFieldId.Length;
            const OdbcFieldId WIDTH_FIELD = OdbcFieldId.Width;
            OdbcFieldId[] dims = { LENGTH_FIELD, WIDTH_FIELD, HEIGHT_FIELD };
            if (dbRecord.HasAny(dims))
            {
                LordezoNode node = item.AddChild("PackageDimensions");
                if (dbRecord.HasContent(HEIGHT_FIELD))
                    node.SetAttribute("Height", dbRecord.GetFieldValue(HEIGHT_FIELD));
                if (dbRecord.HasContent(LENGTH_FIELD))
                    node.SetAttribute("Length", dbRecord.GetFieldValue(LENGTH_FIELD));
                if (dbRecord.HasContent(WIDTH_FIELD))
                    node.SetAttribute("Width", dbRecord.GetFieldValue(WIDTH_FIELD));
            }
        }

        /// <summary>
        /// For international addresses, mail class and form factor are combined into a single
        /// GlobalMailService name. Domestic addresses get separate MailClass and Mailpiece values.
        /// A name that maps to an empty string is left out. The mail class is returned in every
        /// case for use by the insurance step.
        /// </summary>
        MailClass AddLordezoMailClass(LordezoNode item)
        {
            MailClassInfo info;
            GetMailClassInfo(out info);
            if (IsInternationalAddress())
            {
                string globalName = LordezoDocument.GetGlobalMailServiceName(info.mailClass, info.formFactor);
                if (!string.IsNullOrEmpty(globalName))
                    item.AddValue("GlobalMailService", globalName);
            }
            else
            {
                string mailClassName = LordezoDocument.GetMailClassName(info.mailClass);
                if (!string.IsNullOrEmpty(mailClassName))
                    item.AddValue("MailClass", mailClassName);
                string formFactorName = LordezoDocument.GetFormFactorName(info.formFactor);
                if (!string.IsNullOrEmpty(formFactorName))
                    item.AddValue("Mailpiece", formFactorName);
            }
            return info.mailClass;
        }

        /// <summary>
        /// Reads recipient state and country as strings and applies the rule in
        /// OrderProcessing.IsCustomsEligible.
        /// </summary>
        internal bool IsCustomsEligible()
        {
            string state = GetStringField(OdbcFieldId.RecipientState);
            string country = GetStringField(OdbcFieldId.RecipientCountry);
            return OrderProcessing.IsCustomsEligible(state, country);
        }
        
        /// <summary>
        /// Any country that Countries.IsCountryNameUsa does not accept counts as international.
        /// </summary>
        bool IsInternationalAddress()
        {
            const OdbcFieldId COUNTRY_FIELD = OdbcFieldId.RecipientCountry;
            string country = dbRecord.GetFieldValue(COUNTRY_FIELD);
            return !Countries.IsCountryNameUsa(country);
        }

        /// <summary>
        /// Unparsable MailClass or Mailpiece text is swallowed, which leaves
        /// SHIPPER_UNKNOWN_MAIL_CLASS and -1. A domestic mapping sets only the mail class and keeps
        /// the form factor from the Mailpiece field. An international mapping derives both values
        /// from the service and overwrites that form factor. A mapping that is neither leaves
        /// mailClass at its default.
        /// </summary>
        void GetMailClassInfo(out MailClassInfo info)
        {
            info = new MailClassInfo();
            MailClassMapping mcmap = MailClassMapping.SHIPPER_UNKNOWN_MAIL_CLASS;
            if (dbRecord.HasContent(OdbcFieldId.MailClass))
            {
                try { mcmap = (MailClassMapping)int.Parse(dbRecord.GetStringValue(OdbcFieldId.MailClass)); }
                catch (Exception) {}
            }
            int fftypeInt = -1;
            if (dbRecord.HasContent(OdbcFieldId.Mailpiece))
            {
                try { fftypeInt = int.Parse(dbRecord.GetStringValue(OdbcFieldId.Mailpiece)); }
                catch (Exception) { }
            }
            if (fftypeInt != -1)
                info.formFactor = new Mailpiece(fftypeInt);
            if (MailServices.IsDomestic(mcmap))
                info.mailClass = MailServices.DomesticMailClassMappings[mcmap];
            else if (MailServices.IsInternational(mcmap))
            {
                InternationalService service = MailServices.InternationalMailClassMappings[mcmap];
                SmuiApi.InternationalServiceToMailClassMailpiece(service, out info.mailClass, out info.formFactor);
            }
        }

        /// <summary>
        /// The Recipient node is always added, but it stays empty when the record has no recipient
        /// fields. The state is labelled Province for international addresses, and the ZIP is
        /// padded only for domestic ones.
        /// </summary>
        void AddLordezoRecipient(LordezoNode item)
        {
            LordezoNode recipient = item.AddChild("Recipient");
            if (!dbRecord.HasRecipientFields())
                return;
            const OdbcFieldId ADDRESS1_FIELD   = OdbcFieldId.RecipientAddress1;
            const OdbcFieldId ADDRESS2_FIELD   = OdbcFieldId.RecipientAddress2;
            const OdbcFieldId CITY_FIELD       = OdbcFieldId.RecipientCity;
            const OdbcFieldId COMPANY_FIELD    = OdbcFieldId.RecipientCompany;
            const OdbcFieldId COUNTRY_FIELD    = OdbcFieldId.RecipientCountry;
            const OdbcFieldId FULLNAME_FIELD   = OdbcFieldId.RecipientFullName;
            const OdbcFieldId FIRSTNAME_FIELD   = OdbcFieldId.RecipientFirstName;
            const OdbcFieldId LASTNAME_FIELD   = OdbcFieldId.RecipientLastName;
            const OdbcFieldId PHONE_FIELD      = OdbcFieldId.RecipientPhone;
            const OdbcFieldId EMAIL_FIELD      = OdbcFieldId.RecipientEmail;
            const OdbcFieldId STATE_FIELD      = OdbcFieldId.RecipientState;
            const OdbcFieldId ZIP_FIELD        = OdbcFieldId.RecipientZip;
            bool international = IsInternationalAddress();
            LordezoNode details = recipient.AddChild("AddressFields");
            details.AddValue("Address1", GetFieldOrNull(ADDRESS1_FIELD));
            details.AddValue("Address2", GetFieldOrNull(ADDRESS2_FIELD));
            details.AddValue("City", GetFieldOrNull(CITY_FIELD));
            details.AddValue("Company", GetFieldOrNull(COMPANY_FIELD));
            details.AddValue("Country", GetFieldOrNull(COUNTRY_FIELD));
            details.AddValue("FullName", GetFieldOrNull(FULLNAME_FIELD));
            details.AddValue("FirstName", GetFieldOrNull(FIRSTNAME_FIELD));
            details.AddValue("LastName", GetFieldOrNull(LASTNAME_FIELD));
            details.AddValue(international ? "Province" : "State", GetFieldOrNull(STATE_FIELD));
            if (dbRecord.HasContent(ZIP_FIELD))
            {
                string zip = dbRecord.GetFieldValue(ZIP_FIELD);
                if (international)
                    details.AddValue("PostalCode", zip);
                else
                    details.AddValue("ZIP", FixDomesticZipCode(zip));
            }
            // Phone and email are nested in their own child nodes, and each is written only when
            // its field has content.
            if (dbRecord.HasContent(PHONE_FIELD))
            {
                LordezoNode phone = details.AddChild("OrderedPhoneNumbers");
                string number = dbRecord.GetFieldValue(PHONE_FIELD);
                phone.AddValue("Number", number);
            }
            if (dbRecord.HasContent(EMAIL_FIELD))
            {
                LordezoNode email = details.AddChild("OrderedEmailAddresses");
                string address = dbRecord.GetFieldValue(EMAIL_FIELD);
                email.AddValue("Address", address);
            }
        }

        /// <summary>
        /// A numeric ZIP that is above zero and shorter than five characters is left-padded with
        /// zeros: "123" gives "00123". "0", "-12", "12345-6789" and text that is not numeric are
        /// returned unchanged.
        /// </summary>
        static string FixDomesticZipCode(string strzip)
        {
            long longzip;
            if (!string.IsNullOrEmpty(strzip) &&
                long.TryParse(strzip, out longzip) &&
                longzip > 0 &&
                strzip.Length < 5)
            {
                strzip = strzip.PadLeft(5, '0');
            }
            return strzip;
        }

        /// <summary>
        /// Nothing is written when the record has neither a free-form return address nor return
        /// address fields. When free-form text exists, it takes precedence and is split on '\n'
        /// into one Line value per line. Any '\r' before a newline stays on its line.
        /// </summary>
        void AddLordezoSender(LordezoNode item)
        {
            const OdbcFieldId ADDRESS1_FIELD    = OdbcFieldId.ReturnAddressLine1;
            const OdbcFieldId ADDRESS2_FIELD    = OdbcFieldId.ReturnAddressLine2;
            const OdbcFieldId CITY_FIELD        = OdbcFieldId.ReturnAddressCity;
            const OdbcFieldId COMPANY_FIELD     = OdbcFieldId.ReturnAddressCompany;
            const OdbcFieldId NAME_FIELD        = OdbcFieldId.ReturnAddressName;
            const OdbcFieldId STATE_FIELD       = OdbcFieldId.ReturnAddressState;
            const OdbcFieldId ZIP_FIELD         = OdbcFieldId.ReturnAddressZip;
            const OdbcFieldId FREEFORM_FIELD    = OdbcFieldId.ReturnAddressFreeForm;
            bool hasAddressFields = dbRecord.HasReturnAddressFields();
            if (!dbRecord.HasContent(FREEFORM_FIELD) && !hasAddressFields)
                return;
            LordezoNode sender = item.AddChild("Sender");
            if (dbRecord.HasContent(FREEFORM_FIELD))
            {
                LordezoNode multi = sender.AddChild("MultilineAddress");
                string text = dbRecord.GetFieldValue(FREEFORM_FIELD);
                foreach (string line in text.Split('\n'))
                    multi.AddValue("Line", line);
            }
            else if (hasAddressFields)
            {
                sender.AddValue("FullName", GetFieldOrNull(NAME_FIELD));
                sender.AddValue("Company", GetFieldOrNull(COMPANY_FIELD));
                sender.AddValue("Address1", GetFieldOrNull(ADDRESS1_FIELD));
                sender.AddValue("Address2", GetFieldOrNull(ADDRESS2_FIELD));
                sender.AddValue("City", GetFieldOrNull(CITY_FIELD));
                sender.AddValue("State", GetFieldOrNull(STATE_FIELD));

                if (dbRecord.HasContent(ZIP_FIELD))
                {
                    string strzip = dbRecord.GetFieldValue(ZIP_FIELD);
                    strzip = FixDomesticZipCode(strzip);
                    // The return ZIP is always treated as domestic and padded with
                    // FixDomesticZipCode.
                    sender.AddValue("ZIP", strzip);
                }
            }
        }

        /// <summary>
        /// The Services node is always added, even when both helpers write nothing. Tracking is
        /// written before insurance.
        /// </summary>
        void AddLordezoServices(LordezoNode item, MailClass mc)
        {
            LordezoNode services = item.AddChild("Services");
            AddTrackingService(services);
            AddInsurance(services, mc);
        }
        
        /// <summary>
        /// Writes nothing unless PackageValue has content, and the value is passed as text. Mail
        /// classes that MailServices.IsUPS accepts get USPSInsurance; all others get DALTEDORInsurance.
        /// InsuranceSelected is always written as false.
        /// </summary>
        void AddInsurance(LordezoNode services, MailClass mc, bool selectInsurance = false)
        {
            if (dbRecord.HasContent(OdbcFieldId.PackageValue))
            {
                const OdbcFieldId DALTEDOR_INSURANCE_FIELD  = OdbcFieldId.PackageValue;
                string value = dbRecord.GetFieldValue(DALTEDOR_INSURANCE_FIELD);
                if (MailServices.IsUPS(mc))
                    services.AddValue("USPSInsurance", value);
                else
                    services.AddValue("DALTEDORInsurance", value);                                       
                services.AddValue("InsuranceSelected", false);
            }
        }
        
        /// <summary>
        /// The field is converted to a TrackingService. A value is written only when that service
        /// has a non-empty external name.
        /// </summary>
        void AddTrackingService(LordezoNode services)
        {
            if (dbRecord.HasContent(OdbcFieldId.TrackingService))
            {
                const OdbcFieldId TRACKING_FIELD = OdbcFieldId.TrackingService;
                string tracking = dbRecord.GetFieldValue(TRACKING_FIELD);
                string trackingExternal;
                TrackingService ts = EnumConverter.FromString<TrackingService>(tracking);
                if (TrackingServices.TryGetExternalName(ts, out trackingExternal) && !string.IsNullOrEmpty(trackingExternal))
                    services.AddValue("TrackingService", trackingExternal);
            }
        }

        /// <summary>
        /// Returns null and adds nothing when OrderItem.CreateFrom rejects the record.
        /// </summary>
        internal OrderItem AddNewOrderItemFrom(DBRecord record)
        {
            OrderItem item = OrderItem.CreateFrom(record);
            if (item != null)
                items.Add(item);
            return item;
        }
    }
}
