/*
 * Carries three delivery-time values for one origin and destination prefix pair, serialized by
 * field under one-letter names. EDTCalculator reads FirstClass for First Class and Priority for
 * Priority and Express. It reads Standard for Media Mail, Standard Post, Parcel Select,
 * non-machinable and OSM flats. A value of 0 makes GetEDT fall back to a fixed range.
 */
using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of DALTEDOR.Common.PostalCalculator.EDTDetailRecord.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

  [JsonObject(MemberSerialization.Fields)]
  public class EDTDetailRecord : IEDTRecord
  {
    [JsonProperty(PropertyName = "t")]
    private DataTypeIndicator _typeIndentifier = DataTypeIndicator.EDTDetailRecord;

    [JsonProperty(PropertyName = "f")]
    private int firstClass_;
    
    [JsonProperty(PropertyName = "p")]
    private int priority_;
    
    [JsonProperty(PropertyName = "s")]
    private int standard_;

    public DataTypeIndicator _TypeIndentifier
    {
      get
      {
        return(_typeIndentifier);
      }
    }

    public int FirstClass
    {
      get
      {
				return firstClass_;
      }
			
      set
      {
				firstClass_ = value;
      }
    }

    public int Priority
    {
      get
      {
				return priority_;
      }
			
      set
      {
				priority_ = value;
      }
    }

    public int Standard
    {
      get
      {
				return standard_;
      }
			
      set
      {
				standard_ = value;
      }
    }
  }
}
