/*
 * Looks up postage from rate tables chosen by ship date and rating data type: domestic return,
 * library, media, express and first-class rates, global (GP) international rates, and
 * international insurance. Each public method picks a RateTableIndicator from the package type,
 * service and retail flag, then reads a single value or a weight-by-column table through the
 * class's shared lookup helpers. Zones are 1-based, so `zone - 1` is the zero-based column. A
 * negative stored value marks an NSA rate, so several methods flip the sign and set isNsa. A
 * missing table or an unmatched case yields 0, which callers must read as "no rate".
 */
using System;
using System.Collections.Generic;
using daltedor.altalix.rates.protocol;
using Daltedor.Common.PostalProtocol;

namespace RateAPI.RateSet.Minimalistic
{
  public partial class RateSet
  {
    /// <summary>
    /// Picks a return-rate table by package type. Regional Rate Box A and B are read by weight and
    /// zone only when the table's applicable range contains the weight. Flat-rate envelope and box
    /// types read a single value. All other types read the general return table by weight and zone.
    /// If the result is 0 for any reason (no table, weight out of range, or a caught exception),
    /// the method falls back to GetPriorityMailRate, sets isPmRate and takes isNsa from that call.
    /// Example: a RegionalRateBoxA at 80 oz outside the box range leaves retVal 0, so Priority Mail
    /// is used.
    /// </summary>
    public decimal GetUspsReturnRate( decimal weightInOunces,
      int zone,
      PackageType packageType,
      DateTime shipDate,
      bool isRetail,
      bool isPMOD,
      bool isDDU,
      bool isApoFpo,
      // true if NSA
      out bool isNsa,
      // true if Priority Mail rate table is used
      out bool isPmRate )
    {
      // Both out flags are set up front so the catch path and the fallback start from false.
      isNsa = false;
      isPmRate = false;

      decimal retVal = 0m;
      IValueRange FourPoundRange;
      // rt lives outside the try so the log line can name the table being read; it stays Unknown
      // if the failure comes before a table is chosen or if a regional box weight falls outside
      // its range.
      RateTableIndicator rt = RateTableIndicator.Unknown;
      try
      {
            if ( packageType == PackageType.RegionalRateBoxA )
            {
                // The range check runs before the lookup; a null range or a weight outside it
                // leaves retVal 0 and sends the call to the Priority Mail fallback.
                FourPoundRange = GetRateTableApplicableRange<decimal, ValueUpperCutoff>( RateTableIndicator.UspsReturnRegionalRateBoxA, shipDate, RatingDataType.CommonRates );
                if ( ( FourPoundRange != null ) && ( FourPoundRange.IsInsideRange( weightInOunces ) ) )
                {
                    rt = RateTableIndicator.UspsReturnRegionalRateBoxA;
                    retVal = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>( rt, weightInOunces, zone - 1, shipDate, RatingDataType.CommonRates, out isNsa );
                }
            }
            else if ( packageType == PackageType.RegionalRateBoxB )
            {
                FourPoundRange = GetRateTableApplicableRange<decimal, ValueUpperCutoff>( RateTableIndicator.UspsReturnRegionalRateBoxB, shipDate, RatingDataType.CommonRates );
                if ( (FourPoundRange != null) && ( FourPoundRange.IsInsideRange( weightInOunces ) ) )
                {
                    rt = RateTableIndicator.UspsReturnRegionalRateBoxB;
                    retVal = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>( rt, weightInOunces, zone - 1, shipDate, RatingDataType.CommonRates, out isNsa );
                }
            }
            else if ( packageType == PackageType.FlatRateEnvelope)
            {
                rt = RateTableIndicator.UspsReturnFlatRateEnvelope;
                retVal = GetSingleRateValue<decimal, ValueUpperCutoff>( rt, shipDate, RatingDataType.CommonRates, out isNsa );
            }
            else if ( packageType == PackageType.FlatRateBox )
            {
                rt = RateTableIndicator.UspsReturnFlatRateBox;
                retVal = GetSingleRateValue<decimal, ValueUpperCutoff>( rt, shipDate, RatingDataType.CommonRates, out isNsa );
            }
            else if ( packageType == PackageType.LargeFlatRateBox )
            {
                // APO/FPO large flat-rate boxes have their own return table; every other flat-rate
                // type uses one table whatever the destination.
                if ( isApoFpo )
                {
                    rt = RateTableIndicator.UspsReturnLargeFlatRateBoxAPOFPO;
                }
                else
                {
                    rt = RateTableIndicator.UspsReturnLargeFlatRateBox;
                }
                retVal = GetSingleRateValue<decimal, ValueUpperCutoff>( rt, shipDate, RatingDataType.CommonRates, out isNsa );
            }
            else if ( packageType == PackageType.SmallFlatRateBox )
            {
                rt = RateTableIndicator.UspsReturnSmallFlatRateBox;
                retVal = GetSingleRateValue<decimal, ValueUpperCutoff>( rt, shipDate, RatingDataType.CommonRates, out isNsa );
            }
            else if ( packageType == PackageType.PaddedFlatRateEnvelope )
            {
                rt = RateTableIndicator.UspsReturnFlatRatePaddedEnvelope;
                retVal = GetSingleRateValue<decimal, ValueUpperCutoff>( rt, shipDate, RatingDataType.CommonRates, out isNsa );
            }
            else if ( packageType == PackageType.LegalFlatRateEnvelope )
            {
                rt = RateTableIndicator.UspsReturnLegalFlatRateEnvelope;
                retVal = GetSingleRateValue<decimal, ValueUpperCutoff>( rt, shipDate, RatingDataType.CommonRates, out isNsa );
            }
            else
            {
                rt = RateTableIndicator.UspsReturn;
                // zone 1 maps to column 0, zone 8 to column 7.
                retVal = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>( rt, weightInOunces, zone - 1, shipDate, RatingDataType.CommonRates, out isNsa );
            }
      }
      catch ( Exception ex )
      {
        retVal = 0m;

        // "Next" shows whether shipDate falls on or after rateChangeDate_; the exception is only
        // logged at debug level and never rethrown.
        string error = "No US-RETURN rate found: RateSetId=" + rateSetId_ +
          " PackageType=" + packageType +
          " Next=" + ( shipDate >= rateChangeDate_ ) +
          " RateTableIndicator=" + rt +
          " error=" + ex.Message;

        log.Debug( error );
      }

      // 0 is the only signal for "no return rate", so a table that stores a genuine 0 also
      // triggers the Priority Mail fallback and overwrites isNsa.
      if ( retVal == 0 )
      {
        isPmRate = true;
        return GetPriorityMailRate( weightInOunces, zone, packageType, shipDate, isRetail, isPMOD, isDDU, isApoFpo, false, out isNsa );
      }

      return retVal;
    }

    // scan rate tables and return library mail rate
    // based on package type and pound value. if doesnt exist, return 0.
    public decimal GetLibraryMailRate( decimal weightInOunces, //weight in ounces
      PackageType packageType, DateTime shipDate) 
    {
      decimal libraryMailRateVal = 0;
      bool isNsa = false;

      // Only Package, ThickEnvelope and Flat get a library rate; every other package type returns
      // 0. Column 0 is used because this table has no zone columns, and the NSA flag is discarded.
      if ((packageType == PackageType.Package )
          ||( packageType == PackageType.ThickEnvelope)
          ||( packageType == PackageType.Flat)
        )
      {
          libraryMailRateVal = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>( RateTableIndicator.LibraryMail, weightInOunces, 0, shipDate, RatingDataType.CommonRates, out isNsa );
      }

      return libraryMailRateVal;
    }

    // scan rate tables and return media mail rate
    // based on package type and pound value. if doesnt exist, return 0.
    public decimal GetMediaMailRate( decimal weightInOunces, //weight in ounces
      DateTime shipDate ) 
    {
      decimal mediaMailRateVal = 0;

      // The table is fetched directly, not through the dictionary helpers; a missing table gives
      // null and returns 0, while a table of another type makes the cast throw.
      IValueRecordBase valueRecordBase = this.GetRateTableBase( RateTableIndicator.MediaMail, shipDate, RatingDataType.CommonRates );
      RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> mediaMailRateTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
        
      if ( mediaMailRateTable == null )
        return mediaMailRateVal;

      mediaMailRateVal = mediaMailRateTable.GetValue( weightInOunces, 0 );
      // A negative value marks NSA here too, but only the sign is stripped and no flag is
      // reported, e.g. -5.20 becomes 5.20.
      if ( mediaMailRateVal < 0 )    
        mediaMailRateVal = -mediaMailRateVal;

      return mediaMailRateVal;
    }

    /// <summary>
    /// Returns true and an alternate rate set id when the destination zip has a row in the
    /// exclusion table. A missing or empty table, or zip 0, returns false with alternateRateSet
    /// left at 0.
    /// </summary>
    public bool HasZipExclusion( DateTime shipDate, int zip, out int alternateRateSet )
    {
      alternateRateSet = 0;

      TableRecord<int, MultipleValues> itrExclusionRow = null;
      IValueRecordBase valueRecordBase = this.GetRateTableBase( RateTableIndicator.DomesticRateSetExclusionZip, shipDate, RatingDataType.CommonRates );
      RateValueTable<int, MultipleValues, MultipleValues> domesticRateSetExclusionZipTable = (RateValueTable<int, MultipleValues, MultipleValues>)valueRecordBase;

      if ( ( domesticRateSetExclusionZipTable == null ) ||
            ( domesticRateSetExclusionZipTable.Count == 0 ) ||
            ( zip == 0 ) )
      {
        return false;
      }

      itrExclusionRow = domesticRateSetExclusionZipTable.FindRow( zip );

      if ( itrExclusionRow != null )
      { // found zip in table
        // The first value column of a matching row holds the alternate rate set id.
        alternateRateSet = itrExclusionRow[ 0 ];
        return true;
      }

      return false;
    }

    /// <summary>
    /// Chooses an express table by package type: flat-rate envelope, legal envelope and flat-rate
    /// box each use a commercial or retail single-value table depending on isRetail, the padded
    /// envelope has one table, and everything else is read by weight and zone from the commercial
    /// or retail linear table. A table missing from the dictionary leaves the rate at 0.
    /// </summary>
    public decimal GetExpressMailRate( decimal weightInOunces, //weight in ounces
      int zone, PackageType packageType, DateTime shipDate, bool isRetail, out bool isNsa )
    {
      isNsa = false;

      decimal expressMailRateVal = 0;
      IValueRecordBase valueRecordBase = null;
      SingleRateValue<decimal, ValueUpperCutoff> singleRateTable;
      RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> linearRateTable;

      // The whole set of tables for the date is fetched once; a null or empty set returns 0 before
      // any package logic runs.
      Dictionary<RateTableIndicator, IValueRecordBase> rateTables = GetRateTables( shipDate, RatingDataType.CommonRates );
      if ( ( rateTables == null ) ||
            ( rateTables.Count == 0 ) )
      {
        return 0;
      }

      //Flat Rate Envelope
      if ( packageType == PackageType.FlatRateEnvelope )
      {
        if ( !isRetail )
        {
          rateTables.TryGetValue( RateTableIndicator.ExpressFlatRateEnvelopeCommercial, out valueRecordBase );
          singleRateTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;
        }
        else
        {
          rateTables.TryGetValue( RateTableIndicator.ExpressFlatRateEnvelope, out valueRecordBase );
          singleRateTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;
        }

        // TryGetValue leaves valueRecordBase null when the key is absent, and casting null yields
        // null, so this check also protects the GetValue call.
        if ( valueRecordBase != null )
        {
          expressMailRateVal = singleRateTable.GetValue();
        }
      }
      //Legal Flat Rate Envelope
      else if ( packageType == PackageType.LegalFlatRateEnvelope )
      {
        if ( !isRetail )
        {
          rateTables.TryGetValue( RateTableIndicator.ExpressLegalFlatRateEnvelopeCommercial, out valueRecordBase );
          singleRateTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;
        }
        else
        {
          rateTables.TryGetValue( RateTableIndicator.ExpressLegalFlatRateEnvelope, out valueRecordBase );
          singleRateTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;
        }

        if ( valueRecordBase != null )
        {
          expressMailRateVal = singleRateTable.GetValue();
        }
      }
      //Flat Rate Padded Envelope
      else if ( packageType == PackageType.PaddedFlatRateEnvelope )
      {
        rateTables.TryGetValue( RateTableIndicator.ExpressFlatRatePaddedEnvelope, out valueRecordBase );
        singleRateTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;

        if ( valueRecordBase != null )
        {
          expressMailRateVal = singleRateTable.GetValue();
        }
      }
      //Flat Rate Box
      else if ( packageType == PackageType.FlatRateBox )
      {
        if ( !isRetail )
        {
          rateTables.TryGetValue( RateTableIndicator.ExpressFlatRateBoxCommercial, out valueRecordBase );
          singleRateTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;
        }
        else
        {
          rateTables.TryGetValue( RateTableIndicator.ExpressFlatRateBox, out valueRecordBase );
          singleRateTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;
        }

        if ( valueRecordBase != null )
        {
          expressMailRateVal = singleRateTable.GetValue();
        }
      }
      else //All other pounds/cubic rate tables
      {
        if ( !isRetail )
        {
          rateTables.TryGetValue( RateTableIndicator.ExpressCommercial, out valueRecordBase );
          linearRateTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
        }
        else
        {
          rateTables.TryGetValue( RateTableIndicator.ExpressRetail, out valueRecordBase );
          linearRateTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
        }

        if ( valueRecordBase != null )
        {
          expressMailRateVal = linearRateTable.GetValue( weightInOunces, zone - 1 );
        }
      }

      // A negative stored value marks an NSA rate: the sign is dropped and isNsa set, e.g. -27.35
      // returns 27.35 with isNsa true.
      if ( expressMailRateVal < 0 )
      {
        expressMailRateVal = -expressMailRateVal;

        isNsa = true;
      }
      else
      {
        isNsa = false;
      }

      return expressMailRateVal;
    }

    /// <summary>
    /// Reads global first-class rates from the GP data set. Package and ThickEnvelope are rated by
    /// weight and zone. Flat is rated by weight alone in column 0. Other package types return 0,
    /// and the NSA flag from the lookup is discarded.
    /// </summary>
    public decimal GetGPFirstClassRate( decimal weightInOunces, int zone, PackageType packageType, DateTime shipDate )
    {

      Dictionary<RateTableIndicator, IValueRecordBase> rateTables = GetRateTables( shipDate, RatingDataType.CommonRatesGP );
      if ( ( rateTables == null ) ||
            ( rateTables.Count == 0 ) )
      {
        return 0;
      }

      IValueRecordBase valueRecordBase = null;
      decimal firstClassGPMailRateVal = 0;
      if ( ( packageType == PackageType.Package ) || ( packageType == PackageType.ThickEnvelope ) )
      {
        rateTables.TryGetValue( RateTableIndicator.GPFCParcelSmartSaver, out valueRecordBase );
        // Checking the dictionary first makes a missing parcel table return 0 without calling the
        // tabular helper.
        if ( valueRecordBase != null )
        {
          bool isNsa;
          // get First-Class rate value from tabular by weight and zone
          firstClassGPMailRateVal = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>( RateTableIndicator.GPFCParcelSmartSaver, weightInOunces, zone - 1, shipDate, RatingDataType.CommonRatesGP, out isNsa );
        }
      }
      else if ( packageType == PackageType.Flat )
      {
        rateTables.TryGetValue( RateTableIndicator.GPFCFlatSmartSaver, out valueRecordBase );

        RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> GPFirstClassFlatTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
        if ( valueRecordBase != null )
        {
          firstClassGPMailRateVal = GPFirstClassFlatTable.GetValue( weightInOunces, 0 );
        }
      }

      return firstClassGPMailRateVal;
    }

    /// <summary>
    /// Rates by weight and zone from the GP parcel table regardless of package type; the NSA flag
    /// is discarded.
    /// </summary>
    public decimal GetGPParcelSelectRate( decimal weightInOunces, int zone, PackageType packageType, DateTime shipDate )
    {
      bool isNsa = false;
      decimal GPParcelSelectRateVal = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>( RateTableIndicator.GPPSSmartSaver, weightInOunces, zone - 1, shipDate, RatingDataType.CommonRatesGP, out isNsa );

      return GPParcelSelectRateVal;
    }
   
    /// <summary>
    /// Flat is deliberately not among these four types; callers test it separately.
    /// </summary>
    private static bool IsPackage( PackageType packageType )
    {
      if ( ( packageType == PackageType.Package ) ||
				( packageType == PackageType.LargePackage ) ||
        ( packageType == PackageType.OversizedPackage ) ||
        ( packageType == PackageType.ThickEnvelope ) )
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Maps a GP service and a flat-rate or regional-rate package type to a fixed-price table.
    /// GlobalPriorityMail and its flat-rate-envelope variant share one mapping, and
    /// GlobalExpressGuaranteed has no FlatRateBox entry. Any unlisted pair returns Unknown, which
    /// GetGPIntlFlatRate turns into a 0 rate.
    /// </summary>
    RateTableIndicator GetGPFlatRateTableIndicator( MailClass serviceType, PackageType packageType )
    {
      switch ( serviceType )
      {
        case MailClass.GlobalExpressGuaranteed:
          if ( packageType == PackageType.SmallFlatRateBox )
          {
            return RateTableIndicator.GPPSmallFlatRateBox;
          }
          else if ( packageType == PackageType.FlatRateEnvelope )
          {
            return RateTableIndicator.GPPFlatRateEnv;
          }
          else if ( packageType == PackageType.PaddedFlatRateEnvelope )
          {
            return RateTableIndicator.GPPPaddedFlatRateEnv;
          }
          else if ( packageType == PackageType.LegalFlatRateEnvelope )
          {
            return RateTableIndicator.GPPLegalFlatRateEnv;
          }
          break;
        case MailClass.GlobalExpressMailFlatRateEnvelope:
        case MailClass.GlobalExpressMailFlatRateBoxesAndBags:
          if ( packageType == PackageType.FlatRateBox )
          {
            return RateTableIndicator.GPEMIFlatRateBox;
          }
          else if ( packageType == PackageType.FlatRateEnvelope )
          {
            return RateTableIndicator.GPEMIFlatRateEnv;
          }
          else if ( packageType == PackageType.PaddedFlatRateEnvelope )
          {
            return RateTableIndicator.GPEMIPaddedFlatRateEnv;
          }
          else if ( packageType == PackageType.LegalFlatRateEnvelope )
          {
            return RateTableIndicator.GPEMILegalFlatRateEnv;
          }
          break;
        case MailClass.GlobalPriorityMail:
        case MailClass.GlobalPriorityMailFlatRateEnvelope:
          if ( packageType == PackageType.FlatRateBox )
          {
            return RateTableIndicator.GPPMIFlatRateBox;
          }
          else if ( packageType == PackageType.SmallFlatRateBox )
          {
            return RateTableIndicator.GPPMISmallFlatRateBox;
          }
          else if ( packageType == PackageType.LargeFlatRateBox )
          {
            return RateTableIndicator.GPPMILargeFlatRateBox;
          }
          else if ( packageType == PackageType.FlatRateEnvelope )
          {
            return RateTableIndicator.GPPMIFlatRateEnv;
          }
          else if ( packageType == PackageType.PaddedFlatRateEnvelope )
          {
            return RateTableIndicator.GPPMIPaddedFlatRateEnv;
          }
          else if ( packageType == PackageType.LegalFlatRateEnvelope )
          {
            return RateTableIndicator.GPPMILegalFlatRateEnv;
          }
          else if ( packageType == PackageType.RegionalRateBoxA )
          {
            return RateTableIndicator.GPPMIRegionalRateBoxA;
          }
          else if ( packageType == PackageType.RegionalRateBoxB )
          {
            return RateTableIndicator.GPPMIRegionalRateBoxB;
          }
          else if ( packageType == PackageType.RegionalRateBoxC )
          {
            return RateTableIndicator.GPPMIRegionalRateBoxC;
          }

          break;
      }

      return RateTableIndicator.Unknown;
    }

    /// <summary>
    /// Finds the GP country group for a destination. The first lookup uses a key combining service
    /// and package type; if that yields 0, a second lookup uses the service alone. A non-zero group
    /// also sets isZoneBased through GPCountryGroupInfo.IsMultiZone. A result of 0 means no group
    /// was found.
    /// </summary>
    public int GetGPCountryGroupID( DateTime shipDate, int toCountryId, MailClass serviceType, PackageType packageType, out bool isZoneBased )
    {
      isZoneBased = false;

      bool isNsa;
      // Package type is scaled by 1000 so both fit in one key, e.g. service 7 with package type 3
      // gives key 3007; service values must stay below 1000 to keep keys distinct.
      int key = ( ( int ) serviceType ) + ( ( ( int ) packageType ) * 1000 );
      int GPCountryGroupIDVal = 0;

      // The stored value is a decimal in column 0 of the row for toCountryId; the int cast drops
      // any fraction.
      var retVal = ( int ) GetTabularRateValueTwoDimensional<decimal, MultipleValues, MultipleValues, ValueUpperCutoff>( RateTableIndicator.GPCountryGroupMapping, key, toCountryId, 0, shipDate, RatingDataType.CommonRatesGP, out isNsa );

      if ( retVal == 0 )
      {
        retVal = ( int ) GetTabularRateValueTwoDimensional<decimal, MultipleValues, MultipleValues, ValueUpperCutoff>( RateTableIndicator.GPCountryGroupMapping, (int)serviceType, toCountryId, 0, shipDate, RatingDataType.CommonRatesGP, out isNsa );
      }

      if ( retVal != 0 )
      {
        GPCountryGroupIDVal = retVal;
        isZoneBased = GPCountryGroupInfo.IsMultiZone( GPCountryGroupIDVal );
      }

      return GPCountryGroupIDVal;
   }
    /// <summary>
    /// Maps a GP service and package type to a weight table. isZoneBased selects the GG-prefixed
    /// zoned table over the non-zoned one. For the first six services, Flat and the package types
    /// map to different tables. The last four services treat Flat and package types alike. Anything
    /// else returns Unknown.
    /// </summary>
    private RateTableIndicator GetGPRateTableIndicator( MailClass serviceType, PackageType packageType, bool isZoneBased )
    {
      RateTableIndicator rtIndicator = RateTableIndicator.Unknown;

      switch ( serviceType )
      {
        case MailClass.GPForFlat1oz:
          if ( packageType == PackageType.Flat )
              rtIndicator = isZoneBased ? RateTableIndicator.GG1oz : RateTableIndicator.GFCFlat1oz;
          else if ( IsPackage(packageType) )
              rtIndicator = isZoneBased ? RateTableIndicator.GG1ozPackage : RateTableIndicator.G1ozPackage;
          break;
        case MailClass.GPForFlat47oz:
          if ( packageType == PackageType.Flat )
              rtIndicator = isZoneBased ? RateTableIndicator.GG4oz : RateTableIndicator.GFCFlat4oz;
          else if ( IsPackage(packageType) )
              rtIndicator = isZoneBased ? RateTableIndicator.GG4ozPackage : RateTableIndicator.G4ozPackage;
          break;
        case MailClass.GlobalExpressGuaranteed:
          if ( packageType == PackageType.Flat )
              rtIndicator = isZoneBased ? RateTableIndicator.GG8oz : RateTableIndicator.GFCFlat8oz;
          else if ( IsPackage(packageType) )
            rtIndicator = isZoneBased ? RateTableIndicator.GG8ozPackage : RateTableIndicator.G8ozPackage;
          break;
        case MailClass.GPForFlat1320oz:
          if ( packageType == PackageType.Flat )
              rtIndicator = isZoneBased ? RateTableIndicator.GG13oz : RateTableIndicator.GFCFlat13oz;
          else if ( IsPackage( packageType ) )
              rtIndicator = isZoneBased ? RateTableIndicator.GG13ozPackage : RateTableIndicator.G13ozPackage;
          break;
        case MailClass.GPForFlat2170lb:
          if ( packageType == PackageType.Flat )
              rtIndicator = isZoneBased ? RateTableIndicator.GG21lb : RateTableIndicator.GFCFlat21lb;
          else if ( IsPackage(packageType) )
              rtIndicator = isZoneBased ? RateTableIndicator.GG21lbPackage : RateTableIndicator.G21lbPackage;
          break;
        case MailClass.GPForFlat71110lb:
          if ( packageType == PackageType.Flat )
              rtIndicator = isZoneBased ? RateTableIndicator.GG71lb : RateTableIndicator.GFCFlat71lb;
          else if ( IsPackage(packageType) )
              rtIndicator = isZoneBased ? RateTableIndicator.GG71lbPackage : RateTableIndicator.G71lbPackage;
          break;
        case MailClass.GlobalPriorityMail:
          if ( IsPackage(packageType) || packageType == PackageType.Flat)
              rtIndicator = isZoneBased ? RateTableIndicator.GG111lb : RateTableIndicator.GFCFlat111lb;
          break;
        case MailClass.GlobalPriorityMailFlatRateEnvelope:
          if ( IsPackage(packageType) || packageType == PackageType.Flat)
              rtIndicator = isZoneBased ? RateTableIndicator.GG150lb : RateTableIndicator.GFCFlat150lb;
          break;
        case MailClass.GlobalExpressMailFlatRateEnvelope:
          if ( IsPackage(packageType) || packageType == PackageType.Flat)
              rtIndicator = isZoneBased ? RateTableIndicator.GG4HemisFRers : RateTableIndicator.G4HemisFRers;
          break;
        case MailClass.GlobalExpressMailFlatRateBoxesAndBags:
          if ( IsPackage(packageType) || packageType == PackageType.Flat)
              rtIndicator = isZoneBased ? RateTableIndicator.GG4HemisFRersBoxes : RateTableIndicator.G4HemisFRersBoxes;
          break;
      }

      return rtIndicator;
    }

    /// <summary>
    /// The row key packs country group and region as gpCountryGroupId * 10 + region, e.g. group 12,
    /// region 3 gives 123. Region must stay 0–9 so that keys of neighbouring groups do not overlap.
    /// The weight picks the weight band and zone - 1 the column.
    /// </summary>
    public decimal GetGPZoneBasedIntlRate( decimal weightInOunces,
      int gpCountryGroupId, int region, int zone, MailClass serviceType, PackageType packageType, DateTime shipDate )
    {
      bool isNsa = false;
      decimal GpIntlRateVal = 0;

      RateTableIndicator rateTableIndictator = GetGPRateTableIndicator( serviceType, packageType, true );
      if ( rateTableIndictator == RateTableIndicator.Unknown )
        return 0;

      GpIntlRateVal = GetTabularRateValueTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff>( rateTableIndictator, gpCountryGroupId * 10 + region, weightInOunces, zone - 1, shipDate, RatingDataType.CommonRatesGP, out isNsa );

      return GpIntlRateVal;
    }

    /// <summary>
    /// Non-zoned variant: the country group id is the row key and column 0 is read at the given
    /// weight.
    /// </summary>
    public decimal GetGPIntlRate( decimal weightInOunces,
      int gpCountryGroupId, MailClass serviceType, PackageType packageType, DateTime shipDate )
    {
      bool isNsa = false;
      decimal GpIntlRateVal = 0;

      RateTableIndicator rateTableIndictator = GetGPRateTableIndicator( serviceType, packageType, false );
      if ( rateTableIndictator == RateTableIndicator.Unknown )
        return 0;
      GpIntlRateVal = GetTabularRateValueTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff>( rateTableIndictator, gpCountryGroupId, weightInOunces, 0, shipDate, RatingDataType.CommonRatesGP, out isNsa );

      return GpIntlRateVal;
    }

    /// <summary>
    /// Flat-rate prices depend only on the country group, so no weight is passed; an unmapped
    /// service and package pair returns 0.
    /// </summary>
    public decimal GetGPIntlFlatRate( int gpCountryGroupId, MailClass serviceType, PackageType packageType, DateTime shipDate )
    {
	    bool isNsa = false;
	    decimal GpIntlRateVal = 0;

	    RateTableIndicator rateTableIndictator = GetGPFlatRateTableIndicator(serviceType, packageType );
	    if ( rateTableIndictator == RateTableIndicator.Unknown )
		    return 0;

	    GpIntlRateVal = GetTabularRateValue<decimal, MultipleValues, MultipleValues>( rateTableIndictator, gpCountryGroupId, 0, shipDate, RatingDataType.CommonRatesGP, out isNsa );

	    return GpIntlRateVal;
    }

    // scan rate tables and return tabular first class rate
    // based on package type and pound and fraction ounce values. if doesnt exist, return 0.
    public decimal GetFirstClassMailRate( decimal weightInOunces, //weight in ounces
      int zone,
      PackageType packageType,
      DateTime shipDate,
      bool	nonMachinable,
      bool isRectangularShaped,
      bool isReturnRate,
      // true if NSA
      out bool isNsa,
      out decimal nonMachinableSurcharge,
      ref bool isRetail,
      // If after post 1/2019 ratechange
      bool isPostJan2019RateChange )
    {
      // Rate path by package type. PostCard reads one value. Package, LargePackage and
      // ThickEnvelope read the parcel table, then, unless a return rate applies, may switch to a
      // cheaper retail rate and pick up a non-rectangular surcharge. Flat reads the flat table.
      // Any other type is rated as a letter and moves to the flat table above the letter weight
      // cutoff. A missing required table returns 0.
      isNsa = false;
      decimal retVal = 0;
      IValueRecordBase valueRecordBase = null;

      nonMachinableSurcharge = 0.0m;
        
      Dictionary<RateTableIndicator, IValueRecordBase> rateTables = GetRateTables( shipDate, RatingDataType.CommonRates );
      if ( ( rateTables == null ) ||
            ( rateTables.Count == 0 ) )
      {
        return 0;
      }

      if ( packageType == PackageType.PostCard )
      {
        rateTables.TryGetValue( RateTableIndicator.FirstClassPostcard, out valueRecordBase );
        SingleRateValue<decimal, ValueUpperCutoff> postCardTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;

        if ( valueRecordBase != null )
        {
          retVal = postCardTable.GetValue();
        }
        else
        {
          return 0;
        }
      }
      else if ( ( packageType == PackageType.Package ) ||
                  ( packageType == PackageType.LargePackage ) ||
                  ( packageType == PackageType.ThickEnvelope ) )
      {
        rateTables.TryGetValue( RateTableIndicator.FirstClassParcel, out valueRecordBase );
        RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> parcelTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
        if ( valueRecordBase != null )
        {
          // isReturnRate is passed by ref, so the helper can change it, and the value it leaves
          // decides whether the retail comparison and surcharge below run. Before the rate change,
          // the parcel table is read in column 0 without zones.
          if ( isPostJan2019RateChange )
          {
            retVal = TryGetTabularRateValueReturnRateFirst<decimal, ValueUpperCutoff, ValueUpperCutoff>( RateTableIndicator.FirstClassParcel, weightInOunces, zone - 1, shipDate, RatingDataType.CommonRates, ref isReturnRate, out isNsa );
          }
          else
          {
            retVal = parcelTable.GetValue( weightInOunces, 0 );
          }
        }

        // other retail rates over 13 ounces are the same as commercial
        if ( !isReturnRate )
        {
          RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> retailTable = null;
          if ( !isPostJan2019RateChange )
          {
            if ( rateTables.TryGetValue( RateTableIndicator.FirstClassPackageRetail_ALL, out valueRecordBase ) )
            {
              retailTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
              // maxRetailWtOverride is a field kept across calls and filled once from the
              // NEEDS_INITIALIZATION sentinel. It takes the upper cutoff of the parcelTable row at
              // the index of retailTable's last row. A missing row stores -1, which turns the
              // retail comparison off for any non-negative weight.
              if ( maxRetailWtOverride == NEEDS_INITIALIZATION )
              {
                var singleRow = parcelTable.GetRow( retailTable.Count - 1 );
                maxRetailWtOverride = singleRow == null ? -1 : ( int ) singleRow.ApplicableRange.GetValue();
              }
              // rate table from 13 to 15 is same as commercial.
              if ( weightInOunces <= maxRetailWtOverride )
              {
                decimal rateFRate = retailTable.GetValue( weightInOunces, 0 );
                decimal retValLocal;
                // The commercial value is compared by magnitude because a negative value is an NSA
                // price. Retail wins when it is cheaper or when no commercial rate was found.
                // Example: commercial -4.00 and retail 3.80 give 3.80 with isRetail true, and the
                // later sign check then reports isNsa false.
                retValLocal = retVal >= 0 ? retVal : -retVal;
                if ( ( rateFRate < retValLocal ) || ( retValLocal == 0 ) )
                {
                  retVal = rateFRate;
                  isRetail = true;
                }
              }
            }
          }

          // The surcharge applies only to non-rectangular packages in a rate set that is not
          // retail. It is kept in the out parameter and added after the sign check, so it is never
          // negated.
          if ( !isRectangularShaped && !IsRetailRateSet() )
          {
            rateTables.TryGetValue( RateTableIndicator.FirstClassPackageSurcharge, out valueRecordBase );
            SingleRateValue<decimal, ValueUpperCutoff> nonMachinableTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;
            if ( valueRecordBase != null )
            {
              nonMachinableSurcharge = nonMachinableTable.GetValue();
            }
          }
        }
      }
      else if ( packageType == PackageType.Flat )
      {
        rateTables.TryGetValue( RateTableIndicator.FirstClassFlat, out valueRecordBase );
        RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> flatTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
        if ( valueRecordBase != null )
        {
          retVal = flatTable.GetValue( weightInOunces, 0 );
        }
        else
        {
          return 0;
        }
      }
      else
      {
        rateTables.TryGetValue( RateTableIndicator.FirstClassLetter, out valueRecordBase );
        RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> letterTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
        if ( valueRecordBase == null )
        {
          return 0;
        }
        else
        {
          // A letter heavier than the letter table's upper cutoff is rated as a flat, e.g. with a
          // 3.5 oz cutoff a 4 oz letter uses the flat table.
          if ( ( weightInOunces > letterTable.ApplicableRange.GetValue() ) )
          {
            rateTables.TryGetValue( RateTableIndicator.FirstClassFlat, out valueRecordBase );
            RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> flatTable = (RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;
            if ( valueRecordBase != null )
            {
              retVal = flatTable.GetValue( weightInOunces, 0 );
            }
            else
            {
              return 0;
            }
          }
          else
          {
              retVal = letterTable.GetValue( weightInOunces, 0 );
              rateTables.TryGetValue( RateTableIndicator.FirstClassNonMachinableSurcharge, out valueRecordBase );
              SingleRateValue<decimal, ValueUpperCutoff> nonMachinableTable = (SingleRateValue<decimal, ValueUpperCutoff>)valueRecordBase;
              // Without the non-machinable surcharge table the whole letter rate is 0, even for a
              // machinable letter.
              if ( valueRecordBase == null )
              {
                return 0;
              }
              else
              {

                // The surcharge is added only for non-machinable letters at or below the surcharge
                // table's weight cutoff, and it is added before the sign check.
                if ( nonMachinable && ( weightInOunces <= nonMachinableTable.ApplicableRange.GetValue() ) )
                {
                  retVal += nonMachinableTable.GetValue();
                }
              }
          }
        }
      }

      // Negative means NSA, as in the other lookups. nonMachinableSurcharge is 0 on every path
      // except the package branch.
      if ( retVal < 0 )
      {
        retVal = -retVal;

        isNsa = true;
      }
      else
      {
        isNsa = false;
      }

      retVal += nonMachinableSurcharge;

      return retVal;
    }

    /// <summary>
    /// Finds the insurance tables for a country. In the value-based table and in the incremental
    /// table, the scan stops at the first row whose TableIndicator equals countryId. Rows with
    /// indicator 0 act as defaults: the last such row seen before the scan stops is used when no
    /// country row is found. Each table falls back on its own, so a country may have its own
    /// tabular rows but default incremental rows. If either table is missing, both outputs stay
    /// null.
    /// </summary>
    private void GetInternationalInsuranceTables( RateTableIndicator valueBasedRateTableId,
      RateTableIndicator incrementalRateTableId,
      int countryId,
      DateTime shipDate,
      RatingDataType eRatingDataType,
      // The rate table associated with the country id is used
      out RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tabularInsuranceRates,
      out IncrementalRates incrementalInsuranceRates)
    {
      tabularInsuranceRates = null;
      incrementalInsuranceRates = null;

      RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> countryZeroTabularInsuranceRates = null;
      IncrementalRates countryZeroIncrementalInsuranceRates = null;

      IValueRecordBase valueRecordBase;

      valueRecordBase = this.GetRateTable<decimal, ValueUpperCutoff>( valueBasedRateTableId, shipDate, eRatingDataType );
      RateValueTableTwoDimensional<decimal, ValueUpperCutoff, ValueUpperCutoff, ValueUpperCutoff> valueBasedCountriesTabularTable = (RateValueTableTwoDimensional<decimal, ValueUpperCutoff, ValueUpperCutoff, ValueUpperCutoff>)valueRecordBase;

      valueRecordBase = this.GetRateTable<decimal, ValueUpperCutoff>( incrementalRateTableId, shipDate, eRatingDataType );
      RateValueTableTwoDimensionalIncremental<ValueUpperCutoff> incrementalCountriesTabularTable = (RateValueTableTwoDimensionalIncremental<ValueUpperCutoff>)valueRecordBase;

      if ( ( valueBasedCountriesTabularTable != null ) &&
            ( incrementalCountriesTabularTable != null ) )
      {
        for ( int n = 0; n < valueBasedCountriesTabularTable.Count; n++ )
        {
          if ( (int)valueBasedCountriesTabularTable.GetRow( n ).TableIndicator == countryId )
          {
            tabularInsuranceRates = valueBasedCountriesTabularTable.GetRow( n );
            break;
          }
          else if ( (int)valueBasedCountriesTabularTable.GetRow( n ).TableIndicator == 0 )
          {
            countryZeroTabularInsuranceRates = valueBasedCountriesTabularTable.GetRow( n );
          }
        }

        for ( int m = 0; m < incrementalCountriesTabularTable.Count; m++ )
        {
          IncrementalRates incrementalRates = incrementalCountriesTabularTable.GetRow( m );
          // Null incremental rows are skipped, while tabular rows are read without a null check.
          if ( incrementalRates != null )
          {
            if ( (int)incrementalRates.TableIndicator == countryId )
            {
              incrementalInsuranceRates = incrementalCountriesTabularTable.GetRow( m );
              break;
            }
            else if ( (int)incrementalRates.TableIndicator == 0 )
            {
              countryZeroIncrementalInsuranceRates = incrementalCountriesTabularTable.GetRow( m );
            }
          }
        }

        if ( tabularInsuranceRates == null )
        {
          tabularInsuranceRates = countryZeroTabularInsuranceRates;
        }

        if ( incrementalInsuranceRates == null )
        {
          incrementalInsuranceRates = countryZeroIncrementalInsuranceRates;
        }
      }
    }

    /// <summary>
    /// Resolves the country's tables, with the country-0 default fallback, and hands them to
    /// GetInsuranceMaxAmount; either table may be null when it reaches that call.
    /// </summary>
    public decimal GetInternationalInsuranceMaxAmount(RateTableIndicator valueBasedRateTableId,
      RateTableIndicator incrementalRateTableId,
      int countryId,
      DateTime shipDate,
      RatingDataType eRatingDataType)
    {
      decimal insAmt = 0;

      RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tabularInsuranceRates;
      IncrementalRates incrementalInsuranceRates;

      // Find insurance rate tables for given destination country 
      GetInternationalInsuranceTables(valueBasedRateTableId, incrementalRateTableId,
        countryId, shipDate, eRatingDataType, out tabularInsuranceRates, out incrementalInsuranceRates);
    
      // Calculate max amount
      insAmt = GetInsuranceMaxAmount(tabularInsuranceRates, incrementalInsuranceRates);

      return insAmt;
    }
    
    /// <summary>
    /// A thin wrapper with a fixed pair of table indicators; the country fallback and null-table
    /// handling come from GetInternationalInsuranceMaxAmount.
    /// </summary>
    public decimal GetInternationalDaltedorInsuranceMaxAmount( int countryId,
      DateTime shipDate,
      RatingDataType eRatingDataType)
    {
      // Uses the Daltedor international value-based and incremental insurance tables.
      return GetInternationalInsuranceMaxAmount(RateTableIndicator.DaltedorInsuranceInternational, RateTableIndicator.DaltedorInsuranceIncrementalInternational,
        countryId, shipDate, eRatingDataType);
    }

    /// <summary>
    /// Same table resolution as the max-amount method, but GetInsuranceRate prices insuredAmount
    /// against the resolved tabular and incremental rows.
    /// </summary>
    public decimal GetInternationalInsuranceRate(RateTableIndicator valueBasedRateTableId,
      RateTableIndicator incrementalRateTableId,
      int countryId,
      decimal insuredAmount,
      DateTime shipDate,
      RatingDataType eRatingDataType)
    {
      decimal insAmt = 0;

      RateValueTable<decimal, ValueUpperCutoff, ValueUpperCutoff> tabularInsuranceRates;
      IncrementalRates incrementalInsuranceRates;

      // Find insurance rate tables for given destination country 
      GetInternationalInsuranceTables(valueBasedRateTableId, incrementalRateTableId,
        countryId, shipDate, eRatingDataType, out tabularInsuranceRates, out incrementalInsuranceRates);

      // Calculate amount
      insAmt = GetInsuranceRate(insuredAmount, tabularInsuranceRates, incrementalInsuranceRates);

      return insAmt;
    }
  }
}
