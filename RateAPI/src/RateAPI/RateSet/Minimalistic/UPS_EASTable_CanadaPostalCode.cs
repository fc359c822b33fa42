/*
 * Reports whether a destination postal code carries a surcharge type, looking up the surcharge
 * type number as text and then the cleansed code. Only a stored 1 counts, and any exception yields
 * false.
 */
using System;
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{

	public class UPS_EASTable_CanadaPostalCode : RateValueTableNativeJSONLookup_2D<int>
	{
		public UPS_EASTable_CanadaPostalCode(String jSONString) : 
		base(RateTableIndicator.UPS_EAS_CanadaPostalCode, jSONString) 
		{
		}
		
		public bool Contains(SurchargeType surchargeTypeId, String destinationZip)
		{
			Boolean _contains;
			try
			{
				destinationZip = CleanseToCanadaZip(destinationZip);
				
				Int32 _value = FindRateValueInternal(((int)surchargeTypeId).ToString(), destinationZip, 1);
				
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
