/*
 * Looks up rate values, effective dates, pricing categories, insurance limits and maximum weights
 * from the rate tables held by a RateSet. Private helpers fetch one table record through
 * GetRateTableBase for a ship date and rating data type, cast it to the expected table shape, and
 * pass the value through ReverseSign, which also sets isNsa. Public methods choose a
 * RateTableIndicator from the mail class, package type or data type, then read a single value, a
 * row, the last row's upper cutoff or a per-country rate record. Effective-date methods read the
 * current and next indicator maps and the explicit rateChangeDate_, which wins when set. Several
 * lookups throw "No data in Rate Set." when a required table is absent; most max-weight lookups
 * leave the result at 0 instead.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Daltedor.Common;
using Daltedor.Common.PostalProtocol;
using daltedor.altalix.rates.protocol;

using daltedor.rates;
using RateTableHashtable = System.Collections.Generic.Dictionary<RateAPI.RateSet.Minimalistic.RateTableIndicator, RateAPI.RateSet.Minimalistic.IValueRecordBase>;

using PriceCategory = Daltedor.Common.RateCategory.PriceCategory;


#endregion

namespace RateAPI.RateSet.Minimalistic
{
    public partial class RateSet
    {
        /// <summary>
        /// Reads one cell of a two-dimensional table: the two range values pick the row and the
        /// column index picks the value within it. Throws "No data in Rate Set." when the table is
        /// absent. The caller chooses the four type arguments, and they must match the stored table
        /// type or the cast fails.
        /// </summary>
        private T GetTabularRateValueTwoDimensional<T, U, V, W>(
          RateTableIndicator rateTableIndicator,
          object rangeValue1,
          object rangeValue2,
          int column,
          DateTime shipDate,
          RatingDataType eRatingDataType,
          out bool isNsa)
          where T : new()
          where U : IValueRange
          where V : IValueRange
          where W : IValueRange
        {
            // The record comes from whichever table GetRateTableBase picks for this ship date and
            // data type; isNsa starts false so it is assigned on every path, including the
            // throwing one.
            IValueRecordBase vr = GetRateTableBase(rateTableIndicator, shipDate, eRatingDataType);
            isNsa = false;

            // Casting before the null test is harmless, because a null reference casts to null;
            // only a record of some other type fails here.
            RateValueTableTwoDimensional<T, U, V, W> tableTD = (RateValueTableTwoDimensional<T, U, V, W>)vr;
            if (vr != null)
            {
                T result = tableTD.GetValue(rangeValue1, rangeValue2, column);
                // The "next" flag in the log shows whether the ship date falls on or after
                // rateChangeDate_.
                String message = "Rate 2D: RateSetId " + rateSetId_ +
                    " value1: " + rangeValue1 +
                    " value2: " + rangeValue2 +
                    " next: " + (shipDate >= rateChangeDate_) +
                    " from: " + rateTableIndicator.ToString() +
                    " col " + column + ": = " + result;
                log.Debug(message);

                // Sign handling happens after logging, so the logged value is the raw table value,
                // and isNsa reflects what ReverseSign reports for it.
                ReverseSign<T>(ref result, out isNsa);
                return result;
            }
            else
                throw new Exception("No data in Rate Set.");
        }
        /// <summary>
        /// Reads a value from an incremental rate table for one range value. Unlike the
        /// two-dimensional lookup, a missing table gives 0 and isNsa false rather than an
        /// exception. rangeValue must hold a boxed decimal, because the unboxing cast does not
        /// convert other numeric types; a boxed int throws.
        /// </summary>
        private decimal GetIncrementalRateValue(
            RateTableIndicator rateTableIndicator,
            object rangeValue,
            DateTime shipDate,
            RatingDataType eRatingDataType,
            out bool isNsa)
        {
            // Stays 0 when the table is missing, which is the value returned in that case.
            Decimal result = 0;
            IValueRecordBase vr = GetRateTableBase(rateTableIndicator, shipDate, eRatingDataType);
            isNsa = false;

            IncrementalRates incrementalRates = (IncrementalRates)vr;
            if (vr != null)
            {
                result = incrementalRates.GetValue((Decimal)rangeValue);
                String message = "Incremental Rate: RateSetId " + rateSetId_ +
                    " value: " + rangeValue.ToString() +
                    " next: " + (shipDate >= rateChangeDate_) +
                    " from: " + rateTableIndicator.ToString() +
                    ": = " + result.ToString();
                log.Debug(message);

                // ReverseSign runs only when a table was found, so the 0 returned for a missing
                // table keeps isNsa false.
                ReverseSign<Decimal>(ref result, out isNsa);
            }
            return result;
        }
        /// <summary>
        /// Throwing form of the single-value lookup: it calls the overload that reports found and
        /// turns a missing table into "No data in Rate Set.". A table that exists but holds the
        /// default value (0 for int) is still returned.
        /// </summary>
        private T GetSingleRateValue<T, V>(
            RateTableIndicator rateTableIndicator,
            DateTime shipDate,
            RatingDataType eRatingDataType,
            out bool isNsa)
            where T : new()
            where V : IValueRange
        {
            bool found;
            T result = GetSingleRateValue<T, V>(rateTableIndicator, shipDate, eRatingDataType, out isNsa, out found);

            if (!found)
                throw new Exception("No data in Rate Set.");
            return result;
        }
        /// <summary>
        /// Reads a single value, trying the return-rate table first when isReturnRate is true.
        /// isReturnRate is ref so that the caller learns whether the return table actually supplied
        /// the value: it is cleared whenever the regular table is used.
        /// </summary>
        private T TryGetSingleRateValueReturnRateFirst<T, V>(
            RateTableIndicator rateTableIndicator,
            DateTime shipDate,
            RatingDataType eRatingDataType,
            ref bool isReturnRate,
            out bool isNsa)
            where T : new()
            where V : IValueRange
        {
            if (isReturnRate)
            {
                // When no separate return indicator exists, the mapped indicator equals the input,
                // the return attempt is skipped and the flag is cleared.
                RateTableIndicator rateTableReturnIndicator = GetRateTableIndicatorForReturn(rateTableIndicator);
                if (rateTableReturnIndicator != rateTableIndicator)
                {
                    try
                    {
                        T result = GetSingleRateValue<T, V>(rateTableReturnIndicator, shipDate, eRatingDataType, out isNsa);
                        // A stored default value (0 for numeric T) counts as no return rate, so
                        // the exception sends control to the fallback just like a missing table
                        // does.
                        if (result.Equals(default(T)))
                            throw new Exception("No rate found for rate indicator " + rateTableReturnIndicator.ToString());
                        return result;
                    }
                    catch (Exception ex)
                    {
                        // Every failure of the return lookup is logged and swallowed here; the
                        // regular table is then read below.
                        String message = ("No return rate found: RateSetId " + rateSetId_ +
                        " Next: " + (shipDate >= rateChangeDate_) +
                        " from: " + rateTableReturnIndicator.ToString() +
                        " error: " + ex.Message);
                        log.Debug(message);
                    }
                }
                // Reached after any failed return attempt or when no return indicator exists, so
                // the caller sees false whenever the value below comes from the regular table.
                isReturnRate = false;
            }
            // This final lookup uses the throwing overload, so a missing regular table still ends
            // in "No data in Rate Set.".
            return GetSingleRateValue<T, V>(rateTableIndicator, shipDate, eRatingDataType, out isNsa);
        }
        /// <summary>
        /// Non-throwing single-value lookup: found reports whether a table existed. For a missing
        /// table it returns default(T) for value types (0 for int) and a new T() for reference
        /// types; the new() constraint allows the latter.
        /// </summary>
        private T GetSingleRateValue<T, V>(
            RateTableIndicator rateTableIndicator,
            DateTime shipDate,
            RatingDataType eRatingDataType,
            out bool isNsa,
            out bool found)
            where T : new()
            where V : IValueRange
        {
            // isNsa and found start false, so a missing table leaves both false.
            IValueRecordBase vr = GetRateTableBase(rateTableIndicator, shipDate, eRatingDataType);
            isNsa = false;
            found = false;

            SingleRateValue<T, V> rateValue = (SingleRateValue<T, V>)vr;
            if (vr != null)
            {
                T result = rateValue.GetValue();

                ReverseSign<T>(ref result, out isNsa);
                found = true;
                return result;
            }

            // default(T) is non-null only for value types, so this test picks between the default
            // value and a freshly constructed object.
            if (default(T) != null) 
                return default(T);
            else
                return new T();
        }
        
        /// <summary>
        /// Returns the effective date of the rate table set that applies on the given date,
        /// formatted with the full month name, a two-digit day and a four-digit year. Both
        /// candidate dates come from the DomesticEffectiveDate entry of the next and current maps.
        /// The switch point is rateChangeDate_ when that is set, otherwise the next map's own date.
        /// When the date is on or after the switch point, the next map's date is returned;
        /// otherwise the current one.
        /// </summary>
        public string GetRateFoldVersion(DateTime date)
        {
            DateTime futureEffectiveDate = DateTime.MinValue;
            DateTime currentEffectiveDate = DateTime.MinValue;
            DateTime nextEffectiveDate = DateTime.MinValue;

            IValueRecordBase recordNext;

            // A missing entry leaves recordNext null, so the date stays DateTime.MinValue.
            rateTableMapNext_.TryGetValue(RateTableIndicator.DomesticEffectiveDate, out recordNext);
            if (recordNext != null)
                nextEffectiveDate = ((SingleRateValue<DateTime, ValueUpperCutoff>)recordNext).GetValue();

            // recordNext is reused; TryGetValue overwrites it, so a value from the next map cannot
            // leak into the current date.
            rateTableMapCurrent_.TryGetValue(RateTableIndicator.DomesticEffectiveDate, out recordNext);
            if (recordNext != null)
                currentEffectiveDate = ((SingleRateValue<DateTime, ValueUpperCutoff>)recordNext).GetValue();

            // QN 4.11: RateChangeDate is equal to explicit next rate change date if there's a next rate set
            // that starts earlier than the current one; otherwise it's the date stored in DomesticEffectiveDate
            // explicit next rate change date
            if (rateChangeDate_ != DateTime.MinValue)
                futureEffectiveDate = rateChangeDate_;
            else
                futureEffectiveDate = nextEffectiveDate;    // next rate change date in the same rate file


            // A switch point of MinValue means no next rate set is known, so the current date is
            // always used then.
            if (futureEffectiveDate != DateTime.MinValue && futureEffectiveDate <= date)
                return nextEffectiveDate.ToString("MMMM dd, yyyy");
            else
                return currentEffectiveDate.ToString("MMMM dd, yyyy");
        }
        /// <summary>
        /// Returns when the next rate set takes effect for a rating data type. An explicit
        /// rateChangeDate_ always wins. Otherwise the indicator is chosen from the data type, and
        /// from whether the current map holds DomesticInsuranceEffectiveDate, and is read from the
        /// next map. In the insurance case the current map's date for the same indicator is also
        /// read, and the later of the two is returned. Any missing map entry, or an empty current
        /// map, gives DateTime.MinValue.
        /// </summary>
        public DateTime GetRateChangeDate(RatingDataType eRatingDataType)
        {
            if (rateChangeDate_ != DateTime.MinValue)
                return rateChangeDate_;

            if (rateTableMapCurrent_.Count == 0)
                return DateTime.MinValue;
            bool isDomIns = false;
            // The presence of this indicator in the current map decides, for several data types,
            // which indicator holds the effective date.
            if (rateTableMapCurrent_.ContainsKey(RateTableIndicator.DomesticInsuranceEffectiveDate))
                isDomIns = true;
            DateTime newEffectiveDate;
            DateTime oldEffectiveDate;
            DateTime effectiveDate;
            IValueRecordBase record;
            RateTableIndicator rti = RateTableIndicator.Unknown;
            // ParcelGuard_ConsolidatorMaxWeights and Consolidator use the same insurance indicator
            // when isDomIns is set and differ only in the fallback: IntlInsuranceEffectiveDate or
            // IntlEffectiveDate.
            if (eRatingDataType == RatingDataType.ParcelGuard_ConsolidatorMaxWeights)
            {
                rti = isDomIns ? RateTableIndicator.DomesticInsuranceEffectiveDate : RateTableIndicator.IntlInsuranceEffectiveDate;
            }
            else if (eRatingDataType == RatingDataType.Consolidator)
            {
                rti = isDomIns ? RateTableIndicator.DomesticInsuranceEffectiveDate : RateTableIndicator.IntlEffectiveDate;
            }
            else if (eRatingDataType == RatingDataType.ParcelGuard_Domestic)
            {
                rti = RateTableIndicator.ParcelGuardDomesticInsuranceEffectiveDate;
            }
            else if (eRatingDataType == RatingDataType.ParcelGuard_Intl)
            {
                rti = RateTableIndicator.ParcelGuardIntlInsuranceEffectiveDate;
            }
            else
                rti = isDomIns ? RateTableIndicator.InsuranceEffectiveDate : RateTableIndicator.DomesticEffectiveDate;

            // The base date comes from the next map; when the next rate set has no entry for this
            // indicator, there is no change date and MinValue is returned.
            rateTableMapNext_.TryGetValue(rti, out record);
            if (record == null)
                return DateTime.MinValue;
            newEffectiveDate = ((SingleRateValue<DateTime, ValueUpperCutoff>)record).GetValue();
            effectiveDate = newEffectiveDate;
            // With insurance dates the change never precedes the current set's date: if the next
            // map's date is earlier than the current map's, the current date is returned.
            if (isDomIns)
            {
                rateTableMapCurrent_.TryGetValue(rti, out record);
                if (record == null)
                    return DateTime.MinValue;
                oldEffectiveDate = ((SingleRateValue<DateTime, ValueUpperCutoff>)record).GetValue();
                if (oldEffectiveDate > effectiveDate)
                    effectiveDate = oldEffectiveDate;
            }
            return effectiveDate;

        }
        /// <summary>
        /// Returns the effective date of the current rate set only, choosing the international or
        /// domestic indicator in the same way as GetRateChangeDate. An empty current map or a
        /// missing entry gives DateTime.MinValue. The next map and rateChangeDate_ are not
        /// consulted.
        /// </summary>
        public DateTime GetEarliestRateEffectiveDate(bool isInternational)
        {
            if (rateTableMapCurrent_.Count == 0)
                return DateTime.MinValue;
            bool isDomIns = false;
            if (rateTableMapCurrent_.ContainsKey(RateTableIndicator.DomesticInsuranceEffectiveDate))
                isDomIns = true;
            DateTime effectiveDate;
            IValueRecordBase record;
            RateTableIndicator rti = RateTableIndicator.Unknown;
            if (isInternational)
            {
                // When the current map carries DomesticInsuranceEffectiveDate, that indicator is
                // used for international requests too.
                rti = isDomIns ? RateTableIndicator.DomesticInsuranceEffectiveDate : RateTableIndicator.IntlEffectiveDate;
            }
            else
            {
                rti = isDomIns ? RateTableIndicator.InsuranceEffectiveDate : RateTableIndicator.DomesticEffectiveDate;
            }
            rateTableMapCurrent_.TryGetValue(rti, out record);
            if (record == null)
                return DateTime.MinValue;
            effectiveDate = ((SingleRateValue<DateTime, ValueUpperCutoff>)record).GetValue();
            return effectiveDate;
        }

        /// <summary>
        /// Reads the special rating rule bit field from the SpecialRatingRule table as a plain int,
        /// using RegularRate data. A missing table throws "No data in Rate Set." through the
        /// throwing lookup. The sign handling flag is discarded.
        /// </summary>
        public int GetSpecialRatingRule(DateTime shipDate)
        {
            int srr=0;
            bool isNsa = false;
            srr = GetSingleRateValue<int, ValueUpperCutoff>(
                RateTableIndicator.SpecialRatingRule, shipDate, RatingDataType.RegularRate, out isNsa);
            return srr;
        }



        /// <summary>
        /// Tests one flag in the upper 16 bits of the special rating rule. The shift binds tighter
        /// than the mask, so the rule is shifted first and then masked with the flag value. For
        /// example, a rule of 0x00050000 shifts to 5; a flag value of 4 gives 5 &amp; 4 = 4, so
        /// true, and a flag value of 2 gives 0, so false.
        /// </summary>
        public bool GetSpecialRatingRule2(SpecialRatingRule2 rating_rule2, DateTime shipDate)
        {
            if ( (this.GetSpecialRatingRule(shipDate) >> 16 & (short)rating_rule2) == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Maps the codes that GetPricing returns to price categories: 1 is the retail base code, 2
        /// the commercial plus code and 3 the presorted automation code. Any other value, including
        /// GetPricing's 0, maps to PricingCategoryTypeNone.
        /// </summary>
        public PriceCategory ConvertPricingToRateCategory(int pricingCategory)
        {
            if (pricingCategory == 1)
                return PriceCategory.PricingCategoryTypeRetailTypeNonCommercialBasePriceCode;
            else if (pricingCategory == 2)
                return PriceCategory.PricingCategoryTypeCPPCTypeCommercialPlusPriceCode;
            else if (pricingCategory == 3)
                return PriceCategory.PricingCategoryTypePARETypePresortedAutomationRateEligiblePriceCode;
            else
                return PriceCategory.PricingCategoryTypeNone;
        }
        /// <summary>
        /// Returns the pricing code for a mail class and package type: 0 not applicable, 1 retail,
        /// 2 CPPC, 3 PARE. For most classes the code is read from a commercial plus pricing table
        /// and remapped, so a table value of 1 becomes 2 and 2 becomes 3. What other table values
        /// become depends on the class. A required table that is missing throws "No data in Rate
        /// Set." through the throwing lookup.
        /// </summary>
        public int GetPricing(
          MailClass mailClass,
          PackageType packageType,
          DateTime shipDate)
        {
            int pricingCategory = 0;	// none
            bool isNsa;

            RateTableIndicator rti = RateTableIndicator.Unknown;
            // the price category to use for commercial plus
            switch (mailClass)
            {
                case MailClass.ExpressMail_InternationalCommercialPlus:
                case MailClass.PriorityMail_InternationalCommercialPlus:
                case MailClass.InternationalFirstClass:
                    {
                        // The three international classes share one block so that they share the
                        // remapping below; each picks its own indicator.
                        if (mailClass == MailClass.ExpressMail_InternationalCommercialPlus)
                            rti = RateTableIndicator.ExpressIntlCommercialPlusPricing;
                        else if (mailClass == MailClass.PriorityMail_InternationalCommercialPlus)
                            rti = RateTableIndicator.PriorityIntlCommercialPlusPricing;
                        else if (mailClass == MailClass.InternationalFirstClass)
                        {
                            // International First Class uses pricing only for these package types;
                            // any other leaves the indicator Unknown and the result 0 without any
                            // table lookup.
                            switch (packageType)
                            {
                                case PackageType.LargeEnvelope:
                                case PackageType.SampleCopyLargeEnveloppe:
                                case PackageType.Tube:
                                case PackageType.IntlPackage:
                                    rti = RateTableIndicator.FirstClassIntlCommercialPlusPricing;
                                    break;
                            }
                        }
                        if (rti != RateTableIndicator.Unknown)
                        {
                            // International pricing tables are read with Consolidator data, unlike
                            // the domestic classes, which read RegularRate.
                            pricingCategory = this.GetSingleRateValue<int, ValueUpperCutoff>(
                                rti, shipDate, RatingDataType.Consolidator, out isNsa);

                            // Here any table value other than 1 or 2, including 3 and 0, becomes
                            // 1, whereas the domestic classes turn 3 into 0.
                            if (pricingCategory == 1)
                                pricingCategory = 2;    // CPPC
                            else if (pricingCategory == 2)
                                pricingCategory = 3;    // PARE
                            else
                                pricingCategory = 1;    // non-Commercial Plus, effectively
                        }
                        else
                            pricingCategory = 0;    // not applicable

                        break;
                    }

                case MailClass.FirstClass:
                    {
                        pricingCategory = this.GetSingleRateValue<int, ValueUpperCutoff>(
                            RateTableIndicator.FirstClassCommercialPlusPricing, shipDate, RatingDataType.RegularRate, out isNsa);
                        // A table value of 3 gives 0 here. Other values such as 0 fall back to
                        // retail only for large envelopes, sample copy large envelopes and tubes,
                        // and to 0 for every other package type.
                        if (pricingCategory == 1)
                            pricingCategory = 2;    // CPPC
                        else if (pricingCategory == 2)
                            pricingCategory = 3;    // PARE
                        else if (pricingCategory == 3)
                            pricingCategory = 0;    // not applicable
                        else
                        {
                            switch (packageType)
                            {
                                case PackageType.LargeEnvelope:
                                case PackageType.SampleCopyLargeEnveloppe:
                                case PackageType.Tube:
                                    pricingCategory = 1;    // Retail
                                    break;
                                default:
                                    pricingCategory = 0;   // not applicable
                                    break;
                            }
                        }
                        break;
                    }

                case MailClass.PriorityMail:
                    {
                        pricingCategory = this.GetSingleRateValue<int, ValueUpperCutoff>(
                            RateTableIndicator.PriorityCommercialPlusPricing, shipDate, RatingDataType.RegularRate, out isNsa);
                        // Priority, Express and Parcel Select share the same remapping: 1 to 2, 2
                        // to 3, 3 to 0, and any other value to retail (1).
                        if (pricingCategory == 1)
                            pricingCategory = 2;    // CPPC
                        else if (pricingCategory == 2)
                            pricingCategory = 3;    // PARE
                        else if (pricingCategory == 3)
                            pricingCategory = 0;    // not applicable
                        else
                            pricingCategory = 1;    // Retail
                        break;
                    }
                case MailClass.ExpressMail:
                    {
                        pricingCategory = this.GetSingleRateValue<int, ValueUpperCutoff>(
                            RateTableIndicator.ExpressCommercialPlusPricing, shipDate, RatingDataType.RegularRate, out isNsa);
                        if (pricingCategory == 1)
                            pricingCategory = 2;    // CPPC
                        else if (pricingCategory == 2)
                            pricingCategory = 3;    // PARE
                        else if (pricingCategory == 3)
                            pricingCategory = 0;    // not applicable
                        else
                            pricingCategory = 1;    // Retail
                        break;
                    }
                case MailClass.CriticalMail:
                    {
                        // Critical Mail is always CPPC and reads no table.
                        pricingCategory = 2;    // CPPC
                        break;
                    }
                case MailClass.ParcelSelect:
                    {
                        pricingCategory = this.GetSingleRateValue<int, ValueUpperCutoff>(
                            RateTableIndicator.ParcelSelectCommercialPlusPricing, shipDate, RatingDataType.RegularRate, out isNsa);
                        if (pricingCategory == 1)
                            pricingCategory = 2;    // CPPC
                        else if (pricingCategory == 2)
                            pricingCategory = 3;    // PARE
                        else if (pricingCategory == 3)
                            pricingCategory = 0;    // not applicable
                        else
                            pricingCategory = 1;    // Retail
                        break;
                    }
                default:
                    {
                        pricingCategory = 0;    // not applicable
                        break;
                    }
            }
            return pricingCategory;
        }
        /// <summary>
        /// Returns the maximum insurable amount for a mail class. The value is the upper cutoff of
        /// the last row of the class's insurance table, read from RegularRate data. Hold for pickup
        /// returns a fixed 500 before any table is read. An empty or missing table set, a missing
        /// insurance table, or a mail class not listed below (its indicator stays Unknown) throws
        /// "No data in Rate Set.".
        /// </summary>
        public decimal GetUspsMaxInsuranceAmount(
            MailClass mailClass, 
            DateTime shipDate, 
            bool isShippingLabel,
            bool isHoldforPickup)
        {
            // QN64 HoldForPickup insurance limit override
            if (isHoldforPickup)
                return 500;

            decimal result = 0;

            RateTableHashtable valueTableDictionary = GetRateTables(
                shipDate, RatingDataType.RegularRate);
            // Both a null and an empty dictionary count as no data, so the later lookup always
            // runs on a populated map.
            if ((valueTableDictionary == null) || (valueTableDictionary.Count == 0))
                throw new Exception("No data in Rate Set.");

            RateTableIndicator rateTableIndicator = RateTableIndicator.Unknown;
            switch (mailClass)
            {
                case MailClass.ExpressMail:
                    rateTableIndicator = RateTableIndicator.ExpressInsurance;
                    break;

                case MailClass.PriorityMail:
                    {
                        // Priority Mail has its own insurance table only for shipping labels;
                        // otherwise it shares the general Insurance table.
                        if (isShippingLabel)
                            rateTableIndicator = RateTableIndicator.PriorityInsurance;
                        else
                            rateTableIndicator = RateTableIndicator.Insurance;
                        break;
                    }
                case MailClass.FirstClass:
                case MailClass.MediaMail:
                case MailClass.ParcelPost:
                case MailClass.LibraryMail:
                case MailClass.CriticalMail:
                case MailClass.ParcelSelect:
                    rateTableIndicator = RateTableIndicator.Insurance;
                    break;

                default:
                    break;
            }

            IValueRecordBase record = null;
            valueTableDictionary.TryGetValue(rateTableIndicator, out record);
            RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> table
                = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)record;
            if (record != null)
            {
                // Tables are assumed to run in rising cutoff order, so the last row's cutoff is
                // the highest insurable amount; a null row leaves the result at 0.
                TableRecord<decimal, ValueUpperCutoff> maxInsLimitRow = table.GetRow(table.Count - 1);// take last row
                if (maxInsLimitRow != null)
                    result = maxInsLimitRow.ApplicableRange.GetValue();
                return result;
            }
            else
                throw new Exception("No data in Rate Set.");
        }
		
        /// <summary>
        /// Returns the maximum weight for a mail class and package type. Most branches read the
        /// upper cutoff of a table's last row, a range returned by GetRateTableApplicableRange, or
        /// a field of the destination country's rate record. A missing table leaves the result at
        /// 0, as does any mail class not listed. Domestic classes read RegularRate data, while
        /// international First Class and Priority zone lookups use the caller's eRatingDataType.
        /// </summary>
        public decimal GetMaxWeight(MailClass mailClass, PackageType packageType,
            DateTime shipDate, bool isMachinable, bool isParcelSelectLightWeight, int country_id, bool zone_based_country, RatingDataType eRatingDataType, ContentType contentType)
        {
            decimal result = 0;
            RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tableUV;
            TableRecord<decimal, ValueUpperCutoff> row;
            ValueUpperCutoff upperRange = null;
            string countryRateId;
            string countryRateName;

            RateTableIndicator rti = RateTableIndicator.Unknown;
            switch (mailClass)
            {
                case MailClass.PriorityMail:
                    {
                        //QN64.4: Regional Rate MaxWeight
                        if (packageType == PackageType.Regional_Rate_Box_A)
                            rti = RateTableIndicator.PriorityRegionalRateBoxA;
                        else if (packageType == PackageType.Regional_Rate_Box_B)
                            rti = RateTableIndicator.PriorityRegionalRateBoxB;
                        else if (packageType == PackageType.Regional_Rate_Box_C)
                            rti = RateTableIndicator.PriorityRegionalRateBoxC;
                        else
                        {
                            // Non-regional Priority packages take the cutoff of the last
                            // PriorityRetail row, then break out of the switch before the
                            // regional-range lookup.
                            tableUV = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)
                                GetRateTable<decimal, ValueUpperCutoff>(
                                RateTableIndicator.PriorityRetail, shipDate, RatingDataType.RegularRate);
                            if (tableUV != null)
                            {
                                row = tableUV.GetRow(tableUV.Count - 1);
                                if (row != null)
                                    result = row.ApplicableRange.GetValue();
                            }
                            break;
                        }
                        // Only the three regional boxes reach this point, so rti is always one of
                        // their indicators here.
                        upperRange = (ValueUpperCutoff)GetRateTableApplicableRange<decimal, ValueUpperCutoff>(
                            rti, shipDate, RatingDataType.RegularRate);
                        if (upperRange != null)
                            result = upperRange.GetValue();
                        break;
                    }
                case MailClass.ParcelSelect:
                    if (isParcelSelectLightWeight)
                    {
                        RateTableIndicator rateTable = RateTableIndicator.ParcelSelectLightweightNonMachinable;

                        // The lightweight table uses DecimalValueRange rows, so the maximum is the
                        // end of the returned range rather than an upper cutoff.
                        DecimalValueRange lastRow = (DecimalValueRange)GetRateTableApplicableRange<decimal, DecimalValueRange>(
                                   rateTable, shipDate, RatingDataType.RegularRate);

                        if (lastRow != null)
                            result = lastRow.RangeEnd;
                    }
                    else
                    {
                        RateValueTable<decimal, ValueUpperCutoff, DecimalValueRange> table =
                            (RateValueTable<decimal, ValueUpperCutoff, DecimalValueRange>)GetRateTable<decimal, DecimalValueRange>(
                            RateTableIndicator.ParcelSelect, shipDate, RatingDataType.RegularRate);
                        if (table != null)
                        {
                            // Standard Parcel Select uses the cutoff of the last row, as its rows
                            // are keyed by ValueUpperCutoff.
                            row = table.GetRow(table.Count - 1); // take last row
                            if (row != null)
                                result = row.ApplicableRange.GetValue();	// extract the upper bound value of the decimal value
                        }
                    }
                    break;
                
                case MailClass.RetailGround:
                    RateValueTable<decimal, ValueUpperCutoff, DecimalValueRange> tableGround =
                            (RateValueTable<decimal, ValueUpperCutoff, DecimalValueRange>)GetRateTable<decimal, DecimalValueRange>(
                            RateTableIndicator.RetailGround, shipDate, RatingDataType.RegularRate);

                    if (tableGround != null)
                    {
                        row = tableGround.GetRow(tableGround.Count - 1); // take last row
                        if (row != null)
                            result = row.ApplicableRange.GetValue();	// extract the upper bound value of the decimal value
                    }
                    break;

                case MailClass.CriticalMail:
                    // Critical Mail limits come from a separate method keyed by package type.
                    result = GetCriticlMailMaxWeight(packageType, shipDate);
                    break;
                case MailClass.FirstClass:
                case MailClass.ExpressMail:
                case MailClass.MediaMail:
                case MailClass.LibraryMail:
                    {
                        if (mailClass == MailClass.FirstClass)
                        {
                            switch (packageType)
                            {
                                case PackageType.LargeEnvelope:
                                case PackageType.SampleCopyLargeEnveloppe:
                                case PackageType.Tube:
                                    rti = RateTableIndicator.FirstClassParcel;
                                    break;

                                default:
                                    // First Class packages other than large envelopes, sample
                                    // copies and tubes use the flat table for flat rate large
                                    // envelopes and the automation letter table for every other
                                    // type.
                                    if (packageType == PackageType.FlatRateLargeEnvelope)
                                        rti = RateTableIndicator.FirstClassFlat;
                                    else
                                        rti = RateTableIndicator.FirstClassAutoLetter;
                                    break;
                            }
                        }
                        else if (mailClass == MailClass.ExpressMail)
                            rti = RateTableIndicator.ExpressRetail;
                        else if (mailClass == MailClass.MediaMail)
                            rti = RateTableIndicator.MediaMail;
                        else if (mailClass == MailClass.LibraryMail)
                            rti = RateTableIndicator.LibraryMail;
                        RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tableL
                            = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)GetRateTable<decimal, ValueUpperCutoff>(
                            rti, shipDate, RatingDataType.RegularRate);
                        if (tableL != null)
                        {
                            // Rows with 0 in column 0 hold no price, so the scan moves upward past
                            // them. For example, if the last two rows have 0 prices and the row
                            // above them has a cutoff of 13, the result is 13. A table with no
                            // priced rows leaves 0.
                            for (int i = tableL.Count - 1; i >= 0; i--) // go through maxWeightRow from bottom to top, as some rows are empty
                            {
                                row = tableL.GetRow(i);
                                if ((row != null) && (row.GetValue(0) != 0.0m))
                                {
                                    result = row.ApplicableRange.GetValue();
                                    break;
                                }
                            }
                        }
                        break;
                    }
                // Return labels use return-specific regional tables for boxes A and B and the
                // UspsReturn table's last row for everything else.
                case MailClass.ReturnAuthorization:
                    {
                        //QN64.4: Regional Rate MaxWeight on Return Label
                        if (packageType == PackageType.Regional_Rate_Box_A)
                            rti = RateTableIndicator.UspsReturnRegionalRateBoxA;
                        else if (packageType == PackageType.Regional_Rate_Box_B)
                            rti = RateTableIndicator.UspsReturnRegionalRateBoxB;
                        else
                        {
                            tableUV = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)GetRateTable<decimal, ValueUpperCutoff>(
                                RateTableIndicator.UspsReturn, shipDate, RatingDataType.RegularRate);
                            if (tableUV != null)
                            {
                                row = tableUV.GetRow(tableUV.Count - 1);
                                if (row != null)
                                    result = row.ApplicableRange.GetValue();
                            }
                            break;
                        }
                        upperRange = (ValueUpperCutoff)GetRateTableApplicableRange<decimal, ValueUpperCutoff>(
                            rti, shipDate, RatingDataType.RegularRate);
                        if (upperRange != null)
                            result = upperRange.GetValue();
                        else
                            result = GetMaxWeight(
                                    MailClass.PriorityMail,
                                    packageType,
                                    shipDate,
                                    isMachinable,
                                    isParcelSelectLightWeight,
                                    country_id,
                                    zone_based_country,
                                    eRatingDataType,
                                    contentType);
                        break;
                    }
                case MailClass.InternationalFirstClass:
                    // The country record is read before the package type is checked, so it is
                    // fetched even for parcels, which then use a table instead.
                    InternationalCountryRateInfo countryRateFc = GetInternationalCountryRateInfo(
                        shipDate,
                        country_id,
                        eRatingDataType,
                        out countryRateId,
                        out countryRateName);
                    // The special rating rule is read for every International First Class request,
                    // so a missing SpecialRatingRule table throws here even for package types that
                    // do not use it. Rule values of 15 or more give flat rate large envelopes
                    // fixed limits by content type.
                    if ((GetSpecialRatingRule(shipDate) >= 15) &&
                        (packageType == PackageType.FlatRateLargeEnvelope))
                    {
                        if (contentType == ContentType.Document) result = MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_DOCUMENT;
                        else result = MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_NON_DOCUMENT;
                    }
                    else if (packageType == PackageType.LargeEnvelope || packageType == PackageType.SampleCopyLargeEnveloppe ||
                    packageType == PackageType.Tube || packageType == PackageType.FlatRateLargeEnvelope || packageType == PackageType.IntlPackage)
                        result = countryRateFc.LettersMaxWeight;
                    else if (packageType == PackageType.Parcel)
                        rti = RateTableIndicator.FirstClassIntlLetter;
                    else
                        result = countryRateFc.LettersMaxWeight;

                    // rti is set only for parcels, so this range lookup runs only for them, and a
                    // missing range leaves 0.
                    if (rti != RateTableIndicator.Unknown)
                    {
                        upperRange = (ValueUpperCutoff)GetRateTableApplicableRange<decimal, ValueUpperCutoff>(
                            rti, shipDate, eRatingDataType);
                        if (upperRange != null)
                            result = upperRange.GetValue();
                    }
                    break;

                case MailClass.PriorityMail_InternationalCommercialPlus:
                    InternationalCountryRateInfo countryRatePc = GetInternationalCountryRateInfo(
                        shipDate,
                        country_id,
                        eRatingDataType,
                        out countryRateId,
                        out countryRateName);
                    // Flat rate and regional box types read their own country field; other
                    // packages use the Region 1 zone table when the country is zone-based, else
                    // the country's Priority maximum.
                    if (packageType == PackageType.IntlFlatRateEnvelope)
                    {
                        result = countryRatePc.PriorityFlatRateEnvelopeMaxWeight;
                    }
                    else if (packageType == PackageType.IntlLegalFlatRateEnvelope)
                    {
                        result = countryRatePc.PriorityLegalFlatRateEnvelopeMaxWeight;
                    }
                    else if (packageType == PackageType.IntlPaddedFlatRateEnvelope)
                    {
                        result = countryRatePc.PriorityPaddedFlatRateEnvelopeMaxWeight;
                    }
                    else if (packageType == PackageType.IntlFlatRateBox)
                    {
                        result = countryRatePc.PriorityFlatRateBoxMaxWeight;
                    }
                    else if (packageType == PackageType.IntlSmallFlatRateBox)
                    {
                        result = countryRatePc.PrioritySmallFlatRateBoxMaxWeight;
                    }
                    else if (packageType == PackageType.IntlLargeFlatRateBox)
                    {
                        result = countryRatePc.PriorityLargeFlatRateBoxMaxWeight;
                    }
                    else if (packageType == PackageType.Regional_Rate_Box_A)
                    {
                        result = countryRatePc.RegionalRateBoxAMaxWeight;
                    }
                    else if (packageType == PackageType.Regional_Rate_Box_B)
                    {
                        result = countryRatePc.RegionalRateBoxBMaxWeight;
                    }
                    else if (packageType == PackageType.Regional_Rate_Box_C)
                    {
                        result = countryRatePc.RegionalRateBoxCMaxWeight;
                    }
                    else if (zone_based_country)
                    {
                        // Zone-based countries use the last row's cutoff of the Region 1 zone
                        // table, read with the caller's data type.
                        RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> table =
                            (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)GetRateTable<decimal, ValueUpperCutoff>(
                            RateTableIndicator.PriorityIntlZoneBasedRegion1, shipDate, eRatingDataType);
                        if (table != null)
                        {
                            row = table.GetRow(table.Count - 1);
                            if (row != null)
                                result = row.ApplicableRange.GetValue();
                        }
                    }
                    else
                    {
                        result = countryRatePc.PriorityMaxWeight;
                    }
                    break;

                case MailClass.ExpressMail_InternationalCommercialPlus:
                    InternationalCountryRateInfo countryRateEmci = GetInternationalCountryRateInfo(
                        shipDate,
                        country_id,
                        eRatingDataType,
                        out countryRateId,
                        out countryRateName);
                    // Express flat rate types read their own country field; any other package type
                    // falls back to the country's Express maximum.
                    if (packageType == PackageType.IntlFlatRateEnvelope)
                    {
                        result = countryRateEmci.ExpressFlatRateEnvelopeMaxWeight;
                    }
                    else if (packageType == PackageType.IntlLegalFlatRateEnvelope)
                    {
                        result = countryRateEmci.ExpressLegalFlatRateEnvelopeMaxWeight;
                    }
                    else if (packageType == PackageType.IntlFlatRateBox)
                    {
                        result = countryRateEmci.ExpressFlatRateBoxMaxWeight;
                    }
                    else if (packageType == PackageType.IntlPaddedFlatRateEnvelope)
                    {
                        result = countryRateEmci.ExpressPaddedFlatRateEnvelopeMaxWeight;
                    }
                    else
                    {
                        result = countryRateEmci.ExpressMaxWeight;
                    }


                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the consolidator maximum weight for the first entry of
        /// consolidatorMaxWeightLookup_ whose mail class and package type both match. The value is
        /// stored as an int and widened to decimal. No match gives 0, while a matching entry whose
        /// table is missing throws "No data in Rate Set.".
        /// </summary>
        private decimal ScanConsolidatorMaxWeightLookup(MailClass mailClass, PackageType packageType, DateTime shipDate)
        {
            bool isNsa;
            foreach (ConsolidatorMaxWeightLookupEntry entry in consolidatorMaxWeightLookup_)
            {
                if (mailClass == entry.serviceType && packageType == entry.packageType)
                {
                    return (Decimal)GetSingleRateValue<int, ValueUpperCutoff>(
                        entry.rateTableIndicator, shipDate, RatingDataType.ParcelGuard_ConsolidatorMaxWeights, out isNsa);
                }
            }
            return 0m;
        }

        /// <summary>
        /// Returns consolidator maximum weights. The four outbound international classes read the
        /// country record's Ipa fields by package type, using ParcelGuard_ConsolidatorMaxWeights
        /// data. Every other class is resolved through the lookup list scan. A null country record
        /// or a package type not listed leaves the switch and gives 0.
        /// </summary>
        public decimal GetMaxWeightForConsolidator(MailClass mailClass, PackageType packageType, DateTime shipDate, int countryId)
        {
            string countryRateId;
            string countryRateName;
            switch (mailClass)
            {
                case MailClass.ExpressMail_OutboundInternational:
                case MailClass.PriorityMail_OutboundInternational:
                case MailClass.FirstClass_InternationalCommercialPlus:
                case MailClass.FirstClass_OutboundInternational:
                    InternationalCountryRateInfo countryRateInfo = GetInternationalCountryRateInfo(
                                shipDate,
                                countryId,
                                RatingDataType.ParcelGuard_ConsolidatorMaxWeights,
                                out countryRateId,
                                out countryRateName);
                    if (countryRateInfo != null)
                    {
                        switch (packageType)
                        {
                            // Large envelopes, sample copies and tubes all use the country's
                            // parcel maximum.
                            case PackageType.LargeEnvelope:
                            case PackageType.SampleCopyLargeEnveloppe:
                            case PackageType.Tube:
                                return countryRateInfo.IpaParcelMaxWeight;

                            case PackageType.FlatRateLargeEnvelope:
                                return countryRateInfo.IpaFlatMaxWeight;

                            case PackageType.IntlFlatRateBox:
                                return countryRateInfo.IpaFlatRateBoxMaxWeight;

                            case PackageType.IntlSmallFlatRateBox:
                                return countryRateInfo.IpaSmallFlatRateBoxMaxWeight;

                            case PackageType.IntlFlatRateEnvelope:
                                return countryRateInfo.IpaFlatRateEnvelopeMaxWeight;

                            case PackageType.IntlPaddedFlatRateEnvelope:
                                return countryRateInfo.IpaPaddedFlatRateEnvelopeMaxWeight;

                            case PackageType.IntlLegalFlatRateEnvelope:
                                return countryRateInfo.IpaLegalFlatRateEnvelopeMaxWeight;
                        }
                    }
                    break;
                default:
                    // Classes not listed here depend on consolidatorMaxWeightLookup_ holding an
                    // entry for them; without one the result is 0.
                    return ScanConsolidatorMaxWeightLookup(mailClass, packageType, shipDate);

            }
            return 0m;
        }

        /// <summary>
        /// Returns every column of the First Class automation letter row that FindRow selects for
        /// the weight in ounces, in column order. A missing table or no matching row gives an empty
        /// list rather than an exception, so callers must handle an empty result.
        /// </summary>
        public List<Decimal> GetFirstClassAutoRates(DateTime shipDate, Decimal weightInOunces)
        {

            List<Decimal> rateValueList =
			new List<Decimal>(0);

            RateValueTable<Decimal, ValueUpperCutoff, ValueUpperCutoff> tableUV =
                (RateValueTable<Decimal, ValueUpperCutoff, ValueUpperCutoff>)
                GetRateTable<Decimal, ValueUpperCutoff>(
                    RateTableIndicator.FirstClassAutoLetter, shipDate, RatingDataType.RegularRate);

            if (tableUV != null)
            {
                // Row selection by weight is left to FindRow; an unmatched weight returns null and
                // the list stays empty.
                TableRecord<Decimal, ValueUpperCutoff> row = tableUV.FindRow(weightInOunces);
                if (row != null)
                {
                    int jmax = row.Count;
                    for (int j = 0; j < jmax; j++)
                    {
                        Decimal tableValue = row.GetValue(j);
                        rateValueList.Add(tableValue);
                    }
                }
            }

            return rateValueList;
        }
    }
}
