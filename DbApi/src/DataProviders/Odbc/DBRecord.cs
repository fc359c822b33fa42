/*
 * Holds one row read through an ODBC data reader as a list of imported fields keyed by field id,
 * and turns those raw values into the forms the import expects. The constructor builds the field
 * list from the provider's import field map. ImportDatabaseRecord then matches reader columns to
 * that list by name and stores each non-null column as a string. GetFieldValue is the single read
 * path: it converts coded values through the provider's import tables into enum numbers and
 * converts pound weights to ounces, and the Has, TryGet and Get helpers all build on it.
 * Subclasses decide whether a record qualifies for import and whether it is a valid order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

using DbApi.Profiles;

[assembly: CLSCompliant(false)]

namespace DbApi.DataProviders.Odbc
{
    internal abstract class DBRecord
    {
        /// <summary>
        /// One entry per mapped field id, built once in the constructor; an entry keeps
        /// OdbcFieldIndex -1 and a null Value until a reader column with the same name is found and
        /// holds a non-null value.
        /// </summary>
        private List<ImportedField> importedFields;

        /// <summary>
        /// Supplies the field map, the import code tables and the weight units used when reading
        /// and converting values.
        /// </summary>
        protected OdbcProvider odbcProvider;


        /// <summary>
        /// Implemented by subclasses; the single-scan read calls it on each row and keeps only rows
        /// that return true.
        /// </summary>
        internal abstract bool QualifiesForImport();
        internal abstract bool IsValidOrder();


        protected DBRecord(OdbcProvider provider)
        {
            odbcProvider = provider;
            // Runs after odbcProvider is set because BuildFieldList reads the provider's import
            // field map.
            importedFields = this.BuildFieldList();
        }


        internal virtual bool IsValidOrderItem()
        {
            // True when any order item field or any customs field has converted, non-blank
            // content.
            return this.HasOrderItems() || this.HasCustomsInfo();
        }


        /// <summary>
        /// Compares value case-insensitively with each import key, maps a matching key through the
        /// SS customs table and returns the enum's integer as text. It returns null when no key
        /// matches or the mapped name is not recognized; the loop keeps going after a failed
        /// mapping, so a later matching key can still succeed.
        /// </summary>
        private string GetCustomContentsSS(string value)
        {
            string key;
            CustomsContentTypeSS contentType;
            foreach (string importString in this.odbcProvider.Import.CustomsContentTypesSS.Keys)
            {
                if (string.Compare(importString, value, true) == 0)
                {
                    key = this.odbcProvider.Import.CustomsContentTypesSS[importString];
                    if (DbApiBatch.CustomsContentTypesSS.TryGetEnumValueForExternalName(key, out contentType))
                        return ((int)contentType).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetCustomContentsSS, but through the customs content types table and the
        /// CustomsContentType enum.
        /// </summary>
        private string GetCustomContentsDALTEDOR(string value)
        {
            string key;
            CustomsContentType contentType;
            foreach (string importString in this.odbcProvider.Import.CustomsContentTypes.Keys)
            {
                if (string.Compare(importString, value, true) == 0)
                {
                    key = this.odbcProvider.Import.CustomsContentTypes[importString];
                    if (DbApiBatch.CustomsContentTypes.TryGetEnumValueForExternalName(key, out contentType))
                        return ((int)contentType).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup pattern, through the SS status codes table.
        /// </summary>
        private string GetSSOrderStatus(string value)
        {
            string key;
            OrderStatusSS orderStatus;
            foreach (string importString in this.odbcProvider.Import.StatusCodesSS.Keys)
            {
                if (string.Compare(importString, value, true) == 0)
                {
                    key = this.odbcProvider.Import.StatusCodesSS[importString];
                    if (DbApiBatch.StatusCodesSS.TryGetEnumValueForExternalName(key, out orderStatus))
                        return ((int)orderStatus).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup pattern, through the status codes table; GetFieldValue uses it for the
        /// Status field.
        /// </summary>
        private string GetDALTEDOROrderStatus(string value)
        {
            string key;
            OrderStatus orderStatus;
            foreach (string importString in this.odbcProvider.Import.StatusCodes.Keys)
            {
                if (string.Compare(importString, value, true) == 0)
                {
                    key = this.odbcProvider.Import.StatusCodes[importString];
                    if (DbApiBatch.StatusCodes.TryGetEnumValueForExternalName(key, out orderStatus))
                        return ((int)orderStatus).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the converted value of a field, or null when the field is not mapped, its column
        /// was absent, or the column was NULL. Coded fields are matched case-insensitively against
        /// the provider's import tables and returned as the target enum's integer text. A raw value
        /// that matches no key, or whose mapped name is unknown, yields null rather than the raw
        /// text. Other fields come back as the raw string.
        /// </summary>
        internal string GetFieldValue(OdbcFieldId id)
        {
            ImportedField field = this.FindField(id);
            if (field == null || field.Value == null)
                return null;

            switch (id)
            {
                case OdbcFieldId.MailClass:
                    // Each import key is compared with the raw value ignoring case; the mapped
                    // name is resolved to a mail class, and the enum's integer is returned as
                    // text.
                    foreach (string importString in this.odbcProvider.Import.MailClassCodes.Keys)
                    {
                        if (string.Compare(importString, field.Value, true) == 0)
                        {
                            string key = this.odbcProvider.Import.MailClassCodes[importString];
                            MailClassMapping mailClass;
                            if (MailServices.MailClasses.TryGetEnumValueForExternalName(key, out mailClass))
                                return ((int)mailClass).ToString();
                        }
                    }
                    return null;

                case OdbcFieldId.GiftIndicator:
                    foreach (string importString in this.odbcProvider.Import.GiftIndicators.Keys)
                    {
                        if (string.Compare(importString, field.Value, true) == 0)
                        {
                            string key = this.odbcProvider.Import.GiftIndicators[importString];
                            GiftIndicatorUnit giftIndicator;
                            if (DbApiBatch.GiftIndicatoreCodes.TryGetEnumValueForExternalName(key, out giftIndicator))
                                return ((int)giftIndicator).ToString();
                        }
                    }
                    return null;

                case OdbcFieldId.InsuranceProvider:
                    foreach (string importString in this.odbcProvider.Import.InsuranceProviderCodes.Keys)
                    {
                        if (string.Compare(importString, field.Value, true) == 0)
                        {
                            string key = this.odbcProvider.Import.InsuranceProviderCodes[importString];
                            InsuranceProviderTypesSS insuranceType;
                            if (DbApiBatch.InsuranceProviderTypes.TryGetEnumValueForExternalName(key, out insuranceType))
                                return ((int)insuranceType).ToString();
                        }
                    }
                    return null;

                case OdbcFieldId.Mailpiece:
                    foreach (string importString in this.odbcProvider.Import.MailpieceCodes.Keys)
                    {
                        if (string.Compare(importString, field.Value, true) == 0)
                        {
                            string key = this.odbcProvider.Import.MailpieceCodes[importString];
                            // The mapped name "oversized package" is looked up as "large package"
                            // before resolving.
                            if (key == "oversized package")
                                key = "large package";
                            Mailpiece mp;
                            if (MailServices.Mailpieces.TryGetEnumValueForExternalName(key, out mp))
                                return mp.EnumValue.ToString();
                        }
                    }
                    return null;

                case OdbcFieldId.TrackingService:
                    foreach (string importString in this.odbcProvider.Import.TrackingServiceCodes.Keys)
                    {
                        if (string.Compare(importString, field.Value, true) == 0)
                        {
                            string key = this.odbcProvider.Import.TrackingServiceCodes[importString];
                            TrackingService service;
                            if (DbApiBatch.TrackingServices.TryGetEnumValueForExternalName(key, out service))
                                return service.ToString();
                        }
                    }
                    return null;

                case OdbcFieldId.Status:
                    // Status and customs content type use the non-SS tables.
                    return this.GetDALTEDOROrderStatus(field.Value);

                case OdbcFieldId.CustomsContentType:
                    return this.GetCustomContentsDALTEDOR(field.Value);

                case OdbcFieldId.Weight:
                    // Package weight and item weight each use their own unit setting from the
                    // provider.
                    return GetWeightFieldValue(field, odbcProvider.WeightUnit);

                case OdbcFieldId.OrderItemUnitWeight:
                    return GetWeightFieldValue(field, odbcProvider.ItemWeightUnit);

                case OdbcFieldId.NonDeliveryOption:
                    foreach (string importString in this.odbcProvider.Import.NonDeliveryOptions.Keys)
                    {
                        if (string.Compare(importString, field.Value, true) == 0)
                        {
                            string key = this.odbcProvider.Import.NonDeliveryOptions[importString];
                            NDO ndo;
                            if (DbApiBatch.NonDeliveryOptionTypes.TryGetEnumValueForExternalName(key, out ndo))
                                return ((int)ndo).ToString();
                        }
                    }
                    return null;

                case OdbcFieldId.RecipientResidential:
                    foreach (string importString in this.odbcProvider.Import.ResidentialCodes.Keys)
                    {
                        if (string.Compare(importString, field.Value, true) == 0)
                        {
                            string key = this.odbcProvider.Import.ResidentialCodes[importString];
                            ResidentialUnit residential;
                            if (DbApiBatch.ResidentialTypes.TryGetEnumValueForExternalName(key, out residential))
                                return ((int)residential).ToString();
                        }
                    }
                    return null;

                case OdbcFieldId.BillingParty:
                    foreach (string importString in this.odbcProvider.Import.BillingPartyCodes.Keys)
                    {
                        if (string.Compare(importString, field.Value, true) == 0)
                        {
                            string key = this.odbcProvider.Import.BillingPartyCodes[importString];
                            BillingParty party;
                            if (DbApiBatch.BillingPartyTypes.TryGetEnumValueForExternalName(key, out party))
                                return ((int)party).ToString();
                        }
                    }
                    return null;

                case OdbcFieldId.OrderDate:
                    // Returned raw, with no date parsing applied here.
                    return (field.Value);

                default:
                    return field.Value;
            }
        }

        /// <summary>
        /// Converts a pound value to ounces by multiplying by 16, so "2.5" becomes "40.0". Text
        /// that does not parse as a decimal, and values in any other unit, are returned unchanged.
        /// </summary>
        private string GetWeightFieldValue(ImportedField field, WeightUnit weightUnit)
        {
            string value;
            if (weightUnit == WeightUnit.pounds)
            {
                decimal unit_weight;
                if (!decimal.TryParse(field.Value, out unit_weight))
                    return field.Value;
                unit_weight = unit_weight * 16M;
                value = unit_weight.ToString();
            }
            else
                value = field.Value;

            return value;
        }

        internal string GetStringValue(OdbcFieldId fieldId)
        {
            string value = this.GetFieldValue(fieldId);
            // Never returns null; a field that GetFieldValue reports as null becomes an empty
            // string.
            return value ?? string.Empty;
        }

        /// <summary>
        /// The reader must be positioned on a row, because both the column matching and the value
        /// read use the current row.
        /// </summary>
        internal void ImportDatabaseRecord(OdbcDataReader reader)
        {
            // The reader contains a desired record. We read the fields from 
            // that record and assign them to typed values in the current
            // record (i.e., the DBRecord object).

            // Map all fields from the database into our record,  
            // including their index and data type.
            this.AssignDatabaseFieldsToFieldList(reader);

            // Read the values for all mapped records from the database.
            this.GetFieldValuesFromDatabase(reader);
        }


        #region FieldList Initialization

        /// <summary>
        /// Creates one field per entry of the provider's import field map. Each entry stores the
        /// mapped column name upper-cased and is marked unmatched, with index -1 and no type.
        /// </summary>
        private List<ImportedField> BuildFieldList()
        {
            List<ImportedField> list = new List<ImportedField>();

            FieldIdMap map = odbcProvider.ImportFieldMap;
            foreach (OdbcFieldId id in map.Keys)
            {
                ImportedField field = new ImportedField();
                field.FieldId = id;
                field.UserFieldName = map[id].ToUpper();
                field.OdbcFieldIndex = -1;
                field.OdbcFieldType = null;

                list.Add(field);
            }

            return list;
        }

        /// <summary>
        /// Scans every reader column and, for each field whose name equals the column name ignoring
        /// case, records the column index and its .NET type. If two columns share a name the later
        /// index wins, and fields with no matching column keep index -1.
        /// </summary>
        private void AssignDatabaseFieldsToFieldList(OdbcDataReader reader)
        {
            for (int iFields = 0; iFields < reader.FieldCount; iFields++)
            {
                string name = reader.GetName(iFields);
                foreach (ImportedField field in this.importedFields)
                {
                    if (string.Compare(field.UserFieldName, name, true) == 0)
                    {
                        field.OdbcFieldIndex = iFields;
                        field.OdbcFieldType = reader.GetFieldType(iFields);
                    }
                }
            }
        }

        /// <summary>
        /// Each field is read in its own try block, so a failing column is logged and skipped while
        /// the rest are still read. Unmatched and NULL columns leave Value null, which
        /// GetFieldValue reports as missing.
        /// </summary>
        private void GetFieldValuesFromDatabase(OdbcDataReader reader)
        {
            foreach (ImportedField field in this.importedFields)
            {
                try
                {
                    // If the database column was not matched to a field, skip over it.
                    if (field.OdbcFieldIndex == -1)
                        continue;

                    // If the database column is empty, skip over it.
                    if (reader.IsDBNull(field.OdbcFieldIndex))
                        continue;

                    // Retrieve the value for this field.
                    this.GetTypedFieldValue(reader, field);
                }
                catch (Exception exception)
                {
                    SmuiOrig.SmuiApi.LogMessage(exception);
                    continue;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first field with the id, or null when the id is not in
        /// the import field map.
        /// </summary>
        private ImportedField FindField(OdbcFieldId id)
        {
            foreach (ImportedField field in this.importedFields)
            {
                if (field.FieldId == id)
                    return field;
            }
            return null;
        }

        /// <summary>
        /// Stores the column as text according to the type found during matching. Integers,
        /// decimals, doubles, floats and dates use their default ToString, bytes are widened to int
        /// first, and booleans become lower-case "true" or "false". Any other type is logged and
        /// Value stays null, so the field reads as absent.
        /// </summary>
        private void GetTypedFieldValue(OdbcDataReader reader, ImportedField field)
        {
            if (field.OdbcFieldType == typeof(int))
            {
                field.Value = reader.GetInt32(field.OdbcFieldIndex).ToString();
                return;
            }
            if (field.OdbcFieldType == typeof(string))
            {
                field.Value = reader.GetString(field.OdbcFieldIndex).ToString();
                return;
            }
            if (field.OdbcFieldType == typeof(DateTime))
            {
                field.Value = reader.GetDateTime(field.OdbcFieldIndex).ToString();
                return;
            }
            if (field.OdbcFieldType == typeof(decimal))
            {
                field.Value = reader.GetDecimal(field.OdbcFieldIndex).ToString();
                return;
            }
            if (field.OdbcFieldType == typeof(double))
            {
                field.Value = reader.GetDouble(field.OdbcFieldIndex).ToString();
                return;
            }
            if (field.OdbcFieldType == typeof(byte))
            {
                field.Value = Convert.ToInt32(reader.GetByte(field.OdbcFieldIndex)).ToString();
                return;
            }
            if (field.OdbcFieldType == typeof(bool))
            {
                field.Value = reader.GetBoolean(field.OdbcFieldIndex).ToString().ToLower();
                return;
            }
            if (field.OdbcFieldType == typeof(float))
            {
                field.Value = reader.GetFloat(field.OdbcFieldIndex).ToString();
                return;
            }
            if (field.OdbcFieldType == typeof(long))
            {
                field.Value = reader.GetInt64(field.OdbcFieldIndex).ToString();
                return;
            }
            
            SmuiOrig.SmuiApi.LogMessage("OdbcImportDataRecord.GetTypedFieldValue: Unknown DB datatype " + field.OdbcFieldType.ToString());
        }
        #endregion

        #region Class Helpers

        /// <summary>
        /// Tests the converted value, so a coded field whose raw text matches no import key reports
        /// false even though the column had data.
        /// </summary>
        internal bool HasField(OdbcFieldId id)
        {
            string value = this.GetFieldValue(id);
            return (value != null);
        }

        /// <summary>
        /// Checks the unconverted text, which counts as content whenever the column held something
        /// other than whitespace.
        /// </summary>
        internal bool HasRawContent(OdbcFieldId id)
        {
            ImportedField field = this.FindField(id);
            return field != null && field.Value != null && field.Value.Trim().Length > 0;
        }

        internal bool HasContent(OdbcFieldId id)
        {
            string value;
            return HasContent(id, out value);
        }

        /// <summary>
        /// Content means the converted value is non-null and not all whitespace; on false the out
        /// value is String.Empty, not null.
        /// </summary>
        internal bool HasContent(OdbcFieldId id, out string value)
        {
            string targetFieldValue = this.GetFieldValue(id);
            if (targetFieldValue != null && targetFieldValue.Trim().Length > 0)
            {
                value = targetFieldValue;
                return true;
            }

            value = String.Empty;
            return false;
        }


        /// <summary>
        /// An empty id list yields true here, while HasAny with no ids yields false.
        /// </summary>
        internal bool HasAll(params OdbcFieldId[] ids)
        {
            foreach (OdbcFieldId id in ids)
            {
                if (!this.HasContent(id))
                    return false;
            }
            return true;
        }

        internal bool HasAny(params OdbcFieldId[] ids)
        {
            foreach (OdbcFieldId id in ids)
            {
                if (this.HasContent(id))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks every mapped field through its converted value, so a record whose only data is
        /// unrecognized codes counts as empty.
        /// </summary>
        internal bool HasAnyContent()
        {
            foreach (ImportedField field in this.importedFields)
            {
                if (this.HasContent(field.FieldId))
                    return true;
            }
            return false;
        }

        internal bool HasReturnAddressFields()
        {
            return this.HasAny(OdbcFieldId.ReturnAddressName,
                OdbcFieldId.ReturnAddressCompany,
                OdbcFieldId.ReturnAddressLine1,
                OdbcFieldId.ReturnAddressLine2,
                OdbcFieldId.ReturnAddressCity,
                OdbcFieldId.ReturnAddressState,
                OdbcFieldId.ReturnAddressZip);
        }

        internal bool HasRecipientFields()
        {
            return this.HasAny(OdbcFieldId.RecipientAddress1,
                OdbcFieldId.RecipientAddress2,
                OdbcFieldId.RecipientCity,
                OdbcFieldId.RecipientCompany,
                OdbcFieldId.RecipientCountry,
                OdbcFieldId.RecipientEmail,
                OdbcFieldId.RecipientFirstName,
                OdbcFieldId.RecipientFullName,
                OdbcFieldId.RecipientLastName,
                OdbcFieldId.RecipientPhone,
                OdbcFieldId.RecipientState,
                OdbcFieldId.RecipientZip
            );
        }

        /// <summary>
        /// Also true when only recipient fields have content.
        /// </summary>
        internal bool HasOrderInfo()
        {
            return this.HasAny(OdbcFieldId.OrderId,
                OdbcFieldId.OrderDate,
                OdbcFieldId.Status,
                OdbcFieldId.Mailpiece,
                OdbcFieldId.MailClass,
                OdbcFieldId.TrackingService,
                OdbcFieldId.PackageValue,
                OdbcFieldId.Weight,
                OdbcFieldId.Length,
                OdbcFieldId.Width,
                OdbcFieldId.Height,
                OdbcFieldId.PrintedMessage,
                OdbcFieldId.ShipMethod
            ) || this.HasRecipientFields();
        }

        internal bool HasCustomsInfo()
        {
            return this.HasAny(OdbcFieldId.CustomsCertificateNumber,
                OdbcFieldId.CustomsContentDescription,
                OdbcFieldId.CustomsContentType,
                OdbcFieldId.CustomsInternalTransactionNumber,
                OdbcFieldId.CustomsInvoiceNumber,
                OdbcFieldId.CustomsLicenseNumber,
                OdbcFieldId.CustomsImportLicenseNumber
            );
        }

        internal bool HasOrderItems()
        {
            return this.HasAny(OdbcFieldId.OrderItemName,
                OdbcFieldId.OrderItemQuantity,
                OdbcFieldId.OrderItemSKU,
                OdbcFieldId.OrderItemUnitPrice,
                OdbcFieldId.OrderItemUnitWeight,
                OdbcFieldId.OrderItemHsTariff,
                OdbcFieldId.OrderItemCountryOfOrigin
            );
        }

        internal string GetOrderID()
        {
            return this.GetStringValue(OdbcFieldId.OrderId);
        }

        /// <summary>
        /// GetFieldValue has already turned the customs code into integer text, so this parses it
        /// back and accepts it only if Validating.IsValid passes; otherwise the out value is
        /// CustomsContentType.None.
        /// </summary>
        internal bool TryGetCustomsContentType(out CustomsContentType cct)
        {
            string field = this.GetFieldValue(OdbcFieldId.CustomsContentType);
            int number;
            if (!string.IsNullOrEmpty(field) && int.TryParse(field, out number))
            {
                CustomsContentType value = (CustomsContentType)number;
                if (Validating.IsValid(value))
                {
                    cct = value;
                    return true;
                }
            }

            cct = CustomsContentType.None;
            return false;
        }

        /// <summary>
        /// Parses the converted field text as a decimal; a missing, empty or unparseable value
        /// returns false with amount 0.
        /// </summary>
        internal bool TryGetCurrency(OdbcFieldId id, out decimal amount)
        {
            string field = this.GetFieldValue(id);
            decimal value;
            if (!string.IsNullOrEmpty(field) && decimal.TryParse(field, out value))
            {
                amount = value;
                return true;
            }

            amount = 0.0M;
            return false;
        }

        /// <summary>
        /// Falls back to default_value whenever TryGetCurrency fails, including when the field is
        /// unmapped.
        /// </summary>
        internal decimal GetCurrency(OdbcFieldId id, decimal default_value)
        {
            decimal value;
            if (!this.TryGetCurrency(id, out value))
                value = default_value;

            return value;
        }

        internal bool TryGetDouble(OdbcFieldId id, out double value)
        {
            string field = this.GetFieldValue(id);
            double number;
            if (!string.IsNullOrEmpty(field) && double.TryParse(field, out number))
            {
                value = number;
                return true;
            }

            value = 0.0;
            return false;
        }

        internal double GetDouble(OdbcFieldId id, double default_value)
        {
            double value;
            if (!this.TryGetDouble(id, out value))
                value = default_value;

            return value;
        }

        /// <summary>
        /// Uses int.TryParse, so text such as "2.0", or a number beyond the int range, fails and
        /// gives 0.
        /// </summary>
        internal bool TryGetQuantity(OdbcFieldId id, out int quantity)
        {
            string field = this.GetFieldValue(id);
            int number;
            if (!string.IsNullOrEmpty(field) && int.TryParse(field, out number))
            {
                quantity = number;
                return true;
            }

            quantity = 0;
            return false;
        }

        internal int GetQuantity(OdbcFieldId id, int default_value)
        {
            int value;
            if (!this.TryGetQuantity(id, out value))
                value = default_value;

            return value;
        }


        internal bool HasThisOrderID(string orderId)
        {
            // GetOrderID turns a missing ID into an empty string, so this matches an empty orderId
            // but never a null one.
            return DBRecord.OrderIDsAreEqual(orderId, this.GetOrderID());
        }

        /// <summary>
        /// Compares ignoring case, so "ab12" and "AB12" are equal; two nulls also compare equal.
        /// </summary>
        internal static bool OrderIDsAreEqual(string lhs, string rhs)
        {
            return (string.Compare(lhs, rhs, true) == 0);
        }
        #endregion
    }
}
