/*
 * Maps destination codes to delivery-time records for one origin, serialized under short JSON
 * names. Adding a record under an existing code replaces it. GetKeys returns a new list, so
 * callers can change it without touching the map. GetEDTRecord returns null for an unknown code or
 * an empty map.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of DALTEDOR.Common.PostalCalculator.EDTDestTable.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

  [JsonObject(MemberSerialization.Fields)]
  public class EDTDestTable
  {
    [JsonProperty(PropertyName = "t")]
    private DataTypeIndicator _typeIndentifier = DataTypeIndicator.EDTDestTable;

    [JsonProperty(PropertyName = "l")]
    private Dictionary<int, IEDTRecord> edtDestMap_ = new Dictionary<int, IEDTRecord>();

    public DataTypeIndicator _TypeIndentifier
    {
      get
      {
        return(_typeIndentifier);
      }
    }

    public void AddEDTRecord(int edtDestZip, IEDTRecord edtData)
		{
			if (edtDestMap_.ContainsKey(edtDestZip))
			{
				edtDestMap_[edtDestZip] = edtData;
			}
			else
			{
				edtDestMap_.Add(edtDestZip, edtData);
			}
		}

		public List<int> GetKeys()
		{
      List<int> keys = new List<int>(0);
			
      if (edtDestMap_ != null &&
          edtDestMap_.Count > 0)
      {
				// Keys come in dictionary enumeration order, which is not sorted, so
				// EDTOrgDestTable scans all of them in its upper-bound search.
				keys = new List<int>(edtDestMap_.Keys);
			}
			
      return keys;
		}

		public IEDTRecord GetEDTRecord(int edtDestZip)
		{
			if (edtDestMap_.Count > 0)
			{
				IEDTRecord value = null;
				edtDestMap_.TryGetValue(edtDestZip, out value);
				return value;
			}
			return null;
		}
  }
}
