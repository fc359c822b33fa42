/*
 * Reports whether a destination city carries a surcharge type, looking up the surcharge type
 * number, the destination country number and the trimmed city name. Only a stored 1 counts; a null
 * city or any other exception yields false.
 */
using System;
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
	public class UPS_EASTable_City : RateValueTableNativeJSONLookup_3D<int>
	{
		// City name surcharge
		public UPS_EASTable_City(String jSONString) : 
		base(RateTableIndicator.UPS_EAS_City, jSONString) 
		{
		}
		
		public bool Contains( SurchargeType surchargeTypeId, Int32 destCountryListEnumID, String destinationCity)
		{
			Boolean _contains;
			try
			{
				Int32 _value = FindRateValueInternal_ExactLeaf(((int)surchargeTypeId).ToString(), destCountryListEnumID.ToString(), destinationCity.Trim(), 1);
				_contains = (_value == 1);
			}
			catch (Exception)
			{
				_contains = false;
			}
			
			return _contains;
		}
	}
}
