/*
 * Implements a one-dimensional rate table: an ordered list of TableRecord rows, each covering a U
 * range, under a table-wide V range and a RateTableIndicator. CreateRateValueTable derives JSON
 * type tags from the generic arguments and rejects unsupported combinations. It then adds the
 * rows, stamping each with the row tag. Lookups go through FindRow, which picks the first or last
 * row whose range contains a value; GetValue or the indexer then reads one column, falling back to
 * a type default on a miss. MergeWith folds another table's settings and rows into this one.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <typeparam name="T">The rate value in a cell</typeparam>
    /// <typeparam name="U">The range to use to look up the value.</typeparam>
    /// <typeparam name="V">The set of ranges that this table applies to</typeparam>
    [JsonObject(MemberSerialization.OptIn)]
    public class RateValueTable<T, U, V> : IValueRecord<T, V> where T : new() where U : IValueRange where V : IValueRange        
    {
        /// <summary>
        /// Default constructor for deserialization
        /// </summary>
        public RateValueTable()
        {
        }
        
        /// <summary>
        /// The tags are computed and stored before AddRows runs, because AddRow copies
        /// _RowTypeIndentifier onto each row and would otherwise stamp Unknown. Unsupported T/U/V
        /// combinations throw before any row is added; a null rows array yields an empty table.
        /// </summary>
        static public RateValueTable<T, U, V> CreateRateValueTable(TableRecord<T, U>[] rows, V applicableRange, RateTableIndicator tableIndicator, RateTableLookupType lookupType)
        {
            
          RateValueTable<T, U, V> rateValueTable = new RateValueTable<T, U, V>();
          DataTypeIndicator tableDataIndicator = DataTypeIndicator.Unknown;
          DataTypeIndicator rowDataIndicator = DataTypeIndicator.Unknown;
            

            GetRateTableDataIndicators(typeof(T), typeof(U), typeof(V), out tableDataIndicator, out rowDataIndicator);

            rateValueTable.applicableRange_ = applicableRange;
            rateValueTable.tableIndicator_ = tableIndicator;
            rateValueTable.lookupType_ = lookupType;
            rateValueTable._TypeIndentifier = tableDataIndicator;
            rateValueTable._RowTypeIndentifier = rowDataIndicator;

            rateValueTable.AddRows(rows);

            return (rateValueTable);
        }

        /// <summary>
        /// The checks are independent ifs, but the supported combinations do not overlap, so at
        /// most one sets the tags. For example, decimal cells with ValueUpperCutoff rows in a
        /// MultipleValues table give RateValueTableDecimalValueUpperCutoffMultipleValues and
        /// TabularRateRowDecimalUpperCutoff. Any other mix, such as int cells with ValueUpperCutoff
        /// rows, leaves Unknown and throws System.Exception.
        /// </summary>
        static private void GetRateTableDataIndicators(Type cellDataType, Type rowRangeDataType, Type tableRangeDataType, out DataTypeIndicator tableDataIndicator, out DataTypeIndicator rowDataIndicator)
        {
            tableDataIndicator = DataTypeIndicator.Unknown;
            rowDataIndicator = DataTypeIndicator.Unknown;

            if (tableRangeDataType == typeof(ValueUpperCutoff) && rowRangeDataType == typeof(ValueUpperCutoff) && cellDataType == typeof(decimal))
            {
                tableDataIndicator = DataTypeIndicator.RateValueTableDecimalUpperCutoffUpperCutoff;
                rowDataIndicator = DataTypeIndicator.TabularRateRowDecimalUpperCutoff;
            }

            if (tableRangeDataType == typeof(MultipleValues))
            {
                if (rowRangeDataType == typeof(ValueUpperCutoff))
                {
                    if (cellDataType == typeof(decimal))
                    {
                        tableDataIndicator = DataTypeIndicator.RateValueTableDecimalValueUpperCutoffMultipleValues;
                        rowDataIndicator = DataTypeIndicator.TabularRateRowDecimalUpperCutoff;
                    }
                }
                else if (rowRangeDataType == typeof(MultipleValues))
                {

                    if (cellDataType == typeof(decimal))
                    {
                        tableDataIndicator = DataTypeIndicator.RateValueTableDecimalMultipleValuesMultipleValues;
                        rowDataIndicator = DataTypeIndicator.TabularRateRowDecimalMultipleValues;
                    }

                    if (cellDataType == typeof(int))
                    {
                        tableDataIndicator = DataTypeIndicator.RateValueTableIntMultipleValuesMultipleValues;
                        rowDataIndicator = DataTypeIndicator.TabularRateRowIntMultipleValues;
                    }

                    if (cellDataType == typeof(InternationalServiceInfo))
                    {
                        tableDataIndicator= DataTypeIndicator.RateValueTableInternationalServiceInfoMultipleValuesMultipleValues;
                        rowDataIndicator = DataTypeIndicator.TabularRateRowInternationalServiceInfoMultipleValues;
                    }

                    if (cellDataType == typeof(InternationalCountryInfo))
                    {
                        tableDataIndicator = DataTypeIndicator.RateValueTableInternationalCountryInfoMultipleValuesMultipleValues;
                        rowDataIndicator = DataTypeIndicator.TabularRateRowInternationalCountryInfoMultipleValues;
                    }

                    if (cellDataType == typeof(InternationalCountryRateInfo))
                    {
                        tableDataIndicator = DataTypeIndicator.RateValueTableInternationalCountryRateInfoMultipleValuesMultipleValues;
                        rowDataIndicator = DataTypeIndicator.TabularRateRowInternationalCountryRateInfoMultipleValues;
                    }

                    if (cellDataType == typeof(InternationalCountryInfoString))
                    {
                        tableDataIndicator = DataTypeIndicator.RateValueTableInternationalCountryInfoStringMultipleValuesMultipleValues;
                        rowDataIndicator = DataTypeIndicator.TabularRateRowInternationalCountryInfoStringMultipleValues;
                    }
                }
            }

            if (tableRangeDataType == typeof(ValueRange) && rowRangeDataType == typeof(ValueRange) && cellDataType == typeof(int))
            {
                tableDataIndicator = DataTypeIndicator.RateValueTableIntValueRangeValueRange;
                rowDataIndicator = DataTypeIndicator.TabularRateRowIntValueRange;
            }

            if (tableRangeDataType == typeof(DecimalValueRange) && rowRangeDataType == typeof(ValueUpperCutoff) && cellDataType == typeof(decimal))
            {
                tableDataIndicator = DataTypeIndicator.RateValueTableDecimalValueUpperCutoffDecimalValueRange;
                rowDataIndicator = DataTypeIndicator.TabularRateRowDecimalUpperCutoff;
            }

            if (tableDataIndicator == DataTypeIndicator.Unknown || rowDataIndicator == DataTypeIndicator.Unknown)
            {
                throw new System.Exception("Unsuported rate table type.");
            }
        }

        /// <summary>
        /// GetValue passes this tag to GenericPrimitiveTypeHelper to build the value returned on a
        /// miss.
        /// </summary>
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.Unknown;

        public DataTypeIndicator _TypeIndentifier
        {
            get { return _typeIndentifier; }
            private set { _typeIndentifier = value; }
        }

        /// <summary>
        /// Not serialized, so a deserialized table holds Unknown here until MergeWith copies a
        /// value in, and AddRow on such a table stamps Unknown onto its rows.
        /// </summary>
        [JsonIgnore]
        private DataTypeIndicator _rowTypeIndentifier = DataTypeIndicator.Unknown;

        public DataTypeIndicator _RowTypeIndentifier
        {
            get { return _rowTypeIndentifier; }
            private set { _rowTypeIndentifier = value; }
        }

        /// <summary>
        /// Order matters: FindRow returns the first hit in its scan direction.
        /// </summary>
        [JsonProperty("v")]
        private List<TableRecord<T, U>> rows_ = new List<TableRecord<T, U>>(0);

        [JsonProperty("i")]
        private RateTableIndicator tableIndicator_ = RateTableIndicator.Unknown;
        public override RateTableIndicator TableIndicator
        {
            get { return tableIndicator_; }
            set { tableIndicator_ = value; }
        }

        /// <summary>
        /// ReturnLastFound makes FindRow scan from the end; every other value scans from the start.
        /// </summary>
        [JsonProperty("l")]
        private RateTableLookupType lookupType_;

        public RateTableLookupType LookupType
        {
            get { return lookupType_; }
            private set { lookupType_ = value; }
        }

        /// <summary>
        /// RateValueTableTwoDimensional tests this range to choose among its nested tables.
        /// </summary>
        [JsonProperty("r")]
        private V applicableRange_;

        /// <summary>
        /// A null range is ignored and the previous one kept; for a value-type V the check always
        /// passes.
        /// </summary>
        private void SetApplicableRange(V applicableRange)
        {
            if (applicableRange != null)
            {
                applicableRange_ = applicableRange;
            }
        }

        public override V ApplicableRange
        {
            get { return applicableRange_; }
            set { SetApplicableRange(value); }
        }

        #region Index Operator
        
        /// <summary>
        /// Null only for an empty table; otherwise an index outside 0 to Count - 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TableRecord<T, U> GetRow(int rowIndex)
        {
              TableRecord<T, U> tableRecord = null;

              if (rows_.Count > 0)
              {
                  tableRecord = rows_[rowIndex];
              }

              return tableRecord;
        }
        
        /// <summary>
        /// A row with a null ApplicableRange ends the scan and is returned, so it catches any value
        /// not matched earlier in scan order. Example: rows 0 to 2, where rows 1 and 2 both contain
        /// the value; the forward scan returns row 1 and ReturnLastFound returns row 2.
        /// </summary>
        public TableRecord<T, U> FindRow(object rangeValue)
        {
            int index;

            // Search stacked fee tables backwards (with highest index first).
            if (this.lookupType_ == RateTableLookupType.ReturnLastFound)
            {
                for (index = rows_.Count - 1; index >= 0; --index)
                {
                    if (rows_[index].ApplicableRange == null)
                    {
                        break;
                    }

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
                if (rows_[index].ApplicableRange == null)
                {
                    break;
                }

                if (rows_[index].ApplicableRange.IsInsideRange(rangeValue))
                {
                    break;
                }
            }

            // Note: this will return null when the index goes off the end (value not found).
            return index == rows_.Count ? null : rows_[index];
        }

        /// <summary>
        /// Starting from the tag-based default means a negative column or an unmatched rangeValue
        /// returns that default instead of throwing; column is not checked against the row's width
        /// here.
        /// </summary>
        public T GetValue(object rangeValue, int column)
        {
            T result = (T)GenericPrimitiveTypeHelper<T>.GetDefaultObject(_typeIndentifier);

            if (column < 0)
            {
                return result;
            }

            TableRecord<T, U> row = FindRow(rangeValue);
            if (row != null)
            {
                result = row[column];
            }

            return (result);
        }

        /// <summary>
        /// If no row contains rangeValue the value is dropped without any signal.
        /// </summary>
        public void SetValue(T value, object rangeValue, int column)
        {
            TableRecord<T, U> row = FindRow(rangeValue);
            if (row != null)
            {
                row[column] = value;
            }
        }

        #endregion

        /// <summary>
        /// Overwrites the row's own tag with this table's row tag and keeps the row by reference; a
        /// null row throws NullReferenceException.
        /// </summary>
        public void AddRow(TableRecord<T, U> row)
        {
            row._TypeIndentifier = _rowTypeIndentifier;
            rows_.Add(row);
        }

        /// <summary>
        /// A null array adds nothing; rows go after existing ones, in array order.
        /// </summary>
        public void AddRows(TableRecord<T, U>[] rows)
        {
            if (rows != null)
            {
                foreach (TableRecord<T, U> row in rows)
                {
                    AddRow(row);
                }
            }
        }


        /// <summary>
        /// Overwrites this table's range, indicator, lookup type and both tags with other's, then
        /// appends other's rows after its own. Tags are copied first, so the appended rows get
        /// other's row tag. Rows are shared, not cloned, and since ToArray takes a snapshot,
        /// merging a table with itself doubles its rows. Where ranges overlap, existing rows win a
        /// forward FindRow and appended rows win under ReturnLastFound.
        /// </summary>
        public void MergeWith(RateValueTable<T, U, V> other)
        {
            this.applicableRange_ = other.ApplicableRange;
            this.tableIndicator_ = other.TableIndicator;
            this.lookupType_ = other.LookupType;
            this._TypeIndentifier = other._TypeIndentifier;
            this._RowTypeIndentifier = other._RowTypeIndentifier;

            this.AddRows(other.rows_.ToArray());
        }


        /// <summary>
        /// Reads return the default on a miss; writes to a missing row are dropped.
        /// </summary>
        public T this[object rangeValue, int column]
        {
            get
            {
                return GetValue(rangeValue, column);
            }
            set
            {
                SetValue(value, rangeValue, column);
            }
        }

        public int Count
        {
            get 
            {
                return (rows_.Count); 
            }
        }

        /// <summary>
        /// Each row's own ToString is joined with a newline and a space.
        /// </summary>
        public override string ToString()
        {
            List<string> sRows = rows_.ConvertAll(x => x.ToString());
            StringBuilder sb = new StringBuilder();
            sb.Append(
                "{ tableIndicator_ = " + tableIndicator_ +
                ", _typeIndentifier = " + _typeIndentifier +
                ", applicableRange_ = " + applicableRange_ +
                ", rows_ = [ " + String.Join("\n ", sRows.ToArray()) + " ] " +
                "}");

            return sb.ToString(); 
        }
    }
}
