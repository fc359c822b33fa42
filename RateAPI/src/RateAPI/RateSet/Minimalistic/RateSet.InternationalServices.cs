/*
 * Reads international rating data from rate tables chosen by ship date and rating data type, and
 * turns it into service IDs, service info, country rules, price groups and postage.
 * GetInternationalCountryRateInfo is the shared first step: it resolves a country ID to its
 * rate-info record plus prohibition and restriction text. GetInternationalPriceGroup and
 * GetInternationalServiceRate both call it and return 0 when it yields null. The rate method then
 * branches on mail class and package type to a fixed price on the country record, a
 * weight-by-column table lookup, or a carrier-specific zone helper. Negative table values mark NSA
 * pricing: the sign is flipped and isNsa is set.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
	
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
	public partial class RateSet
	{
		#region "Internationl Rate Table Methods"

		/// <summary>
		/// Collects one service ID per row of the international service info table, always from
		/// Live data. Returns an empty list when the table is absent or is not a RateValueTable of
		/// these type arguments.
		/// </summary>
		public List<int>				GetIntlServiceIDs(DateTime shipDate)
		{
			List<int> Services = new List<int>(0);
			// The `as` cast turns a table of any other concrete type into null, so that case is
			// handled the same as a missing table.
			RateValueTable<
				InternationalServiceInfo, MultipleValues, MultipleValues> rateTable = 
					GetRateTable<InternationalServiceInfo,MultipleValues>(
						RateTableIndicator.InternationalServiceInfo,
						shipDate,
						RatingDataType.Live) as RateValueTable<
							InternationalServiceInfo, MultipleValues, MultipleValues>;
			
			if(rateTable != null )
			{					
				for(int i= 0; i < rateTable.Count; i++)
				{
					TableRecord<InternationalServiceInfo,MultipleValues> record = rateTable.GetRow(i);
					var svcIds = record.ApplicableRange.GetValues();
					// Only the first value of each row's applicable range is taken, so a row
					// covering several IDs adds just one. Duplicates across rows are kept.
					Services.Add(svcIds[0]);
				}
				return Services;
			}
			return Services;
		}

		/// <summary>
		/// Looks up the service record keyed by serviceId in column 0 of the service info table for
		/// the given date and data type. Returns null when no such table is available.
		/// </summary>
		public InternationalServiceInfo 		GetInternationalServiceInfo(
			DateTime shipDate, 
			int serviceId,
			RatingDataType	eRatingDataType)
		{
			InternationalServiceInfo serviceInfo = null;
			RateValueTable<
				InternationalServiceInfo, MultipleValues, MultipleValues> rateTable = 
				GetRateTable<InternationalServiceInfo,MultipleValues>(
					RateTableIndicator.InternationalServiceInfo,
					shipDate,
					eRatingDataType) as RateValueTable<
					InternationalServiceInfo, MultipleValues, MultipleValues>;
			
			if(rateTable != null )
			{					
				serviceInfo = rateTable.GetValue(serviceId, 0);
			}
			return serviceInfo;
		}

		/// <summary>
		/// Maps a country and mail class to the price group that selects a column in the rate
		/// tables. Returns 0 when the country has no rate info or the mail class has no case below;
		/// 0 is also what the rate method treats as "no group".
		/// </summary>
		public int								GetInternationalPriceGroup(
			int countryId,
			MailClass mailClass,
			PackageType packageType,
			DateTime shipDate,
			RatingDataType	eRatingDataType)
		{
			int priceGroup = 0;
			// These outs are required by GetInternationalCountryRateInfo but are not used for the
			// price group.
			string prohibitions;
			string restrictions;

			InternationalCountryRateInfo countryRateInfo = 
				GetInternationalCountryRateInfo(
					shipDate, 
					countryId,
					eRatingDataType,
					out prohibitions,
					out restrictions);

			if(countryRateInfo == null) 
				return priceGroup;

			switch(mailClass)
			{
				case MailClass.Express :
				case MailClass.ExpressMailInternational:
					priceGroup = countryRateInfo.ExpressPriceGroup;
					break;
				case MailClass.Priority:
				case MailClass.PriorityMailInternational:
					// Regional Rate Boxes A, B and C share one country-level group; every other
					// Priority package uses the general Priority group.
					if(
						packageType == PackageType.RegionalRateBoxA ||
						packageType == PackageType.RegionalRateBoxB ||
						packageType == PackageType.RegionalRateBoxC)
					{
						priceGroup = countryRateInfo.RegionalRateBoxPriceGroup;
					}
					else
						priceGroup =  countryRateInfo.PriorityPriceGroup;
					break;
				case MailClass.FirstClass :
				case MailClass.FirstClassMailInternational:
					// Set first so that package types other than envelopes and letters keep the
					// plain First-Class group.
					priceGroup =  countryRateInfo.FirstClassPriceGroup;
					if(packageType == PackageType.Envelope ||
						packageType == PackageType.Letter || packageType == PackageType.LargeEnvelope)
					{
						// Envelopes, letters and large envelopes switch to the flat group only
						// when the special rating rule for the ship date is 17 or more. For
						// example, a rule value of 16 keeps FirstClassPriceGroup.
						priceGroup =  GetSpecialRatingRule(shipDate) >= 17 ? countryRateInfo.FirstClassFlatPriceGroup : countryRateInfo.FirstClassPriceGroup;
					}
					break;
				case MailClass.IPA :
				case MailClass.IPAConsolidator:
					priceGroup = countryRateInfo.IpaPriceGroup;
					break;
				case MailClass.EPackage:
				case MailClass.EPackageConsolidator:
					priceGroup = countryRateInfo.EPacketPriceGroup;
					break;
				case MailClass.DhlExpressExport:
					priceGroup = countryRateInfo.DHLExpressExportPriceGroup;
					break;
				case MailClass.FedExExpress:
				case MailClass.FedExHomeDelivery:
				case MailClass.FedExPriority:
					priceGroup = countryRateInfo.FedExIntlPriceGroup;
					break;
			}
			return priceGroup;
		}
		/// <summary>
		/// Performs a two-step lookup. The country ID selects an InternationalCountryInfo row
		/// holding three indexes, and each index that is zero or more selects a row in its own
		/// table: rate info, prohibitions or restrictions. A negative index means the country has
		/// no entry there. Returns null when the country table or row is missing or the rate-info
		/// index is negative, but the strings may still be filled in that last case.
		/// </summary>
		public InternationalCountryRateInfo		GetInternationalCountryRateInfo(
			DateTime shipDate,
			int countryId,
			RatingDataType	eRatingDataType,
			out string prohibitions, 
			out string restrictions)
		{
			InternationalCountryRateInfo countryRateInfo = 
				null;
			// The out strings must be assigned on every path, so they start empty. A missing
			// country or index therefore yields "" rather than null.
			prohibitions = "";
			restrictions = "";

			RateValueTable<
				InternationalCountryInfo, MultipleValues, MultipleValues> rateTable =
				GetRateTable<InternationalCountryInfo, MultipleValues>(
					RateTableIndicator.InternationalCountryInfo,
					shipDate,
					eRatingDataType) as RateValueTable<
					InternationalCountryInfo, MultipleValues, MultipleValues>;
			if(rateTable != null )
			{
				// The country row is keyed by country ID in column 0.
				InternationalCountryInfo ci = rateTable.GetValue(countryId, 0);

				if(ci != null)
				{
					if(ci.CountryRateInfoIndex >= 0)
					{
						RateValueTable<
							InternationalCountryRateInfo, MultipleValues, MultipleValues> rateTable2 =
							GetRateTable<InternationalCountryRateInfo, MultipleValues>(
							RateTableIndicator.InternationalCountryRateInfo,
								shipDate,
								eRatingDataType) as RateValueTable<
								InternationalCountryRateInfo, MultipleValues, MultipleValues>;

						// The index stored on the country row is used as the row key in the
						// rate-info table.
						countryRateInfo = rateTable2.GetValue(ci.CountryRateInfoIndex, 0);
					}
					if(ci.ProhibitionIndex >= 0)
					{
						RateValueTable<
							InternationalCountryInfoString, MultipleValues, MultipleValues> rateTable3 =
							GetRateTable<InternationalCountryInfoString, MultipleValues>(
							RateTableIndicator.InternationalProhibitionsTable,
								shipDate,
								eRatingDataType) as RateValueTable<
								InternationalCountryInfoString, MultipleValues, MultipleValues>;

						// Prohibitions come from a shared string table, and the country row only
						// stores the index.
						InternationalCountryInfoString ciString = rateTable3.GetValue(ci.ProhibitionIndex,0);
						prohibitions = ciString.Value;
					}
					if(ci.RestrictionIndex >= 0)
					{
						RateValueTable<
							InternationalCountryInfoString, MultipleValues, MultipleValues> rateTable3 =
							GetRateTable<InternationalCountryInfoString, MultipleValues>(
							RateTableIndicator.InternationalRestrictionsTable,
								shipDate,
								eRatingDataType) as RateValueTable<
								InternationalCountryInfoString, MultipleValues, MultipleValues>;

						// Restrictions use the same string type as prohibitions but come from a
						// separate table.
						InternationalCountryInfoString ciString = rateTable3.GetValue(ci.RestrictionIndex,0);			
						restrictions = ciString.Value;
					}
				}
			}

			return countryRateInfo;
		}

		/// <summary>
		/// Computes postage for one international piece with weight in ounces. It returns 0 when
		/// the piece cannot be rated, for example when the country is unknown, the weight is over
		/// the cap, the carrier does not match, or no branch applies. eRatingDataType only affects
		/// the country lookup. The later table reads use fixed Live or Consolidator data.
		/// </summary>
		public decimal							GetInternationalServiceRate(
			int countryId,
			int regionId,
			int	zone,
			decimal weightInOunces,
			MailClass mailClass,
			PackageType packageType,
			Carrier consolidatorType,
			RatingDataType	eRatingDataType,
			bool shipToConsolidator,
			DateTime shipDate,
			bool isMachinable,
			out bool isNsa,
			string sourceZip,
			string destinationPostalCode,
			ContentType contentType,
			bool isUPSAndOverSizedPieceSurchargeIsApplicable
			)
		{
			// 0 is the result for every branch whose guards fail, and isNsa stays false unless a
			// lookup sets it.
			decimal rate = 0M;
			isNsa = false;
			RateTableIndicator indicator = RateTableIndicator.Unknown;
				
			int priceGroup = 0;
			string prohibitions;
			string restrictions;
 
			InternationalCountryRateInfo countryRateInfo = 
				GetInternationalCountryRateInfo(
				shipDate, 
				countryId,
				eRatingDataType,
				out prohibitions,
				out restrictions);

			if(countryRateInfo == null) 
				return rate;
 

			decimal expressMaxWeight;
			int expressPriceGroup;
			decimal priorityMaxWeight; 
			int priorityPriorityGroup;
 
			decimal ipaParcelMaxWeight;
			decimal ipaFlatMaxWeight;
			decimal ipaFlatRateBoxMaxWeight;
			decimal ipaSmallFlatRateBoxMaxWeight;
			decimal ipaFlatRateEnvelopeMaxWeight;
			decimal ipaPaddedFlatRateEnvelopeMaxWeight;
			decimal ipaLegalFlatRateEnvelopeMaxWeight;

			// The IPA caps are read once up front because the IPA, ePacket and both consolidator
			// branches share them, and two are also passed to the zone-based helper.
			ipaParcelMaxWeight =	countryRateInfo.IpaParcelMaxWeight;
			ipaFlatMaxWeight =		countryRateInfo.IpaFlatMaxWeight;
			ipaFlatRateBoxMaxWeight = countryRateInfo.IpaFlatRateBoxMaxWeight;
			ipaSmallFlatRateBoxMaxWeight = countryRateInfo.IpaSmallFlatRateBoxMaxWeight;
			ipaFlatRateEnvelopeMaxWeight = countryRateInfo.IpaFlatRateEnvelopeMaxWeight;
			ipaPaddedFlatRateEnvelopeMaxWeight = countryRateInfo.IpaPaddedFlatRateEnvelopeMaxWeight;
			ipaLegalFlatRateEnvelopeMaxWeight	= countryRateInfo.IpaLegalFlatRateEnvelopeMaxWeight;


			decimal weightOfInterest;
			decimal expressFlatRateEnvelopeMaxWeight;
			decimal expressLegalFlatRateEnvelopeMaxWeight;
			decimal expressFlatRateBoxMaxWeight;
			decimal expressPaddedFlatRateEnvelopeMaxWeight;

			decimal priorityFlatRateEnvelopeMaxWeight;
			decimal priorityLegalFlatRateEnvelopeMaxWeight;
			decimal priorityPaddedFlatRateEnvelopeMaxWeight;
			decimal priorityFlatRateBoxMaxWeight;
			decimal prioritySmallFlatRateBoxMaxWeight;
			decimal priorityLargeFlatRateBoxMaxWeight;
			decimal regionalRateBoxAMaxWeight;
			decimal regionalRateBoxBMaxWeight;
			decimal regionalRateBoxCMaxWeight;
			int firstClassPriceGroup;
			int firstClassFlatPriceGroup;
			decimal maxWeight;



 			// Each case sets rate and may set isNsa. After the switch, a single sign check turns
 			// negative values into NSA rates. The partner cases return early and skip that check.
 			switch(mailClass)
			{
				case MailClass.Express :
				case MailClass.ExpressMailInternational:
					// Weight-rated Express pieces use the ExpressIntl table. The weight selects
					// the value and price group minus one selects the column, so group 1 reads
					// column 0.
					if(packageType == PackageType.Envelope ||
						packageType == PackageType.Parcel || packageType == PackageType.Package || packageType == PackageType.LargeEnvelope ||
						packageType == PackageType.LargeFlatContent ||
						packageType == PackageType.SmallFlatContent ||
						packageType == PackageType.SmallFlatContentNonMachinable)
					{
						expressMaxWeight = countryRateInfo.ExpressMaxWeight;
						expressPriceGroup = countryRateInfo.ExpressPriceGroup;

						// A max weight or price group of 0 means the country has no such service.
						// The group check also keeps the column index from reaching -1.
						if(weightInOunces <= expressMaxWeight && expressMaxWeight > 0 && expressPriceGroup > 0)
							rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
								RateTableIndicator.ExpressIntl,
								weightInOunces,
								expressPriceGroup - 1,
								shipDate,
								RatingDataType.Live,
								out isNsa);
					}
					else if(packageType == PackageType.FlatRateEnvelope)
					{
						// Flat-rate products take a fixed price from the country record with no
						// table lookup, and only the per-product weight cap is checked.
						expressFlatRateEnvelopeMaxWeight = countryRateInfo.ExpressFlatRateEnvelopeMaxWeight;
						if(weightInOunces <= expressFlatRateEnvelopeMaxWeight && expressFlatRateEnvelopeMaxWeight > 0)
							rate = countryRateInfo.ExpressFlatRateEnvelopePrice;							
					}
					else if(packageType == PackageType.LegalFlatRateEnvelope)
					{
						expressLegalFlatRateEnvelopeMaxWeight = countryRateInfo.ExpressLegalFlatRateEnvelopeMaxWeight;

						if(weightInOunces <= expressLegalFlatRateEnvelopeMaxWeight && expressLegalFlatRateEnvelopeMaxWeight > 0)
							rate = countryRateInfo.ExpressLegalFlatRateEnvelopePrice;
					}
					else if(packageType == PackageType.FlatRateBox)
					{
						expressFlatRateBoxMaxWeight = countryRateInfo.ExpressFlatRateBoxMaxWeight;

						if(weightInOunces <= expressFlatRateBoxMaxWeight && expressFlatRateBoxMaxWeight > 0)
							rate = countryRateInfo.ExpressFlatRateBoxPrice;
					}
					else if(packageType == PackageType.PaddedFlatRateEnvelope)
					{
						expressPaddedFlatRateEnvelopeMaxWeight = countryRateInfo.ExpressPaddedFlatRateEnvelopeMaxWeight;

						if(weightInOunces <= expressPaddedFlatRateEnvelopeMaxWeight && expressPaddedFlatRateEnvelopeMaxWeight > 0)
							rate = countryRateInfo.ExpressPaddedFlatRateEnvelopePrice;
					}
					break;
				case MailClass.Priority:
				case MailClass.PriorityMailInternational:
					if(packageType == PackageType.Envelope ||
						packageType == PackageType.Parcel || packageType == PackageType.Package || packageType == PackageType.LargeEnvelope ||
						packageType == PackageType.LargeFlatContent ||
						packageType == PackageType.SmallFlatContent ||
						packageType == PackageType.SmallFlatContentNonMachinable)
					{
						// When a zone is supplied, the region chooses one of three zone-based
						// tables and zone minus one picks the column. Without a zone, rating falls
						// back to the country's Priority price group below.
						if(zone > 0)
						{
							RateTableIndicator Region1or2or3 = RateTableIndicator.Unknown;

							if(regionId == 1)
							{
								Region1or2or3 = RateTableIndicator.PriorityIntlZoneBasedRegion1;
							}
							else if(regionId == 2)
							{
								Region1or2or3 = RateTableIndicator.PriorityIntlZoneBasedRegion2;
							}
							else if(regionId == 3)
							{
								Region1or2or3 = RateTableIndicator.PriorityIntlZoneBasedRegion3;
							}					

							// Any regionId other than 1, 2 or 3 passes RateTableIndicator.Unknown
							// to this lookup.
							rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
								Region1or2or3,
								weightInOunces,
								zone - 1,
								shipDate,
								RatingDataType.Live,
								out isNsa);

						}
						else
						{
							priorityMaxWeight = countryRateInfo.PriorityMaxWeight;
							priorityPriorityGroup = countryRateInfo.PriorityPriceGroup;

							// The same guards as Express apply: the weight must be within the cap,
							// and both the cap and the group must be positive.
							if(weightInOunces <= priorityMaxWeight && priorityMaxWeight > 0 && priorityPriorityGroup > 0)
								rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
									RateTableIndicator.PriorityIntl,
									weightInOunces,
									priorityPriorityGroup - 1,
									shipDate,
									RatingDataType.Live,
									out isNsa);
						}
					}
					else if(packageType == PackageType.FlatRateEnvelope)
					{
						priorityFlatRateEnvelopeMaxWeight = countryRateInfo.PriorityFlatRateEnvelopeMaxWeight;

						if(weightInOunces <= priorityFlatRateEnvelopeMaxWeight && priorityFlatRateEnvelopeMaxWeight > 0)
							rate = countryRateInfo.PriorityFlatRateEnvelopePrice;
					}
					else if(packageType == PackageType.LegalFlatRateEnvelope)
					{
						priorityLegalFlatRateEnvelopeMaxWeight =  countryRateInfo.PriorityLegalFlatRateEnvelopeMaxWeight;
						

						if(weightInOunces <= priorityLegalFlatRateEnvelopeMaxWeight && priorityLegalFlatRateEnvelopeMaxWeight > 0)
							rate = countryRateInfo.PriorityLegalFlatRateEnvelopePrice;
					}
					else if(packageType == PackageType.PaddedFlatRateEnvelope)
					{
						priorityPaddedFlatRateEnvelopeMaxWeight = countryRateInfo.PriorityPaddedFlatRateEnvelopeMaxWeight;

						if(weightInOunces <= priorityPaddedFlatRateEnvelopeMaxWeight && priorityPaddedFlatRateEnvelopeMaxWeight > 0)
							rate = countryRateInfo.PriorityPaddedFlatRateEnvelopePrice;
					}
					else if(packageType == PackageType.FlatRateBox)
					{
						priorityFlatRateBoxMaxWeight = countryRateInfo.PriorityFlatRateBoxMaxWeight;

						if(weightInOunces <= priorityFlatRateBoxMaxWeight && priorityFlatRateBoxMaxWeight > 0)
							rate = countryRateInfo.PriorityFlatRateBoxPrice;
					}
					else if(packageType == PackageType.SmallFlatRateBox)
					{
						// Small and large flat rate boxes have their own caps and prices on the
						// country record, separate from the standard flat rate box.
						prioritySmallFlatRateBoxMaxWeight = countryRateInfo.PrioritySmallFlatRateBoxMaxWeight;
						if(weightInOunces <= prioritySmallFlatRateBoxMaxWeight && prioritySmallFlatRateBoxMaxWeight > 0)
							rate =  countryRateInfo.PrioritySmallFlatRateBoxPrice;
					}
					else if(packageType == PackageType.LargeFlatRateBox)
					{
						priorityLargeFlatRateBoxMaxWeight = countryRateInfo.PriorityLargeFlatRateBoxMaxWeight;
						if(weightInOunces <= priorityLargeFlatRateBoxMaxWeight && priorityLargeFlatRateBoxMaxWeight > 0)
							rate = 	countryRateInfo.PriorityLargeFlatRateBoxPrice;
					}
					else if(packageType == PackageType.RegionalRateBoxA)
					{
						// Regional Rate Boxes share one price group for
						// GetInternationalPriceGroup, but each box has its own cap and fixed price
						// here.
						regionalRateBoxAMaxWeight = countryRateInfo.RegionalRateBoxAMaxWeight;
						if(weightInOunces <= regionalRateBoxAMaxWeight && regionalRateBoxAMaxWeight > 0)
							rate = 	countryRateInfo.RegionalRateBoxAPrice;
					}
					else if(packageType == PackageType.RegionalRateBoxB)
					{
						regionalRateBoxBMaxWeight = countryRateInfo.RegionalRateBoxBMaxWeight;
						if(weightInOunces <= regionalRateBoxBMaxWeight && regionalRateBoxBMaxWeight > 0)
							rate = 	countryRateInfo.RegionalRateBoxBPrice;
					}
					else if(packageType == PackageType.RegionalRateBoxC)
					{
						regionalRateBoxCMaxWeight = countryRateInfo.RegionalRateBoxCMaxWeight;
						if(weightInOunces <= regionalRateBoxCMaxWeight && regionalRateBoxCMaxWeight > 0)
							rate = 	countryRateInfo.RegionalRateBoxCPrice;
					}
					break;
				case MailClass.FirstClass :
				case MailClass.FirstClassMailInternational:

					if(packageType == PackageType.Envelope || packageType == PackageType.LargeEnvelope)
					{
						// The envelope cap is a class constant chosen by content type, not a value
						// from the country record. Document content and non-document content can
						// therefore have different limits.
						weightOfInterest = (contentType == ContentType.Document) ? 
							MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_DOCUMENT :
							MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_NON_DOCUMENT;
						// This uses the same rule-17 switch between flat and plain groups as
						// GetInternationalPriceGroup.
						firstClassFlatPriceGroup = GetSpecialRatingRule(shipDate) >= 17 ? countryRateInfo.FirstClassFlatPriceGroup : countryRateInfo.FirstClassPriceGroup;

						if(weightInOunces <= weightOfInterest && weightOfInterest > 0 && firstClassFlatPriceGroup > 0)
							rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
								RateTableIndicator.FirstClassIntlFlat,
								weightInOunces,
								firstClassFlatPriceGroup - 1,
								shipDate,
								RatingDataType.Live,
								out isNsa);
					}
					else if(packageType == PackageType.Parcel || packageType == PackageType.Package ||
						packageType == PackageType.LargeFlatContent ||
						packageType == PackageType.SmallFlatContent ||
						packageType == PackageType.SmallFlatContentNonMachinable)
					{
						// Parcels and flat-content types are capped by the country's
						// LettersMaxWeight and rated from the parcel table with the plain
						// First-Class group.
						maxWeight = countryRateInfo.LettersMaxWeight;
						firstClassPriceGroup = countryRateInfo.FirstClassPriceGroup;

						if(weightInOunces <= maxWeight && maxWeight > 0 && firstClassPriceGroup > 0)
							rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
								RateTableIndicator.FirstClassIntlParcel,
								weightInOunces,
								firstClassPriceGroup - 1,
								shipDate,
								RatingDataType.Live,
								out isNsa);
					}
					else if(packageType == PackageType.Letter)
					{
						// The letter table's applicable range decides which table to use. Weights
						// inside it are rated as letters, and heavier letters fall through to the
						// flat table. This branch has no country cap and no positive-group check.
						IValueRange fcLetterRateTable =
								GetRateTableApplicableRange<decimal, ValueUpperCutoff>(
									RateTableIndicator.FirstClassIntlLetter,
									shipDate,
									RatingDataType.Live);
						firstClassPriceGroup = GetSpecialRatingRule(shipDate) >= 17 ? countryRateInfo.FirstClassFlatPriceGroup : countryRateInfo.FirstClassPriceGroup;

						if(fcLetterRateTable != null && fcLetterRateTable.IsInsideRange(weightInOunces))
						{
							rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
								RateTableIndicator.FirstClassIntlLetter,
								weightInOunces,
								firstClassPriceGroup - 1,
								shipDate,
								RatingDataType.Live,
								out isNsa);
						}							
						else
						{	
							rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
								RateTableIndicator.FirstClassIntlFlat,
								weightInOunces,
								firstClassPriceGroup - 1,
								shipDate,
								RatingDataType.Live,
								out isNsa);
						}					

						// The sign is normalised before the surcharge is added, so the surcharge
						// lands on a positive base. For example, a table value of -1.20 becomes
						// 1.20 with isNsa true, and a 0.20 surcharge then gives 1.40.
						if(rate < 0)
						{
							rate = -rate;
							isNsa = true;
						}


						if(!isMachinable)
						{
							// The non-machinable surcharge is a single value with its own weight
							// range, and it is added only when the weight falls inside that range.
							SingleRateValue<
								decimal, ValueUpperCutoff> searValue = 
								GetRateTable<decimal, ValueUpperCutoff>(					
									RateTableIndicator.FirstClassNonMachinableSurcharge,
									shipDate,
									RatingDataType.Live)
								as SingleRateValue<
								decimal, ValueUpperCutoff>;

							if(searValue.ApplicableRange.IsInsideRange(weightInOunces))
							{
								rate += searValue.GetValue();
							}
						}
						
					}
					break;
				case MailClass.IPA :
					// IPA, ePacket and their consolidator variants are rated only for the
					// DaltedorGlobal carrier. For any other carrier the rate stays 0.
					if(consolidatorType == daltedor.altalix.rates.protocol.Carrier.DaltedorGlobal)
					{
						// The IPA price group is shared by the parcel and envelope paths. Each
						// path checks its own cap, and the shipToConsolidator flag chooses between
						// the ship-to and drop-off tables.
						priceGroup = countryRateInfo.IpaPriceGroup;
						if(packageType == PackageType.Parcel || packageType == PackageType.LargeFlatContent)
						{
							if(ipaParcelMaxWeight > 0 && weightInOunces <= ipaParcelMaxWeight)
							{
																
								if(shipToConsolidator)
								{
									indicator = RateTableIndicator.IpaIntlParcelShipToConsolidatorRrd;
								}
								else
								{
									indicator = RateTableIndicator.IpaIntlParcelDropOffAtConsolidatorRrd;
								}

								// IPA tables are read from Consolidator data, not Live.
								rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
									indicator,
									weightInOunces,
									priceGroup - 1,
									shipDate,
									RatingDataType.Consolidator,
									out isNsa);
							}
						}
						else if(packageType == PackageType.Envelope)
						{
							if(ipaFlatMaxWeight > 0 && weightInOunces <= ipaFlatMaxWeight)
							{
								if(shipToConsolidator)
								{
									indicator = RateTableIndicator.IpaIntlFlatShipToConsolidatorRrd;
								}
								else
								{
									indicator = RateTableIndicator.IpaIntlFlatDropOffAtConsolidatorRrd;
								}
								

								rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
									indicator,
									weightInOunces,
									priceGroup - 1,
									shipDate,
									RatingDataType.Consolidator,
									out isNsa);
							}
						}
					}
					
					break;
				case MailClass.EPackage :
					// Flat-rate package types are checked first and take a fixed fee from the
					// country record. Only the remaining types reach the zone or price-group logic
					// below.
					if(consolidatorType == daltedor.altalix.rates.protocol.Carrier.DaltedorGlobal)
					{
						if(packageType == PackageType.FlatRateBox)
						{
							if(ipaFlatRateBoxMaxWeight > 0 && weightInOunces <= ipaFlatRateBoxMaxWeight)
							{
								rate = countryRateInfo.IpaFeeFlatRateBox;
							}
						}
						else if(packageType == PackageType.SmallFlatRateBox)
						{
							if(ipaSmallFlatRateBoxMaxWeight > 0 && weightInOunces <= ipaSmallFlatRateBoxMaxWeight)
							{
								rate = countryRateInfo.IpaFeeSmallFlatRateBox;
							}
						}
						else if(packageType == PackageType.FlatRateEnvelope)
						{
							if(ipaFlatRateEnvelopeMaxWeight > 0 && weightInOunces <= ipaFlatRateEnvelopeMaxWeight)
							{
								rate = countryRateInfo.IpaFeeFlatRateEnvelope;
							}
						}
						else if(packageType == PackageType.PaddedFlatRateEnvelope)
						{
							if(ipaPaddedFlatRateEnvelopeMaxWeight > 0 && weightInOunces <= ipaPaddedFlatRateEnvelopeMaxWeight)
							{
								rate = countryRateInfo.IpaFeePaddedFlatRateEnvelope;
							}
						}
						else if(packageType == PackageType.LegalFlatRateEnvelope)
						{
							if(ipaLegalFlatRateEnvelopeMaxWeight > 0 && weightInOunces <= ipaLegalFlatRateEnvelopeMaxWeight)
							{
								rate = countryRateInfo.IpaFeeLegalFlatRateEnvelope;
							}
						}
						else if(regionId == 0 || zone == 0)
						{
							priceGroup = countryRateInfo.EPacketPriceGroup;
							if(packageType == PackageType.Parcel || packageType == PackageType.LargeFlatContent)
							{
								if(ipaParcelMaxWeight > 0 && weightInOunces <= ipaParcelMaxWeight)
								{
									if(shipToConsolidator)
									{
										indicator = RateTableIndicator.EPcktIntlParcelShipToConsolidatorRrd;
									}
									else
									{
										indicator = RateTableIndicator.EPcktIntlParcelDropOffAtConsolidatorRrd;
									}

									rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
										indicator,
										weightInOunces,
										priceGroup - 1,
										shipDate,
										RatingDataType.Consolidator,
										out isNsa);
								}
							}
							else if(packageType == PackageType.Envelope)
							{
								if(ipaFlatMaxWeight > 0 && weightInOunces <= ipaFlatMaxWeight)
								{
									if(shipToConsolidator)
									{
										indicator = RateTableIndicator.EPcktIntlFlatShipToConsolidatorRrd;
									}
									else
									{
										indicator = RateTableIndicator.EPcktIntlFlatDropOffAtConsolidatorRrd;
									}
								

									rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
										indicator,
										weightInOunces,
										priceGroup - 1,
										shipDate,
										RatingDataType.Consolidator,
										out isNsa);
								}
							}
						}
						else
						{
							// The helper receives the IPA parcel and flat caps together with the
							// caller's shipToConsolidator flag.
							rate = GetGPP_ZoneBasedRatesForInternationalConsolidator(
								countryId,
								regionId,
								zone,
								weightInOunces,
								ipaParcelMaxWeight,
								ipaFlatMaxWeight,
								mailClass,
								packageType,
								consolidatorType,
								shipToConsolidator,
								shipDate,
								isMachinable,
								out isNsa);

	
						}
					}
					break;
				// The consolidator variant always reads the drop-off tables, so shipToConsolidator
				// has no effect here.
				case MailClass.IPAConsolidator:
					if(consolidatorType == daltedor.altalix.rates.protocol.Carrier.DaltedorGlobal)
					{
						priceGroup = countryRateInfo.IpaPriceGroup;
						if(packageType == PackageType.Parcel || packageType == PackageType.LargeFlatContent)
						{
							if(ipaParcelMaxWeight > 0 && weightInOunces <= ipaParcelMaxWeight)
							{
								indicator = RateTableIndicator.IpaIntlParcelDropOffAtConsolidatorRrd;

								rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
									indicator,
									weightInOunces,
									priceGroup - 1,
									shipDate,
									RatingDataType.Consolidator,
									out isNsa);
							}
						}
						else if(packageType == PackageType.Envelope)
						{
							if(ipaFlatMaxWeight > 0 && weightInOunces <= ipaFlatMaxWeight)
							{
								indicator = RateTableIndicator.IpaIntlFlatDropOffAtConsolidatorRrd;

								rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
									indicator,
									weightInOunces,
									priceGroup - 1,
									shipDate,
									RatingDataType.Consolidator,
									out isNsa);
							}
						}
					}
					break;
				case MailClass.EPackageConsolidator:
					// This mirrors the non-flat-rate ePacket path with drop-off tables only. It
					// has no flat-rate package branch, and the helper is passed false for
					// shipToConsolidator.
					if(consolidatorType == daltedor.altalix.rates.protocol.Carrier.DaltedorGlobal)
					{
						if(regionId == 0 || zone == 0)
						{
							priceGroup = countryRateInfo.EPacketPriceGroup;
							if(packageType == PackageType.Parcel || packageType == PackageType.LargeFlatContent)
							{
								if(ipaParcelMaxWeight > 0 && weightInOunces <= ipaParcelMaxWeight)
								{
									indicator = RateTableIndicator.EPcktIntlParcelDropOffAtConsolidatorRrd;
									rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
										indicator,
										weightInOunces,
										priceGroup - 1,
										shipDate,
										RatingDataType.Consolidator,
										out isNsa);

								}
							}
							else if(packageType == PackageType.Envelope)
							{
								if(ipaFlatMaxWeight > 0 && weightInOunces <= ipaFlatMaxWeight)
								{
									indicator = RateTableIndicator.EPcktIntlFlatDropOffAtConsolidatorRrd;
									rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
										indicator,
										weightInOunces,
										priceGroup - 1,
										shipDate,
										RatingDataType.Consolidator,
										out isNsa);
								}
							}
						}
						else
						{
							rate = GetGPP_ZoneBasedRatesForInternationalConsolidator(
								countryId,
								regionId,
								zone,
								weightInOunces,
								ipaParcelMaxWeight,
								ipaFlatMaxWeight,
								mailClass,
								packageType,
								consolidatorType,
								false,
								shipDate,
								isMachinable,
								out isNsa);
						}
					}
					break;

 
					// DHLExpressExport
				case MailClass.DhlExpressExport:
					// DHL is rated only when the carrier is DHLExportExpress. Package types other
					// than the three cases below leave the indicator as Unknown.
					if(consolidatorType == daltedor.altalix.rates.protocol.Carrier.DHLExportExpress)
					{
						priceGroup = countryRateInfo.DHLExpressExportPriceGroup;

						switch(packageType)
						{
							case PackageType.ExpressEnvelope:					
								indicator = RateTableIndicator.DHLExpressExportExpressEnvelope;
								break;
							case PackageType.DocumentsExpressPak:
								indicator = RateTableIndicator.DHLExpressExportDocuments;
								break;
							case PackageType.Parcel :
								indicator = RateTableIndicator.DHLExpressExportPackage;
								break;
						}
						// A zero rate from the standard table is turned into the same "No data in
						// Rate Set." message used elsewhere. The catch can then handle a zero
						// result and a missing row along one path.
						try
						{
							rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
								indicator, weightInOunces, priceGroup - 1,
								shipDate, RatingDataType.Consolidator, out isNsa);

							if (0 == rate) throw new Exception("No data in Rate Set.");
						}
						catch (Exception exc)
						{
							// Any exception with a different message is rethrown unchanged in
							// meaning.
							if (exc.Message != "No data in Rate Set.")
								throw exc;

							decimal MaxWeightForDHLExpressExport;
							// Column 0 of the extended-weight table, keyed by package type, holds
							// the standard table's top weight in tenths of an ounce. Dividing by
							// 10 gives ounces; for example, 1120 becomes 112.
							MaxWeightForDHLExpressExport = GetTabularRateValue<decimal, MultipleValues, MultipleValues>(
								RateTableIndicator.DHLExpressExport_ExtendedWeightIncrement, packageType, 0,
								shipDate, RatingDataType.Consolidator, out isNsa) / 10.0M;
							// A weight below the top of the standard table means the lookup truly
							// failed, so the marker exception propagates to the caller.
							if (weightInOunces < MaxWeightForDHLExpressExport) throw exc;

							// The base charge is the standard rate at the table's top weight.
							rate = GetTabularRateValue<decimal, ValueUpperCutoff, ValueUpperCutoff>(
								indicator, MaxWeightForDHLExpressExport, priceGroup - 1,
								shipDate, RatingDataType.Consolidator, out isNsa);

							// This reads column priceGroup rather than priceGroup minus one,
							// because column 0 is taken by the max weight and price-group columns
							// start at 1.
							var extWeight = GetTabularRateValue<decimal, MultipleValues, MultipleValues>(
								RateTableIndicator.DHLExpressExport_ExtendedWeightIncrement, packageType, priceGroup,
								shipDate, RatingDataType.Consolidator, out isNsa);
							// Each started 16 ounces beyond the top weight adds one increment. For
							// example, 150 oz with a 112 oz top gives 38/16 = 2.375, rounded up to
							// 3 increments. A weight exactly at the top adds none.
							var units = decimal.Ceiling((weightInOunces - MaxWeightForDHLExpressExport) / 16);
							rate += units * extWeight;
						}
					}
					break;
				case MailClass.FedExExpress:
				case MailClass.FedExHomeDelivery:
				case MailClass.FedExPriority:
					// FedEx services are rated only for the FedEx carrier. Country 37 uses the
					// Canada table, with a zone looked up from the destination postal code. Every
					// other country uses the country's FedEx price group as the zone of the shared
					// international table.
					if(consolidatorType == daltedor.altalix.rates.protocol.Carrier.FedEx)
					{
						int simpleConsolidatorZone = 0;
						indicator = RateTableIndicator.FedExIntl;
						switch(countryId.ToString())
						{
							case "37" :
								indicator = RateTableIndicator.FedExCanada;
								simpleConsolidatorZone = GetSimpleConsolidatorZone(
									RateTableIndicator.FedExCanadaZoneChart,
									mailClass,
									"",
									destinationPostalCode,
									DestCountryListEnumIDNone);
								break;
							default:
								simpleConsolidatorZone = countryRateInfo.FedExIntlPriceGroup;
								break;
						}
						
						// Weight is passed as whole tenths of an ounce, with the fraction
						// truncated by the cast. For example, 12.37 oz becomes 123.
						rate = GetSimpleConsolidatorRate(
							indicator,
							shipDate,
							mailClass,
							packageType,
							(int)(weightInOunces * 10),
							simpleConsolidatorZone,
							isUPSAndOverSizedPieceSurchargeIsApplicable);
					}

					break;
				case MailClass.UPSExpressPlus:
				case MailClass.UPSExpedited:
				case MailClass.UPSExpressSaver:
				case MailClass.UPSExpressStandard:
				case MailClass.UPSStandard:
					// UPS services have no carrier check, unlike FedEx and DHL. The zone comes
					// from the origin ZIP, destination postal code and country.
					try
					{
						int upsIntlHelperZone =
							GetSimpleConsolidatorZone_UPSIntlHelper(
								mailClass,
								sourceZip,
								destinationPostalCode,
								countryId);
						
						// -1 from the zone helper means no zone applies, and the piece is returned
						// as unrated with rate 0.
						if(upsIntlHelperZone == -1)
						{
							rate = 0;
						}
						else{
							rate = GetSimpleConsolidatorRate(
								RateTableIndicator.UPSIntl,
								shipDate,
								mailClass,
								packageType,
								(int)(weightInOunces * 10),
								upsIntlHelperZone,
								isUPSAndOverSizedPieceSurchargeIsApplicable);
						}
					}
					catch(Exception exc)
					{
						// The internal "No data in Rate Set." message is replaced by one
						// describing the service as unavailable for the package. Any other
						// exception is rethrown.
						if("No data in Rate Set." == exc.Message)
						{
							throw new
								Exception("Based on the package information specified the service requested is not available.");
						}
						else
						{
							throw exc;
						}
					}
					break;
				case MailClass.PartnerIntlService1:
				case MailClass.PartnerIntlService2:
				case MailClass.PartnerIntlService3:
				case MailClass.PartnerIntlService4:
				case MailClass.PartnerIntlService5:
				case MailClass.PartnerIntlService6:
				case MailClass.PartnerIntlService7:
				case MailClass.PartnerIntlService8:
				case MailClass.PartnerIntlService9:
				case MailClass.PartnerIntlService10:
				case MailClass.PartnerIntlService11:
				case MailClass.PartnerIntlService12:
					// Every partner service returns this fixed amount immediately, without
					// touching isNsa.
					return 100000M;
			}
			// Table lookups store NSA prices as negative numbers. Flipping the sign here covers
			// every branch that did not already normalise its result.
			if(rate < 0)
			{
				rate = -rate;
				isNsa = true;
			}
			return rate;
		}

		#endregion
	}
}
