/*
 * Names the type marker that each JSON rate entry carries, grouped by the shape of the entry. Only
 * Unknown has an explicit value; the others number on from it in declaration order, so
 * ValueUpperCutoff is 1 and ValueRange is 2. Inserting a member therefore shifts the numbers of
 * all later members. Files that store member names are not affected by such a shift.
 */
namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// The "t" marker of every JSON rate entry: it tells SimpleRatingDataJsonConverter which type
    /// to build. Data files write the member names (StringEnumConverter reads them).
    /// </summary>
    public enum DataTypeIndicator
    {
        /// <summary>
        /// The default of an unset marker field, such as SingleRateValue's before
        /// CreateSingleRateValue chooses a type.
        /// </summary>
        Unknown = 0,

        // Ranges
        ValueUpperCutoff,
        ValueRange,
        MultipleValues,
        DecimalValueRange,

        // Rows of tabular tables
        TabularRateRowDecimalUpperCutoff,
        TabularRateRowDecimalMultipleValues,
        TabularRateRowIntMultipleValues,
        TabularRateRowIntValueRange,
        TabularRateRowInternationalServiceInfoMultipleValues,
        TabularRateRowInternationalCountryInfoMultipleValues,
        TabularRateRowInternationalCountryRateInfoMultipleValues,
        TabularRateRowInternationalCountryInfoStringMultipleValues,

        // Tabular tables
        RateValueTableDecimalUpperCutoffUpperCutoff,
        RateValueTableDecimalValueUpperCutoffMultipleValues,
        RateValueTableDecimalMultipleValuesMultipleValues,
        RateValueTableDecimalValueUpperCutoffDecimalValueRange,
        RateValueTableIntMultipleValuesMultipleValues,
        RateValueTableIntValueRangeValueRange,
        RateValueTableInternationalServiceInfoMultipleValuesMultipleValues,
        RateValueTableInternationalCountryInfoMultipleValuesMultipleValues,
        RateValueTableInternationalCountryRateInfoMultipleValuesMultipleValues,
        RateValueTableInternationalCountryInfoStringMultipleValuesMultipleValues,

        // Single values
        SingleRateValueDecimalUpperCutoff,
        /// <summary>
        /// CreateSingleRateValue sets this for an int value, and sets the decimal member above for
        /// a decimal value.
        /// </summary>
        SingleRateValueIntUpperCutoff,
        /// <summary>
        /// Set for a DateTime value; unlike the two members above, its name carries no range
        /// suffix.
        /// </summary>
        SingleRateValueDateTime,

        // Two-dimensional tables
        TabularRateTwoDimensional,
        TabularRateTwoDimensionalIntValueRangeValueRangeMultipleValues,
        TabularRateTwoDimensionalDecimalValueUpperCutoffValueUpperCutoffValueUpperCutoff,
        TabularRateTwoDimensionalDecimalValueUpperCutoffMultipleValuesValueUpperCutoff,
        TabularRateTwoDimensionalDecimalMultipleValuesMultipleValuesValueUpperCutoff,
        /// <summary>
        /// The fixed marker of RateValueTableTwoDimensionalIncremental, whose rows are
        /// IncrementalRates entries.
        /// </summary>
        TabularRateTwoDimensionalIncremental,

        IncrementalRates,

        // Delivery times
        EDTDestTable,
        EDTDetailRecord,
        EDTExceptionRecord,

        // Holidays
        PostalHolidayDateRecord,
        PostalHolidayRecord,
        PostalHolidayTable,

        RawJSONString,
    }
}
