/*
 * Keeps the rate tables of one rate set in dictionaries keyed by RateTableIndicator: current and
 * next tables, plus separate consolidator zone and remote-area tables. Callers construct it with
 * an id, then fill the maps through the Initialize methods. Lookups pick between the current and
 * next maps by comparing the ship date with a rate change date for the rating data type. Typed
 * values are then read from the chosen table, with negative values turned positive and flagged
 * through isNsa. Static arrays link mail classes, package types and carriers to the indicators of
 * the tables that hold their weight, dimension, dim-weight and default-size limits.
 */
using System;
using System.Collections.Generic;
using daltedor.altalix.rates.protocol;
using System.Xml.Serialization;

using daltedor.rates;

namespace RateAPI.RateSet.Minimalistic
{
    public partial class RateSet
    {
        /// <summary>
        /// Sentinel for maxRetailWtOverride; the value -999 only marks "not yet set" and is not a
        /// real weight.
        /// </summary>
        private const int NEEDS_INITIALIZATION = -999;
        /// <summary>
        /// One logger shared by all instances, named after the class;
        /// TryGetTabularRateValueReturnRateFirst uses it to report a missing return rate at debug
        /// level.
        /// </summary>
        private static readonly Logger log = Logger.GetLogger(typeof(RateSet).ToString());
        /// <summary>
        /// Stored only for identification; within this class it is read just by the return-rate
        /// debug message.
        /// </summary>
        private int rateSetId_;
        /// <summary>
        /// Tables in force before the rate change date, keyed by each record's own TableIndicator,
        /// so each indicator can hold at most one record.
        /// </summary>
        private Dictionary<RateTableIndicator, IValueRecordBase> rateTableMapCurrent_ = new Dictionary<RateTableIndicator, IValueRecordBase>();
        /// <summary>
        /// Tables in force from the rate change date on; GetRateTables returns this map when the
        /// change date is not after the ship date.
        /// </summary>
        private Dictionary<RateTableIndicator, IValueRecordBase> rateTableMapNext_ = new Dictionary<RateTableIndicator, IValueRecordBase>();
        /// <summary>
        /// Filled only by InitializeConsolidatorZoneData; GetRateTables never returns it, so it
        /// stays apart from the current/next date switch.
        /// </summary>
        private Dictionary<RateTableIndicator, IValueRecordBase> consolidatorZoneTableMap_ = new Dictionary<RateTableIndicator, IValueRecordBase>();
        /// <summary>
        /// Filled only by InitializeConsolidatorRemoteAreaData and, like the zone map, kept outside
        /// the current/next date switch.
        /// </summary>
        private Dictionary<RateTableIndicator, IValueRecordBase> consolidatorRemoteAreaTableMap_ = new Dictionary<RateTableIndicator, IValueRecordBase>();
        private DateTime rateChangeDate_ = DateTime.MinValue; // Initialize to this value to determine if SetRateChangeDate has been called
        /// <summary>
        /// Static, so one value is shared by every RateSet instance; it holds the
        /// NEEDS_INITIALIZATION sentinel until something assigns a real override.
        /// </summary>
        private static int maxRetailWtOverride = NEEDS_INITIALIZATION;
        /// <summary>
        /// Public limit for the document case; it is lower than the non-document limit that
        /// follows.
        /// </summary>
        public static readonly decimal MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_DOCUMENT = 15.994M;
        /// <summary>
        /// Public limit for the non-document case, the counterpart of the document limit above.
        /// </summary>
        public static readonly decimal MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_NON_DOCUMENT = 70.4M;

        /// <summary>
        /// Stores only the id; all four table maps start empty and the rate change date stays at
        /// DateTime.MinValue until the Initialize methods and SetRateChangeDate are called.
        /// </summary>
        public RateSet(int rateSetId)
        {
            rateSetId_ = rateSetId;
        }

        /// <summary>
        /// Loads both the current and next maps in one call. Null entries are skipped, but a null
        /// array throws when enumerated. Dictionary.Add throws ArgumentException when two records
        /// share a TableIndicator, and the maps are never cleared, so calling this twice with the
        /// same tables fails on the first repeated indicator.
        /// </summary>
        public void InitializeData(IValueRecordBase[] rateTablesCurrent, IValueRecordBase[] rateTablesNext)
        {
            // Each record is keyed by its own TableIndicator, so array order does not matter for
            // lookup, only for which duplicate throws first.
            foreach (IValueRecordBase valueRecord in rateTablesCurrent)
            {
                if (valueRecord != null)
                    rateTableMapCurrent_.Add(valueRecord.TableIndicator, valueRecord);
            }
            // The next tables go through the same null skip and duplicate rule as the current
            // ones, but into their own map, so one indicator may appear once in each.
            foreach (IValueRecordBase valueRecord in rateTablesNext)
            {
                if (valueRecord != null)
                    rateTableMapNext_.Add(valueRecord.TableIndicator, valueRecord);
            }
        }

        /// <summary>
        /// Same loading rule as InitializeData: nulls skipped, a repeated TableIndicator throws,
        /// and repeated calls add to the existing map.
        /// </summary>
        public void InitializeConsolidatorZoneData(IValueRecordBase[] consolidatorZoneTables)
        {
            foreach (IValueRecordBase valueRecord in consolidatorZoneTables)
            {
                if (valueRecord != null)
                    consolidatorZoneTableMap_.Add(valueRecord.TableIndicator, valueRecord);
            }
        }

        /// <summary>
        /// Same loading rule as the zone data, into the remote-area map; it can be called before or
        /// after the other initializers because the maps are independent.
        /// </summary>
        public void InitializeConsolidatorRemoteAreaData(IValueRecordBase[] consolidatorRemoteAreaTables)
        {
            foreach (IValueRecordBase valueRecord in consolidatorRemoteAreaTables)
            {
                if (valueRecord != null)
                    consolidatorRemoteAreaTableMap_.Add(valueRecord.TableIndicator, valueRecord);
            }
        }

        /// <summary>
        /// Overwrites the stored date with no check, so a later call replaces an earlier one;
        /// passing DateTime.MinValue brings back the unset state the field starts with.
        /// </summary>
        public void SetRateChangeDate(DateTime rateChangeDate)
        {
            rateChangeDate_ = rateChangeDate;
        }

        /// <summary>
        /// Object's ToString yields the type name, so the output shows no rate set id or table
        /// contents.
        /// </summary>
        public override string ToString()
        {
            // For debugging, return a string represensation of this class
            return base.ToString();
        }

        /// <summary>
        /// Returns null while the change date for this data type is unset, so callers must cope
        /// with a null map. Otherwise the comparison is inclusive: a ship date equal to the change
        /// date already gets the next tables, and only a ship date strictly before it gets the
        /// current ones.
        /// </summary>
        private Dictionary<RateTableIndicator, IValueRecordBase> GetRateTables(DateTime shipDate, RatingDataType eRatingDataType)
        {
            // The date comes from GetRateChangeDate for the given rating data type, not directly
            // from rateChangeDate_.
            DateTime rateChangeDate = GetRateChangeDate(eRatingDataType);
            if (rateChangeDate == DateTime.MinValue)
            {
                return null;
            }
            return (rateChangeDate <= shipDate) ? rateTableMapNext_ : rateTableMapCurrent_;
        }

        /// <summary>
        /// Turns a negative decimal or int into its positive counterpart and reports that through
        /// isNsa; zero and positive values, and any T other than decimal or int, come back
        /// unchanged with isNsa false. For example a decimal of -2.50 is replaced by
        /// SubstractValues(zero, -2.50), giving 2.50 with isNsa true.
        /// </summary>
        private void ReverseSign<T>(ref T value, out bool isNsa) where T : new()
        {
            // Cleared first so every path, including unsupported types, leaves the out parameter
            // set.
            isNsa = false;
            // Type tests on the boxed value pick the helper; the double casts through object are
            // needed because a generic T cannot be cast straight to decimal or int.
            if (value is decimal)
            {
                if (GenericPrimitiveTypeHelper<decimal>.CompareValues((decimal)(object)value, (decimal)0.0M) < 0)
                {
                    // The zero passed here is built with one decimal place of scale; it serves as
                    // the minuend so the negative value is subtracted from zero.
                    value = (T)(object)GenericPrimitiveTypeHelper<decimal>.SubstractValues(new decimal(0, 0, 0, false, 1), (decimal)(object)value);
                    isNsa = true;
                }
            }
            else if (value is Int32)
            {
                // Same comparison against zero for int values; only a strictly negative value
                // takes this branch.
                if (GenericPrimitiveTypeHelper<int>.CompareValues((Int32)(object)value, (Int32)(object)0) < 0)
                {
                    // Subtracting from zero mirrors the decimal branch; the result is boxed and
                    // cast back to T before being written through the ref parameter.
                    value = (T)(object)GenericPrimitiveTypeHelper<int>.SubstractValues((Int32)(object)0, (Int32)(object)value);
                    isNsa = true;
                }
            }
        }

        /// <summary>
        /// Fetches the record through GetRateTableBase and casts it to the requested generic
        /// interface. A missing table casts to null without error, but a record of a different
        /// value or range type throws InvalidCastException here.
        /// </summary>
        private IValueRecord<T, V> GetRateTable<T, V>(RateTableIndicator rateTableIndicator, DateTime shipDate, RatingDataType eRatingDataType)
        {
            IValueRecordBase valueRecordBase = GetRateTableBase(rateTableIndicator, shipDate, eRatingDataType);
            IValueRecord<T, V> valueRecord = null;
            valueRecord = (IValueRecord<T, V>)valueRecordBase;
            return valueRecord;
        }

        /// <summary>
        /// Returns the applicable range of the table, or null when GetRateTableBase finds no
        /// record. The cast runs before the null test; that is harmless for null, but a record of
        /// another type throws before the check is reached.
        /// </summary>
        private IValueRange GetRateTableApplicableRange<T, V>(RateTableIndicator rateTableIndicator, DateTime shipDate, RatingDataType eRatingDataType) where T : new() where V : IValueRange
        {
            IValueRange applicableRange = null;
            IValueRecordBase valueRecordBase = GetRateTableBase(rateTableIndicator, shipDate, eRatingDataType);
            IValueRecord<T, V> valueRecord = (IValueRecord<T, V>)valueRecordBase;
            // Tests the base reference; a successful cast leaves valueRecord null in the same
            // case, so either test would guard the member access.
            if (valueRecordBase != null)
            {
                applicableRange = (IValueRange)valueRecord.ApplicableRange;
            }

            return applicableRange;
        }

        /// <summary>
        /// Reads one cell from a RateValueTable, chosen by rangeValue and column, then runs it
        /// through ReverseSign so a negative stored value comes back positive with isNsa true. When
        /// no record exists it throws a plain Exception rather than returning a default, and
        /// TryGetTabularRateValueReturnRateFirst relies on that to detect a missing return table.
        /// </summary>
        private T GetTabularRateValue<T, U, V>(RateTableIndicator rateTableIndicator, object rangeValue, int column, DateTime shipDate, RatingDataType eRatingDataType, out bool isNsa) where T : new() where U : IValueRange where V : IValueRange
        {
            IValueRecordBase valueRecordBase = GetRateTableBase(rateTableIndicator, shipDate, eRatingDataType);
            // Set before any lookup so isNsa has a value even if the lookup throws.
            isNsa = false;
            // Cast before the null test: null passes through, but a record that is not a
            // RateValueTable with these type arguments throws InvalidCastException.
            RateValueTable<T, U, V> ratesTable = (RateValueTable<T, U, V>)valueRecordBase;
            if (valueRecordBase != null)
            {
                // rangeValue is passed as object, so its type must match what the table's GetValue
                // expects.
                T val = ratesTable.GetValue(rangeValue, column);
                ReverseSign<T>(ref val, out isNsa);
                return val;
            }
            throw new Exception("No data in Rate Set.");
        }

        /// <summary>
        /// Fixed class-level values; 785.0M / 1000.0M is evaluated once at type initialization to
        /// 0.785.
        /// </summary>
        private static readonly decimal DimWeightThreshold = 1728.0M;
        private static readonly decimal DimWeightNRAF = 785.0M / 1000.0M;
        private static readonly int DestCountryListEnumIDNone = 0;
        /// <summary>
        /// Prefers the return-rate table when isReturnRate is true and
        /// GetRateTableIndicatorForReturn yields a different indicator. Any exception from that
        /// lookup is logged and swallowed, and the standard table is read instead. isReturnRate is
        /// set to false whenever the standard table supplies the value, so afterwards the caller
        /// can tell which table priced the item. Failures on the standard table are not caught.
        /// </summary>
        private T TryGetTabularRateValueReturnRateFirst<T, U, V>(RateTableIndicator rateTableIndicator, object rangeValue, int column, DateTime shipDate, RatingDataType eRatingDataType, ref bool isReturnRate, out bool isNsa) where T : new() where U : IValueRange where V : IValueRange
        {
            // Check if this is a return
            if (isReturnRate)
            {
                // Change rate table indicator to return rate table
                RateTableIndicator retRateTableIndicator = GetRateTableIndicatorForReturn(rateTableIndicator);

                // Determine if rate has been changed
                if (retRateTableIndicator != rateTableIndicator)
                {
                    // Catching every exception here covers both the "No data in Rate Set." case
                    // and a type mismatch in the return table, so either one falls back to the
                    // standard rate.
                    try
                    {
                        return GetTabularRateValue<T, U, V>(retRateTableIndicator, rangeValue, column, shipDate, eRatingDataType, out isNsa);
                    }
                    catch (Exception ex)
                    {
                        // The "Next" flag in this message compares the ship date with
                        // rateChangeDate_, not with the per-type date GetRateTables uses, and
                        // tests with >=, matching the inclusive switch.
                        string debugMessage =
                            "No return rate found: RateSetId " + rateSetId_ +
                            ": Wt " + rangeValue + " Next: " + (shipDate >= rateChangeDate_) + " from: " + retRateTableIndicator.ToString() +
                            " error: " + ex.Message;
                        // Logged at debug level only, so a missing return table is silent under
                        // normal logging and the caller sees just isReturnRate turned false.
                        log.Debug(debugMessage);
                    }
                }
            }
            // Reached when no return rate was requested, when the return indicator equals the
            // standard one, or when the return lookup threw; in all three cases the result is the
            // standard rate.
            isReturnRate = false;
            // Unlike the return attempt, this call is not wrapped, so a missing standard table
            // throws to the caller.
            return GetTabularRateValue<T, U, V>(rateTableIndicator, rangeValue, column, shipDate, eRatingDataType, out isNsa);
        }

        // =======================================================================
        private static ConsolidatorMaxWeightLookupEntry[] consolidatorMaxWeightLookup_ = new ConsolidatorMaxWeightLookupEntry[]
        {
            new ConsolidatorMaxWeightLookupEntry(MailClass.DHLExpress, PackageType.ExpressEnvelope, RateTableIndicator.DHLExpressExpressEnvelopeMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.DHLExpress, PackageType.Package, RateTableIndicator.DHLExpressPackageMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.DHLExpress, PackageType.Documents, RateTableIndicator.DHLExpressDocumentsMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExGround, PackageType.Package, RateTableIndicator.FedExGroundPackageMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExHomeDelivery, PackageType.Package, RateTableIndicator.FedExHomeDeliveryPackageMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedEx2Day, PackageType.Envelope, RateTableIndicator.FedEx2DayEnvelopeMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedEx2Day, PackageType.Package, RateTableIndicator.FedEx2DayPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedEx2Day, PackageType.Pack, RateTableIndicator.FedEx2DayPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExExpressSaver, PackageType.Envelope, RateTableIndicator.FedExExpressSaverEnvelopeMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExExpressSaver, PackageType.Package, RateTableIndicator.FedExExpressSaverPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExExpressSaver, PackageType.Pack, RateTableIndicator.FedExExpressSaverPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExStandardOvernight, PackageType.Envelope, RateTableIndicator.FedExStandardOvernightEnvelopeMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExStandardOvernight, PackageType.Package, RateTableIndicator.FedExStandardOvernightPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExStandardOvernight, PackageType.Pack, RateTableIndicator.FedExStandardOvernightPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Envelope, RateTableIndicator.FedExPriorityOvernightEnvelopeMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Package, RateTableIndicator.FedExPriorityOvernightPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Pack, RateTableIndicator.FedExPriorityOvernightPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExInternationalGround, PackageType.Package, RateTableIndicator.FedExInternationalGroundPackageMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Envelope, RateTableIndicator.FedExInternationalEconomyEnvelopeMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Package, RateTableIndicator.FedExInternationalEconomyPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Pack, RateTableIndicator.FedExInternationalEconomyPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExInternationalPriority, PackageType.Envelope, RateTableIndicator.FedExInternationalPriorityEnvelopeMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExInternationalPriority, PackageType.Package, RateTableIndicator.FedExInternationalPriorityPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.FedExInternationalPriority, PackageType.Pack, RateTableIndicator.FedExInternationalPriorityPackagePakMaxWeight),
            new ConsolidatorMaxWeightLookupEntry(MailClass.UPSGroundSaver, PackageType.Package, RateTableIndicator.UPSGroundSaverMaxWeight),
        };

        /// <summary>
        /// Maps each mail class and package type pair to the indicator of its maximum-length table;
        /// as with the weight lookup, Package and Pack share one PackagePak indicator for several
        /// FedEx classes.
        /// </summary>
        private static ConsolidatorMaxDimensionLookupEntry[] consolidatorMaxLengthLookup_ = new ConsolidatorMaxDimensionLookupEntry[]
        {
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.ExpressEnvelope, RateTableIndicator.DHLExpressExpressEnvelopeMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.Package, RateTableIndicator.DHLExpressPackageMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.Documents, RateTableIndicator.DHLExpressDocumentsMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExGround, PackageType.Package, RateTableIndicator.FedExGroundPackageMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExHomeDelivery, PackageType.Package, RateTableIndicator.FedExHomeDeliveryPackageMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedEx2Day, PackageType.Envelope, RateTableIndicator.FedEx2DayEnvelopeMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedEx2Day, PackageType.Package, RateTableIndicator.FedEx2DayPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedEx2Day, PackageType.Pack, RateTableIndicator.FedEx2DayPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExExpressSaver, PackageType.Envelope, RateTableIndicator.FedExExpressSaverEnvelopeMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExExpressSaver, PackageType.Package, RateTableIndicator.FedExExpressSaverPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExExpressSaver, PackageType.Pack, RateTableIndicator.FedExExpressSaverPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExStandardOvernight, PackageType.Envelope, RateTableIndicator.FedExStandardOvernightEnvelopeMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExStandardOvernight, PackageType.Package, RateTableIndicator.FedExStandardOvernightPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExStandardOvernight, PackageType.Pack, RateTableIndicator.FedExStandardOvernightPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Envelope, RateTableIndicator.FedExPriorityOvernightEnvelopeMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Package, RateTableIndicator.FedExPriorityOvernightPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Pack, RateTableIndicator.FedExPriorityOvernightPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalGround, PackageType.Package, RateTableIndicator.FedExInternationalGroundPackageMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Envelope, RateTableIndicator.FedExInternationalEconomyEnvelopeMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Package, RateTableIndicator.FedExInternationalEconomyPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Pack, RateTableIndicator.FedExInternationalEconomyPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalPriority, PackageType.Envelope, RateTableIndicator.FedExInternationalPriorityEnvelopeMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalPriority, PackageType.Package, RateTableIndicator.FedExInternationalPriorityPackagePakMaxLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalPriority, PackageType.Pack, RateTableIndicator.FedExInternationalPriorityPackagePakMaxLength),
        };

        /// <summary>
        /// Holds only three DHLExpress entries, so a width-limit lookup for any other mail class
        /// has no entry here.
        /// </summary>
        private static ConsolidatorMaxDimensionLookupEntry[] consolidatorMaxWidthLookup_ = new ConsolidatorMaxDimensionLookupEntry[]
        {
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.ExpressEnvelope, RateTableIndicator.DHLExpressExpressEnvelopeMaxWidth),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.Package, RateTableIndicator.DHLExpressPackageMaxWidth),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.Documents, RateTableIndicator.DHLExpressDocumentsMaxWidth),
        };

        /// <summary>
        /// Like the width lookup, covers only the three DHLExpress package types.
        /// </summary>
        private static ConsolidatorMaxDimensionLookupEntry[] consolidatorMaxHeightLookup_ = new ConsolidatorMaxDimensionLookupEntry[]
        {
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.ExpressEnvelope, RateTableIndicator.DHLExpressExpressEnvelopeMaxHeight),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.Package, RateTableIndicator.DHLExpressPackageMaxHeight),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.DHLExpress, PackageType.Documents, RateTableIndicator.DHLExpressDocumentsMaxHeight),
        };

        /// <summary>
        /// Covers only FedEx mail classes; DHLExpress and UPS have no entry here, while Package and
        /// Pack again share one indicator where both appear.
        /// </summary>
        private static ConsolidatorMaxDimensionLookupEntry[] consolidatorMaxGirthPlusLengthLookup_ = new ConsolidatorMaxDimensionLookupEntry[]
        {
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExGround, PackageType.Package, RateTableIndicator.FedExGroundPackageMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExHomeDelivery, PackageType.Package, RateTableIndicator.FedExHomeDeliveryPackageMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedEx2Day, PackageType.Envelope, RateTableIndicator.FedEx2DayEnvelopeMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedEx2Day, PackageType.Package, RateTableIndicator.FedEx2DayPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedEx2Day, PackageType.Pack, RateTableIndicator.FedEx2DayPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExExpressSaver, PackageType.Envelope, RateTableIndicator.FedExExpressSaverEnvelopeMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExExpressSaver, PackageType.Package, RateTableIndicator.FedExExpressSaverPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExExpressSaver, PackageType.Pack, RateTableIndicator.FedExExpressSaverPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExStandardOvernight, PackageType.Envelope, RateTableIndicator.FedExStandardOvernightEnvelopeMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExStandardOvernight, PackageType.Package, RateTableIndicator.FedExStandardOvernightPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExStandardOvernight, PackageType.Pack, RateTableIndicator.FedExStandardOvernightPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Envelope, RateTableIndicator.FedExPriorityOvernightEnvelopeMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Package, RateTableIndicator.FedExPriorityOvernightPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExPriorityOvernight, PackageType.Pack, RateTableIndicator.FedExPriorityOvernightPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalGround, PackageType.Package, RateTableIndicator.FedExInternationalGroundPackageMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Envelope, RateTableIndicator.FedExInternationalEconomyEnvelopeMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Package, RateTableIndicator.FedExInternationalEconomyPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalEconomy, PackageType.Pack, RateTableIndicator.FedExInternationalEconomyPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalPriority, PackageType.Envelope, RateTableIndicator.FedExInternationalPriorityEnvelopeMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalPriority, PackageType.Package, RateTableIndicator.FedExInternationalPriorityPackagePakMaxGirthPlusLength),
            new ConsolidatorMaxDimensionLookupEntry(MailClass.FedExInternationalPriority, PackageType.Pack, RateTableIndicator.FedExInternationalPriorityPackagePakMaxGirthPlusLength),
        };

        /// <summary>
        /// Keyed by mail class alone, with no package type; each entry pairs a dim threshold
        /// indicator with a dim divisor indicator for one UPS class.
        /// </summary>
        private static ConsolidatorDimThresholdDivisorLookupEntry[] consolidatorDimThresholdDivisorLookup_ = new ConsolidatorDimThresholdDivisorLookupEntry[]
        {
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSNextDayAirEarly, RateTableIndicator.UPSNextDayAirEarlyDimThreshold, RateTableIndicator.UPSNextDayAirEarlyDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSNextDayAir, RateTableIndicator.UPSNextDayAirDimThreshold, RateTableIndicator.UPSNextDayAirDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSNextDayAirSaver, RateTableIndicator.UPSNextDayAirSaverDimThreshold, RateTableIndicator.UPSNextDayAirSaverDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSSecondDayAirAM, RateTableIndicator.UPS2ndDayAirAMDimThreshold, RateTableIndicator.UPS2ndDayAirAMDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSSecondDayAir, RateTableIndicator.UPS2ndDayAirDimThreshold, RateTableIndicator.UPS2ndDayAirDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSThreedaySelect, RateTableIndicator.UPS3DaySelectDimThreshold, RateTableIndicator.UPS3DaySelectDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSGround, RateTableIndicator.UPSGroundDimThreshold, RateTableIndicator.UPSGroundDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSGroundSaver, RateTableIndicator.UPSGroundSaverDimThreshold, RateTableIndicator.UPSGroundSaverDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSStandard, RateTableIndicator.UPSStandardDimThreshold, RateTableIndicator.UPSStandardDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSWorldwideExpress, RateTableIndicator.UPSWorldwideExpressDimThreshold, RateTableIndicator.UPSWorldwideExpressDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSWorldwideExpressPlus, RateTableIndicator.UPSWorldwideExpressPlusDimThreshold, RateTableIndicator.UPSWorldwideExpressPlusDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSWorldwideExpedited, RateTableIndicator.UPSWorldwideExpeditedDimThreshold, RateTableIndicator.UPSWorldwideExpeditedDimDivisor),
            new ConsolidatorDimThresholdDivisorLookupEntry(MailClass.UPSWorldwideSaver, RateTableIndicator.UPSWorldwideSaverDimThreshold, RateTableIndicator.UPSWorldwideSaverDimDivisor),
        };

        /// <summary>
        /// Keyed by carrier and package type rather than mail class; each entry names three
        /// indicators for default length, width and height, all for UPS package types.
        /// </summary>
        private static ConsolidatorDefaultDimensionLookupEntry[] consolidatorDefaultDimensionLookup_ = new ConsolidatorDefaultDimensionLookupEntry[]
        {
            new ConsolidatorDefaultDimensionLookupEntry(Carrier.UPS, PackageType.Tube, RateTableIndicator.UPSTubeDefaultLength, RateTableIndicator.UPSTubeDefaultWidth, RateTableIndicator.UPSTubeDefaultHeight),
            new ConsolidatorDefaultDimensionLookupEntry(Carrier.UPS, PackageType.Pack, RateTableIndicator.UPSPakDefaultLength, RateTableIndicator.UPSPakDefaultWidth, RateTableIndicator.UPSPakDefaultHeight),
            new ConsolidatorDefaultDimensionLookupEntry(Carrier.UPS, PackageType.ExpressBox, RateTableIndicator.UPSExpressSmallBoxDefaultLength, RateTableIndicator.UPSExpressSmallBoxDefaultWidth, RateTableIndicator.UPSExpressSmallBoxDefaultHeight),
            new ConsolidatorDefaultDimensionLookupEntry(Carrier.UPS, PackageType.ExpressBox10kg, RateTableIndicator.UPSExpressMediumBoxDefaultLength, RateTableIndicator.UPSExpressMediumBoxDefaultWidth, RateTableIndicator.UPSExpressMediumBoxDefaultHeight),
            new ConsolidatorDefaultDimensionLookupEntry(Carrier.UPS, PackageType.ExpressBox25kg, RateTableIndicator.UPSExpressLargeBoxDefaultLength, RateTableIndicator.UPSExpressLargeBoxDefaultWidth, RateTableIndicator.UPSExpressLargeBoxDefaultHeight),
        };
    }
}
