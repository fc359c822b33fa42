/*
 * Holds one delivery time, serialized as "d", which EDTCalculator returns directly for Priority
 * and Express when an exception table has an entry for the ZIP pair. A zero here is still returned
 * and stops the search, so GetEDT then treats it as no data.
 */
using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of DALTEDOR.Common.PostalCalculator.EDTExceptionRecord.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

  [JsonObject(MemberSerialization.Fields)]
  public class EDTExceptionRecord : IEDTRecord
  {
    [JsonProperty(PropertyName = "t")]
    private DataTypeIndicator _typeIndentifier = DataTypeIndicator.EDTExceptionRecord;

    [JsonProperty(PropertyName = "d")]
    public int deliveryTime_;

    public DataTypeIndicator _TypeIndentifier
    {
      get
      {
        return(_typeIndentifier);
      }
    }

    public int DeliveryTime
    {
      get
      {
        return(deliveryTime_);
      }
      set
      {
        deliveryTime_ = value;
      }
    }
  }
}
