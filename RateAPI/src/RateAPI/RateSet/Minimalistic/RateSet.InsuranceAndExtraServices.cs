/*
 * Computes insurance amounts, fees for extra postal services and dimensional-weight factors by
 * reading date-versioned rate tables. Each public method turns its inputs (mail class, package
 * type, flags, declared value or weight) into a RateTableIndicator and a RatingDataType (Domestic,
 * International, Global or ParcelGuard). It then reads one value through the shared helpers
 * GetSingleRateValue, GetTabularRateValue, GetIncrementalRateValue or GetRateTable. Insurance
 * prices and ceilings combine a value-based table with an incremental table, checking the tabular
 * one first. Inputs that map to no table mostly give 0, while the dimensional-weight methods fall
 * back to decimal.MaxValue or DimWeightThreshold instead.
 */
using daltedor.altalix.rates.protocol;
using System;

namespace RateAPI.RateSet.Minimalistic
{
    public partial class RateSet
    {
        #region Domestic Insurance

        /// <summary>
        /// Gets the maximum insurance value for default daltedor insurance rates
        /// </summary>
        /// <returns></returns>
        public decimal GetDomesticInsuranceMaxAmount(RateTableIndicator valueBasedRateTableId, RateTableIndicator incrementalRateTableId, DateTime shipDate)
        {
            decimal maxInsuranceAmount = 0;

            RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tabularInsuranceRates;
            IncrementalRates incrementalInsuranceRates;

            // Domestic rating data is the default. ParcelGuard data is chosen only when both ids
            // are exactly the ParcelGuard pair, so pairing one ParcelGuard id with any other id
            // still reads Domestic tables.
            var ratingDataType = RatingDataType.Domestic;

            if (valueBasedRateTableId == RateTableIndicator.ParcelGuardDomesticInsurance && incrementalRateTableId == RateTableIndicator.ParcelGuardDomesticInsuranceIncremental)
            {
                ratingDataType = RatingDataType.ParcelGuard;
            }

            // GetRateTable returns a general table for the ship date. The explicit casts require
            // the value-based id to resolve to a RateValueTable and the incremental id to resolve
            // to IncrementalRates; a table of another type makes the cast throw
            // InvalidCastException.
            tabularInsuranceRates = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)GetRateTable<decimal, ValueUpperCutoff>(valueBasedRateTableId, shipDate, ratingDataType);
            incrementalInsuranceRates = (IncrementalRates)GetRateTable<decimal, ValueUpperCutoff>(incrementalRateTableId, shipDate, ratingDataType);

            // The incremental table's range is preferred as the ceiling, and the tabular table's
            // last row is the fallback; see GetInsuranceMaxAmount.
            maxInsuranceAmount = GetInsuranceMaxAmount(tabularInsuranceRates, incrementalInsuranceRates);

            return maxInsuranceAmount;
        }

        /// <summary>
        /// Fixes the Daltedor pair of table ids, which keeps the rating data type at Domestic.
        /// </summary>
        public decimal GetDomesticDaltedorInsuranceMaxAmount(DateTime shipDate)
        {
            return GetDomesticInsuranceMaxAmount(RateTableIndicator.DaltedorInsurance, RateTableIndicator.DaltedorInsuranceIncremental, shipDate);
        }

        /// <summary>
        /// Passes the ParcelGuard pair, the only combination that switches both table lookups to
        /// ParcelGuard rating data.
        /// </summary>
        public decimal GetDomesticParcelGuardInsuranceMaxAmount(DateTime shipDate)
        {
            return GetDomesticInsuranceMaxAmount(RateTableIndicator.ParcelGuardDomesticInsurance, RateTableIndicator.ParcelGuardDomesticInsuranceIncremental, shipDate);
        }

        public decimal GetDomesticInsuranceRate(RateTableIndicator valueBasedRateTableId, RateTableIndicator incrementalRateTableId, decimal insuredAmount, DateTime shipDate)
        {
            decimal insuranceRate = 0;

            RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tabularInsuranceRates;
            IncrementalRates incrementalInsuranceRates;

            var ratingDataType = RatingDataType.Domestic;

            // Uses the same data-type rule as GetDomesticInsuranceMaxAmount: ParcelGuard data only
            // for the exact ParcelGuard pair of ids.
            if (valueBasedRateTableId == RateTableIndicator.ParcelGuardDomesticInsurance && incrementalRateTableId == RateTableIndicator.ParcelGuardDomesticInsuranceIncremental)
            {
                ratingDataType = RatingDataType.ParcelGuard;             
            }

            // Both tables are loaded for the ship date before pricing. The same cast requirements
            // apply as in GetDomesticInsuranceMaxAmount.
            tabularInsuranceRates = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)GetRateTable<decimal, ValueUpperCutoff>(valueBasedRateTableId, shipDate, ratingDataType);
            incrementalInsuranceRates = (IncrementalRates)GetRateTable<decimal, ValueUpperCutoff>(incrementalRateTableId, shipDate,ratingDataType);

            // Tries the tabular table first and uses the incremental table only as a fallback.
            // Positive results are cut down to whole cents.
            insuranceRate = GetInsuranceRate(insuredAmount, tabularInsuranceRates, incrementalInsuranceRates);

            return insuranceRate;
        }

        public decimal GetDomesticDaltedorInsuranceRate(decimal insuredAmount, DateTime shipDate)
        {
            // Daltedor pair of tables with Domestic data. The insured amount is passed through
            // unchanged.
            return GetDomesticInsuranceRate(RateTableIndicator.DaltedorInsurance, RateTableIndicator.DaltedorInsuranceIncremental, insuredAmount, shipDate);
        }

        public decimal GetDomesticParcelGuardInsuranceRate(decimal insuredAmount, DateTime shipDate)
        {
            // ParcelGuard pair of tables. Both lookups use ParcelGuard rating data.
            return GetDomesticInsuranceRate(RateTableIndicator.ParcelGuardDomesticInsurance, RateTableIndicator.ParcelGuardDomesticInsuranceIncremental, insuredAmount, shipDate);
        }

        private decimal GetInsuranceMaxAmount(RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tabularInsuranceRates, IncrementalRates incrementalInsuranceRates)
        {
            decimal maxInsuranceAmount = 0;

            // The incremental table's range value becomes the ceiling whenever the table and its
            // range are both present.
            if (incrementalInsuranceRates != null && incrementalInsuranceRates.ApplicableRange != null)
            {
                maxInsuranceAmount = incrementalInsuranceRates.ApplicableRange.GetValue();
            }

            // A zero here means either no incremental ceiling was available or its range value is
            // zero. The ceiling then falls back to the upper cutoff of the tabular table's last
            // row. Example: no incremental table and tabular rows with cutoffs 50, 100 and 200
            // give 200.
            if (maxInsuranceAmount == 0)
            {
                TableRecord<decimal, ValueUpperCutoff> row = tabularInsuranceRates.GetRow(tabularInsuranceRates.Count - 1);

                // When the last row is null, the method keeps the initial 0 and returns it.
                if (row != null)
                {
                    maxInsuranceAmount = row.ApplicableRange.GetValue();
                }
            }
            
            return maxInsuranceAmount;
        }
        
        #endregion

        #region Misc Methods

        public decimal GetUspsMinInsuranceAmount(MailClass mailClass, DateTime shipDate, bool is_shipping_label)
        {
            // Unknown remains for every mail class not listed below. Those classes skip the table
            // read and the method returns 0.
            RateTableIndicator tableIndicator = RateTableIndicator.Unknown;

            switch (mailClass)
            {
                case MailClass.FirstClass:
                case MailClass.Parcel:
                case MailClass.Media:
                case MailClass.Library:
                case MailClass.LibraryMail:
                case MailClass.ParcelSelect:
                case MailClass.PriorityMailFlatRateEnvelopes:
                    tableIndicator = RateTableIndicator.Insurance;
                    break;
                case MailClass.Express:
                    tableIndicator = RateTableIndicator.ExpressInsurance;
                    break;
                case MailClass.Priority:
                case MailClass.PriorityCommercial:
                    // Priority and PriorityCommercial read the PriorityInsurance table only when a
                    // shipping label is being made. Otherwise they share the general Insurance
                    // table with the other listed classes.
                    if (is_shipping_label)
                    {
                        tableIndicator = RateTableIndicator.PriorityInsurance;
                    }
                    else
                    {
                        tableIndicator = RateTableIndicator.Insurance;
                    }
                    break;
                default:
                    break;
            }

            if (tableIndicator != RateTableIndicator.Unknown)
            {
                // Always reads Domestic data. The table under the chosen indicator must be a
                // RateValueTable for the cast to succeed.
                RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> insuranceRate = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)GetRateTable<decimal, ValueUpperCutoff>(tableIndicator, shipDate, RatingDataType.Domestic);

                // index ends at the last row of the leading run of zero-rate rows. The scan stops
                // at the first row whose column 0 is nonzero, so later zero rows are never
                // reached.
                int index = -1;
                for (int i = 0; i < insuranceRate.Count; i++)
                {
                    // Example: rates 0, 0 and 1.65 in rows 0, 1 and 2 leave index at 1. The result
                    // is then row 1's upper cutoff, the highest amount whose rate is still zero.
                    if (insuranceRate.GetRow(i).GetValue(0) != 0)
                    {
                        break;
                    }

                    index = i;
                }

                //the insurance table has rows in which insurance rate is zero, it will ignore those rows
                if (index != -1)
                {
                    // If row 0 already has a nonzero rate, or the table has no rows, index stays
                    // -1 and the method returns 0. If every row has a zero rate, it returns the
                    // last row's cutoff.
                    return insuranceRate.GetRow(index).ApplicableRange.GetValue();
                }
             }

            return 0;
        }

        private decimal GetInsuranceRate(decimal insuredAmount, RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tabularInsuranceRates, IncrementalRates incrementalInsuranceRates)
        {
            decimal insuranceRate = 0;

            // Column 0 of the tabular table is read for the insured amount. A zero result is the
            // only case that lets the incremental table be consulted.
            insuranceRate = tabularInsuranceRates.GetValue(insuredAmount, 0);

            // The incremental table is used only when it exists, has a range, and that range
            // contains the insured amount. Otherwise the zero from the tabular lookup is returned.
            if (insuranceRate == 0 &&
                incrementalInsuranceRates != null && incrementalInsuranceRates.ApplicableRange != null && incrementalInsuranceRates.ApplicableRange.IsInsideRange(insuredAmount))
            {
                insuranceRate = incrementalInsuranceRates.GetValue(insuredAmount);
            }

            // Only positive rates are cut to cents. Multiplying by 100 and casting to int drops
            // the fraction toward zero, so 2.4567 becomes 245 and then 2.45; nothing is rounded
            // up.
            if (insuranceRate > 0)
            {
                int insuranceRateInPenny = (int)(insuranceRate * 100);
                insuranceRate = (decimal)insuranceRateInPenny / 100;
            }

            return insuranceRate;
        }        
                
        public void GetDaltedorInsuranceDiscounts(DateTime shipDate, out decimal discountForDc, out decimal discountForSc, out int discountTypeForDc, out int discountTypeForSc)
        {
            // All four reads share this one flag, and each call overwrites it. The four values are
            // handed back exactly as read.
            bool ignoreAsError;

            // The DC and SC amounts are read as decimals from their own tables. The matching type
            // values below come from separate tables and are read as int.
            discountForDc = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.DiscountForDC, shipDate, RatingDataType.Domestic, out ignoreAsError);
            discountForSc = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.DiscountForSC, shipDate, RatingDataType.Domestic, out ignoreAsError);

            discountTypeForDc = GetSingleRateValue<int, ValueUpperCutoff>(RateTableIndicator.DiscountTypeForDC, shipDate, RatingDataType.Domestic, out ignoreAsError);
            discountTypeForSc = GetSingleRateValue<int, ValueUpperCutoff>(RateTableIndicator.DiscountTypeForSC, shipDate, RatingDataType.Domestic, out ignoreAsError);            
        }

        public decimal GetAdultSignatureRestrictedDeliveryRate(DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // A single Domestic value selected only by ship date. No mail class or weight affects
            // the result.
            rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.AdultSignatureRestrictedDelivery, shipDate, RatingDataType.Domestic, out ignoreAsError);
           
            return rate;
        }

        public decimal GetAdultSignatureRate(DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // A single Domestic value for the ship date, read from its own table separate from the
            // restricted-delivery variant above.
            rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.AdultSignatureRequired, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;
        }

        public decimal GetHoldForPickupRate(DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // A single Domestic value for the ship date.
            rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.HoldForPickup, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;
        }

        public decimal GetLiveAnimalRate(decimal weightInOunces, DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // Priced through the incremental table, keyed by weight in ounces, rather than by a
            // single value or a tabular row.
            rate = GetIncrementalRateValue(RateTableIndicator.LiveAnimal, weightInOunces, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;
        }

        #endregion

        #region Domestic Full-Service Premium Services

        /// <summary>
        /// Gets the Express 10:30 delivery fee on an Express Mail, Commercial shipment.
        /// </summary>
        /// <param name="mailClass">The mail class.</param>
        /// <returns>
        /// 4 Decimal Digits
        /// </returns>
        public decimal GetExpress1030DeliveryRate(MailClass mailClass, DateTime shipDate) 
        {
            decimal rate = 0;
            bool ignoreAsError;

            // A single Domestic value for the ship date. No mail-class check is made before the
            // read.
            rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.Express1030Delivery, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;
        }
        #endregion
        #region International Premium Services
        /// <summary>
        /// Gets the maximum amount of insurance that is free for any of the International Premium Mail Classes.
        /// </summary>
        /// <param name="mail_class">The international mail class to get the maximum free insurance.</param>
        /// <param name="country_id">The country to which the package is being shipped.</param>
        /// <returns>The maximum amount of insurance that automatically comes with the International Premium Mail Class sent.</returns>
        public decimal GetMaxFreeInsuranceValue(MailClass mail_class, int country_id, DateTime ship_date)
        {
            bool ignoreAsError;
            decimal maxFreeInsurance = .00M;
            // valueFound tells a missing table value apart from a stored zero. A stored zero is
            // returned as zero, while a missing value triggers the fixed fallback.
            bool valueFound = false;

            // The two international classes (Express and Priority) read International rating data
            // and fall back to 200. The four GlobalPost classes further down read Global data and
            // fall back to 100.
            if (mail_class == MailClass.ExpressMailIntl)
            {
                maxFreeInsurance = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.MaxFreeInsuranceExpressMailIntl, ship_date, RatingDataType.International, out ignoreAsError, out valueFound);
                
                if (valueFound == false)
                {
                    return 200.0M; //if we couldn't find an international rate, we'll fail silently and return the known valid maximum for this shipment
                }
                else
                {
                    return maxFreeInsurance;
                }
            }
            else if (mail_class == MailClass.PriorityMailIntl)
            {
                maxFreeInsurance = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.MaxFreeInsurancePriorityMailIntl, ship_date, RatingDataType.International, out ignoreAsError, out valueFound);
                
                if (valueFound == false)
                {
                    return 200.0M; //if we couldn't find an international rate, we'll fail silently and return the known valid maximum for this shipment
                }
                else
                {
                    return maxFreeInsurance;
                }
            }
            else if (mail_class == MailClass.GlobalPostEconomy)
            {
                // From here on, the GlobalPost classes switch to Global rating data, each with its
                // own table indicator.
                maxFreeInsurance = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.MaxFreeInsuranceGlobalPostEconomyIntl, ship_date, RatingDataType.Global, out ignoreAsError, out valueFound);

                if (valueFound == false)
                {
                    return 100.0M; //if we couldn't find an international rate, we'll fail silently and return the known valid maximum for this shipment
                }
                else
                {
                    return maxFreeInsurance;
                }
            }
            else if (mail_class == MailClass.GlobalPostPriority)
            {
                maxFreeInsurance = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.MaxFreeInsuranceGlobalPostPriorityIntl, ship_date, RatingDataType.Global, out ignoreAsError, out valueFound);

                if (valueFound == false)
                {
                    return 100.0M; //if we couldn't find an international rate, we'll fail silently and return the known valid maximum for this shipment
                }
                else
                {
                    return maxFreeInsurance;
                }
            }
            else if (mail_class == MailClass.GlobalPostEconomySmartSaver)
            {
                maxFreeInsurance = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.MaxFreeInsuranceGlobalPostEconomySmartSaverIntl, ship_date, RatingDataType.Global, out ignoreAsError, out valueFound);

                if (valueFound == false)
                {
                    return 100.0M; //if we couldn't find an international rate, we'll fail silently and return the known valid maximum for this shipment
                }
                else
                {
                    return maxFreeInsurance;
                }
            }
            else if (mail_class == MailClass.GlobalPostPrioritySmartSaver)
            {
                maxFreeInsurance = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.MaxFreeInsuranceGlobalPostPrioritySmartSaverIntl, ship_date, RatingDataType.Global, out ignoreAsError, out valueFound);

                if (valueFound == false)
                {
                    return 100.0M; //if we couldn't find an international rate, we'll fail silently and return the known valid maximum for this shipment
                }
                else
                {
                    return maxFreeInsurance;
                }
            }
            else
            {
                // Any mail class not listed above returns zero without reading a table.
                return .00M;
            }      
        }
        #endregion
        #region Domestic Premium Services
        /// <summary>
        /// Gets the special handling fee for Parcel Post.
        /// </summary>
        /// <param name="weightInOunces">The weight in ounces.</param>
        /// <returns>
        /// 4 Decimal Digits
        /// </returns>
        public decimal GetSpecialHandlingRate(decimal weightInOunces, DateTime shipDate) 
        {
            decimal rate = 0;
            bool ignoreAsError;

            // The weight selects the tabular row and the fee comes from column 0, all from
            // Domestic data.
            rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(RateTableIndicator.SpecialHandling, weightInOunces, 0, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;           
        }

        public decimal GetSundayHolidayDeliveryRate(MailClass mailClass, DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // Only Express reads this table. Every other mail class returns 0 without a lookup.
            if (mailClass == MailClass.Express)
            {
                rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.ExpressMailSundayHolidayDelivery, shipDate, RatingDataType.Domestic, out ignoreAsError);
            }

            return rate;
        }

        public decimal GetNonStandardSurchargeRate(RateTableIndicator tableIndicator, DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // The caller supplies the surcharge table. Any indicator passed in is read as a single
            // Domestic value for the ship date.
            rate = GetSingleRateValue<decimal, ValueUpperCutoff>(tableIndicator, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;
        }

        /// <summary>
        /// Gets the signature confirmation fee.
        /// </summary>
        /// <param name="mailClass">The mail class.</param>
        /// <returns>
        /// 4 Decimal Digits
        /// </returns>
        public decimal GetSignatureConfirmationRate(MailClass mailClass, DateTime shipDate, bool isElectronic)
        {
            decimal rate = 0;

            // Nine classes qualify for this fee. Any other class, including Express, returns 0.
            switch (mailClass)
            {
                case MailClass.FirstClass:
                case MailClass.Priority:
                case MailClass.Parcel:
                case MailClass.Library:
                case MailClass.Media:
                case MailClass.ParcelSelect:
                case MailClass.PriorityCommercial:
                case MailClass.LibraryMail:
                case MailClass.PriorityMailFlatRateEnvelopes:
                    bool ignoreAsError;

                    RateTableIndicator tableIndicator;

                    // Electronic and manual confirmation are priced from separate tables, so the
                    // flag alone decides which one is read.
                    if (isElectronic)
                    {
                        tableIndicator = RateTableIndicator.SignatureConfirmationElect;
                    }
                    else
                    {
                        tableIndicator = RateTableIndicator.SignatureConfirmationMan;
                    }

                    rate = GetSingleRateValue<decimal, ValueUpperCutoff>(tableIndicator, shipDate, RatingDataType.Domestic, out ignoreAsError);
                    break;
                default:
                    break;
            }

            return rate;
        }

        public decimal GetElectronicReturnReceiptRate(DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // A single Domestic value for the ship date, separate from the merchandise and
            // standard return receipt tables.
            rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.ReturnReceiptElectronic, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;
        } 
        /// <summary>
        /// Gets the fee that is applied on a Restricted Delivery shipment.
	    /// </summary>
	    /// <param name="mailClass">The mail class.</param>
	    /// <returns>
	    /// 4 Decimal Digits
	    /// </returns>
        public decimal GetRestrictedDeliveryRate(MailClass mailClass, DateTime shipDate)
        {
            decimal rate = 0;

            // Seven classes qualify. Any other class, including Parcel and Express, returns 0
            // without a lookup.
            switch (mailClass)
            {
                case MailClass.FirstClass:
                case MailClass.Priority:
                case MailClass.PriorityCommercial:
                case MailClass.ParcelSelect:
                case MailClass.Media:
                case MailClass.Library:
                case MailClass.LibraryMail:
                    bool ignoreAsError;

                    rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.RestrictedDelivery, shipDate, RatingDataType.Domestic, out ignoreAsError);
                    break;
                default:
                    break;
            }
            return rate;
        }

        /// <summary>
        /// Gets the fee that is added to the restricted delivery fee when certified mail is part of the shipment.
        /// </summary>
        /// <param name="mailClass">The mail class.</param>
        /// <returns>
        /// 4 Decimal Digits
        /// </returns>
        public decimal GetRestrictedDeliveryForCertifiedMailRate(MailClass mailClass, DateTime shipDate)
        {
            decimal rate = 0;

            // Uses the same seven eligible classes as GetRestrictedDeliveryRate, but reads from a
            // separate table.
            switch (mailClass)
            {
                case MailClass.FirstClass:
                case MailClass.Priority:
                case MailClass.PriorityCommercial:
                case MailClass.ParcelSelect:
                case MailClass.Media:
                case MailClass.Library:
                case MailClass.LibraryMail:
                    bool ignoreAsError;

                    rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.RestrictedDeliveryForCertifiedMail, shipDate, RatingDataType.Domestic, out ignoreAsError);
                    break;
                default:
                    break;
            }

            return rate;
        }

        /// <summary>
        /// Gets the fee for the return receipt mail service on a merchandise return mail piece.
        /// </summary>
        /// <param name="mailClass">The mail class.</param>
        /// <returns>4 Decimal Digits</returns>
        public decimal GetReturnReceiptForMerchandiseRate(MailClass mailClass, DateTime shipDate)
        {
            decimal rate = 0;

            // The same list as restricted delivery minus FirstClass, so FirstClass returns 0 here.
            switch (mailClass)
            {
                case MailClass.Priority:
                case MailClass.PriorityCommercial:
                case MailClass.ParcelSelect:
                case MailClass.Media:
                case MailClass.Library:
                case MailClass.LibraryMail:
                    bool ignoreAsError;

                    rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.ReturnReceiptForMerchandise, shipDate, RatingDataType.Domestic, out ignoreAsError);
                    break;
                default:
                    break;
            }
            return rate;
        }

        public decimal GetReturnReceiptRate(DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // A single Domestic value for the ship date, with no mail-class check.
            rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.ReturnReceipt, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;
        }

        /// <summary>
        /// Gets the registered mail insurance rate, based on the mail class and the declared value.
        /// </summary>
        /// <param name="mailClass"></param>
        /// <param name="declaredValue"></param>
        /// <returns></returns>
        public decimal GetRegisteredMailRate(MailClass mailClass, decimal declaredValue, DateTime shipDate)
        {
            decimal rate = 0;

            // Only ParcelSelect, Priority, FirstClass and PriorityCommercial are priced. Every
            // other class returns 0.
            if (mailClass == MailClass.ParcelSelect || mailClass == MailClass.Priority || mailClass == MailClass.FirstClass || mailClass == MailClass.PriorityCommercial)
            {
                // The tabular table's applicable range decides which of the two tables prices the
                // declared value.
                IValueRange applicableRange = GetRateTableApplicableRange<decimal, ValueUpperCutoff>(RateTableIndicator.RegisteredMail, shipDate, RatingDataType.Domestic);
                bool ignoreAsError;

                if (applicableRange != null && applicableRange.IsInsideRange(declaredValue))
                {
                    // The value is rounded up to a whole amount, but only for the tabular lookup.
                    // For example, 100.01 becomes 101, so a fractional value is priced by the row
                    // for the next whole unit.
                    declaredValue = Math.Ceiling(declaredValue);
                    rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(RateTableIndicator.RegisteredMail, declaredValue, 0, shipDate, RatingDataType.Domestic, out ignoreAsError);
                }
                else
                {
                    // Values outside the tabular range are tried against the incremental table
                    // using the unrounded value. A value outside both ranges leaves the rate at 0.
                    applicableRange = GetRateTableApplicableRange<decimal, ValueUpperCutoff>(RateTableIndicator.RegisteredMailIncremental, shipDate, RatingDataType.Domestic);
                    if (applicableRange != null && applicableRange.IsInsideRange(declaredValue))
                    {
                        rate = GetIncrementalRateValue(RateTableIndicator.RegisteredMailIncremental, declaredValue, shipDate, RatingDataType.Domestic, out ignoreAsError);
                    }
                }
            }

            return rate;
        }

        /// <summary>
        /// Gets the insurance fee.
        /// </summary>
        /// <param name="mailClass">The mail class.</param>
        /// <param name="declaredValue">The declared value.</param>
        /// <returns>4 Decimal Digits</returns>
        public decimal GetUspsInsuranceRate(MailClass mailClass, decimal declaredValue, DateTime shipDate, bool isShippingLabel)
        {
            decimal rate = 0;
            RateTableIndicator tableIndicator = RateTableIndicator.Unknown;
            bool ignoreAsError;

            // Priority classes map to PriorityInsurance here with no shipping-label check, unlike
            // GetUspsMinInsuranceAmount.
            switch (mailClass)
            {
                case MailClass.FirstClass:
                case MailClass.Parcel:
                case MailClass.Media:
                case MailClass.Library:
                case MailClass.LibraryMail:
                case MailClass.ParcelSelect:
                case MailClass.PriorityMailFlatRateEnvelopes:
                        tableIndicator = RateTableIndicator.Insurance;
                    break;
                case MailClass.Express:
                        tableIndicator = RateTableIndicator.ExpressInsurance;
                    break;
                case MailClass.Priority:
                case MailClass.PriorityCommercial:
                    tableIndicator = RateTableIndicator.PriorityInsurance;
                    break;
                default:
                    break;
            }
            
            // The declared value selects the tabular row and the fee comes from column 0 of
            // Domestic data.
            rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(tableIndicator, declaredValue, 0, shipDate, RatingDataType.Domestic, out ignoreAsError);

            return rate;
        }

        /// <summary>
        /// Gets the delivery confirmation fee.
        /// </summary>
        /// <param name="mailClass">The mail class.</param>
        /// <returns>
        /// 4 Decimal Digits
        /// </returns>
        public decimal GetDeliveryConfirmationRate(MailClass mailClass, DateTime shipDate, bool isElectronic)
        {
            decimal rate = 0;
            bool ignoreAsError;
            RateTableIndicator tableIndicator = RateTableIndicator.Unknown;

            // In the electronic branch, the default label folds every class not matched above into
            // the Priority electronic table. That means Express and any unlisted class still
            // receive a fee.
            if (isElectronic)
            {
                switch (mailClass)
                {
                    case MailClass.FirstClass:
                        tableIndicator = RateTableIndicator.DeliveryConfirmationFirstClassPackageElect;
                        break;
                    case MailClass.Library:
                    case MailClass.Media:
                    case MailClass.LibraryMail:
                        tableIndicator = RateTableIndicator.DeliveryConfirmationPackageElect;
                        break;
                    case MailClass.Priority:
                    case MailClass.Express:
                    case MailClass.PriorityCommercial:
                    case MailClass.PriorityMailFlatRateEnvelopes:
                    default:
                        tableIndicator = RateTableIndicator.DeliveryConfirmationPriorityElect;
                        break;
                }
            }
            else
            {
                // In the manual branch, unlisted classes, Express included, keep Unknown. The
                // lookup is then skipped and the method returns 0.
                switch (mailClass)
                {
                    case MailClass.FirstClass:
                        tableIndicator = RateTableIndicator.DeliveryConfirmationFirstClassMan;
                        break;
                    case MailClass.Library:
                    case MailClass.Media:
                    case MailClass.LibraryMail:
                        tableIndicator = RateTableIndicator.DeliveryConfirmationPackageMan;
                        break;
                    case MailClass.Priority:
                    case MailClass.PriorityCommercial:
                    case MailClass.PriorityMailFlatRateEnvelopes:
                        tableIndicator = RateTableIndicator.DeliveryConfirmationPriorityMan;
                        break;
                    default:
                        break;
                }
            }

            // Only reached with a real table indicator. Unknown leaves the rate at 0.
            if (tableIndicator != RateTableIndicator.Unknown)
            {
                rate = GetSingleRateValue<decimal, ValueUpperCutoff>(tableIndicator, shipDate, RatingDataType.Domestic, out ignoreAsError);
            }

            return rate;
        }

        /// <summary>
        /// Gets the fee for a Certified Mail shipment.
        /// </summary>
        /// <param name="mailClass">The mail class.</param>
        /// <returns>
        /// 4 Decimal Digits
        /// </returns>
        public decimal GetCertifiedMailRate(MailClass mailClass, DateTime shipDate)
        {
            decimal rate = 0;
            bool ignoreAsError;

            // Only FirstClass, Priority and PriorityCommercial are priced. Other classes return 0.
            switch (mailClass)
            {
                case MailClass.FirstClass:
                case MailClass.Priority:
                case MailClass.PriorityCommercial:
                    rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.CertifiedMail, shipDate, RatingDataType.Domestic, out ignoreAsError);
                    break;
                default:
                    break;
            }
            
            return rate;
        }

        /// <summary>
        /// Gets the fee for a C.O.D. shipment.
        /// </summary>
        /// <param name="codValue">The C.O.D. value.</param>
        /// <param name="isRegisteredMail">Whether or not the shipment has Registered Mail service.</param>
        /// <param name="isNoticeOfNonDelivery">Whether or not the client requested the notice of non-delivery service be applied to the shipment.</param>
        /// <returns></returns>
        public decimal GetCODRate(decimal codValue, DateTime shipDate, bool isRegisteredMail, bool isNoticeOfNonDelivery)
        {
            decimal rate = 0;
            bool ignoreAsError;

            //COD for Registered Mail
            if (isRegisteredMail)
            {
                // With Registered Mail, the COD fee is a single flat value and codValue plays no
                // part.
                rate = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.CODWithRegisteredMail, shipDate, RatingDataType.Domestic, out ignoreAsError);
            }
            else
            {
                // Otherwise the COD table's range, read with DecimalValueRange as its range type,
                // decides whether the tabular lookup runs. A codValue outside that range leaves
                // the rate at 0.
                IValueRange applicableRange = GetRateTableApplicableRange<decimal, DecimalValueRange>(RateTableIndicator.COD, shipDate, RatingDataType.Domestic);

                if (applicableRange != null && applicableRange.IsInsideRange(codValue))
                {
                   rate = GetTabularRateValue<decimal, ValueUpperCutoff, DecimalValueRange>(RateTableIndicator.COD, codValue, 0, shipDate, RatingDataType.Domestic, out ignoreAsError);
                }
                
            }

            //If the client requested Notice of Non-Delivery along with the COD service, add that cost
            if (isNoticeOfNonDelivery)
            {
                 // This is added after either branch. A registered COD with the notice returns the
                 // sum of two single values, and an out-of-range codValue still returns the notice
                 // fee on its own.
                 rate += GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.CODNoticeOfNonDelivery, shipDate, RatingDataType.Domestic, out ignoreAsError);
            }

            return rate;
        }
        /// <summary>
        /// Gets the max weight in ounces that a critical mail package can be of the specific package type.
        /// </summary>
        /// <param name="packageType">The package type.</param>
        /// <returns>
        /// 4 Decimal Digits
        /// </returns>
        public decimal GetCriticlMailMaxWeight(PackageType packageType, DateTime shipDate)
        {
            decimal maxWeight = 0;
            bool ignoreAsError;

            // Only CriticalMail and PriorityFlat have a stored weight limit. Any other package
            // type gets 0.
            if(packageType == PackageType.CriticalMail)
            {
                maxWeight = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.CriticalLetterMaxWeight, shipDate, RatingDataType.Domestic, out ignoreAsError);
            }
            else if(packageType == PackageType.PriorityFlat) 
            {
                maxWeight = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.CriticalFlatMaxWeight, shipDate, RatingDataType.Domestic, out ignoreAsError);
            }
            
            return maxWeight;
        }

        /// <summary>
        /// Gets the Critical Mail Postage rate for a given weight and zone of the applicable
        /// package type. May return 0 if the weight is larger than the maximum allowed for a
        /// critical mail declaration or if the given package type is not either a flat rate
        /// envelope or a priory mail parcel. Null is never returned because the default rate
        /// is 0.
        /// </summary>
        /// <param name="weightInOunces">The weight in ounces.</param>
        /// <param name="zone">The zone.</param>
        /// <param name="packageType">The pkg type.</param>
        /// <returns>
        /// 4 Decimal Digits
        /// </returns>
        public decimal GetCriticalMailRate(decimal weightInOunces, int zone, PackageType packageType, DateTime shipDate, bool isSignatureConfirmation, out bool isNsa)
        {
            decimal rate = 0;
            isNsa = false; //global post does not apply for crit mail. We need this out var for Getting Tabular Rates.
            decimal maxWeight = 0;

            // The maximum weight decides eligibility. For package types without a limit it is 0,
            // so only a weight of zero passes the check below.
            maxWeight = GetCriticlMailMaxWeight(packageType, shipDate);
            
            if (weightInOunces <= maxWeight)
            {
                RateTableIndicator tableIndicator;

                // Signature confirmation is priced by reading a separate table, not by adding a
                // surcharge here.
                if (isSignatureConfirmation == false)
                {
                    tableIndicator = RateTableIndicator.CriticalMail;
                }
                else
                {
                    tableIndicator = RateTableIndicator.CriticalMailWithSigCon;
                }
                
                // The row is the package type's enum integer value and the column is zone - 1, so
                // zone 1 reads column 0. isNsa is overwritten by this lookup's out value.
                rate = GetTabularRateValue<decimal, MultipleValues, MultipleValues>(tableIndicator, (int)packageType, zone - 1, shipDate, RatingDataType.Domestic, out isNsa);
            }


            return rate;
        }
        #endregion

        #region Dimensional Weight methods
        
        public decimal GetDimWeightDivisor(MailClass mailClass, int zone, DateTime shipDate)
        {            
            // Every fallback returns decimal.MaxValue: classes not listed, a zero table value, and
            // any exception thrown during the lookup. Any quotient computed with that divisor is
            // effectively zero.
            try
            {
                bool ignoreAsError;

                RateTableIndicator tableIndicator = RateTableIndicator.Unknown;

                RatingDataType ratingDataType = RatingDataType.Domestic;

                if (mailClass == MailClass.Priority)
                {
                    tableIndicator = RateTableIndicator.PriorityCommercialDimWeightDivisor;
                }
                else if (mailClass == MailClass.Express)
                {
                    tableIndicator = RateTableIndicator.ExpressCommercialDimWeightDivisor;
                }
                else if (mailClass == MailClass.ParcelSelect)
                {
                    tableIndicator = RateTableIndicator.ParcelSelectDimWeightDivisor;
                }
                else if (mailClass == MailClass.Parcel)
                {
                    tableIndicator = RateTableIndicator.RetailGroundDimWeightDivisor;
                }
                else if (mailClass == MailClass.GlobalPostRetailParcelSelect)
                {
                    tableIndicator = RateTableIndicator.GPParcelSelectDimWeightDivisor;
                    // Only GlobalPost retail Parcel Select reads Global rating data. The other
                    // listed classes use Domestic.
                    ratingDataType = RatingDataType.Global;
                }
                else
                {
                    return decimal.MaxValue;
                }

                // The row key is null and the column is zone - 1. Math.Abs returns a stored
                // negative as its magnitude, so -5 becomes 5.
                var value = Math.Abs(GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(tableIndicator, null, zone - 1, shipDate, ratingDataType, out ignoreAsError));
                return value == 0 ? decimal.MaxValue : value;
            }
            catch (Exception)
            {
                return decimal.MaxValue;
            }
        }

        public decimal GetDimWeightThreshold(MailClass mailClass, int zone, DateTime shipDate)
        {
            // Uses the same class-to-table mapping as GetDimWeightDivisor, but every fallback
            // returns the DimWeightThreshold member instead of decimal.MaxValue.
            try
            {
                bool ignoreAsError;
                RateTableIndicator tableIndicator = RateTableIndicator.Unknown;
                RatingDataType ratingDataType = RatingDataType.Domestic;
                if (mailClass == MailClass.Priority)
                {
                    tableIndicator = RateTableIndicator.PriorityCommercialDimWeightThreshold;
                }
                else if (mailClass == MailClass.Express)
                {
                    tableIndicator = RateTableIndicator.ExpressCommercialDimWeightThreshold;
                }
                else if (mailClass == MailClass.ParcelSelect)
                {
                    tableIndicator = RateTableIndicator.ParcelSelectDimWeightThreshold;
                }
                else if (mailClass == MailClass.Parcel)
                {
                    tableIndicator = RateTableIndicator.RetailGroundDimWeightThreshold;
                }
                else if (mailClass == MailClass.GlobalPostRetailParcelSelect)
                {
                    tableIndicator = RateTableIndicator.GPParcelSelectDimWeightThreshold;
                    // GlobalPost retail Parcel Select again switches to Global rating data.
                    ratingDataType = RatingDataType.Global;
                }
                else
                {
                    return DimWeightThreshold;
                }

                // The value is read for column zone - 1 and made non-negative. A zero after
                // Math.Abs also falls back to DimWeightThreshold.
                var value = Math.Abs(this.GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(tableIndicator, null, zone - 1, shipDate, ratingDataType, out ignoreAsError));
                return value == 0 ? DimWeightThreshold : value;
            }
            catch (Exception)
            {
                //if threshold could not be retrieved, use the default
                return DimWeightThreshold;
            }
        }

        #endregion
    }
}
