/*
 * Computes a stepped value: a base amount covers everything up to a base range value, and each
 * further started range increment adds a fixed value increment. Instances come from
 * CreateIncrementalRates or from JSON deserialization of the private fields. The indexer is a
 * shorthand for GetValue.
 */
using System;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of DALTEDOR.Common.PostalCalculator.IncrementalRates.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

  [JsonObject(MemberSerialization.Fields)]
  public class IncrementalRates : IValueRecord<decimal, ValueUpperCutoff>
  {
    /// <summary>
    /// Fields are serialized under these short names, so renaming one stops existing JSON that uses
    /// the old name from filling the field.
    /// </summary>
    [JsonProperty(PropertyName = "bv")]
    private decimal baseValue_;
    
    [JsonProperty(PropertyName = "br")]
    private decimal baseRangeValue_;
    
    [JsonProperty(PropertyName = "vi")]
    private decimal valueIncrement_;
    
    [JsonProperty(PropertyName = "ri")]
    private decimal rangeIncrement_;
    
    [JsonProperty(PropertyName = "r")]
    private ValueUpperCutoff applicableRange_;

    [JsonProperty(PropertyName = "t")]
    private DataTypeIndicator _typeIndentifier = DataTypeIndicator.IncrementalRates;

    [JsonProperty(PropertyName = "i")]
    private RateTableIndicator tableIndicator_ = RateTableIndicator.Unknown;

    public IncrementalRates(
      )
    {
    }

    /// <summary>
    /// Use this function to create an IncrementalRates.
    /// </summary>
    public static IncrementalRates
      CreateIncrementalRates(
        decimal baseValue,
        decimal baseRangeValue,
        decimal valueIncrement,
        decimal rangeIncrement,
        ValueUpperCutoff applicableRange,
        RateTableIndicator tableIndicator
        )
    {
      IncrementalRates iR = new IncrementalRates();
      
      iR.baseValue_ = baseValue;
      iR.baseRangeValue_ = baseRangeValue;
      iR.valueIncrement_ = valueIncrement;
      iR.rangeIncrement_ = rangeIncrement;
      iR.applicableRange_ = applicableRange;
      iR.tableIndicator_ = tableIndicator;
      
      return(iR);
    }

    //##################################################
    //##  IValueRecord<T,U> ABSTRACT METHOD OVERRIDES ##
    //##################################################

    public override ValueUpperCutoff  ApplicableRange
    {
      get
      {
        return applicableRange_;
      }

      set
      {
        applicableRange_ = value;
      }
    }

		public override RateTableIndicator TableIndicator
		{
			get
			{
				return tableIndicator_;
			}

			set
			{
				tableIndicator_ = value;
			}
		}

		public decimal GetValue(decimal rangeValue)
		{
			decimal retValue = -1;

			// The range value is rounded up first, so 3.2 counts as 4, before its excess over
			// baseRangeValue_ is measured.
			decimal rangeValueCeiling = Math.Ceiling(rangeValue);

			retValue = baseValue_;

			decimal rangeValueVariance = rangeValueCeiling - baseRangeValue_;

			// At or below the base range only the base value applies. Otherwise the excess is
			// split into increments, rounded up. Example: base 5.00 at range 1, 0.50 per 2 units,
			// range 3.2. That gives ceiling 4, excess 3 and 3/2 = 1.5, rounded to 2 increments, so
			// 5.00 + 1.00 = 6.00. A zero rangeIncrement_ with a positive excess throws
			// DivideByZeroException.
			if (rangeValueVariance > 0)
			{
				decimal numIncrements = Math.Ceiling(rangeValueVariance / rangeIncrement_);
				retValue +=	(numIncrements * valueIncrement_);
			}

			return retValue;
		}

		public decimal this[decimal rangeValue]
		{
			get
			{
				return GetValue(rangeValue);
			}
		}

		public override String ToString()
		{
			String retStr = "{ " +
											"tableIndicator_" + " = " + tableIndicator_ + ", " +
											"_typeIndentifier" + " = " + _typeIndentifier + ", " +
											"applicableRange_" + " = " + applicableRange_ + ", " +
											"baseValue_" + " = " + baseValue_ + ", " +
											"baseRangeValue_" + " = " + baseRangeValue_ + ", " +
											"valueIncrement_" + " = " + valueIncrement_ + ", " +
											"rangeIncrement_" + " = " + rangeIncrement_;

			return retStr;
		}
  }
}
