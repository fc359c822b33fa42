/*
 * Looks up an expected delivery time string for a mail class and an origin and destination ZIP
 * pair, using process-wide static tables. AddEDTData merges origin-keyed tables into those
 * statics, and AddOsmEDTData swaps in a separate OSM source. Both must run before GetEDT can
 * return data-driven values; until then every lookup falls through to fixed ranges per class.
 * GetEDT validates and parses the ZIPs, then GetEDTFromData checks the exception tables, for
 * Priority and Express only, before the general table.
 */
using System;
using System.Collections.Generic;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of DALTEDOR.Common.PostalCalculator.EDTCalculator.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////
  public static class EDTCalculator
	{
		/// <summary>
		/// GetEDTFromData queries edtV3Data_ with three-digit origin and destination, edtExp5to5_
		/// with both five-digit, edtExp3to5_ with a three-digit origin and edtExp5to3_ with a
		/// three-digit destination.
		/// </summary>
		private static EDTOrgDestTable edtV3Data_ = new EDTOrgDestTable();
		private static EDTOrgDestTable edtExp5to3_ = new EDTOrgDestTable();
		private static EDTOrgDestTable edtExp5to5_ = new EDTOrgDestTable();
		private static EDTOrgDestTable edtExp3to5_ = new EDTOrgDestTable();
		
		private static OSMServiceStandard osmEdtData_ = new OSMServiceStandard();

		public static void AddEDTData(EDTOrgDestTable edtV3Data,
																	EDTOrgDestTable edtExp5to3,
																	EDTOrgDestTable edtExp5to5,
																	EDTOrgDestTable edtExp3to5)
		{
			// Null or empty inputs are skipped, so each table can be supplied alone. Each origin's
			// destination table is stored under that origin, replacing any stored earlier, so
			// repeated calls accumulate origins and the last call wins per origin.
			if (edtV3Data != null &&
					edtV3Data.GetKeys() != null &&
					edtV3Data.GetKeys().Count > 0)
			{
				List<int> edtOrgKeys = new List<int>(edtV3Data.GetKeys());
				for (int i = 0; i < edtV3Data.GetKeys().Count; i++)
				{
					EDTDestTable destTable = edtV3Data.GetEDTDestTable(edtOrgKeys[i]);
					edtV3Data_.AddEDTDestTable(edtOrgKeys[i], destTable);
				}
			}

			if (edtExp5to3 != null &&
					edtExp5to3.GetKeys() != null &&
					edtExp5to3.GetKeys().Count > 0)
			{
				List<int> edtOrgKeys = new List<int>(edtExp5to3.GetKeys());
				for (int i = 0; i < edtExp5to3.GetKeys().Count; i++)
				{
					EDTDestTable destTable = edtExp5to3.GetEDTDestTable(edtOrgKeys[i]);
					edtExp5to3_.AddEDTDestTable(edtOrgKeys[i], destTable);
				}
			}
			
			if (edtExp5to5 != null &&
					edtExp5to5.GetKeys() != null &&
					edtExp5to5.GetKeys().Count > 0)
			{
				List<int> edtOrgKeys = new List<int>(edtExp5to5.GetKeys());
				for (int i = 0; i < edtExp5to5.GetKeys().Count; i++)
				{
					EDTDestTable destTable = edtExp5to5.GetEDTDestTable(edtOrgKeys[i]);
					edtExp5to5_.AddEDTDestTable(edtOrgKeys[i], destTable);
				}
			}
			
			if (edtExp3to5 != null &&
					edtExp3to5.GetKeys() != null &&
					edtExp3to5.GetKeys().Count > 0)
			{
				List<int> edtOrgKeys = new List<int>(edtExp3to5.GetKeys());
				for (int i = 0; i < edtExp3to5.GetKeys().Count; i++)
				{
					EDTDestTable destTable = edtExp3to5.GetEDTDestTable(edtOrgKeys[i]);
					edtExp3to5_.AddEDTDestTable(edtOrgKeys[i], destTable);
				}
			}
		}

		public static void AddOsmEDTData(OSMServiceStandard oss)
		{
			// Replaces the whole OSM source rather than merging into it.
			osmEdtData_ = oss;
		}
		
		public static String GetEDT(daltedor.altalix.rates.protocol.MailClass mailClass, String orgZip, String destZip,
																out bool noDataAvailable, bool isGap)
		{
			noDataAvailable = false;
			String edtValue = "";
			int edtV3Value = 0;
	
			try
			{
				// Both codes need at least five characters after trimming, and only the first five
				// are parsed, so "12345-6789" becomes 12345. A non-numeric prefix makes int.Parse
				// throw, which is caught below and leads to the fallback.
				if (!String.IsNullOrEmpty(orgZip) &&
						orgZip.Trim().Length >= 5 &&
						!String.IsNullOrEmpty(destZip) &&
						destZip.Trim().Length >= 5)
				{
					// The OSM source is tried only when isGap is set. If it returns null or empty,
					// or isGap is false, the lookup continues as Standard Post, which also changes
					// the fallback range chosen below.
					if (mailClass == daltedor.altalix.rates.protocol.MailClass.MailClass_OSMPresortFlats)
					{
						if (isGap)
						{
							edtValue = osmEdtData_.GetEDT(orgZip, destZip);
							if (!String.IsNullOrEmpty(edtValue))
							{
								return edtValue;
							}
						}
						
						mailClass = daltedor.altalix.rates.protocol.MailClass.MailClass_StandardPost;
					}
					
					int orgZipInt = int.Parse(orgZip.Substring(0, 5));
					int destZipInt = int.Parse(destZip.Substring(0, 5));
					edtV3Value = GetEDTFromData(mailClass, orgZipInt, destZipInt);
				}
				else
				{
					Console.WriteLine("EDT::GetEDT: invalid format for orig zip {0} and/or dest zip {1}: 5 digits zipcode required.",
					                  orgZip, destZip);
				}
			}
			catch (Exception ex)
			{
        Console.WriteLine("EDT::GetEDT: failed for orig zip {0} and dest zip {1}.  {2}",
					                  orgZip, destZip, ex);
			}
			
			// A zero table value, invalid ZIPs or any caught exception all end here.
			// noDataAvailable is set and a fixed range is returned per class, e.g. "1-2" for First
			// Class; a class not listed returns the empty string.
			if (edtV3Value == 0)
			{
				noDataAvailable = true;
	
				switch (mailClass)
				{
				case daltedor.altalix.rates.protocol.MailClass.MailClass_MediaMail:
					edtValue = "2-9";
					break;
				case daltedor.altalix.rates.protocol.MailClass.MailClass_BoundPrintedMatter:
					edtValue = "1-3";
					break;
				case daltedor.altalix.rates.protocol.MailClass.MailClass_FirstClass:
					edtValue = "1-2";
					break;
				case daltedor.altalix.rates.protocol.MailClass.MailClass_Priority:
				case daltedor.altalix.rates.protocol.MailClass.MailClass_ExpressMail:
				case daltedor.altalix.rates.protocol.MailClass.MailClass_LibraryMail:
					edtValue = "1-3";
					break;
				case daltedor.altalix.rates.protocol.MailClass.MailClass_ParcelSelect:
				case daltedor.altalix.rates.protocol.MailClass.MailClass_NonMachinable:
				case daltedor.altalix.rates.protocol.MailClass.MailClass_StandardPost:
				case daltedor.altalix.rates.protocol.MailClass.MailClass_OSMPresortFlats:
				case daltedor.altalix.rates.protocol.MailClass.MailClass_GlobalFlatRateEnvelope:
					edtValue = "2-9";
					break;
				case daltedor.altalix.rates.protocol.MailClass.MailClass_RetailGround:
					edtValue = "2-8";
				  break;
				}
	
				return edtValue;
			}
			
			return edtV3Value.ToString();
		}
	
		private static int GetEDTFromData(daltedor.altalix.rates.protocol.MailClass mailClass, int orgZip5Digit, int destZip5Digit)
		{
			int edtValue = 0;
			// Integer division drops the last two digits, so 90210 yields 902.
			int orgZip3Digit = orgZip5Digit / 100;
			int destZip3Digit = destZip5Digit / 100;
			
			// The first exception record found wins, checked five-to-five, then three-to-five,
			// then five-to-three. Its value is returned even when zero.
			if (mailClass == daltedor.altalix.rates.protocol.MailClass.MailClass_Priority ||
				  mailClass == daltedor.altalix.rates.protocol.MailClass.MailClass_ExpressMail)
			{
				if (edtExp5to5_ != null)
				{
					EDTExceptionRecord upEDTExp5to5 = (EDTExceptionRecord)edtExp5to5_.GetEDTRecord(orgZip5Digit, destZip5Digit, false);
					if (upEDTExp5to5 != null)
					{
						return upEDTExp5to5.DeliveryTime;
					}
				}
	
				if (edtExp3to5_ != null)
				{
					EDTExceptionRecord upEDTExp3to5 = (EDTExceptionRecord)edtExp3to5_.GetEDTRecord(orgZip3Digit, destZip5Digit, false);
					if (upEDTExp3to5 != null)
					{
						return upEDTExp3to5.DeliveryTime;
					}
				}
				
				if (edtExp5to3_ != null)
				{
					EDTExceptionRecord upEDTExp5to3 = (EDTExceptionRecord)edtExp5to3_.GetEDTRecord(orgZip5Digit, destZip3Digit, false);
					if (upEDTExp5to3 != null)
					{
						return upEDTExp5to3.DeliveryTime;
					}
				}
			}
	
			if (edtV3Data_ != null)
			{
				// findUpper picks the record under the smallest destination prefix strictly
				// greater than the requested one: with keys 899, 905 and 950 and destination 902,
				// the 905 record is used.
				EDTDetailRecord upEDTV3 = (EDTDetailRecord)edtV3Data_.GetEDTRecord(orgZip3Digit, destZip3Digit, true);
				if (upEDTV3 != null)
				{
					// Classes without a case here, such as Library Mail or Retail Ground, get 0,
					// so GetEDT answers with its fixed range.
					switch (mailClass)
					{
					case daltedor.altalix.rates.protocol.MailClass.MailClass_MediaMail:
						edtValue = upEDTV3.Standard;
						break;
					case daltedor.altalix.rates.protocol.MailClass.MailClass_StandardPost:
						edtValue = upEDTV3.Standard;
						break;
					case daltedor.altalix.rates.protocol.MailClass.MailClass_FirstClass:
						edtValue = upEDTV3.FirstClass;
						break;
					case daltedor.altalix.rates.protocol.MailClass.MailClass_Priority:
					case daltedor.altalix.rates.protocol.MailClass.MailClass_ExpressMail:
						edtValue = upEDTV3.Priority;
						break;
					case daltedor.altalix.rates.protocol.MailClass.MailClass_ParcelSelect:
					case daltedor.altalix.rates.protocol.MailClass.MailClass_NonMachinable:
					case daltedor.altalix.rates.protocol.MailClass.MailClass_OSMPresortFlats:
					  edtValue = upEDTV3.Standard;
						break;
					default:
						edtValue = 0;
						break;
					}
				}
			}
	
			return edtValue;
		}
	}
}
