/*
 * Turns compact JSON objects into rating value records, value ranges and EDT records, picking the
 * concrete type from a tag in the object rather than from the declared type. ReadJson loads the
 * whole object, pulls out the short keys "t" (type tag), "v" (value), "i" (table indicator), "r"
 * (applicable range) and "l" (lookup type), and switches on the tag. Simple shapes are rebuilt
 * field by field through the private helpers and the types' static factories. Larger generic
 * tables are bound directly from the object by the serializer. Raw JSON strings go through a
 * second switch on the table indicator that picks a table class to construct from the string, and
 * any tag or indicator without a case falls back to existingValue.
 */
using RateAPI.RateSet.Minimalistic;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RateAPI.Data
{
    /// <summary>
    /// JSon converter for rating value records, value ranges and EDT records
    /// </summary>
    public sealed class SimpleRatingDataJsonConverter : JsonConverter
    {
        /// <summary>
        /// Parameterless and stateless; the class has no fields, so no state is kept from one
        /// ReadJson call to the next.
        /// </summary>
        public SimpleRatingDataJsonConverter()
        {
            ;
        }
      
        public override bool CanConvert(Type objectType)
        {
            // Uses type equality, not IsAssignableFrom, so the converter is picked only when the
            // declared type is exactly one of these three interfaces. Concrete classes that
            // implement them do not match. This is also why the item.ToObject calls in ReadJson,
            // which target concrete generic types, do not loop back into this converter for the
            // root object.
            return objectType == typeof(IValueRecordBase) || objectType == typeof(IValueRange) || objectType == typeof(IEDTRecord);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }
      
        #region private methods used by ReadJson
      
        private object GetValueFromToken<T>(JToken token)
        {
            object deserializedValue = token.ToObject<T>();

            return deserializedValue;
        }
      
        /// <summary>
        /// Builds a one-value record: "v" becomes a T, "r" becomes the range V, and "i" becomes the
        /// table indicator. All three tokens are dereferenced unguarded, so the JSON must carry all
        /// three keys for these tags.
        /// </summary>
        private SingleRateValue<T, V> GetSingleRateValue<T, V>(JToken valueToken, JToken applicableRangeToken, JToken tableIndicatorToken, JsonSerializer serializer) where T : new() where V : IValueRange
        {
            // Only the indicator is read with the caller's serializer, so its converters and enum
            // settings apply here. The value and the range use the parameterless ToObject, which
            // does not receive that serializer.
            RateTableIndicator tableIndicator = tableIndicatorToken.ToObject<RateTableIndicator>(serializer);
            T value = (T)valueToken.ToObject<T>();

            V applicableRange = applicableRangeToken.ToObject<V>();

            // The factory takes only the value and indicator; the range is assigned afterwards on
            // the returned object, so it is part of the result only because of the next line.
            SingleRateValue<T, V> deserializedValue = SingleRateValue<T, V>.CreateSingleRateValue(value, tableIndicator);
            deserializedValue.ApplicableRange = applicableRange;

            return deserializedValue;
        }

        /// <summary>
        /// Builds one table row from an array of values plus an optional range. A missing "r" gives
        /// default(U) instead of an error. For example, "v":[3,5,8] with T = int yields the array
        /// {3,5,8} passed to CreateTableRecord together with that range.
        /// </summary>
        private TableRecord<T, U> GetTableRow<T, U>(JToken valueToken, JToken applicableRangeToken, JsonSerializer serializer) where T : new() where U : IValueRange
        {
            U applicableRange = (applicableRangeToken == null) ? default(U) : applicableRangeToken.ToObject<U>();
            // "v" must be a JSON array for these row tags; a single scalar does not bind to T[].
            T[] multipleValues = (T[])valueToken.ToObject<T[]>();
            TableRecord<T, U> row = TableRecord<T, U>.CreateTableRecord(multipleValues, applicableRange);

            return row;
        }

        /// <summary>
        /// Binds the whole "v" array straight to TableRecord elements without the caller's
        /// serializer, so each element must already have the shape TableRecord deserializes from by
        /// itself.
        /// </summary>
        private TableRecord<T, U>[] GetTableRows<T, U>(JToken valueToken) where T : new() where U : IValueRange
        {
            TableRecord<T, U>[] rows = valueToken.ToObject<TableRecord<T, U>[]>();

            return rows;
        }
        
        /// <summary>
        /// Rebuilds a one-dimensional table: U is the range type of each row, and V is the range
        /// that applies to the table as a whole. "v", "r", "i" and "l" are all dereferenced without
        /// null checks, so every one of these keys is required for the table tags.
        /// </summary>
        private RateValueTable<T, U, V> GetTabularRates<T, U, V>(
              JToken valueToken
            , JToken lookupTypeToken
            , JToken applicableRangeToken
            , JToken tableIndicatorToken, JsonSerializer serializer
            ) where T : new() where U : IValueRange where V : IValueRange
        {
            TableRecord<T, U>[] rows = GetTableRows<T, U>(valueToken);
            // Whole-table range, read without the caller's serializer, the same way
            // GetSingleRateValue reads its range.
            V applicableRange = (V)applicableRangeToken.ToObject<V>();
            // Read with the serializer, so the indicator is parsed under the same settings as the
            // "t" tag in ReadJson.
            RateTableIndicator tableIndicator = (RateTableIndicator)tableIndicatorToken.ToObject<RateTableIndicator>(serializer);
            // Read without the serializer; Json.NET's default enum reading accepts either the
            // member name as a string or its integer value.
            RateTableLookupType lookupType = lookupTypeToken.ToObject<RateTableLookupType>();

            RateValueTable<T, U, V> deserializedValue
                            = RateValueTable<T, U, V>.CreateRateValueTable(
                            rows, applicableRange
                                        , tableIndicator
                                        , lookupType
                                        );

            return deserializedValue;
        }

        /// <summary>
        /// All four numeric parts arrive as separate tokens and are all decimal. The factory
        /// receives them in the order base value, base range value, value increment, range
        /// increment, then range and indicator. Swapping two of them would still compile and
        /// deserialize without error, so the argument order here must match the factory's
        /// parameters.
        /// </summary>
        private IncrementalRates GetIncrementalRates(JToken baseValueToken, JToken baseRangeValueToken, JToken valueIncrementToken, JToken rangeIncrementToken, JToken applicableRangeToken, JToken tableIndicatorToken, JsonSerializer serializer)
        {
            IncrementalRates deserializedValue;
            decimal baseValue = baseValueToken.ToObject<decimal>();
            decimal baseRangeValue = baseRangeValueToken.ToObject<decimal>();
            decimal valueIncrement = valueIncrementToken.ToObject<decimal>();
            decimal rangeIncrement = rangeIncrementToken.ToObject<decimal>();
            RateTableIndicator tableIndicator = tableIndicatorToken.ToObject<RateTableIndicator>(serializer);
            // The range type is fixed to ValueUpperCutoff for incremental rates, unlike the
            // generic helpers above.
            ValueUpperCutoff applicableRange = applicableRangeToken.ToObject<ValueUpperCutoff>();

            deserializedValue
                = IncrementalRates.CreateIncrementalRates(
                          baseValue
                        , baseRangeValue
                        , valueIncrement
                        , rangeIncrement
                        , applicableRange
                        , tableIndicator
                        );

            return deserializedValue;
        }

        /// <summary>
        /// Reads three integers from "f", "p" and "s" into the matching properties of a new
        /// EDTDetailRecord. Each token is dereferenced unguarded, so all three keys must be
        /// present.
        /// </summary>
        private EDTDetailRecord GetEDTDetailRecord(JToken firstClassToken, JToken priorityToken, JToken standardToken, JsonSerializer serializer)
        {
            int firstClass = firstClassToken.ToObject<int>();
            int priority = priorityToken.ToObject<int>();
            int standard = standardToken.ToObject<int>();

            // Built with an object initializer rather than a factory, so any property the record
            // has beyond these three keeps its default value.
            return new EDTDetailRecord { FirstClass = firstClass, Priority = priority, Standard = standard };
        }

        private EDTExceptionRecord GetEDTExceptionRecord(JToken deliveryTimeToken, JsonSerializer serializer)
        {
            // The single "d" key must be present and must convert to Int32.
            int deliveryTime = deliveryTimeToken.ToObject<Int32>();

            return new EDTExceptionRecord { DeliveryTime = deliveryTime };
        }
      
        #endregion

        /// <summary>
        /// Overrides ReadJson
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Stays null for any tag or indicator without a case; the check at the end then
            // returns existingValue instead.
            object value = null;
            // Reads one complete object and moves the reader past it. JObject.Load throws if the
            // reader is not positioned on an object, so a JSON null or array in a slot of one of
            // the three interface types fails here.
            JObject item = JObject.Load(reader);

            DataTypeIndicator valueType;

            // "t" is the only key read unconditionally; if it is absent, Property returns null and
            // .Value throws before any branch runs.
            valueType = item.Property("t").Value.ToObject<DataTypeIndicator>(serializer);
            // The optional keys are fetched once up front and become null when absent. Which of
            // them are actually required depends on the branch: each helper dereferences the
            // tokens it needs without checking.
            JToken valueToken = (item.Property("v") == null) ? null : item.Property("v").Value;
            JToken tableIndicatorToken = (item.Property("i") == null) ? null : item.Property("i").Value;
            // Parsed eagerly but used only by the RawJSONString branch. A missing "i" becomes
            // NotInitialized, which has no case in the inner switch, so such a record ends up
            // returning existingValue.
            RateTableIndicator tableIndicator = (tableIndicatorToken == null) ? RateTableIndicator.NotInitialized : tableIndicatorToken.ToObject<RateTableIndicator>(serializer);
            JToken valueRangeToken = (item.Property("r") == null) ? null : item.Property("r").Value;
            JToken lookupTypeToken = (item.Property("l") == null) ? null : item.Property("l").Value;

            // Cases that call private helpers read the short keys; cases that call item.ToObject
            // hand the whole object to the serializer, so those target types bind by their own
            // property names.
            switch (valueType)
            {
                case DataTypeIndicator.ValueUpperCutoff:
                    // Example: "v":16 becomes 16m and is passed to CreateValueUpperCutoff; for
                    // this tag "r", "i" and "l" are ignored.
                    decimal value1 = valueToken.ToObject<decimal>();
                    value = ValueUpperCutoff.CreateValueUpperCutoff(value1);
                    break;

                case DataTypeIndicator.TabularRateRowDecimalUpperCutoff:
                    // Row tags never read "i" or "l"; "r" is optional here, because GetTableRow
                    // tolerates a null range token.
                    value = GetTableRow<decimal, ValueUpperCutoff>(valueToken, valueRangeToken, serializer);
                    break;

                case DataTypeIndicator.TabularRateRowDecimalMultipleValues:
                    value = GetTableRow<decimal, MultipleValues>(valueToken, valueRangeToken, serializer);
                    break;

                case DataTypeIndicator.TabularRateRowIntMultipleValues:
                    value = GetTableRow<int, MultipleValues>(valueToken, valueRangeToken, serializer);
                    break;

                case DataTypeIndicator.SingleRateValueDecimalUpperCutoff:
                    // Single-value tags need "v", "r" and "i"; only T changes between these three
                    // cases, while the range stays ValueUpperCutoff.
                    value = GetSingleRateValue<decimal, ValueUpperCutoff>(valueToken, valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.SingleRateValueIntUpperCutoff:
                    value = GetSingleRateValue<int, ValueUpperCutoff>(valueToken, valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.SingleRateValueDateTime:
                    // The DateTime value is bound from "v" by the default ToObject, so it must be
                    // in a form Json.NET reads as a date.
                    value = GetSingleRateValue<DateTime, ValueUpperCutoff>(valueToken, valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.RateValueTableDecimalUpperCutoffUpperCutoff:
                    // Table tags differ only in the type arguments: value type, per-row range
                    // type, whole-table range type. All of them need "v", "l", "r" and "i".
                    value = GetTabularRates<decimal, ValueUpperCutoff, ValueUpperCutoff>(valueToken, lookupTypeToken, valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.RateValueTableDecimalMultipleValuesMultipleValues:
                    value = GetTabularRates<decimal, MultipleValues, MultipleValues>(valueToken, lookupTypeToken, valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.RateValueTableDecimalValueUpperCutoffMultipleValues:
                    value = GetTabularRates<decimal, ValueUpperCutoff, MultipleValues>(valueToken, lookupTypeToken, valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.RateValueTableDecimalValueUpperCutoffDecimalValueRange:
                    value = GetTabularRates<decimal, ValueUpperCutoff, DecimalValueRange>(valueToken, lookupTypeToken, valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.RateValueTableIntMultipleValuesMultipleValues:
                    value = GetTabularRates<int, MultipleValues, MultipleValues>(valueToken, lookupTypeToken, valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.RateValueTableInternationalServiceInfoMultipleValuesMultipleValues:
                    // Deserialized as a whole with the caller's serializer; the root type is a
                    // concrete class, so CanConvert does not send it back here, though members
                    // declared as one of the three interfaces would come back through this
                    // converter.
                    value = item.ToObject<RateValueTable<InternationalServiceInfo, MultipleValues, MultipleValues>>(serializer);
                    break;

                case DataTypeIndicator.RateValueTableInternationalCountryInfoMultipleValuesMultipleValues:
                    value = item.ToObject<RateValueTable<InternationalCountryInfo, MultipleValues, MultipleValues>>(serializer);
                    break;

                case DataTypeIndicator.RateValueTableInternationalCountryRateInfoMultipleValuesMultipleValues:
                    value = item.ToObject<RateValueTable<InternationalCountryRateInfo, MultipleValues, MultipleValues>>(serializer);
                    break;

                case DataTypeIndicator.RateValueTableInternationalCountryInfoStringMultipleValuesMultipleValues:
                    value = item.ToObject<RateValueTable<InternationalCountryInfoString, MultipleValues, MultipleValues>>(serializer);
                    break;

                case DataTypeIndicator.TabularRateTwoDimensionalIntValueRangeValueRangeMultipleValues:
                    // Two-dimensional tables carry one more range type parameter than the
                    // one-dimensional tables and are also bound directly from the full object.
                    value = item.ToObject<RateValueTableTwoDimensional<int, ValueRange, ValueRange, MultipleValues>>(serializer);
                    break;

                case DataTypeIndicator.TabularRateTwoDimensionalDecimalValueUpperCutoffValueUpperCutoffValueUpperCutoff:
                    value = item.ToObject<RateValueTableTwoDimensional<decimal, ValueUpperCutoff, ValueUpperCutoff, ValueUpperCutoff>>(serializer);
                    break;

                case DataTypeIndicator.TabularRateTwoDimensionalIncremental:
                    // The incremental two-dimensional table is generic only in its range type,
                    // fixed here to ValueUpperCutoff.
                    value = item.ToObject<RateValueTableTwoDimensionalIncremental<ValueUpperCutoff>>(serializer);
                    break;

                case DataTypeIndicator.TabularRateTwoDimensionalDecimalValueUpperCutoffMultipleValuesValueUpperCutoff:
                    value = item.ToObject<RateValueTableTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff>>(serializer);
                    break;

                case DataTypeIndicator.TabularRateTwoDimensionalDecimalMultipleValuesMultipleValuesValueUpperCutoff:
                    value = item.ToObject<RateValueTableTwoDimensional<decimal, MultipleValues, MultipleValues, ValueUpperCutoff>>(serializer);
                    break;

                case DataTypeIndicator.IncrementalRates:
                    // Incremental rates use four extra keys beyond the shared ones; each becomes
                    // null when absent, and GetIncrementalRates then throws on that null token.
                    value = GetIncrementalRates(
                          (item.Property("bv") == null) ? null : item.Property("bv").Value
                        , (item.Property("br") == null) ? null : item.Property("br").Value
                        , (item.Property("vi") == null) ? null : item.Property("vi").Value
                        , (item.Property("ri") == null) ? null : item.Property("ri").Value
                        , valueRangeToken, tableIndicatorToken, serializer);
                    break;

                case DataTypeIndicator.EDTDetailRecord:
                    // EDT records ignore "v", "r", "i" and "l" and read only their own keys.
                    value = GetEDTDetailRecord(
                          (item.Property("f") == null) ? null : item.Property("f").Value
                        , (item.Property("p") == null) ? null : item.Property("p").Value
                        , (item.Property("s") == null) ? null : item.Property("s").Value
                        , serializer);
                    break;

                case DataTypeIndicator.EDTExceptionRecord:
                    value = GetEDTExceptionRecord((item.Property("d") == null) ? null : item.Property("d").Value, serializer);
                    break;

                case DataTypeIndicator.RawJSONString:
                    // The whole object is bound to RawJSONStringValueRecord, whose Value string is
                    // then handed unchanged to the constructor of the table class that the
                    // indicator selects.
                    RawJSONStringValueRecord rawString = item.ToObject<RawJSONStringValueRecord>(serializer);

                    // Unlike every other branch, the result type here depends on "i", not on "t";
                    // the same string goes to a different class for each indicator.
                    switch (tableIndicator)
                    {
                        case RateTableIndicator.DHLExpressRemoteAreaCities:
                            value = new DHLExpressRemoteAreaCitiesRateValueSet(rawString.Value);
                            break;

                        case RateTableIndicator.DHLExpressRemoteAreaZips:
                            value = new DHLExpressRemoteAreaZipsRateValueSet(rawString.Value);
                            break;

                        case RateTableIndicator.FedExDomesticZoneChart:
                            value = new FedExDomesticZoneChartTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExDomesticRemoteAreaZips:
                            value = new FedExDomesticRemoteAreaZipsRateValueSet(rawString.Value);
                            break;

                        case RateTableIndicator.FedExDomestic:
                            value = new FedExDomesticRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExDomesticAddOn:
                            value = new FedExDomesticAddOnRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExDomesticSurcharge:
                            value = new FedExDomesticSurchargeRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExCanadaZoneChart:
                            value = new FedExCanadaZoneChartTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExCanada:
                            value = new FedExCanadaRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExCanadaAddOn:
                            value = new FedExCanadaAddOnRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExCanadaSurcharge:
                            value = new FedExCanadaSurchargeRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExIntl:
                            value = new FedExIntlRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExIntlAddOn:
                            value = new FedExIntlAddOnRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExIntlSurcharge:
                            value = new FedExIntlSurchargeRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.FedExIntlRemoteAreaCities:
                            value = new FedExIntlRemoteAreaCitiesRateValueSet(rawString.Value);
                            break;

                        case RateTableIndicator.FedExIntlRemoteAreaZips:
                            value = new FedExIntlRemoteAreaZipsRateValueSet(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticZoneChart:
                            value = new UPSDomesticZoneChartTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSCanadaZoneChart_Worldwide:
                            value = new UPSCanadaZoneChartTable_Worldwide(rawString.Value);
                            break;

                        case RateTableIndicator.UPSCanadaZoneChart_Standard:
                            value = new UPSCanadaZoneChartTable_Standard(rawString.Value);
                            break;

                        case RateTableIndicator.UPSMexicoZoneChart_Standard:
                            value = new UPSMexicoZoneChartTable_Standard(rawString.Value);
                            break;

                        case RateTableIndicator.UPSIntlZoneChart_Worldwide:
                            value = new UPSIntlZoneChartTable_Worldwide(rawString.Value);
                            break;

                        case RateTableIndicator.UPS_EAS_NumericPostalCode:
                            value = new UPS_EASTable_NumericPostalCode(rawString.Value);
                            break;

                        case RateTableIndicator.UPS_EAS_CanadaPostalCode:
                            value = new UPS_EASTable_CanadaPostalCode(rawString.Value);
                            break;

                        case RateTableIndicator.UPS_EAS_UnitedKingdomPostalCode:
                            value = new UPS_EASTable_UnitedKingdomPostalCode(rawString.Value);
                            break;

                        case RateTableIndicator.UPS_EAS_City:
                            value = new UPS_EASTable_City(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic:
                            value = new UPSDomesticRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic_EAM_AK:
                            value = new UPSDomestic_EAM_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic_EAM_HI:
                            value = new UPSDomestic_EAM_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic_Air_AK:
                            value = new UPSDomestic_Air_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic_Air_HI:
                            value = new UPSDomestic_Air_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic_Gnd_AK:
                            value = new UPSDomestic_Gnd_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic_Gnd_HI:
                            value = new UPSDomestic_Gnd_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic_IntraGnd_AK:
                            value = new UPSDomestic_IntraGnd_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomestic_IntraGnd_HI:
                            value = new UPSDomestic_IntraGnd_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn:
                            value = new UPSDomesticAddOnRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn_EAM_AK:
                            value = new UPSDomesticAddOn_EAM_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn_EAM_HI:
                            value = new UPSDomesticAddOn_EAM_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn_Air_AK:
                            value = new UPSDomesticAddOn_Air_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn_Air_HI:
                            value = new UPSDomesticAddOn_Air_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn_Gnd_AK:
                            value = new UPSDomesticAddOn_Gnd_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn_Gnd_HI:
                            value = new UPSDomesticAddOn_Gnd_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn_IntraGnd_AK:
                            value = new UPSDomesticAddOn_IntraGnd_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticAddOn_IntraGnd_HI:
                            value = new UPSDomesticAddOn_IntraGnd_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge:
                            value = new UPSDomesticSurchargeRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge_EAM_AK:
                            value = new UPSDomesticSurcharge_EAM_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge_EAM_HI:
                            value = new UPSDomesticSurcharge_EAM_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge_Air_AK:
                            value = new UPSDomesticSurcharge_Air_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge_Air_HI:
                            value = new UPSDomesticSurcharge_Air_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge_Gnd_AK:
                            value = new UPSDomesticSurcharge_Gnd_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge_Gnd_HI:
                            value = new UPSDomesticSurcharge_Gnd_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge_IntraGnd_AK:
                            value = new UPSDomesticSurcharge_IntraGnd_AK_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSDomesticSurcharge_IntraGnd_HI:
                            value = new UPSDomesticSurcharge_IntraGnd_HI_RateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSIntl:
                            value = new UPSIntlRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSIntlAddOn:
                            value = new UPSIntlAddOnRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSIntlSurcharge:
                            value = new UPSIntlSurchargeRateValueTable(rawString.Value);
                            break;

                        case RateTableIndicator.UPSInsurance:
                            value = new UPSInsuranceRateValueTable(rawString.Value);
                            break;

                        // An indicator with no case, including NotInitialized from a missing "i",
                        // leaves value null.
                        default:
                            break;
                    }
                    // Leaves the outer switch after the RawJSONString branch, whatever the inner
                    // switch chose.
                    break;
                default:
                    // Any tag not listed above leaves value null; no exception is raised for an
                    // unknown tag.
                    break;
            }

            // A null here means no branch produced an object; the fallback is existingValue, which
            // Json.NET supplies as the target's current value and which is null when a new object
            // is being created.
            if (value != null) return value;

            return existingValue;
        }
    }
}
