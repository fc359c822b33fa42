/*
 * Reports whether a United Kingdom destination carries a surcharge type, looking up the surcharge
 * number and a four-character postal prefix. A stored 1 means yes; any exception, such as one from
 * a null code, means no.
 */
using System;
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
	public class UPS_EASTable_UnitedKingdomPostalCode : RateValueTableNativeJSONLookup_2D<int>
	{
		public UPS_EASTable_UnitedKingdomPostalCode(String jSONString) :
		base(RateTableIndicator.UPS_EAS_UnitedKingdomPostalCode, jSONString) 
		{
		}
		
		private string Extract4DigitPrefix(string destinationZip)
		{
			string cleansed = destinationZip.Trim();
			cleansed = cleansed.Replace("-", "");
			cleansed = cleansed.Replace(" ", "");
			
			// After spaces and hyphens are removed, "SW1A 1AA" becomes "SW1A", "AB1" becomes
			// "AB15" and "E1" becomes "E155". A four-character code stays as it is, and a single
			// character becomes empty.
			if (cleansed.Length > 4)
			{
				cleansed = cleansed.Substring(0,4);
			}
			else if (cleansed.Length == 3)
			{
				cleansed += "5";
			}
			else if (cleansed.Length == 2)
			{
				cleansed += "55";
			}
			else if (cleansed.Length < 2)
			{
				cleansed = "";
			}
			
			return cleansed;
		}
		
		public bool Contains(SurchargeType surchargeTypeId, String destinationZip)
		{
			Boolean _contains;
			try
			{
				String destinationPrefix = Extract4DigitPrefix(destinationZip);
				
				Int32 _value = FindRateValueInternal(((int)surchargeTypeId).ToString(), destinationPrefix, 1);
				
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
