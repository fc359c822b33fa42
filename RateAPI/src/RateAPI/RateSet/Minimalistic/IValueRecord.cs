/*
 * Abstract generic base that adds a settable ApplicableRange of type U to IValueRecordBase;
 * IncrementalRates fills U with ValueUpperCutoff.
 */
using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of DALTEDOR.Common.PostalCalculator.IValueRecord.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

  public abstract class IValueRecord<T,U> : IValueRecordBase
  {
    public abstract U ApplicableRange { get; set; }
  }
}
