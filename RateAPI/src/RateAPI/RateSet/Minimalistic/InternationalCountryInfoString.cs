using System;
using daltedor.altalix.rates.protocol;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// JSON Serializable value for
  /// Rate/DALTEDOR.Common.PostalCalculator.InternationalCountryRatesTT-> "P" and "R".
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

  [JsonObject(MemberSerialization.Fields)]
  public class InternationalCountryInfoString
  {
    /// <summary>
    /// Wraps the text in an object keyed "v" rather than storing it as a bare JSON string.
    /// </summary>
    [JsonProperty(PropertyName = "v")]
    private string value_;

    public InternationalCountryInfoString(
      )
    {
    }

		/// <summary>
    /// Prohibited or restricted if any, or null.
    /// </summary>
		public string Value
		{
			get
			{
				return(value_);
			}
			set
			{
				value_ = value;
			}
		}
	}
}
