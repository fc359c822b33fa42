/*
 * Prices consolidator shipments from rate tables held in the rate set. The public methods choose a
 * zone chart and table family from the mail class and get a zone index for the ZIP pair. They then
 * call a private lookup that fetches the table for the ship date and dispatches on the table
 * indicator to the matching typed table. For the UPS mail classes the chart returns a slugged
 * index: DecodeSluggedUPSIndex turns it into a column index, while
 * DecodeSluggedUPSRateTableIndicator turns it into a sub-table, sending values of 100 and up to
 * the _HI and _AK tables. In the rate lookups, a missing table or an unsupported indicator raises
 * an Exception with the message "No data in Rate Set.", which GetDomesticServiceRate recognizes by
 * its text and rewrites. Remote-area and extended-area checks read separate tables and answer
 * false instead of throwing when a table is absent.
 */
using System;
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    public partial class RateSet
    {
        /// <summary>
        /// Maps a base UPS indicator plus a slugged zone index to the table that holds that index.
        /// Indexes under 100 keep the base indicator. From 100 up, the bands are 100–109 EAM_HI,
        /// 110–119 Air_HI, 120–139 Gnd_HI, 140–199 IntraGnd_HI, 200–209 EAM_AK, 210–219 Air_AK,
        /// 220–239 Gnd_AK, and 240 or more IntraGnd_AK. For example, index 125 with
        /// UPSDomesticAddOn gives UPSDomesticAddOn_Gnd_HI. The same bands apply to all three base
        /// indicators.
        /// </summary>
        private RateTableIndicator DecodeSluggedUPSRateTableIndicator(RateTableIndicator rateTableIndicator48, int sluggedRateValueIndexOneBased, MailClass mailClass)
        {
            // Only hi_eamZoneStart is tested before the switch. Each of the other seven values is
            // the exclusive upper limit of the band returned by the branch that tests it, so read
            // the bands from the comparisons, not from the variable names.
            int hi_eamZoneStart = 100;
            int akZoneStart = 110;
            int hi_airZoneStart = 120;
            int hi_gndZoneStart = 140;
            int hi_intraGndZoneStart = 200;
            int ak_eamZoneStart = 210;
            int ak_airZoneStart = 220;
            int ak_gndZoneStart = 240;

            // Below 100 no sub-table is needed, and the caller's indicator comes back unchanged
            // without any check of mailClass.
            if (sluggedRateValueIndexOneBased < hi_eamZoneStart)
            {
                // Callers in this class pass UPSDomestic, UPSDomesticAddOn or
                // UPSDomesticSurcharge, so an index under 100 leads to that base table itself.
                return rateTableIndicator48;
            }
            else if (MailClass.Zone_USPSRate == mailClass)
            {
                // No sub-table is mapped for Zone_USPSRate, so an index of 100 or more for it uses
                // the shared "No data in Rate Set." message, which GetDomesticServiceRate turns
                // into an unavailable-service error.
                throw new Exception("No data in Rate Set.");
            }
            else
            {
                // Only the three UPS domestic base indicators have sub-table mappings; any other
                // indicator with an index of 100 or more falls to the default and throws.
                switch (rateTableIndicator48)
                {
                    case RateTableIndicator.UPSDomestic:
                        // Each test checks only an upper limit because the earlier branches have
                        // already taken the lower indexes. Reordering the branches would send
                        // indexes to the wrong sub-table.
                        if (sluggedRateValueIndexOneBased < akZoneStart)
                        {
                            return RateTableIndicator.UPSDomestic_EAM_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_airZoneStart)
                        {
                            return RateTableIndicator.UPSDomestic_Air_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_gndZoneStart)
                        {
                            return RateTableIndicator.UPSDomestic_Gnd_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_intraGndZoneStart)
                        {
                            return RateTableIndicator.UPSDomestic_IntraGnd_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_eamZoneStart)
                        {
                            return RateTableIndicator.UPSDomestic_EAM_AK;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_airZoneStart)
                        {
                            return RateTableIndicator.UPSDomestic_Air_AK;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_gndZoneStart)
                        {
                            return RateTableIndicator.UPSDomestic_Gnd_AK;
                        }
                        else
                        {
                            // There is no upper limit: 240 and anything larger, however big, lands
                            // in IntraGnd_AK.
                            return RateTableIndicator.UPSDomestic_IntraGnd_AK;
                        }
                    
                    // Keep the three ladders in step. A band limit changed here but not in the
                    // other two cases would route the service, add-on and surcharge lookups for
                    // one index to different bands.
                    case RateTableIndicator.UPSDomesticAddOn:
                        if (sluggedRateValueIndexOneBased < akZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticAddOn_EAM_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_airZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticAddOn_Air_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_gndZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticAddOn_Gnd_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_intraGndZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticAddOn_IntraGnd_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_eamZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticAddOn_EAM_AK;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_airZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticAddOn_Air_AK;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_gndZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticAddOn_Gnd_AK;
                        }
                        else
                        {
                            return RateTableIndicator.UPSDomesticAddOn_IntraGnd_AK;
                        }

                    // Same ladder again, yielding the Surcharge sub-tables that
                    // GetSimpleConsolidatorSurchargeRate dispatches on.
                    case RateTableIndicator.UPSDomesticSurcharge:
                        if (sluggedRateValueIndexOneBased < akZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticSurcharge_EAM_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_airZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticSurcharge_Air_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_gndZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticSurcharge_Gnd_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < hi_intraGndZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticSurcharge_IntraGnd_HI;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_eamZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticSurcharge_EAM_AK;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_airZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticSurcharge_Air_AK;
                        }
                        else if (sluggedRateValueIndexOneBased < ak_gndZoneStart)
                        {
                            return RateTableIndicator.UPSDomesticSurcharge_Gnd_AK;
                        }
                        else
                        {
                            return RateTableIndicator.UPSDomesticSurcharge_IntraGnd_AK;
                        }

                    // Reached only when the index is 100 or more and the base indicator has no
                    // ladder.
                    default:
                        throw new Exception("No data in Rate Set.");
                }
            }
        }

        /// <summary>
        /// Looks up one base service rate. The table is fetched for the indicator and ship date,
        /// then cast to the concrete type that the indicator implies. The cast assumes
        /// GetRateTableBase returned that type; if it did not, the cast throws InvalidCastException
        /// rather than the shared "No data" message.
        /// </summary>
        private decimal GetSimpleConsolidatorRate(RateTableIndicator rateTableIndicator, DateTime shipDate, MailClass mailClass, PackageType packageType, int weightTenthsOz, int rateValueIndexOneBased, bool isUPSAndOverSizedPieceSurchargeIsApplicable)
        {
            // Weight floor: when the flag is set, weights below 14,400 tenths of an ounce (90 × 16
            // × 10, that is 90 pounds) are rated as 14,400, and heavier weights pass through
            // unchanged. For example, 500 tenths becomes 14,400. The floor runs before the switch,
            // so it applies to whatever indicator follows, not only the UPS ones.
            if (isUPSAndOverSizedPieceSurchargeIsApplicable)
            {
                int minLbsInTenthsOfOunces = 90 * 16 * 10;
                if (weightTenthsOz < minLbsInTenthsOfOunces)
                {
                    weightTenthsOz = minLbsInTenthsOfOunces;
                }
            }
            
            // The table is keyed by both indicator and ship date. Null means the rate set holds no
            // such table for that date, and it is reported with the shared message.
            IValueRecordBase rateTable = GetRateTableBase(rateTableIndicator, shipDate, RatingDataType.RateValueTable);
            if (null == rateTable)
            {
                throw new Exception("No data in Rate Set.");
            }

            // There are two call shapes. The base tables and the Air sub-tables take mailClass.
            // The EAM, Gnd and IntraGnd sub-tables are searched by package type, weight and index
            // alone, so mailClass has no effect on those rates.
            switch (rateTableIndicator)
            {
                case RateTableIndicator.FedExDomestic:
                {
                    FedExDomesticRateValueTable rateValueTable = (FedExDomesticRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.FedExCanada:
                {
                    FedExCanadaRateValueTable rateValueTable = (FedExCanadaRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.FedExIntl:
                {
                    FedExIntlRateValueTable rateValueTable = (FedExIntlRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic:
                {
                    // Reached for UPS mail classes only when the slugged index was under 100,
                    // because the decoder otherwise returns a sub-table indicator.
                    UPSDomesticRateValueTable rateValueTable = (UPSDomesticRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic_EAM_AK:
                {
                    UPSDomestic_EAM_AK_RateValueTable rateValueTable = (UPSDomestic_EAM_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic_EAM_HI:
                {
                    UPSDomestic_EAM_HI_RateValueTable rateValueTable = (UPSDomestic_EAM_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic_Air_AK:
                {
                    UPSDomestic_Air_AK_RateValueTable rateValueTable = (UPSDomestic_Air_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic_Air_HI:
                {
                    UPSDomestic_Air_HI_RateValueTable rateValueTable = (UPSDomestic_Air_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic_Gnd_AK:
                {
                    UPSDomestic_Gnd_AK_RateValueTable rateValueTable = (UPSDomestic_Gnd_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic_Gnd_HI:
                {
                    UPSDomestic_Gnd_HI_RateValueTable rateValueTable = (UPSDomestic_Gnd_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic_IntraGnd_AK:
                {
                    UPSDomestic_IntraGnd_AK_RateValueTable rateValueTable = (UPSDomestic_IntraGnd_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomestic_IntraGnd_HI:
                {
                    UPSDomestic_IntraGnd_HI_RateValueTable rateValueTable = (UPSDomestic_IntraGnd_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSIntl:
                {
                    UPSIntlRateValueTable rateValueTable = (UPSIntlRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, weightTenthsOz, rateValueIndexOneBased);
                }
                // Indicators with no case here, such as the AddOn, Surcharge and zone-chart ones,
                // throw even when a table was found for them.
                default:
                    throw new Exception("No data in Rate Set.");
            }
        }

        /// <summary>
        /// Add-on counterpart of GetSimpleConsolidatorRate. It fetches the table by indicator and
        /// date and dispatches on the indicator, with the add-on type as an extra key. No oversize
        /// weight floor is applied here, so the add-on is priced at the actual weight.
        /// </summary>
        private decimal GetSimpleConsolidatorAddOnRate(RateTableIndicator rateTableIndicator, DateTime shipDate, decimal insuredValue, MailClass mailClass, PackageType packageType, AddOnType addOnType, int weightTenthsOz, int rateValueIndexOneBased)
        {
            IValueRecordBase rateTable = GetRateTableBase(rateTableIndicator, shipDate, RatingDataType.RateValueTable);
            if (null == rateTable)
            {
                throw new Exception("No data in Rate Set.");
            }

            switch (rateTableIndicator)
            {
                case RateTableIndicator.FedExDomesticAddOn:
                {
                    FedExDomesticAddOnRateValueTable rateValueTable = (FedExDomesticAddOnRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.FedExCanadaAddOn:
                {
                    FedExCanadaAddOnRateValueTable rateValueTable = (FedExCanadaAddOnRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.FedExIntlAddOn:
                {
                    FedExIntlAddOnRateValueTable rateValueTable = (FedExIntlAddOnRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticAddOn:
                {
                    UPSDomesticAddOnRateValueTable rateValueTable = (UPSDomesticAddOnRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                // As with base rates, the EAM, Gnd and IntraGnd add-on sub-tables take no
                // mailClass; only the Air sub-tables and the base tables do.
                case RateTableIndicator.UPSDomesticAddOn_EAM_AK:
                {
                    UPSDomesticAddOn_EAM_AK_RateValueTable rateValueTable = (UPSDomesticAddOn_EAM_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticAddOn_EAM_HI:
                {
                    UPSDomesticAddOn_EAM_HI_RateValueTable rateValueTable = (UPSDomesticAddOn_EAM_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticAddOn_Air_AK:
                {
                    UPSDomesticAddOn_Air_AK_RateValueTable rateValueTable = (UPSDomesticAddOn_Air_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticAddOn_Air_HI:
                {
                    UPSDomesticAddOn_Air_HI_RateValueTable rateValueTable = (UPSDomesticAddOn_Air_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticAddOn_Gnd_AK:
                {
                    UPSDomesticAddOn_Gnd_AK_RateValueTable rateValueTable = (UPSDomesticAddOn_Gnd_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticAddOn_Gnd_HI:
                {
                    UPSDomesticAddOn_Gnd_HI_RateValueTable rateValueTable = (UPSDomesticAddOn_Gnd_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticAddOn_IntraGnd_AK:
                {
                    UPSDomesticAddOn_IntraGnd_AK_RateValueTable rateValueTable = (UPSDomesticAddOn_IntraGnd_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticAddOn_IntraGnd_HI:
                {
                    UPSDomesticAddOn_IntraGnd_HI_RateValueTable rateValueTable = (UPSDomesticAddOn_IntraGnd_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSIntlAddOn:
                {
                    UPSIntlAddOnRateValueTable rateValueTable = (UPSIntlAddOnRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, addOnType, weightTenthsOz, rateValueIndexOneBased);
                }
                // Non-add-on indicators and the UPSInsurance indicator are rejected here;
                // insurance has its own method.
                default:
                    throw new Exception("No data in Rate Set.");
            }
        }

        /// <summary>
        /// Insurance is priced from insuredValue alone: no zone, weight, package or mail class
        /// enters the lookup, and UPSInsurance is the only indicator accepted.
        /// </summary>
        private decimal GetSimpleConsolidatorInsuranceRate(RateTableIndicator rateTableIndicator, DateTime shipDate, decimal insuredValue)
        {
            IValueRecordBase rateTable = GetRateTableBase(rateTableIndicator, shipDate, RatingDataType.RateValueTable);
            if (null == rateTable)
            {
                throw new Exception("No data in Rate Set.");
            }

            switch (rateTableIndicator)
            {
                case RateTableIndicator.UPSInsurance:
                {
                    UPSInsuranceRateValueTable rateValueTable = (UPSInsuranceRateValueTable)rateTable;
                    // The insurance table is always read at the first column, since this method
                    // has no zone index to pass.
                    int rateValueIndexOneBased = 1;
                    return rateValueTable.FindRateValue(insuredValue, rateValueIndexOneBased);
                }
                default:
                    throw new Exception("No data in Rate Set.");
            }
        }

        /// <summary>
        /// Surcharge counterpart of the add-on lookup, using the same fetch and dispatch with the
        /// surcharge type as the extra key. Only UPSIntlSurcharge changes the stored value before
        /// returning it.
        /// </summary>
        private decimal GetSimpleConsolidatorSurchargeRate(RateTableIndicator rateTableIndicator, DateTime shipDate, MailClass mailClass, PackageType packageType, SurchargeType surchargeType, int weightTenthsOz, int rateValueIndexOneBased)
        {
            IValueRecordBase rateTable = GetRateTableBase(rateTableIndicator, shipDate, RatingDataType.RateValueTable);
            if (null == rateTable)
            {
                throw new Exception("No data in Rate Set.");
            }

            switch (rateTableIndicator)
            {
                case RateTableIndicator.FedExDomesticSurcharge:
                {
                    FedExDomesticSurchargeRateValueTable rateValueTable = (FedExDomesticSurchargeRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.FedExCanadaSurcharge:
                {
                    FedExCanadaSurchargeRateValueTable rateValueTable = (FedExCanadaSurchargeRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.FedExIntlSurcharge:
                {
                    FedExIntlSurchargeRateValueTable rateValueTable = (FedExIntlSurchargeRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                // Reached for UPS mail classes only when the slugged index was under 100.
                case RateTableIndicator.UPSDomesticSurcharge:
                {
                    UPSDomesticSurchargeRateValueTable rateValueTable = (UPSDomesticSurchargeRateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticSurcharge_EAM_AK:
                {
                    UPSDomesticSurcharge_EAM_AK_RateValueTable rateValueTable = (UPSDomesticSurcharge_EAM_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticSurcharge_EAM_HI:
                {
                    UPSDomesticSurcharge_EAM_HI_RateValueTable rateValueTable = (UPSDomesticSurcharge_EAM_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticSurcharge_Air_AK:
                {
                    UPSDomesticSurcharge_Air_AK_RateValueTable rateValueTable = (UPSDomesticSurcharge_Air_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticSurcharge_Air_HI:
                {
                    UPSDomesticSurcharge_Air_HI_RateValueTable rateValueTable = (UPSDomesticSurcharge_Air_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(mailClass, packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticSurcharge_Gnd_AK:
                {
                    UPSDomesticSurcharge_Gnd_AK_RateValueTable rateValueTable = (UPSDomesticSurcharge_Gnd_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticSurcharge_Gnd_HI:
                {
                    UPSDomesticSurcharge_Gnd_HI_RateValueTable rateValueTable = (UPSDomesticSurcharge_Gnd_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticSurcharge_IntraGnd_AK:
                {
                    UPSDomesticSurcharge_IntraGnd_AK_RateValueTable rateValueTable = (UPSDomesticSurcharge_IntraGnd_AK_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSDomesticSurcharge_IntraGnd_HI:
                {
                    UPSDomesticSurcharge_IntraGnd_HI_RateValueTable rateValueTable = (UPSDomesticSurcharge_IntraGnd_HI_RateValueTable)rateTable;
                    return rateValueTable.FindRateValue(packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                }
                case RateTableIndicator.UPSIntlSurcharge:
                {
                    UPSIntlSurchargeRateValueTable rateValueTable = (UPSIntlSurchargeRateValueTable)rateTable;
                    decimal rateValue = rateValueTable.FindRateValue(mailClass, packageType, surchargeType, weightTenthsOz, rateValueIndexOneBased);
                    const decimal threshold = 0.0M;
                    // A positive stored value is a flat amount and is returned as is. A zero or
                    // negative stored value is read as a charge per unit of 160 tenths of an ounce
                    // (16 oz). Its size is the negated value, and it is multiplied by the number
                    // of units in the weight, rounded up.
                    if (threshold < rateValue)
                    {
                        return rateValue;
                    }
                    else
                    {
                        decimal per10Oz = -1.0M;
                        // Negation turns the stored value into a positive amount per unit. A
                        // stored 0 gives 0 whatever the weight.
                        decimal ratePer10Oz = per10Oz * rateValue;
                        const int oz10PerUnit = 16 * 10;
                        // Integer division plus the remainder check computes a ceiling. For 250
                        // tenths, 250 / 160 is 1 with remainder 90, so units becomes 2. Exactly
                        // 320 gives 2 with no remainder and stays 2. A weight of 0 gives 0 units
                        // and a result of 0.
                        int units = weightTenthsOz / oz10PerUnit;
                        if (0 < (weightTenthsOz % oz10PerUnit))
                        {
                            ++units;
                        }
                        // Example: a stored -0.50 at 250 tenths gives 0.50 × 2 = 1.00.
                        return ratePer10Oz * units;
                    }
                }
                default:
                    throw new Exception("No data in Rate Set.");
            }
        }

        /// <summary>
        /// Public entry point for a domestic base rate. It chooses the zone chart and rate table
        /// from mailClass, gets a zone index for the ZIP pair, and prices the weight in tenths of
        /// an ounce. The oversize flag is passed through to the weight floor in
        /// GetSimpleConsolidatorRate.
        /// </summary>
        public decimal GetDomesticServiceRate(DateTime shipDate, string sourceZip, string destinationZip, MailClass mailClass, PackageType packageType, decimal weightInOunces, bool isUPSAndOverSizedPieceSurchargeIsApplicable)
        {
            // Stays 0 for any mail class with no case below, so a 0 result can mean an unlisted
            // class rather than a free service.
            decimal serviceRate = 0.0M;
            switch (mailClass)
            {
                case MailClass.PriorityMailInternational: // Intentional fall-through.
                case MailClass.PriorityMailInternationalFlatRateEnvelope: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxA: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxA1: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxB: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxB1:
                {
                    // The PriorityMailInternational group is zoned and priced from the FedEx
                    // domestic chart and table without slug decoding, so the index is used exactly
                    // as returned. Errors on this path are not rewritten, so callers see "No data
                    // in Rate Set." directly.
                    int rateValueIndexOneBased = GetSimpleConsolidatorZone(RateTableIndicator.FedExDomesticZoneChart, mailClass, sourceZip, destinationZip, DestCountryListEnumIDNone);
                    // Weights are scaled to tenths of an ounce before the cast, so 12.7 oz is
                    // passed as 127 tenths.
                    serviceRate = GetSimpleConsolidatorRate(
                            RateTableIndicator.FedExDomestic,
                            shipDate,
                            mailClass,
                            packageType,
                        (int)(weightInOunces * 10),
                        rateValueIndexOneBased,
                            isUPSAndOverSizedPieceSurchargeIsApplicable);
                    break;
                }
                // The UPS group, including Zone_USPSRate, takes the slugged-index path.
                case MailClass.NextDayAir: // Intentional fall-through.
                case MailClass.NextDayAirSaver: // Intentional fall-through.
                case MailClass.SecondDayAir: // Intentional fall-through.
                case MailClass.GroundService: // Intentional fall-through.
                case MailClass.ThreeDaySelect: // Intentional fall-through.
                case MailClass.SecondDayAirAM: // Intentional fall-through.
                case MailClass.NextDayAirEarlyAM: // Intentional fall-through.
                case MailClass.Zone_USPSRate:
                {
                    // The try covers the zone lookup, both decodes and the rate lookup. A "No data
                    // in Rate Set." from any of them, including an index of 100 or more for
                    // Zone_USPSRate, becomes the unavailable-service message.
                    try
                    {
                        // DecodeSluggedUPSIndex derives the column index from the slugged value,
                        // while the undecoded value picks the sub-table, so both decodes must
                        // receive the same value.
                        int sluggedRateValueIndexOneBased = GetSimpleConsolidatorZone(RateTableIndicator.UPSDomesticZoneChart, mailClass, sourceZip, destinationZip, DestCountryListEnumIDNone);
                        int rateValueIndexOneBased = DecodeSluggedUPSIndex(sluggedRateValueIndexOneBased);
                        RateTableIndicator rateTableIndicator = DecodeSluggedUPSRateTableIndicator(RateTableIndicator.UPSDomestic, sluggedRateValueIndexOneBased, mailClass);
                        // The cast truncates toward zero, so 12.75 oz also becomes 127 tenths;
                        // fractions below a tenth are dropped, not rounded.
                        serviceRate = GetSimpleConsolidatorRate(
                            rateTableIndicator,
                            shipDate, 
                            mailClass, 
                            packageType, 
                            (int)(weightInOunces * 10), 
                            rateValueIndexOneBased,
                            isUPSAndOverSizedPieceSurchargeIsApplicable);
                    }
                    catch (Exception ex)
                    {
                        // The match is on the exact message text, so changing the wording of the
                        // "No data in Rate Set." throws in this class would stop this rewrite. Any
                        // other exception is rethrown.
                        if ("No data in Rate Set.".Equals(ex.Message))
                        {
                            throw new Exception("Based on the package information specified the service requested is not available.");
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                    break;
                }
                case MailClass.SpecialType: // Intentional fall-through.
                case MailClass.ConsType: // Intentional fall-through.
                case MailClass.Test: // Intentional fall-through.
                case MailClass.Unknown:
                {
                    // Returns 100000 directly and skips every lookup, so no zone, weight or date
                    // checks run for these classes.
                    return 100000;
                }
            }

            return serviceRate;
        }

        // Throws an Exception if the shipDate does not exist in the rate set.
        public decimal GetDomesticServiceAddOnRate(DateTime shipDate, decimal insuredValue, string sourceZip, string destinationZip, MailClass mailClass, PackageType packageType, AddOnType addOnType, decimal weightInOunces, decimal upsInstaLabelFee)
        {
            // Stays 0 for the ExpediteMail group, whose case only breaks, and for any mail class
            // not listed.
            decimal addOnRate = 0.0M;
            switch (mailClass)
            {
                case MailClass.PriorityMailInternational: // Intentional fall-through.
                case MailClass.PriorityMailInternationalFlatRateEnvelope: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxA: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxA1: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxB: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxB1:
                {
                    // On the FedEx add-on path errors are not rewritten, so callers see "No data
                    // in Rate Set." directly.
                    int rateValueIndexOneBased = GetSimpleConsolidatorZone(RateTableIndicator.FedExDomesticZoneChart, mailClass, sourceZip, destinationZip, DestCountryListEnumIDNone);
                    addOnRate = GetSimpleConsolidatorAddOnRate(RateTableIndicator.FedExDomesticAddOn, shipDate, insuredValue, mailClass, packageType, addOnType, (int)(weightInOunces * 10), rateValueIndexOneBased);
                    break;
                }
                case MailClass.NextDayAir: // Intentional fall-through.
                case MailClass.NextDayAirSaver: // Intentional fall-through.
                case MailClass.SecondDayAir: // Intentional fall-through.
                case MailClass.GroundService: // Intentional fall-through.
                case MailClass.ThreeDaySelect: // Intentional fall-through.
                case MailClass.SecondDayAirAM: // Intentional fall-through.
                case MailClass.NextDayAirEarlyAM: // Intentional fall-through.
                case MailClass.Zone_USPSRate:
                {
                    // Insurance and InstaLabel are resolved before any zone lookup, so neither
                    // depends on the ZIPs, weight or package type. Insurance is priced from
                    // insuredValue, and InstaLabel returns the caller-supplied fee unchanged.
                    if (AddOnType.INSR == addOnType)
                    {
                        addOnRate = GetSimpleConsolidatorInsuranceRate(RateTableIndicator.UPSInsurance, shipDate, insuredValue);
                    }
                    else if (AddOnType.UPSInstaLabel == addOnType)
                    {
                        addOnRate = upsInstaLabelFee;
                    }
                    else
                    {
                        // Every other UPS add-on uses the same slug decode as the base rate, with
                        // UPSDomesticAddOn as the base indicator. Unlike GetDomesticServiceRate
                        // there is no try here, so a missing table surfaces with the raw "No data
                        // in Rate Set." message.
                        int sluggedRateValueIndexOneBased = GetSimpleConsolidatorZone(RateTableIndicator.UPSDomesticZoneChart, mailClass, sourceZip, destinationZip, DestCountryListEnumIDNone);
                        int rateValueIndexOneBased = DecodeSluggedUPSIndex(sluggedRateValueIndexOneBased);
                        RateTableIndicator rateTableIndicator = DecodeSluggedUPSRateTableIndicator(RateTableIndicator.UPSDomesticAddOn, sluggedRateValueIndexOneBased, mailClass);
                        addOnRate = GetSimpleConsolidatorAddOnRate(rateTableIndicator, shipDate, insuredValue, mailClass, packageType, addOnType, (int)(weightInOunces * 10), rateValueIndexOneBased);
                    }
                    break;
                }
                case MailClass.ExpediteMail: // Intentional fall-through.
                case MailClass.FirstClass: // Intentional fall-through.
                case MailClass.ParcelPost: // Intentional fall-through.
                case MailClass.Library: // Intentional fall-through.
                case MailClass.StandardMail:
                {
                    break;
                }
            }

            return addOnRate;
        }

        /// <summary>
        /// Mirrors the add-on entry point, but without the insurance and InstaLabel special cases:
        /// UPS surcharges always go through the zone lookup and slug decode with
        /// UPSDomesticSurcharge as the base indicator. The result is 0 for the ExpediteMail group
        /// and for unlisted classes.
        /// </summary>
        public decimal GetDomesticServiceSurchargeRate(DateTime shipDate, string sourceZip, string destinationZip, MailClass mailClass, PackageType packageType, SurchargeType surchargeType, decimal weightInOunces)
        {
            decimal surchargeRate = 0.0M;
            switch (mailClass)
            {
                case MailClass.PriorityMailInternational: // Intentional fall-through.
                case MailClass.PriorityMailInternationalFlatRateEnvelope: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxA: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxA1: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxB: // Intentional fall-through.
                case MailClass.PriorityMailInternationalRegionalRateBoxB1:
                {
                    int rateValueIndexOneBased = GetSimpleConsolidatorZone(RateTableIndicator.FedExDomesticZoneChart, mailClass, sourceZip, destinationZip, DestCountryListEnumIDNone);
                    // Surcharges get no oversize weight floor; the truncated actual weight in
                    // tenths is passed as it is.
                    surchargeRate = GetSimpleConsolidatorSurchargeRate(RateTableIndicator.FedExDomesticSurcharge, shipDate, mailClass, packageType, surchargeType, (int)(weightInOunces * 10), rateValueIndexOneBased);
                    break;
                }
                case MailClass.NextDayAir: // Intentional fall-through.
                case MailClass.NextDayAirSaver: // Intentional fall-through.
                case MailClass.SecondDayAir: // Intentional fall-through.
                case MailClass.GroundService: // Intentional fall-through.
                case MailClass.ThreeDaySelect: // Intentional fall-through.
                case MailClass.SecondDayAirAM: // Intentional fall-through.
                case MailClass.NextDayAirEarlyAM: // Intentional fall-through.
                case MailClass.Zone_USPSRate:
                {
                    int sluggedRateValueIndexOneBased = GetSimpleConsolidatorZone(RateTableIndicator.UPSDomesticZoneChart, mailClass, sourceZip, destinationZip, DestCountryListEnumIDNone);
                    int rateValueIndexOneBased = DecodeSluggedUPSIndex(sluggedRateValueIndexOneBased);
                    RateTableIndicator rateTableIndicator = DecodeSluggedUPSRateTableIndicator(RateTableIndicator.UPSDomesticSurcharge, sluggedRateValueIndexOneBased, mailClass);
                    // Errors are not rewritten here either, so a missing sub-table surfaces as "No
                    // data in Rate Set."
                    surchargeRate = GetSimpleConsolidatorSurchargeRate(rateTableIndicator, shipDate, mailClass, packageType, surchargeType, (int)(weightInOunces * 10), rateValueIndexOneBased);
                    break;
                }
                case MailClass.ExpediteMail: // Intentional fall-through.
                case MailClass.FirstClass: // Intentional fall-through.
                case MailClass.ParcelPost: // Intentional fall-through.
                case MailClass.Library: // Intentional fall-through.
                case MailClass.StandardMail:
                {
                    break;
                }
            }

            return surchargeRate;
        }

        /// <summary>
        /// Tests whether a ZIP is in a remote-area list. The table is fetched without a ship date,
        /// unlike the rate tables. A missing table, or any indicator other than
        /// FedExDomesticRemoteAreaZips, yields false, so callers cannot tell "not remote" from "no
        /// list loaded".
        /// </summary>
        public bool IsDomesticRemoteArea(RateTableIndicator rateTableIndicator, string zip)
        {
            IValueRecordBase rateTable = GetConsolidatorRemoteAreaTableBase(rateTableIndicator);
            if (null == rateTable)
            {
                return false;
            }

            switch (rateTableIndicator)
            {
                case RateTableIndicator.FedExDomesticRemoteAreaZips:
                {
                    FedExDomesticRemoteAreaZipsRateValueSet rateValueTable = (FedExDomesticRemoteAreaZipsRateValueSet)rateTable;
                    return rateValueTable.Contains(zip);
                }
            }

            return false;
        }

        /// <summary>
        /// International counterpart, keyed by country code plus one string that is a postal code
        /// for the Zips tables and a city for the Cities tables. The same string is forwarded
        /// either way, so the caller must pick the indicator that matches what it passes.
        /// </summary>
        public bool IsIntlRemoteArea(RateTableIndicator rateTableIndicator, string countryCode, string postalCodeOrCity)
        {
            IValueRecordBase rateTable = GetConsolidatorRemoteAreaTableBase(rateTableIndicator);
            if (null == rateTable)
            {
                return false;
            }

            switch (rateTableIndicator)
            {
                case RateTableIndicator.DHLExpressRemoteAreaZips:
                {
                    DHLExpressRemoteAreaZipsRateValueSet rateValueTable = (DHLExpressRemoteAreaZipsRateValueSet)rateTable;
                    return rateValueTable.Contains(countryCode, postalCodeOrCity);
                }
                case RateTableIndicator.DHLExpressRemoteAreaCities:
                {
                    DHLExpressRemoteAreaCitiesRateValueSet rateValueTable = (DHLExpressRemoteAreaCitiesRateValueSet)rateTable;
                    return rateValueTable.Contains(countryCode, postalCodeOrCity);
                }
                case RateTableIndicator.FedExIntlRemoteAreaZips:
                {
                    FedExIntlRemoteAreaZipsRateValueSet rateValueTable = (FedExIntlRemoteAreaZipsRateValueSet)rateTable;
                    return rateValueTable.Contains(countryCode, postalCodeOrCity);
                }
                case RateTableIndicator.FedExIntlRemoteAreaCities:
                {
                    FedExIntlRemoteAreaCitiesRateValueSet rateValueTable = (FedExIntlRemoteAreaCitiesRateValueSet)rateTable;
                    return rateValueTable.Contains(countryCode, postalCodeOrCity);
                }
            }

            // Indicators with no case here return false rather than throwing.
            return false;
        }

        /// <summary>
        /// Extended-area check, read from the zone-table store rather than the remote-area store.
        /// The numeric-postal-code and city tables also key on destCountryId, while the Canada and
        /// United Kingdom tables receive only the surcharge type and the postal code. Missing
        /// tables and unlisted indicators give false.
        /// </summary>
        public bool IsUPSExtendedAreaSurcharge(RateTableIndicator rateTableIndicator, SurchargeType surchargeType, int destCountryId, string destPostalCodeOrCity)
        {
            IValueRecordBase rateTable = GetConsolidatorZoneTableBase(rateTableIndicator);
            if (null == rateTable)
            {
                return false;
            }

            switch (rateTableIndicator)
            {
                case RateTableIndicator.UPS_EAS_NumericPostalCode:
                {
                    UPS_EASTable_NumericPostalCode rateValueTable = (UPS_EASTable_NumericPostalCode)rateTable;
                    return rateValueTable.Contains(surchargeType, destCountryId, destPostalCodeOrCity);
                }
                case RateTableIndicator.UPS_EAS_CanadaPostalCode:
                {
                    UPS_EASTable_CanadaPostalCode rateValueTable = (UPS_EASTable_CanadaPostalCode)rateTable;
                    return rateValueTable.Contains(surchargeType, destPostalCodeOrCity);
                }
                case RateTableIndicator.UPS_EAS_UnitedKingdomPostalCode:
                {
                    UPS_EASTable_UnitedKingdomPostalCode rateValueTable = (UPS_EASTable_UnitedKingdomPostalCode)rateTable;
                    return rateValueTable.Contains(surchargeType, destPostalCodeOrCity);
                }
                case RateTableIndicator.UPS_EAS_City:
                {
                    UPS_EASTable_City rateValueTable = (UPS_EASTable_City)rateTable;
                    return rateValueTable.Contains(surchargeType, destCountryId, destPostalCodeOrCity);
                }
            }

            return false;
        }
        
        // Is true when the RateSetId is 99 or 129.
        private bool IsRetailRateSet()
        {
            // No shipment data is consulted; the answer depends only on this instance's rateSetId_
            // field.
            switch (rateSetId_)
            {
                case 99:
                case 129:
                {
                    return true;
                }
            }

            return false;
        }
    }
}
