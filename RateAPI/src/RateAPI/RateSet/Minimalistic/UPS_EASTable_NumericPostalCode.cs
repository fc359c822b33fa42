/*
 * Reports whether a destination carries a surcharge type, looking up the surcharge type number,
 * the destination country number and the cleansed numeric postal code in turn. Only a stored 1
 * counts. Any exception, including one raised while cleansing, yields false.
 */
using System;
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{

	public class UPS_EASTable_NumericPostalCode : RateValueTableNativeJSONLookup_3D<int>
	{
		// Non Canada postal code numeric surcharge
		public UPS_EASTable_NumericPostalCode(String jSONString) : 
		base(RateTableIndicator.UPS_EAS_NumericPostalCode, jSONString) 
		{
		}
		
		public bool Contains(SurchargeType surchargeTypeId, Int32 destCountryListEnumID, String destinationZip)
		{
			Boolean _contains;
			try
			{
				destinationZip = CleanseToNumericZip(destinationZip);
				
				Int32 _value = FindRateValueInternal(((int)surchargeTypeId).ToString(), destCountryListEnumID.ToString(), destinationZip, 1);
				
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
