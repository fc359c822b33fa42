/*
 * Implements a two-dimensional rate table as an ordered list of nested RateValueTable instances.
 * The first key picks a nested table by its ApplicableRange, and the second key picks a row inside
 * it through that table's FindRow. CreateRateValueTableTwoDimensional sets a type tag derived from
 * the generic arguments and throws on unsupported combinations. GetValue follows one of two paths
 * depending on the lookup type, while SetValue always resolves the outer table through FindRow. W
 * only fixes the IValueRecord base type; the table keeps no range of its own.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <typeparam name="T">The rate value in a cell</typeparam>
    /// <typeparam name="U">The range to use to look up the value.</typeparam>
    [JsonObject(MemberSerialization.OptIn)]
    public class RateValueTableTwoDimensional<T, U, V, W> : IValueRecord<T, W> where T : new() where U : IValueRange where V : IValueRange where W : IValueRange
    {

        /// <summary>
        /// Default constructor for deserialization
        /// </summary>
        public RateValueTableTwoDimensional()
        {
        }

        /// <summary>
        /// AddRow stores nested tables unchanged, so adding rows before setting the indicator and
        /// lookup type does not affect them. Each nested table keeps its own lookup type, which
        /// governs the second-key search.
        /// </summary>
        static public RateValueTableTwoDimensional<T, U, V, W> CreateRateValueTableTwoDimensional(RateValueTable<T, U, V>[] rows, RateTableIndicator tableIndicator, RateTableLookupType lookupType)
        {
            RateValueTableTwoDimensional<T, U, V, W> rateValueTable = new RateValueTableTwoDimensional<T, U, V, W>();
            DataTypeIndicator tableDataIndicator = DataTypeIndicator.Unknown;

            GetRateTableDataIndicators(typeof(T), typeof(U), typeof(V),typeof(W), out tableDataIndicator);

            rateValueTable._TypeIndentifier = tableDataIndicator;
            rateValueTable.AddRows(rows);
            rateValueTable.tableIndicator_ = tableIndicator;
            rateValueTable.lookupType_ = lookupType;

            return (rateValueTable);
        }

        /// <summary>
        /// Maps cell T, row range U, nested-table range V and outer range W to a tag. The supported
        /// combinations are disjoint; e.g. int cells with ValueRange rows in ValueRange tables
        /// under MultipleValues give
        /// TabularRateTwoDimensionalIntValueRangeValueRangeMultipleValues. Any other mix throws
        /// System.Exception.
        /// </summary>
        static private void GetRateTableDataIndicators(Type cellDataType, Type rowRangeDataType, Type containedTableRangeDataType, Type tableRangeDataType, out DataTypeIndicator tableDataIndicator)
        {
            tableDataIndicator = DataTypeIndicator.Unknown;

            if (tableRangeDataType == typeof(MultipleValues) && containedTableRangeDataType == typeof(ValueRange) && rowRangeDataType == typeof(ValueRange) && cellDataType == typeof(int))
            {
                tableDataIndicator = DataTypeIndicator.TabularRateTwoDimensionalIntValueRangeValueRangeMultipleValues;
            }

            if (tableRangeDataType == typeof(ValueUpperCutoff))
            {
                if (containedTableRangeDataType == typeof(ValueUpperCutoff))
                {
                    if (rowRangeDataType == typeof(ValueUpperCutoff) && cellDataType == typeof(decimal))
                    {
                        tableDataIndicator = DataTypeIndicator.TabularRateTwoDimensionalDecimalValueUpperCutoffValueUpperCutoffValueUpperCutoff;
                    }
                }
                else if (containedTableRangeDataType == typeof(MultipleValues))
                {
                    if (rowRangeDataType == typeof(ValueUpperCutoff) && cellDataType == typeof(decimal))
                    {
                        tableDataIndicator = DataTypeIndicator.TabularRateTwoDimensionalDecimalValueUpperCutoffMultipleValuesValueUpperCutoff;
                    }

                    if(rowRangeDataType == typeof(MultipleValues) && cellDataType == typeof(decimal))
                    {
                        tableDataIndicator = DataTypeIndicator.TabularRateTwoDimensionalDecimalMultipleValuesMultipleValuesValueUpperCutoff;
                    }
                }
            }

            if (tableDataIndicator == DataTypeIndicator.Unknown)
            {
                throw new System.Exception("Unsuported rate table type.");
            }
        }

        /// <summary>
        /// Kept only by tables from the parameterless constructor that are not deserialized; the
        /// factory overwrites it, and deserialization reads it from key t.
        /// </summary>
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.TabularRateTwoDimensional;

        public DataTypeIndicator _TypeIndentifier
        {
            get { return _typeIndentifier; }
            private set { _typeIndentifier = value; }
        }

        /// <summary>
        /// FindRow and GetValue call IsInsideRange on each nested table's ApplicableRange, so every
        /// nested table needs a range set.
        /// </summary>
        [JsonProperty("r")]
        private List<RateValueTable<T, U, V>> rows_ = new List<RateValueTable<T, U, V>>(0);

        [JsonProperty("i")]
        private RateTableIndicator tableIndicator_ = RateTableIndicator.Unknown;
        public override RateTableIndicator TableIndicator
        {
            get { return tableIndicator_; }
            set { tableIndicator_ = value; }
        }

        [JsonProperty("l")]
        private RateTableLookupType lookupType_;

        public RateTableLookupType LookupType
        {
            get { return lookupType_; }
            private set { lookupType_ = value; }
        }

        /// <summary>
        /// Always default(W); assignments are discarded.
        /// </summary>
        public override W ApplicableRange
        {
            get { return default(W); }
            set { }
        }

        #region Index Operator
        
        /// <summary>
        /// Null only when there are no nested tables; an index outside the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public RateValueTable<T, U, V> GetRow(int rowIndex)
        {
              RateValueTable<T, U, V> tableRecord = null;

              if (rows_.Count > 0)
              {
                  tableRecord = rows_[rowIndex];
              }

              return tableRecord;
        }
        
        /// <summary>
        /// Returns the last nested table containing rangeValue under ReturnLastFound, the first
        /// under any other lookup type, and null if none matches. Unlike RateValueTable.FindRow, a
        /// null range is not treated as a catch-all.
        /// </summary>
        public RateValueTable<T, U, V> FindRow(object rangeValue)
        {
            int index;

            // Search stacked fee tables backwards (with highest index first).
            if (this.lookupType_ == RateTableLookupType.ReturnLastFound)
            {
                for (index = rows_.Count - 1; index >= 0; --index)
                {
                    if (rows_[index].ApplicableRange.IsInsideRange(rangeValue))
                    {
                        break;
                    }
                }

                // Note: this will return null when the index is -1 (value not found).
                return index < 0 ? null : rows_[index];
            }

            // Search stacked fee tables forwards (with lowest index first).
            for (index = 0; index < rows_.Count; ++index)
            {
                if (rows_[index].ApplicableRange.IsInsideRange(rangeValue))
                {
                    break;
                }
            }

            // Note: this will return null when the index goes off the end (value not found).
            return index == rows_.Count ? null : rows_[index];
        }

        /// <summary>
        /// Under any lookup type other than ReturnExactMatch, only the nested table chosen by
        /// FindRow is searched for rangeValue2. ReturnExactMatch instead walks, in order, every
        /// nested table whose range contains rangeValue1, and stops at the first one holding a row
        /// for rangeValue2. Example: tables 0 and 1 both contain rangeValue1, but only table 1 has
        /// a row for rangeValue2. ReturnExactMatch returns table 1's cell, while a forward lookup
        /// stops at table 0 and returns the default.
        /// </summary>
        public T GetValue(object rangeValue1, object rangeValue2, int column)
        {
            T result = (T)GenericPrimitiveTypeHelper<T>.GetDefaultObject(_typeIndentifier);

            if (lookupType_ != RateTableLookupType.ReturnExactMatch)
            {
                TableRecord<T, U> row;
                RateValueTable<T, U, V> nestedTable = FindRow(rangeValue1);

                if (nestedTable != null)
                {
                    row = nestedTable.FindRow(rangeValue2);
                    if (row != null)
                    {
                        result = row[column];
                    }
                }
            }
            else
            {
                for(int i = 0; i < rows_.Count; ++i)
                {
                    if(rows_[i].ApplicableRange.IsInsideRange(rangeValue1))
                    {
                        RateValueTable<T, U, V> nestedTable = rows_[i];

                        if(nestedTable != null)
                        {
                            TableRecord<T, U> row = nestedTable.FindRow(rangeValue2);
                            if(row != null)
                            {
                                result = row[column];
                                break;
                            }
                        }
                    }
                }

            }

            return (result);
        }

        /// <summary>
        /// Resolves through FindRow whatever the lookup type, and drops the value when either key
        /// finds nothing.
        /// </summary>
        public void SetValue(T value, object rangeValue1, object rangeValue2, int column)
        {
            RateValueTable<T, U, V> nestedTable = FindRow(rangeValue1);

            if (nestedTable != null)
            {
                TableRecord<T, U> row = nestedTable.FindRow(rangeValue2);
                if (row != null)
                {
                    row[column] = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Stored by reference; the nested table's tags are left as they are.
        /// </summary>
        public void AddRow(RateValueTable<T, U, V> row)
        {
            rows_.Add(row);
        }

        public void AddRows(RateValueTable<T, U, V>[] rows)
        {
            if (rows != null)
            {
                foreach (RateValueTable<T, U, V> row in rows)
                {
                    AddRow(row);
                }
            }
        }

        /// <summary>
        /// Takes other's tag, indicator and lookup type, then appends other's nested tables after
        /// this one's, shared rather than copied. Where ranges overlap, the earlier tables win a
        /// forward search.
        /// </summary>
        public void MergeWith(RateValueTableTwoDimensional<T, U, V, W> other)
        {
            this._TypeIndentifier = other._TypeIndentifier;
            this.tableIndicator_ = other.TableIndicator;
            this.lookupType_ = other.LookupType;

            this.AddRows(other.rows_.ToArray());
        }

        /// <summary>
        /// Keys are the outer value, the inner value and the column, in that order.
        /// </summary>
        public T this[object rangeValue1, object rangeValue2, int column]
        {
            get
            {
                return GetValue(rangeValue1, rangeValue2, column);
            }
            set
            {
                SetValue(value, rangeValue1, rangeValue2, column);
            }
        }

        public int Count
        {
            get { return (rows_.Count); }
        }

        
    }
}
