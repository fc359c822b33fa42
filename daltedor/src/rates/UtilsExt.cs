/*
 * Chooses a PfcCode from destination country, state, content type and itNumber: FCOUTBD is the
 * default, overridden for restricted domestic states, foreign shipments with an itNumber, and
 * specific country codes.
 */
using System;
using CymeNo;
using Address_Knowledge;
namespace daltedor.rates
{
  public class UtilsExt
  {
    public static altalix.rates.protocol.PfcCode GetPfcCode(string toCountry, string toState, altalix.rates.protocol.ContentType contentType, ref string itNumber)
    {
      altalix.rates.protocol.PfcCode pfcCode = altalix.rates.protocol.PfcCode.FCINVGL;

      // && binds tighter than ||, so this fires on an empty toCountry or on an itNumber equal to
      // "blankitn" after trimming and lowercasing; either way itNumber is cleared through the ref.
      if (string.IsNullOrEmpty(toCountry) ||
        !string.IsNullOrEmpty(itNumber) && itNumber.Trim().ToLower() == "blankitn")
      {
        itNumber = "";
        return pfcCode;
      }
      
	  	pfcCode = altalix.rates.protocol.PfcCode.FCOUTBD;
      if (ISOMapper.CountryIsDomestic(toCountry))
      {
        // Both checks must hold, or a domestic destination keeps FCOUTBD.
        if (StateAbbrs.IsUSPSRestricted(toState) &&
            APOFPO.IsAPOFPOState(toState))
        {
          pfcCode = altalix.rates.protocol.PfcCode.FCUSPACL;
        }
      }
      else 
	  {
		// A non-empty itNumber takes precedence over the country switch.
		if (!string.IsNullOrEmpty(itNumber))
		{
          pfcCode = altalix.rates.protocol.PfcCode.FCINVGL;
		}
		else
		{
          switch (toCountry)
		  {
			case "CA":
			  pfcCode = altalix.rates.protocol.PfcCode.FCCDA;
			  break;
			case "CU": case "IR": case "KP": case "SD": case "SY":
              // Other content types, and countries not listed, keep FCOUTBD.
              if (contentType ==  altalix.rates.protocol.ContentType.Merchandise ||
                  contentType == altalix.rates.protocol.ContentType.ESPDocument)
              {
                pfcCode = altalix.rates.protocol.PfcCode.FCSP;
              }
              else if (contentType == altalix.rates.protocol.ContentType.Letter)
              {
                pfcCode = altalix.rates.protocol.PfcCode.FCSPL;
              }
              break;
		  }
		}
	  }

      return pfcCode;
    }
  }
}
