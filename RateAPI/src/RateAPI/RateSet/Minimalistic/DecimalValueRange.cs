/*
 * Holds an inclusive decimal range and reports whether a boxed decimal falls inside it. Fields are
 * serialized one by one under the one-letter JSON names below. Ranges are built with
 * CreateDecimalValueRange; the parameterless constructor leaves both ends at -1 and the type
 * indicator at DecimalValueRange.
 */
using System;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of DALTEDOR.Common.PostalCalculator.PostalRateValueRange.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

  [JsonObject(MemberSerialization.Fields)]
  public class DecimalValueRange : IValueRange
  {
    [JsonProperty(PropertyName = "t")]
    private DataTypeIndicator _typeIndentifier = DataTypeIndicator.DecimalValueRange;

    [JsonProperty(PropertyName = "s")]
    private decimal rangeStart_ = -1;
    
    [JsonProperty(PropertyName = "e")]
    private decimal rangeEnd_ = -1;

    public DecimalValueRange(
      )
    {
    }

    /// <summary>
    /// Use this function to create a DecimalValueRange.
    /// </summary>
    public static DecimalValueRange
      CreateDecimalValueRange(
        decimal rangeStart,
        decimal rangeEnd
        )
    {
      DecimalValueRange dVR = new DecimalValueRange();
      
      dVR.rangeStart_ = rangeStart;
      dVR.rangeEnd_ = rangeEnd;
      
      return(dVR);
    }

		/// <summary>
		/// Indicates whether a value is inside a range.
		/// </summary>
		/// <param name="value">Decimal value to check.</param>
		public override bool IsInsideRange(object value)
		{
			bool isInsideRange = false;
			
      // Both ends are inclusive: with start 1 and end 5, a value of 5 gives true and 5.01 gives
      // false. The argument must be a boxed decimal, because unboxing a boxed int such as 5 throws
      // InvalidCastException instead of returning false.
      if ((decimal)value >= rangeStart_ &&
					(decimal)value <= rangeEnd_)
			{
        isInsideRange = true;
      }
			return(isInsideRange);
		}

    //####################################################
    //####  Public Access Methods                     ####
    //####################################################

    public DataTypeIndicator _TypeIndentifier
    {
      get
      {
        return(_typeIndentifier);
      }
    }

    public decimal RangeStart
    {
      get
      {
        return(rangeStart_);
      }
    }

    public decimal RangeEnd
    {
      get
      {
        return(rangeEnd_);
      }
    }

		public override String ToString()
		{
			// For start 1 and end 5 this yields "{ _typeIndentifier = DecimalValueRange,
			// rangeStart_ = 1, rangeEnd_ = 5 }".
			String retStr = "{ " +
											"_typeIndentifier" + " = " + _typeIndentifier + ", " +
											"rangeStart_" + " = " + rangeStart_ + ", " +
											"rangeEnd_" + " = " + rangeEnd_ + 
								      " }";
			return retStr;
		}
	}
}
