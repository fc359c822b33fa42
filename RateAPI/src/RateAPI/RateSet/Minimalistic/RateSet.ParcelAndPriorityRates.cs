/*
 * Prices parcel and Priority-type shipments for a rate set: it computes dimensional-weight
 * factors, converts package volume into an effective billing weight in ounces, and looks up rates
 * in commercial and retail rate tables chosen by mail class, package type, entry facility, sort
 * level, zone and ship date. The effective-weight methods call GetDimWeightNRAF,
 * GetDimWeightThreshold and GetDimWeightDivisor for their mail class, so the weight they return is
 * meant to be passed into the rate methods. Every table lookup passes zone minus one as its
 * column, so zone 1 is index 0. Ship-date rule checks from GetSpecialRatingRule decide which
 * pricing logic applies.
 */
using System;
using daltedor.altalix.rates.protocol;
using Daltedor.Common.PostalProtocol;

namespace RateAPI.RateSet.Minimalistic
{
    public partial class RateSet
    {
        /// <summary>
        /// Given mail class and zone, return NRAF to convert volume in cubic inches to weight in lbs for Dim Weight
        /// </summary>
        /// <param name="mailClass">MailClass.Priority, MailClass.Express, MailClass.ParcelSelect, MailClass.RetailGround, MailClass.GlobalPlusParcelSelect</param>
        /// <returns>NRAF</returns>
        public decimal GetDimWeightNRAF(MailClass mailClass, int zone, DateTime shipDate)
        {
            // Any failure in the lookup below is swallowed and the class-level DimWeightNRAF value
            // is returned, so callers always get a usable factor.
            try
            {
                // Unknown marks an unmapped class; any class not listed below returns the default
                // before a lookup is tried.
                RateTableIndicator rateTableIndicator = RateTableIndicator.Unknown;
                // Commercial is the data type for every class except GlobalPlusParcelSelect, which
                // reads retail data.
                RatingDataType ratingDataType = RatingDataType.Commercial;
                if (mailClass == MailClass.Priority)
                {
                    rateTableIndicator = RateTableIndicator.PriorityCommercialDimWeightNRAF;
                }
                else if (mailClass == MailClass.Express)
                {
                    rateTableIndicator = RateTableIndicator.ExpressCommercialDimWeightNRAF;
                }
                else if (mailClass == MailClass.ParcelSelect)
                {
                    rateTableIndicator = RateTableIndicator.ParcelSelectDimWeightNRAF;
                }
                else if (mailClass == MailClass.RetailGround)
                {
                    rateTableIndicator = RateTableIndicator.RetailGroundDimWeightNRAF;
                }
                else if (mailClass == MailClass.GlobalPlusParcelSelect)
                {
                    rateTableIndicator = RateTableIndicator.GPParcelSelectDimWeightNRAF;
                    ratingDataType = RatingDataType.Retail;
                }
                else
                {
                    // Mail classes with no NRAF table, such as First-Class, use the class-level
                    // default and skip the lookup.
                    return DimWeightNRAF;
                }

                bool dummy;
                // The key is null and only the zone column selects the value, so zone 5 reads
                // column 4. The absolute value is taken so a negative stored value still yields a
                // positive factor; the out flag is read into a local that is not used afterwards.
                decimal nraf = Math.Abs(GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(rateTableIndicator, null, zone - 1, shipDate, ratingDataType, out dummy));
                // A zero factor is replaced by the default, because multiplying volume by zero
                // would wipe out the dimensional weight of non-rectangular parcels.
                return nraf == 0 ? DimWeightNRAF : nraf;
            }
            catch (Exception)
            {
                // A missing table, or a zone outside its columns, lands here and yields the same
                // default as an unmapped class.
                return DimWeightNRAF;
            }
        }

        /// <summary>
        /// Returns the larger of actual weight and dimensional weight, in ounces, for a Priority
        /// Mail piece. Two out values report the result: dimWeightingUsed is "Y" or "N", and
        /// dimWeightValue holds the dimensional weight in ounces, or 0 when it was not flagged.
        /// </summary>
        public decimal GetPriorityMailEffectiveWeight(
            PackageType packagetype,
            decimal weightInOunces,
            decimal volumeInCubicInches,
            int zone,
            DateTime shipDate,
            bool isRectangularShaped,
            out string dimWeightingUsed,
            out decimal dimWeightValue)
        {
            // Defaults mean "actual weight, no dim weighting"; every path that does not qualify
            // returns these unchanged.
            decimal effectiveWeightInOunces = weightInOunces;
            dimWeightingUsed = "N";
            dimWeightValue = 0;

            // The int rule from GetSpecialRatingRule is compared against an ordered enum, so any
            // ship date whose rule is at or past the dim-weight revision uses table-driven
            // thresholds and divisors, and earlier dates fall through to the fixed older formula.
            if (GetSpecialRatingRule(shipDate) >= (int)SpecialRatingRuleType.PriorityMailDimWeightRevision)
            {
                // Only types outside this five-item list can be dim weighted; the flat-rate
                // envelope and box types named here are always rated on actual weight.
                if ((packagetype != PackageType.FlatRateEnvelope) &&
                    (packagetype != PackageType.FlatRateBox) &&
                    (packagetype != PackageType.LargeFlatRateBox) &&
                    (packagetype != PackageType.PaddedFlatRateEnvelope) &&
                    (packagetype != PackageType.LargeEnvelopeOrFlat))
                {
                    // Rectangular pieces use their volume as given; other shapes are scaled by the
                    // zone's NRAF first, e.g. 3000 cubic inches with a factor of 0.5 becomes 1500.
                    decimal volume = isRectangularShaped ? volumeInCubicInches : volumeInCubicInches * GetDimWeightNRAF(MailClass.Priority, zone, shipDate);
                    // The comparison is strict, so a volume exactly at the threshold is not dim
                    // weighted.
                    if (volume > GetDimWeightThreshold(MailClass.Priority, zone, shipDate))
                    {
                        // Volume divided by the divisor is rounded up to whole pounds and then
                        // turned into ounces. With a divisor of 166, 2000 cubic inches gives
                        // 12.05, rounds up to 13 lb and yields 208 oz.
                        decimal dimWeight = 16.0M * Math.Ceiling(volume / GetDimWeightDivisor(MailClass.Priority, zone, shipDate));
                        // Dim weight replaces actual weight only when strictly heavier; at equal
                        // values the actual weight is kept and the flag stays "N".
                        if (dimWeight > weightInOunces)
                        {
                            effectiveWeightInOunces = dimWeight;
                            // Other qualifying types still get the higher weight, but they report
                            // "N" and a dimWeightValue of 0.
                            if (packagetype == PackageType.ThickEnvelope || packagetype == PackageType.Package || packagetype == PackageType.LargePackage || packagetype == PackageType.OversizedPackage)
                            {
                                dimWeightingUsed = "Y";
                                dimWeightValue = dimWeight;
                            }
                        }
                    }
                }
            }
            else
            {
                // The older rule applies dim weighting only beyond zone 4 and uses the class-level
                // NRAF and threshold values instead of per-zone table lookups.
                if ((zone > 4) &&
                    (packagetype != PackageType.FlatRateEnvelope) &&
                    (packagetype != PackageType.FlatRateBox) &&
                    (packagetype != PackageType.LargeFlatRateBox) &&
                    (packagetype != PackageType.PaddedFlatRateEnvelope) &&
                    (packagetype != PackageType.LargeEnvelopeOrFlat))
                {
                    // The class-level default factor is used here without a lookup, so the result
                    // does not depend on the ship date's tables.
                    decimal volume = isRectangularShaped ? volumeInCubicInches : volumeInCubicInches * DimWeightNRAF;
                    if (volume > DimWeightThreshold)
                    {
                        // A fixed divisor of 194 applies under the older rule: 2000 cubic inches
                        // gives 10.31, rounds up to 11 lb, so 176 oz; an actual weight of 100 oz
                        // would then be raised to 176.
                        decimal dimWeight = 16.0M * Math.Ceiling(volume / 194.0M);
                        if (dimWeight > weightInOunces)
                        {
                            effectiveWeightInOunces = dimWeight;
                            // Under the older rule only Package and LargePackage are flagged, and
                            // dimWeightValue stays 0 even when the weight was raised.
                            if (packagetype == PackageType.Package || packagetype == PackageType.LargePackage)
                            {
                                dimWeightingUsed = "Y";
                            }
                        }
                    }
                }
            }

            return effectiveWeightInOunces;
        }


        /// <summary>
        /// Computes the effective weight for Express with the same exclusions, rounding and
        /// flagging as the revised Priority branch, using the Express factor, threshold and
        /// divisor.
        /// </summary>
        public decimal GetExpressMailEffectiveWeight(
            PackageType packagetype,
            decimal weightInOunces,
            decimal volumeInCubicInches,
            int zone,
            DateTime shipDate,
            bool isRectangularShaped,
            out string dimWeightingUsed,
            out decimal dimWeightValue)
        {
            decimal effectiveWeightInOunces = weightInOunces;
            dimWeightingUsed = "N";
            dimWeightValue = 0;

            // Ship dates before the dim-weight revision have no Express branch, so the actual
            // weight is returned unchanged with flag "N".
            if (GetSpecialRatingRule(shipDate) >= (int)SpecialRatingRuleType.PriorityMailDimWeightRevision)
            {
                if ((packagetype != PackageType.FlatRateEnvelope) &&
                    (packagetype != PackageType.FlatRateBox) &&
                    (packagetype != PackageType.LargeFlatRateBox) &&
                    (packagetype != PackageType.PaddedFlatRateEnvelope) &&
                    (packagetype != PackageType.LargeEnvelopeOrFlat))
                {
                    // Non-rectangular volume is scaled by the Express NRAF for the zone before it
                    // is compared with the threshold.
                    decimal volume = isRectangularShaped ? volumeInCubicInches : volumeInCubicInches * GetDimWeightNRAF(MailClass.Express, zone, shipDate);
                    if (volume > GetDimWeightThreshold(MailClass.Express, zone, shipDate))
                    {
                        // The result is whole pounds expressed in ounces, e.g. 2.3 rounded up to 3
                        // lb gives 48 oz.
                        decimal dimWeight = 16.0M * Math.Ceiling(volume / GetDimWeightDivisor(MailClass.Express, zone, shipDate));
                        if (dimWeight > weightInOunces)
                        {
                            effectiveWeightInOunces = dimWeight;
                            // Only these four types report the flag and value; other qualifying
                            // types get the higher weight silently.
                            if (packagetype == PackageType.ThickEnvelope || packagetype == PackageType.Package || packagetype == PackageType.LargePackage || packagetype == PackageType.OversizedPackage)
                            {
                                dimWeightingUsed = "Y";
                                dimWeightValue = dimWeight;
                            }
                        }
                    }
                }
            }

            return effectiveWeightInOunces;
        }

        /// <summary>
        /// Computes the effective weight for Parcel Select. Unlike Priority and Express, it is
        /// limited to an allow-list of package types, and every type that gets a higher weight is
        /// also flagged.
        /// </summary>
        public decimal GetParcelSelectEffectiveWeight(
            PackageType packagetype,
            decimal weightInOunces,
            decimal volumeInCubicInches,
            int zone,
            DateTime shipDate,
            bool isRectangularShaped,
            out string dimWeightingUsed,
            out decimal dimWeightValue)
        {
            decimal effectiveWeightInOunces = weightInOunces;
            dimWeightingUsed = "N";
            dimWeightValue = 0;

            // Before the dim-weight revision, Parcel Select pieces are always rated on actual
            // weight.
            if (GetSpecialRatingRule(shipDate) >= (int)SpecialRatingRuleType.PriorityMailDimWeightRevision)
            {
                // OversizedPackage is not in this list, so oversized pieces keep their actual
                // weight here.
                if (packagetype == PackageType.ThickEnvelope || packagetype == PackageType.Package || packagetype == PackageType.LargePackage)
                {
                    decimal volume = isRectangularShaped ? volumeInCubicInches : volumeInCubicInches * GetDimWeightNRAF(MailClass.ParcelSelect, zone, shipDate);
                    if (volume > GetDimWeightThreshold(MailClass.ParcelSelect, zone, shipDate))
                    {
                        // The divisor comes from the Parcel Select table for this zone and date,
                        // and the quotient is rounded up to whole pounds before conversion to
                        // ounces.
                        decimal dimWeight = 16.0M * Math.Ceiling(volume / GetDimWeightDivisor(MailClass.ParcelSelect, zone, shipDate));
                        if (dimWeight > weightInOunces)
                        {
                            // Both out values are set together, so a caller can rely on
                            // dimWeightValue being non-zero exactly when the flag is "Y".
                            effectiveWeightInOunces = dimWeight;
                            dimWeightingUsed = "Y";
                            dimWeightValue = dimWeight;
                        }
                    }
                }
            }

            return effectiveWeightInOunces;
        }

        /// <summary>
        /// Computes the effective weight for Global Plus Parcel Select. No ship-date rule gates
        /// this path, so dim weighting applies on any date for the three listed package types.
        /// </summary>
        public decimal GetGPParcelSelectEffectiveWeight(
            PackageType packagetype,
            decimal weightInOunces,
            decimal volumeInCubicInches,
            int zone,
            DateTime shipDate,
            bool isRectangularShaped,
            out string dimWeightingUsed,
            out decimal dimWeightValue)
        {
            decimal effectiveWeightInOunces = weightInOunces;
            dimWeightingUsed = "N";
            dimWeightValue = 0;

            if (packagetype == PackageType.ThickEnvelope || packagetype == PackageType.Package || packagetype == PackageType.LargePackage)
            {
                // The factor for this class is read from retail data inside GetDimWeightNRAF; any
                // lookup failure there falls back to the default factor.
                decimal volume = isRectangularShaped ? volumeInCubicInches : volumeInCubicInches * GetDimWeightNRAF(MailClass.GlobalPlusParcelSelect, zone, shipDate);
                if (volume > GetDimWeightThreshold(MailClass.GlobalPlusParcelSelect, zone, shipDate))
                {
                    // The divisor and the threshold check above both use this class's tables for
                    // the given zone and date.
                    decimal dimWeight = 16.0M * Math.Ceiling(volume / GetDimWeightDivisor(MailClass.GlobalPlusParcelSelect, zone, shipDate));
                    if (dimWeight > weightInOunces)
                    {
                        effectiveWeightInOunces = dimWeight;
                        dimWeightingUsed = "Y";
                        dimWeightValue = dimWeight;
                    }
                }
            }

            return effectiveWeightInOunces;
        }

        /// <summary>
        /// Computes the effective weight for Retail Ground, using the same allow-list and flagging
        /// as Parcel Select but a different ship-date gate.
        /// </summary>
        public decimal GetRetailGroundEffectiveWeight(PackageType packagetype, decimal weightInOunces, decimal volumeInCubicInches, int zone, DateTime shipDate, bool isRectangularShaped, out string dimWeightingUsed, out decimal dimWeightValue)
        {
            decimal effectiveWeightInOunces = weightInOunces;
            dimWeightingUsed = "N";
            dimWeightValue = 0;

            // The gate is the regional-rate revision rule, not the dim-weight revision that the
            // other classes use, so its start date can differ.
            if (GetSpecialRatingRule(shipDate) >= (int)SpecialRatingRuleType.PriorityMailRegionalRateRevision)
            {
                if (packagetype == PackageType.ThickEnvelope || packagetype == PackageType.Package || packagetype == PackageType.LargePackage)
                {
                    decimal volume = isRectangularShaped ? volumeInCubicInches : volumeInCubicInches * GetDimWeightNRAF(MailClass.RetailGround, zone, shipDate);
                    if (volume > GetDimWeightThreshold(MailClass.RetailGround, zone, shipDate))
                    {
                        // The quotient is rounded up to whole pounds before conversion to ounces,
                        // e.g. 4.01 becomes 5 lb, or 80 oz.
                        decimal dimWeight = 16.0M * Math.Ceiling(volume / GetDimWeightDivisor(MailClass.RetailGround, zone, shipDate));
                        if (dimWeight > weightInOunces)
                        {
                            effectiveWeightInOunces = dimWeight;
                            dimWeightingUsed = "Y";
                            dimWeightValue = dimWeight;
                        }
                    }
                }
            }

            return effectiveWeightInOunces;
        }

        /// <summary>
        /// Prices a Parcel Select piece. isMachinable and islightWeightAvailable are both inputs
        /// and outputs: on return, islightWeightAvailable tells whether a lightweight table
        /// supplied the rate, and isMachinable may be changed to match the table used. Lightweight
        /// tables are tried in a fixed order before the regular zone table.
        /// </summary>
        public decimal GetParcelSelectRate(
            decimal weightInOunces,
            int zone,
            decimal lengthPlusGirth,
            PackageType packageType,
            DateTime shipDate,
            bool canPrintPSLW,
            DestinationFacilityTypeV1 entryFacility,
            SortType sortType,
            bool isReturnRate,
            ref bool isMachinable,
            ref bool islightWeightAvailable,
            out bool isNsa)
        {
            decimal rate = 0;
            isNsa = false;
            // Oversized pieces use key 0 in their table, so only the zone column matters and the
            // weight is ignored.
            if (packageType == PackageType.OversizedPackage)
            {
                rate = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, DecimalValueRange>(
                    RateTableIndicator.ParcelSelectOversized, 0, zone - 1, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
            }
            else
            {
                // Callers that pass false skip all lightweight checks and get the regular zone
                // rate with the ref flags left untouched.
                if (islightWeightAvailable)
                {
                    //start determining whether or not we can return PSLW rates

                    //if lightweight is available, we can return a lightweight rate regardless of
                    //everything else, unless PSLW is completely inapplicable to the destination.
                    islightWeightAvailable = false;
                    // The applicable range of each lightweight table is checked before any lookup,
                    // so a weight outside every range falls through to the regular zone rate
                    // instead of failing a lookup.
                    IValueRange valueRange;

                    //check to see if can return machinable LW rates
                    if (isMachinable && GetSpecialRatingRule(shipDate) < (int)SpecialRatingRuleType.ParcelSelectLightweightBundleSortRevision)
                    {
                        // The machinable lightweight table is tried only when the caller marked
                        // the piece machinable and the ship date is before the bundle-sort
                        // revision.
                        valueRange = GetRateTableApplicableRange<decimal, DecimalValueRange>(
                            RateTableIndicator.ParcelSelectLightweightMachinable, shipDate, RatingDataType.Commercial);
                        // A null range means the table has no data for this date; it is treated
                        // like an out-of-range weight.
                        if (valueRange != null && valueRange.IsInsideRange(weightInOunces))
                        {
                            islightWeightAvailable = true;
                            isMachinable = true;
                            // Lightweight tables are keyed by weight with column 0, so zone plays
                            // no part in these rates.
                            rate = GetTabularRateValue<decimal, ValueUpperCutoff, DecimalValueRange>(
                                RateTableIndicator.ParcelSelectLightweightMachinable, weightInOunces, 0, shipDate, RatingDataType.Commercial, out isNsa);
                        }
                    }

                    if (!islightWeightAvailable)
                    {
                        //check to see if can return LW rates via sort type and entry facility
                        if (canPrintPSLW && entryFacility != DestinationFacilityTypeV1.NotPostalFacility && sortType != SortType.NoPresortLevel)
                        {
                            // Stays Unknown when the sort level and entry facility have no
                            // lightweight table; in that case this step is skipped.
                            RateTableIndicator rateTableIndicatorNonMachinable = RateTableIndicator.Unknown;
                            // Valid pairs are FiveDigit with DDU, DSCF or DNDC; Scf with DSCF or
                            // DNDC; Ndc with DNDC or OriginToDDU; and MixedNdc with OriginToDDU.
                            // For example, FiveDigit entered at DSCF selects the DSCF five-digit
                            // table, while Scf entered at DDU matches nothing.
                            switch (sortType)
                            {
                                case SortType.FiveDigit:
                                    if (entryFacility == DestinationFacilityTypeV1.DDU)
                                    {
                                        rateTableIndicatorNonMachinable = RateTableIndicator.ParcelSelectLightweightDduFiveDigit;
                                    }
                                    else if (entryFacility == DestinationFacilityTypeV1.DSCF)
                                    {
                                        rateTableIndicatorNonMachinable = RateTableIndicator.ParcelSelectLightweightDscfFiveDigit;
                                    }
                                    else if (entryFacility == DestinationFacilityTypeV1.DNDC)
                                    {
                                        rateTableIndicatorNonMachinable = RateTableIndicator.ParcelSelectLightweightDndcFiveDigit;
                                    }
                                    break;

                                case SortType.Scf:
                                    if (entryFacility == DestinationFacilityTypeV1.DSCF)
                                    {
                                        rateTableIndicatorNonMachinable = RateTableIndicator.ParcelSelectLightweightDscfScf;
                                    }
                                    else if (entryFacility == DestinationFacilityTypeV1.DNDC)
                                    {
                                        rateTableIndicatorNonMachinable = RateTableIndicator.ParcelSelectLightweightDndcScf;
                                    }
                                    break;

                                case SortType.Ndc:
                                    if (entryFacility == DestinationFacilityTypeV1.DNDC)
                                    {
                                        rateTableIndicatorNonMachinable = RateTableIndicator.ParcelSelectLightweightDndcNdc;
                                    }
                                    else if (entryFacility == DestinationFacilityTypeV1.OriginToDDU)
                                    {
                                        rateTableIndicatorNonMachinable = RateTableIndicator.ParcelSelectLightweightOtherNdc;
                                    }
                                    break;

                                case SortType.MixedNdc:
                                    if (entryFacility == DestinationFacilityTypeV1.OriginToDDU)
                                    {
                                        rateTableIndicatorNonMachinable = RateTableIndicator.ParcelSelectLightweightOtherMixedndc;
                                    }
                                    break;
                            }

                            if (rateTableIndicatorNonMachinable != RateTableIndicator.Unknown)
                            {
                                valueRange = GetRateTableApplicableRange<decimal, DecimalValueRange>(
                                    rateTableIndicatorNonMachinable, shipDate, RatingDataType.Commercial);
                                // This path leaves isMachinable as the caller set it, unlike the
                                // other two lightweight paths.
                                if (valueRange != null && valueRange.IsInsideRange(weightInOunces))
                                {
                                    islightWeightAvailable = true;
                                    rate = GetTabularRateValue<decimal, ValueUpperCutoff, DecimalValueRange>(
                                        rateTableIndicatorNonMachinable, weightInOunces, 0, shipDate, RatingDataType.Commercial, out isNsa);
                                }
                            }
                        }
                    }

                    // Reached when neither the machinable table nor a sort-specific table covered
                    // the weight.
                    if (!islightWeightAvailable)
                    {
                        // check to see if can return any non machinable LW rate
                        valueRange = GetRateTableApplicableRange<decimal, DecimalValueRange>(
                            RateTableIndicator.ParcelSelectLightweightNonMachinable, shipDate, RatingDataType.Commercial);
                        if (valueRange != null && valueRange.IsInsideRange(weightInOunces))
                        {
                            islightWeightAvailable = true;
                            // Using the generic non-machinable lightweight table forces
                            // isMachinable to false, so the caller sees how the piece was rated.
                            isMachinable = false;
                            rate = GetTabularRateValue<decimal, ValueUpperCutoff, DecimalValueRange>(
                                RateTableIndicator.ParcelSelectLightweightNonMachinable, weightInOunces, 0, shipDate, RatingDataType.Commercial, out isNsa);
                        }
                    }

                    // With every lightweight table ruled out, islightWeightAvailable stays false
                    // and the regular weight-and-zone table prices the piece.
                    if (!islightWeightAvailable)
                    {
                        // get regular ParcelSelect rate
                        rate = 0;
                        // isReturnRate is passed by reference, so the lookup can change the
                        // caller's value.
                        rate = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, DecimalValueRange>(
                            RateTableIndicator.ParcelSelect, weightInOunces, zone - 1, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                    }
                }
                else
                {
                    // get regular ParcelSelect rate
                    rate = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, DecimalValueRange>(
                        RateTableIndicator.ParcelSelect, weightInOunces, zone - 1, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
            }

            // The rate is 0 only if the lookup that ran returned 0, since each path assigns the
            // rate from a lookup.
            return rate;
        }

        /// <summary>
        /// Prices Retail Ground from commercial data using one of three tables chosen by package
        /// type and ship date.
        /// </summary>
        public decimal GetRetailGroundRate(
            decimal weightInOunces,
            int zone,
            decimal lengthPlusGirth,
            PackageType packageType,
            DateTime shipDate,
            out bool isNsa)
        {
            decimal rate = 0;
            isNsa = false;
            // Oversized pieces are priced by zone alone, with key 0.
            if (packageType == PackageType.OversizedPackage)
            {
                rate = GetTabularRateValue<decimal, ValueUpperCutoff, DecimalValueRange>(
                    RateTableIndicator.RetailGroundOversized, 0, zone - 1, shipDate, RatingDataType.Commercial, out isNsa);
            }
            else if (packageType == PackageType.LargePackage && GetSpecialRatingRule(shipDate) < (int)SpecialRatingRuleType.PriorityMailRegionalRateRevision)
            {
                // Large packages use the balloon table, keyed by zone alone, only for ship dates
                // before the regional-rate revision; later dates fall to the weight table below.
                rate = GetTabularRateValue<decimal, ValueUpperCutoff, DecimalValueRange>(
                    RateTableIndicator.RetailGroundBalloon, 0, zone - 1, shipDate, RatingDataType.Commercial, out isNsa);
            }
            else
            {
                // The weight is used as the row key here, with the zone column shifted by one like
                // every other lookup.
                rate = GetTabularRateValue<decimal, ValueUpperCutoff, DecimalValueRange>(
                    RateTableIndicator.RetailGround, weightInOunces, zone - 1, shipDate, RatingDataType.Commercial, out isNsa);
            }

            return rate;
        }

        /// <summary>
        /// Prices Parcel Select cubic by volume and zone. Volumes over the cap yield 0 without a
        /// lookup.
        /// </summary>
        public decimal GetParcelSelectCubicRate(decimal volumeInCubicInches, int zone, DateTime shipDate, out bool isNsa)
        {
            decimal rate = 0;
            isNsa = false;
            // A volume of exactly 1728 still gets a rate; 1728.5 returns 0.
            if (volumeInCubicInches > 1728) // 12x12x12
            {
                return rate;
            }

            // The cubic lookup needs a ref return flag, but this method has none to pass through,
            // so a local is used and any change to it is discarded.
            bool isReturnRateDummy = false;
            rate = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, ValueUpperCutoff>(
                RateTableIndicator.ParcelSelectCubic, volumeInCubicInches, zone - 1, shipDate, RatingDataType.Commercial, ref isReturnRateDummy, out isNsa);
            return rate;
        }

        /// <summary>
        /// Prices Priority Mail cubic. It returns 0 when the weight is above the table cutoff, when
        /// the volume exceeds 864 cubic inches, or when isRetail is true.
        /// </summary>
        public decimal GetPriorityMailCubicRate(decimal volumeInCubicInches, decimal weightInOunces, int zone, DateTime shipDate, bool isRetail, bool isReturnRate, out bool isNsa)
        {
            decimal rate = 0;
            isNsa = false;
            bool isCutoffValueOverTheValueRange;
            // The weight limit for cubic pricing is read from a single-value table for the ship
            // date, so it can differ between rate periods.
            decimal cutoffWeight = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.PriorityLargePackageWeightCutoff, shipDate, RatingDataType.Commercial, out isCutoffValueOverTheValueRange);

            // The comparison is strict: a weight equal to the cutoff can still be priced by
            // volume.
            if (weightInOunces > cutoffWeight)
            {
                return rate;
            }

            if (volumeInCubicInches > 864) // 12x12x6
            {
                return rate;
            }

            // Only commercial cubic pricing exists here; retail callers always receive 0.
            if (!isRetail)
            {
                // Volume is the row key and the zone selects the column, e.g. zone 3 reads column
                // 2.
                rate = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, ValueUpperCutoff>(
                    RateTableIndicator.PriorityCubic, volumeInCubicInches, zone - 1, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
            }

            return rate;
        }

        /// <summary>
        /// Prices Priority Mail by package type. Regional rate boxes are checked first, then Open
        /// and Distribute, then each flat-rate type, and any other type falls to the
        /// weight-and-zone table. Retail versus commercial is chosen by table indicator, while
        /// every lookup passes the Commercial data type.
        /// </summary>
        public decimal GetPriorityMailRate(
            decimal weightInOunces,
            int zone,
            PackageType packageType,
            DateTime shipDate,
            bool isRetail,
            bool isPMOD,
            bool isDDU,
            bool isApoFpo,
            bool isReturnRate,
            out bool isNsa)
        {
            isNsa = false;
            decimal rate = 0;
            IValueRange valueRange;
            // Regional rate boxes are matched before the Open and Distribute check, so a regional
            // box keeps its own table even when isPMOD is true.
            if (packageType == PackageType.RegionalRateBoxA)
            {
                valueRange = GetRateTableApplicableRange<decimal, ValueUpperCutoff>(RateTableIndicator.PriorityRegionalRateBoxA, shipDate, RatingDataType.Commercial);
                // A weight outside the box's range, or a null range, leaves the rate at 0 instead
                // of attempting a lookup.
                if (valueRange != null && valueRange.IsInsideRange(weightInOunces))
                {
                    rate = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, ValueUpperCutoff>(
                        RateTableIndicator.PriorityRegionalRateBoxA, weightInOunces, zone - 1, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
            }
            else if (packageType == PackageType.RegionalRateBoxB)
            {
                valueRange = GetRateTableApplicableRange<decimal, ValueUpperCutoff>(RateTableIndicator.PriorityRegionalRateBoxB, shipDate, RatingDataType.Commercial);
                if (valueRange != null && valueRange.IsInsideRange(weightInOunces))
                {
                    rate = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, ValueUpperCutoff>(
                        RateTableIndicator.PriorityRegionalRateBoxB, weightInOunces, zone - 1, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
            }
            else if (packageType == PackageType.RegionalRateBoxC)
            {
                valueRange = GetRateTableApplicableRange<decimal, ValueUpperCutoff>(RateTableIndicator.PriorityRegionalRateBoxC, shipDate, RatingDataType.Commercial);
                if (valueRange != null && valueRange.IsInsideRange(weightInOunces))
                {
                    // Box C uses the plain lookup, so unlike boxes A and B it never hands
                    // isReturnRate to the lookup.
                    rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
                        RateTableIndicator.PriorityRegionalRateBoxC, weightInOunces, zone - 1, shipDate, RatingDataType.Commercial, out isNsa);
                }
            }
            else
            {
                // Open and Distribute applies to every non-letter type that reaches this point,
                // including the flat-rate types below, which are then priced from the Open and
                // Distribute table.
                if (isPMOD && packageType != PackageType.Letter)
                {
                    RateTableIndicator rateTableIndicator;
                    if (isDDU)
                    {
                        rateTableIndicator = RateTableIndicator.PriorityOpenAndDistributeDdu;
                    }
                    else
                    {
                        rateTableIndicator = RateTableIndicator.PriorityOpenAndDistributeNonDdu;
                    }

                    // The package type's integer value is the row key, so each type has its own
                    // row, and the zone column is shifted by one as elsewhere.
                    rate = GetTabularRateValue<decimal, MultipleValues, MultipleValues>(
                        rateTableIndicator, (int)packageType, zone - 1, shipDate, RatingDataType.Commercial, out isNsa);
                }
                else if (packageType == PackageType.FlatRateEnvelope)
                {
                    RateTableIndicator rateTableIndicator;
                    // Flat-rate types use a single value with no weight or zone; only the
                    // commercial or retail choice changes the table.
                    if (!isRetail)
                    {
                        rateTableIndicator = RateTableIndicator.PriorityFlatRateEnvelopeCommercial;
                    }
                    else
                    {
                        rateTableIndicator = RateTableIndicator.PriorityFlatRateEnvelope;
                    }

                    // isReturnRate is passed by reference, so the single-value lookup can change
                    // the caller's flag.
                    rate = TryGetSingleRateValueReturnRateFirst<decimal, ValueUpperCutoff>(
                        rateTableIndicator, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
                else if (packageType == PackageType.FlatRateBox)
                {
                    RateTableIndicator rateTableIndicator;
                    if (!isRetail)
                    {
                        rateTableIndicator = RateTableIndicator.PriorityFlatRateBoxCommercial;
                    }
                    else
                    {
                        rateTableIndicator = RateTableIndicator.PriorityFlatRateBox;
                    }

                    rate = TryGetSingleRateValueReturnRateFirst<decimal, ValueUpperCutoff>(
                        rateTableIndicator, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
                else if (packageType == PackageType.LargeFlatRateBox)
                {
                    RateTableIndicator rateTableIndicator;
                    if (!isRetail)
                    {
                        // The large flat-rate box splits four ways: commercial or retail, each
                        // with a separate APO/FPO table.
                        if (isApoFpo)
                        {
                            rateTableIndicator = RateTableIndicator.PriorityLargeFlatRateBoxAPOFPOCommercial;
                        }
                        else
                        {
                            rateTableIndicator = RateTableIndicator.PriorityLargeFlatRateBoxCommercial;
                        }
                    }
                    else
                    {
                        if (isApoFpo)
                        {
                            rateTableIndicator = RateTableIndicator.PriorityLargeFlatRateBoxAPOFPO;
                        }
                        else
                        {
                            rateTableIndicator = RateTableIndicator.PriorityLargeFlatRateBox;
                        }
                    }

                    rate = TryGetSingleRateValueReturnRateFirst<decimal, ValueUpperCutoff>(
                        rateTableIndicator, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
                else if (packageType == PackageType.SmallFlatRateBox)
                {
                    RateTableIndicator rateTableIndicator;
                    if (!isRetail)
                    {
                        rateTableIndicator = RateTableIndicator.PrioritySmallFlatRateBoxCommercial;
                    }
                    else
                    {
                        rateTableIndicator = RateTableIndicator.PrioritySmallFlatRateBox;
                    }

                    rate = TryGetSingleRateValueReturnRateFirst<decimal, ValueUpperCutoff>(
                        rateTableIndicator, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
                else if (packageType == PackageType.PaddedFlatRateEnvelope)
                {
                    RateTableIndicator rateTableIndicator;
                    if (!isRetail)
                    {
                        rateTableIndicator = RateTableIndicator.PriorityFlatRatePaddedEnvelopeCommercial;
                    }
                    else
                    {
                        rateTableIndicator = RateTableIndicator.PriorityFlatRatePaddedEnvelope;
                    }

                    rate = TryGetSingleRateValueReturnRateFirst<decimal, ValueUpperCutoff>(
                        rateTableIndicator, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
                else if (packageType == PackageType.LegalFlatRateEnvelope)
                {
                    RateTableIndicator rateTableIndicator;
                    if (!isRetail)
                    {
                        rateTableIndicator = RateTableIndicator.PriorityLegalFlatRateEnvelopeCommercial;
                    }
                    else
                    {
                        rateTableIndicator = RateTableIndicator.PriorityLegalFlatRateEnvelope;
                    }

                    rate = TryGetSingleRateValueReturnRateFirst<decimal, ValueUpperCutoff>(
                        rateTableIndicator, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
                else
                {
                    // Any type not handled above, such as a plain package, is priced by weight and
                    // zone from the commercial or retail table.
                    RateTableIndicator rateTableIndicator;
                    if (!isRetail)
                    {
                        rateTableIndicator = RateTableIndicator.PriorityCommercial;
                    }
                    else
                    {
                        rateTableIndicator = RateTableIndicator.PriorityRetail;
                    }

                    rate = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, ValueUpperCutoff>(
                        rateTableIndicator, weightInOunces, zone - 1, shipDate, RatingDataType.Commercial, ref isReturnRate, out isNsa);
                }
            }

            return rate;
        }

        /// <summary>
        /// Prices a USPS return piece by volume. When the piece is too heavy or too large, or no
        /// return cubic rate is found, it falls back to Priority Mail cubic pricing and sets
        /// isPmRate to true.
        /// </summary>
        public decimal GetUspsReturnCubicRate(
            decimal volumeInCubicInches,
            decimal weightInOunces,
            int zone,
            DateTime shipDate,
            bool isRetail,
            out bool isNsa,
            out bool isPmRate)
        {
            decimal rate = 0;
            isNsa = false;
            isPmRate = false;
            bool isOverMaxCutoff;
            // The weight limit comes from the return-specific cutoff table, which is separate from
            // the Priority cutoff used in the fallback.
            decimal cutoffWeight = GetSingleRateValue<decimal, ValueUpperCutoff>(RateTableIndicator.UspsReturnLargePackageWeightCutoff,
                                                                                 shipDate,
                                                                                 RatingDataType.Commercial,
                                                                                 out isOverMaxCutoff);
            if (weightInOunces > cutoffWeight)
            {
                isPmRate = true;
                // The fallback always passes false as the return flag, and it still applies its
                // own cutoff, volume and retail checks.
                return GetPriorityMailCubicRate(volumeInCubicInches, weightInOunces, zone, shipDate, isRetail, false, out isNsa);
            }

            // Priority cubic also rejects volumes over 864, so this fallback returns 0 while still
            // setting isPmRate.
            if (volumeInCubicInches > 864) // 12x12x6
            {
                isPmRate = true;
                return GetPriorityMailCubicRate(volumeInCubicInches, weightInOunces, zone, shipDate, isRetail, false, out isNsa);
            }

            // Only the lookup is guarded; a missing table or data gap is logged and treated as a
            // zero rate instead of being thrown.
            try
            {
                // Retail requests skip the return table and reach the zero-rate fallback below,
                // which returns 0 for retail as well.
                if (!isRetail)
                {
                    rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
                        RateTableIndicator.UspsReturnCubic, volumeInCubicInches, zone - 1, shipDate, RatingDataType.Commercial, out isNsa);
                }
            }
            catch (Exception err)
            {
                rate = 0;
                // The log line records the rate set id, whether the ship date is on or after the
                // rate change date, the table used and the error text.
                string message = "No US-RETURN cubic rate found: RateSetId=" + rateSetId_ + " Next=" + (shipDate >= rateChangeDate_) + " RateTableIndicator=" + RateTableIndicator.UspsReturnCubic + " error=" + err.Message;
                log.Debug(message);
            }

            // A zero from the table, a caught exception or a skipped retail lookup all end in the
            // Priority cubic fallback.
            if (rate == 0)
            {
                isPmRate = true;
                return GetPriorityMailCubicRate(volumeInCubicInches, weightInOunces, zone, shipDate, isRetail, false, out isNsa);
            }

            return rate;
        }
    }
}
