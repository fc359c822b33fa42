/*
 * Gives a two-level lookup: an origin code leads to an EDTDestTable, and a destination code leads
 * from there to a delivery-time record. Entries are serialized under short JSON names.
 * EDTCalculator fills it through AddEDTDestTable, which replaces any table already stored for an
 * origin. It reads it through GetEDTRecord in either exact or upper-bound mode.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of DALTEDOR.Common.PostalCalculator.EDTOrgDestTable.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

	[JsonObject(MemberSerialization.Fields)]
  public class EDTOrgDestTable
  {
    [JsonProperty(PropertyName = "t")]
    private DataTypeIndicator _typeIndentifier;

    [JsonProperty(PropertyName = "l")]
    private Dictionary<int, EDTDestTable> edtOrgDestMap_ = new Dictionary<int, EDTDestTable>();

    public DataTypeIndicator _TypeIndentifier
    {
      get
      {
        return(_typeIndentifier);
      }
    }

		public void AddEDTDestTable(int edtOrgZip, EDTDestTable destTable)
		{
			if (edtOrgDestMap_.ContainsKey(edtOrgZip))
			{
				edtOrgDestMap_[edtOrgZip] = destTable;
			}
			else
			{
				edtOrgDestMap_.Add(edtOrgZip, destTable);
			}
		}
	
		public List<int> GetKeys()
		{
			List<int> keys = new List<int>(0);
			
      if (edtOrgDestMap_ != null &&
          edtOrgDestMap_.Count > 0)
      {
				keys = new List<int>(edtOrgDestMap_.Keys);
			}
			
      return keys;
		}
	
		public EDTDestTable GetEDTDestTable(int edtOrgZip)
		{
			EDTDestTable value = null;
			
      if (edtOrgDestMap_.Count > 0)
			{
				edtOrgDestMap_.TryGetValue(edtOrgZip, out value);
			}
			return value;
		}

		/// <summary>
		/// An unknown origin or an empty map returns null in both modes.
		/// </summary>
		public IEDTRecord GetEDTRecord(int edtOrgZip, int edtDestZip, bool findUpper)
		{
			if (edtOrgDestMap_.Count > 0)
			{
				EDTDestTable destTable;
				edtOrgDestMap_.TryGetValue(edtOrgZip, out destTable);
				if (destTable != null)
				{
					// Upper-bound mode picks the smallest destination key strictly greater than
					// edtDestZip, with -1 meaning none found yet. Keys 100, 300 and 200 with 150
					// give 200; an equal key is skipped, so keys 150 and 160 with 150 give 160. If
					// no key is larger the result is null.
					if (findUpper)
					{
            List<int> keys = destTable.GetKeys();
						int found = -1;
						
            if (keys != null &&
                keys.Count > 0)
            {
							for (int i = 0; i < keys.Count; i++)
							{
								if (keys[i] > edtDestZip)
								{
									if (found == -1)
									{
										found = keys[i];
									}
									else if (found > keys[i])
									{
										found = keys[i];
									}
								}
							}
						}
						
            if (found != -1)
						{
							return destTable.GetEDTRecord(found);
						}
					}
					else
					{
						return destTable.GetEDTRecord(edtDestZip);
					}
				}
			}
			
      return null;
		}
  }
}
