/*
 * Computes international add-on and surcharge prices, zone-based consolidator rates, package size
 * limits, dimensional weight and fixed per-carrier costs, all read from rate tables chosen by ship
 * date and rating data type. The public methods turn the mail class and package type into a
 * RateTableIndicator and resolve a price group or zone, either from per-country rate info or from
 * zone chart tables keyed by postal code and country id. They then read one cell from a one- or
 * two-dimensional table. The add-on and surcharge methods turn a negative result positive and
 * report it through isNsa. Missing data is signalled by an exception whose message is exactly "No
 * data in Rate Set."; some callers here catch it and match on that text, so the wording must not
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MailClass = daltedor.altalix.rates.protocol.MailClass;
using PackageType = daltedor.altalix.rates.protocol.PackageType;
using Carrier = daltedor.altalix.rates.protocol.Carrier;
using AddOnType = daltedor.altalix.rates.protocol.AddOnType;
using SurchargeType = daltedor.altalix.rates.protocol.SurchargeType;
using EnumType = daltedor.altalix.rates.protocol.EnumType;

using RatingDataType = daltedor.altalix.rates.protocol.RatingDataType;

namespace RateAPI.RateSet.Minimalistic
{
	public partial class RateSet
	{
		/// <summary>
		/// Returns the price of one add-on for an international shipment, or 0 when the country has
		/// no rate info for the date, the mail class has no case below, or the table gives nothing.
		/// Weight, package type and a price group or zone select the table cell. isNsa comes from
		/// the table lookups and is also forced true by the sign check at the end.
		/// </summary>
		public decimal GetInternationalServiceAddOnRate(
			int countryId,
			decimal weightInOunces,
			MailClass mailClass,
			PackageType packageType,
			RatingDataType eRatingDataType,
			DateTime shipDate,
			decimal insuredValue,
			out bool isNsa,
			AddOnType addOnType,
			string sourceZip = "",
			string destinationPostalCode = ""
			)
		{

			decimal returnValue = (decimal)0.00;
			isNsa = false;
			RateTableIndicator rateTableIndicator = RateTableIndicator.Unknown;
			int priceGroup = 0;

			string countryCode, currencyCode;
			InternationalCountryRateInfo countryRateInfo = GetInternationalCountryRateInfo(
				shipDate,
				countryId,
				eRatingDataType,
				out countryCode,
				out currencyCode);
			// A country without rate info for this date and data type yields 0 rather than an
			// exception.
			if (countryRateInfo == null)
			{
				return returnValue;
			}
			switch (mailClass)
			{
				case MailClass.DHLExpressWorldwide:
					// The country's price group is 1-based; the lookups below pass priceGroup - 1
					// as the zero-based column.
					priceGroup = countryRateInfo.DHLExpressExportPriceGroup;

					// Only these three package types pick a table; any other leaves
					// rateTableIndicator as Unknown for the lookup below.
					switch (packageType)
					{
						case PackageType.ExpressEnvelope:
							rateTableIndicator = RateTableIndicator.DHLExpressExportAddOnExpressEnvelope;
							break;
						case PackageType.Envelope:
							rateTableIndicator = RateTableIndicator.DHLExpressExportAddOnDocuments;
							break;
						case PackageType.Package:
							rateTableIndicator = RateTableIndicator.DHLExpressExportAddOnPackage;
							break;
						default:
							break;
					}

					// The add-on type's enum value is the row key of the two-dimensional table.
					int dtlAddOnType =(int)addOnType;
					try
					{
						// Selects the row by add-on type, then the weight band whose upper cutoff
						// covers weightInOunces, then column priceGroup - 1. Every lookup in this
						// branch uses retail data, whatever eRatingDataType the caller passed.
						returnValue = GetTabularRateValueTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff>(
							rateTableIndicator,
							dtlAddOnType,
							weightInOunces,
							priceGroup - 1,
							shipDate,
							RatingDataType.RDT_RETAIL,
							out isNsa);
						// A zero result is treated like a missing entry, so the catch block below
						// gets a chance to apply the extended-weight calculation.
						if (0 == returnValue)
						{
							throw new Exception("No data in Rate Set.");
						}
					}
						// This joker can go past the end of the table with an incremental rate that's added to the previous value.
					catch (Exception ex)
					{
						// Only the exact sentinel message triggers the fallback; any other failure
						// is rethrown.
						if (ex.Message != "No data in Rate Set.")
						{
							throw ex;
						}
						// Column 0 of the extended-weight table, for this package type and add-on
						// type, holds the cutoff weight; dividing the stored value by 10 gives
						// ounces, so a stored 1600 becomes 160.0.
						decimal dhlWeightCutoffEvelopeOz =
							GetTabularRateValueTwoDimensional<decimal, MultipleValues, MultipleValues, ValueUpperCutoff>(
							RateTableIndicator.DHLExpressExportAddOn_ExtendedWeightIncrement,
							packageType,
							dtlAddOnType,
							0,
							shipDate,
							RatingDataType.RDT_RETAIL,
							out isNsa) / 10.0m;

						// Below the cutoff there is nothing to extend, so the original "No data"
						// exception goes to the caller.
						if (weightInOunces < dhlWeightCutoffEvelopeOz)
						{
							throw ex;
						}
						// The base price is the regular table value at exactly the cutoff weight,
						// in the same price-group column.
						returnValue =
							GetTabularRateValueTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff>(
							rateTableIndicator,
							dtlAddOnType,
							dhlWeightCutoffEvelopeOz,
							priceGroup - 1,
							shipDate,
							RatingDataType.RDT_RETAIL,
							out isNsa);
						// The per-increment charge uses column priceGroup (not priceGroup - 1),
						// because column 0 of this table holds the cutoff and the price groups
						// start at column 1.
						decimal incrementalRatePerHalfOz =
							GetTabularRateValueTwoDimensional<decimal, MultipleValues, MultipleValues, ValueUpperCutoff>(
							RateTableIndicator.DHLExpressExportAddOn_ExtendedWeightIncrement,
							packageType,
							dtlAddOnType,
							priceGroup,
							shipDate,
							RatingDataType.RDT_RETAIL,
							out isNsa);
						// Each started 16 ounces past the cutoff adds one increment: with a 160 oz
						// cutoff, 170 oz gives ceiling(10 / 16) = 1, and 193 oz gives ceiling(33 /
						// 16) = 3.
						decimal multiplier = decimal.Ceiling((weightInOunces - dhlWeightCutoffEvelopeOz) / 16.0m);
						returnValue += multiplier * incrementalRatePerHalfOz;
					}
					break;


				// The three FedEx international services share one path; only the price group
				// source differs by destination.
				case MailClass.FedExInternationalGround:
				case MailClass.FedExInternationalEconomy:
				case MailClass.FedExInternationalPriority:
					int fedExIntlPriceGroup = 0;
					rateTableIndicator = RateTableIndicator.FedExIntlAddOn;

					// countryId is compared in string form; only id 37 gets its own add-on table
					// and a zone from the Canada zone chart, looked up by destinationPostalCode.
					switch (countryId.ToString())
					{
						case "37": /* CAN */
							rateTableIndicator = RateTableIndicator.FedExCanadaAddOn;
							// Throws "No data in Rate Set." if the chart is not loaded or
							// mailClass has no column in it; nothing in this method catches that.
							fedExIntlPriceGroup = GetSimpleConsolidatorZone(RateTableIndicator.FedExCanadaZoneChart, mailClass, "", destinationPostalCode, DestCountryListEnumIDNone);
							break;
						default:
							fedExIntlPriceGroup = countryRateInfo.FedExIntlPriceGroup;
							break;
					}

					// Weight goes in as an integer count of tenths of an ounce, truncated: 12.37
					// oz becomes 123.
					returnValue = GetSimpleConsolidatorAddOnRate(
						rateTableIndicator,
						shipDate,
						insuredValue,
						mailClass,
						packageType,
						addOnType,
						(int)(weightInOunces * 10),
						fedExIntlPriceGroup);
					break;

				case MailClass.Worldwide_Standard:
				case MailClass.Worldwide_Express:
				case MailClass.Worldwide_ExpressPlus:
				case MailClass.Worldwide_Saver:
				case MailClass.Worldwide_Expedited:
					// Insurance for these services is priced from the insured value alone, with no
					// zone or weight.
					if (AddOnType.UPSInsurance == addOnType)
					{
						returnValue = GetSimpleConsolidatorInsuranceRate(RateTableIndicator.UPSInsurance, shipDate, insuredValue);
					}
					else
					{
						// The helper returns a zone from the Canada, Mexico or international
						// charts, or -1 for Worldwide_Standard to any other destination, and that
						// value is passed through as the zone.
						int addOnDestCountryListEnumId = GetSimpleConsolidatorZone_UPSIntlHelper(mailClass, sourceZip, destinationPostalCode, countryId);
						returnValue = GetSimpleConsolidatorAddOnRate(
							RateTableIndicator.UPSIntlAddOn,
							shipDate,
							insuredValue,
							mailClass,
							packageType,
							addOnType,
							(int)(weightInOunces * 10),
							addOnDestCountryListEnumId);
					}
					break;

				default:
					break;
			}
			// -0.00m equals zero, so only strictly negative results are flipped positive and
			// flagged; a zero result leaves isNsa as the lookups set it.
			if (-0.00m > returnValue)
			{
				returnValue = -returnValue;
				isNsa = true;
			}
			return returnValue;
		}

		/// <summary>
		/// Surcharge counterpart of GetInternationalServiceAddOnRate, with the same country check,
		/// table choice, extended-weight fallback and sign handling. The DHLExpressWorldwide and
		/// FedEx branches compute only when consolidatorType matches the carrier of the mail class,
		/// and otherwise return 0. The Worldwide branch has no such check.
		/// </summary>
		public decimal GetInternationalServiceSurchargeRate(
			int countryId,
			decimal weightInOunces,
			MailClass mailClass,
			PackageType packageType,
			Carrier consolidatorType,
			RatingDataType eRatingDataType,
			DateTime shipDate,
			out bool isNsa,
			SurchargeType surchargeType,
			string sourceZip = "",
			string destinationPostalCode = ""
		)
		{
			decimal returnValue = (decimal)0.00;
			isNsa = false;
			RateTableIndicator rateTableIndicator = RateTableIndicator.Unknown;
			int priceGroup = 0;

			string countryCode, currencyCode;
			InternationalCountryRateInfo countryRateInfo = GetInternationalCountryRateInfo(
				shipDate,
				countryId,
				eRatingDataType,
				out countryCode,
				out currencyCode);
			if (countryRateInfo == null)
			{
				return returnValue;
			}

			switch (mailClass)
			{
				case MailClass.DHLExpressWorldwide:
					// A consolidatorType that does not match leaves the result at 0 without an
					// error.
					if (Carrier.DHL == consolidatorType)
					{
						priceGroup = countryRateInfo.DHLExpressExportPriceGroup;

						switch (packageType)
						{
							case PackageType.ExpressEnvelope:
								rateTableIndicator = RateTableIndicator.DHLExpressExportSurchargeExpressEnvelope;
								break;
							case PackageType.Envelope:
								rateTableIndicator = RateTableIndicator.DHLExpressExportSurchargeDocuments;
								break;
							case PackageType.Package:
								rateTableIndicator = RateTableIndicator.DHLExpressExportSurchargePackage;
								break;
							default:
								break;
						}

						int dtlSurchargeType = (int)surchargeType;
						try
						{
							// The row is the surcharge type's enum value, then the weight band,
							// then the zero-based price-group column, always from retail data.
							returnValue = GetTabularRateValueTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff>(
								rateTableIndicator,
								dtlSurchargeType,
								weightInOunces,
								priceGroup - 1,
								shipDate,
								RatingDataType.RDT_RETAIL,
								out isNsa);
							// Zero counts as missing so the catch block can try the
							// extended-weight path.
							if (0 == returnValue)
							{
								throw new Exception("No data in Rate Set.");
							}
						}
							// This joker can go past the end of the table with an incremental rate that's added to the previous value.
						catch (Exception ex)
						{
							if (ex.Message != "No data in Rate Set.")
							{
								throw ex;
							}
							// Same fallback as the add-on path, reading the surcharge
							// extended-weight table: column 0 holds the cutoff, stored times 10.
							decimal dhlWeightCutoffEvelopeOz =
								GetTabularRateValueTwoDimensional<decimal, MultipleValues, MultipleValues, ValueUpperCutoff>(
								RateTableIndicator.DHLExpressExportSurcharge_ExtendedWeightIncrement,
								packageType,
								dtlSurchargeType,
								0,
								shipDate,
								RatingDataType.RDT_RETAIL,
								out isNsa) / 10.0m;

							if (weightInOunces < dhlWeightCutoffEvelopeOz)
							{
								throw ex;
							}
							returnValue =
								GetTabularRateValueTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff>(
								rateTableIndicator,
								dtlSurchargeType,
								dhlWeightCutoffEvelopeOz,
								priceGroup - 1,
								shipDate,
								RatingDataType.RDT_RETAIL,
								out isNsa);
							decimal incrementalRatePerHalfOz =
								GetTabularRateValueTwoDimensional<decimal, MultipleValues, MultipleValues, ValueUpperCutoff>(
								RateTableIndicator.DHLExpressExportSurcharge_ExtendedWeightIncrement,
								packageType,
								dtlSurchargeType,
								priceGroup,
								shipDate,
								RatingDataType.RDT_RETAIL,
								out isNsa);
							// Example: with an 80 oz cutoff, a 100 oz package gives ceiling(20 /
							// 16) = 2 increments added to the price at 80 oz.
							decimal multiplier = decimal.Ceiling((weightInOunces - dhlWeightCutoffEvelopeOz) / 16.0m);
							returnValue += multiplier * incrementalRatePerHalfOz;
						}
					}
					break;


				case MailClass.FedExInternationalGround:
				case MailClass.FedExInternationalEconomy:
				case MailClass.FedExInternationalPriority:
					int fedExIntlPriceGroup = 0;
					// A consolidatorType that does not match skips the lookup, so the result stays
					// 0.
					if (Carrier.FedEx == consolidatorType)
					{
						rateTableIndicator = RateTableIndicator.FedExIntlSurcharge;
						switch (countryId.ToString())
						{
							case "37": /* CAN */
								rateTableIndicator = RateTableIndicator.FedExCanadaSurcharge;
								// Canada uses the postal-code zone chart instead of the country's
								// price group; a missing chart throws "No data in Rate Set." to
								// the caller.
								fedExIntlPriceGroup = GetSimpleConsolidatorZone(RateTableIndicator.FedExCanadaZoneChart, mailClass, "", destinationPostalCode, DestCountryListEnumIDNone);
								break;
							default:
								fedExIntlPriceGroup = countryRateInfo.FedExIntlPriceGroup;
								break;
						}

						returnValue = GetSimpleConsolidatorSurchargeRate(
							rateTableIndicator,
							shipDate,
							mailClass,
							packageType,
							surchargeType,
							(int)(weightInOunces * 10),
							fedExIntlPriceGroup);
					}
					break;

				case MailClass.Worldwide_Standard:
				case MailClass.Worldwide_Express:
				case MailClass.Worldwide_ExpressPlus:
				case MailClass.Worldwide_Saver:
				case MailClass.Worldwide_Expedited:
					// Unlike the add-on path there is no insurance special case here; every
					// surcharge type goes through the zone helper and the surcharge table.
					int surchargeDestCountryListEnumId = GetSimpleConsolidatorZone_UPSIntlHelper(mailClass, sourceZip, destinationPostalCode, countryId);
					returnValue = GetSimpleConsolidatorSurchargeRate(
						RateTableIndicator.UPSIntlSurcharge,
						shipDate,
						mailClass,
						packageType,
						surchargeType,
						(int)(weightInOunces * 10),
						surchargeDestCountryListEnumId);
					break;

				default:
					break;
			}
			if (-0.00m > returnValue)
			{
				returnValue = -returnValue;
				isNsa = true;
			}
			return returnValue;
		}

		/// <summary>
		/// Returns the zone-based rate for a parcel, package or flat sent through an international
		/// consolidator. It returns 0 when the weight is over the maximum for that shape, the
		/// maximum is zero or negative, the package type is anything else, or no table row matches
		/// the packed key. The table is always read from retail data.
		/// </summary>
		public decimal GetGPP_ZoneBasedRatesForInternationalConsolidator(
			int countryId,
			int regionId,
			int zone,
			decimal weightInOunces,
			decimal ipaParcelMaxWeightInOunces,
			decimal ipaFlatMaxWeightInOunces,
			MailClass mailClass,
			PackageType packageType,
			Carrier consolidatorType,
			bool shipToConsolidator,
			DateTime shipDate,
			bool isMachinable,
			out bool isNsa
			)
		{
			decimal returnValue = (decimal)0.00;
			isNsa = false;
			RateTableIndicator rateTableIndicator = RateTableIndicator.Unknown;

			// Parcel and Package share one maximum and one table; Flat has its own.
			if (PackageType.Parcel == packageType
				|| PackageType.Package == packageType)
			{
				// A weight equal to the maximum is still rated; anything above it, or a maximum of
				// 0 or less, returns 0.
				if (weightInOunces > ipaParcelMaxWeightInOunces ||
					((decimal)0.0 >= ipaParcelMaxWeightInOunces))
				{
					return returnValue;
				}
				rateTableIndicator = RateTableIndicator.GlobalPostZoneBasedPackageRates;
			}
			else if (PackageType.Flat == packageType)
			{
				if (weightInOunces > ipaFlatMaxWeightInOunces ||
					((decimal)0.0 >= ipaFlatMaxWeightInOunces))
				{
					return returnValue;
				}
				rateTableIndicator = RateTableIndicator.GlobalPostZoneBasedFlatRates;
			}
			else
			{
				// Other package types are logged and rated at 0 instead of throwing.
				string msg = "GetGPP_ZoneBasedRatesForInternationalConsolidator: Called for invalid PackageType: " +
					daltedor.rates.ExceptionUtil.ToString(EnumType.PackageType, packageType);
				log.Warn(msg);
				return returnValue;
			}

			// The cast throws if the table stored under this indicator is not two-dimensional with
			// these type arguments.
			RateValueTableTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff> zoneRateTable =
				(RateValueTableTwoDimensional<decimal, ValueUpperCutoff, MultipleValues, ValueUpperCutoff>)GetRateTable<decimal, ValueUpperCutoff>(
					rateTableIndicator,
					shipDate,
					RatingDataType.RDT_RETAIL);

			// The row key packs four values into decimal digits: countryId 12, consolidatorType 3,
			// regionId 2 and shipping to the consolidator give 12000 + 300 + 20 + 1 = 12321. The
			// digits stay distinct only while consolidatorType and regionId are 0 to 9.
			int indexKey = countryId * 1000 +
				((int)consolidatorType) * 100 +
				regionId * 10 + 
				((shipToConsolidator) ? 1 : 0);

			RateValueTable<decimal, ValueUpperCutoff, MultipleValues> rateTable = zoneRateTable.FindRow(indexKey);
			if (null != rateTable)
			{
				// zone is 1-based, so column zone - 1 is read within the weight band covering
				// weightInOunces; ReverseSign then receives the value by ref and sets isNsa.
				returnValue = rateTable.GetValue(weightInOunces, zone - 1);
				ReverseSign(ref returnValue, out isNsa);
			}
			else
			{
				// A missing row is logged with the packed key and the weight, and yields 0.
				returnValue = (decimal)0.0;
				string msg = "GetInternationalServiceRate: No record for CRSindex: " + indexKey +
					". Weight: " + weightInOunces;
				log.Warn(msg);
			}
			return returnValue;
		}


		////////////////////////////////////////////////////////////////////////////////////
		// Services used by consolidators for their sales calculations

		private decimal ScanConsolidatorMaxSingleDimensionLookup(
			MailClass mailClass,
			PackageType packageType,
			DateTime shipDate,
			ConsolidatorMaxDimensionLookupEntry[] consolidatorMaxLookup)
		{

			// Linear scan: the first entry matching both mail class and package type supplies one
			// retail value; with no match the result is 0.
			foreach (ConsolidatorMaxDimensionLookupEntry entry in consolidatorMaxLookup)
			{
				if (mailClass == entry.serviceType
					&& packageType == entry.packageType)
				{
					bool isNsa;
					decimal returnValue = GetSingleRateValue<decimal, ValueUpperCutoff>(
						entry.rateTableIndicator,
						shipDate,
						RatingDataType.RDT_RETAIL,
						out isNsa);
					return returnValue;
				}
			}

			return (decimal)0.0;
		}

		private void ScanConsolidatorDimThresholdDivisorLookup(
			MailClass mailClass,
			DateTime shipDate,
			out int dimThreshold,
			out int dimDivisor
		)
		{
			dimThreshold = 0;
			dimDivisor = 0;

			// The first entry whose service matches supplies both the threshold and the divisor
			// from retail data. With no match both stay 0, which GetUPSDimWeightInOunces treats as
			// no dimensional weight.
			foreach (ConsolidatorDimThresholdDivisorLookupEntry entry in consolidatorDimThresholdDivisorLookup_)
			{
				if (mailClass == entry.serviceType)
				{
					bool isNsa;
					dimThreshold = GetSingleRateValue<int, ValueUpperCutoff>(
						entry.rateTableIndicatorThreshold,
						shipDate,
						RatingDataType.RDT_RETAIL,
						out isNsa);
					dimDivisor = GetSingleRateValue<int, ValueUpperCutoff>(
						entry.rateTableIndicatorDivisor,
						shipDate,
						RatingDataType.RDT_RETAIL,
						out isNsa);
					return;
				}
			}
			return;
		}


		/// <summary>
		/// Fills default length, width and height for a carrier and package type from the first
		/// matching entry, converting each stored decimal to double; all three stay 0.0 when
		/// nothing matches.
		/// </summary>
		private void ScanConsolidatorDefaultDimensionLookup(
			Carrier carrier,
			PackageType packageType,
			DateTime shipDate,
			out double defaultLength,
			out double defaultWidth,
			out double defaultHeight
		)
		{
			defaultLength = 0.0;
			defaultWidth = 0.0;
			defaultHeight = 0.0;

			foreach (ConsolidatorDefaultDimensionLookupEntry entry in consolidatorDefaultDimensionLookup_)
			{
				if (carrier == entry.carrier
					&& packageType == entry.packageType)
				{
					bool isNsa;
					defaultLength = (double)(GetSingleRateValue<decimal, ValueUpperCutoff>(
						entry.rateTableIndicatorLength,
						shipDate,
						RatingDataType.RDT_RETAIL,
						out isNsa));
					defaultWidth  = (double)(GetSingleRateValue<decimal, ValueUpperCutoff>(
						entry.rateTableIndicatorWidth,
						shipDate,
						RatingDataType.RDT_RETAIL,
						out isNsa));
					defaultHeight = (double)(GetSingleRateValue<decimal, ValueUpperCutoff>(
						entry.rateTableIndicatorHeight,
						shipDate,
						RatingDataType.RDT_RETAIL,
						out isNsa));
					return;
				}
			}
			return;
		}

		private void ScanConsolidatorMaxDimensionLookup(
			MailClass mailClass,
			PackageType packageType,
			DateTime shipDate,
			out decimal maxLength,
			out decimal maxWidth,
			out decimal maxHeight,
			out decimal maxGirthPlusLength
		)
		{
			// Each limit comes from its own lookup array under the same first-match rule, so one
			// missing entry yields 0 for that limit only.
			maxLength = ScanConsolidatorMaxSingleDimensionLookup(mailClass, packageType, shipDate, consolidatorMaxLengthLookup_);
			maxWidth = ScanConsolidatorMaxSingleDimensionLookup(mailClass, packageType, shipDate, consolidatorMaxWidthLookup_);
			maxHeight = ScanConsolidatorMaxSingleDimensionLookup(mailClass, packageType, shipDate, consolidatorMaxHeightLookup_);
			maxGirthPlusLength = ScanConsolidatorMaxSingleDimensionLookup(mailClass, packageType, shipDate, consolidatorMaxGirthPlusLengthLookup_);
		}

		///////////////////////////
		// External Methods

		public void GetMaxDimension(
			MailClass mailClass,
			PackageType packageType,
			DateTime shipDate,
			int country_id,
			out decimal maxLength,
			out decimal maxGirthPlusLength,
			out decimal maxThickness,
			out decimal maxHeight
			)
		{
			// Each mail class fills only the limits it has; for example maxHeight stays 0 for the
			// three postal international classes.
			maxLength = 0.0m;
			maxGirthPlusLength = 0.0m;
			maxThickness = 0.0m;
			maxHeight = 0.0m;

			bool isNsa;
			string countryCode = null;
			string currencyCode = null;
			InternationalCountryRateInfo countryRateInfo = null;

			switch (mailClass)
			{
				case MailClass.FirstClassMailInternational:
					// First-class international limits come from commercial-base data rather than
					// retail, and are not country-specific.
					maxLength =
						GetSingleRateValue<decimal, ValueUpperCutoff>(
							RateTableIndicator.FirstClassIntlMaxLength,
							shipDate,
							RatingDataType.RDT_COMMERCIAL_BASE,
							out isNsa);
					maxThickness = 
						GetSingleRateValue<decimal, ValueUpperCutoff>(
							RateTableIndicator.FirstClassIntlMaxThickness,
							shipDate,
							RatingDataType.RDT_COMMERCIAL_BASE,
							out isNsa);
					break;

				case MailClass.PriorityMailInternational:
					// Country-specific limits; if the country has no rate info both stay 0.
					countryRateInfo =
						GetInternationalCountryRateInfo(
							shipDate,
							country_id,
							RatingDataType.RDT_COMMERCIAL_BASE,
							out countryCode,
							out currencyCode);
					if (countryRateInfo == null)
					{
						break;
					}
					maxLength = countryRateInfo.PriorityMailMaxLength;
					maxGirthPlusLength = countryRateInfo.PriorityMailMaxGirthPlusLength;
					break;

				case MailClass.ExpressMailInternational:
					countryRateInfo =
						GetInternationalCountryRateInfo(
							shipDate,
							country_id,
							RatingDataType.RDT_COMMERCIAL_BASE,
							out countryCode,
							out currencyCode);
					if (countryRateInfo == null)
					{
						break;
					}
					maxLength = countryRateInfo.ExpressMailMaxLength;
					maxGirthPlusLength = countryRateInfo.ExpressMailMaxGirthPlusLength;
					break;

				default:
					// Consolidator classes use the lookup arrays, and the width limit comes back
					// in maxThickness.
					ScanConsolidatorMaxDimensionLookup(mailClass, packageType, shipDate,
						out maxLength, out maxThickness, out maxHeight, out maxGirthPlusLength);
					break;
			}
		}

		// GetUPSDimWeightInOunces()
		public double GetUPSDimWeightInOunces(
			Carrier carrier,
			MailClass mailClass,
			PackageType packageType,
			DateTime shipDate,
			double length, double width, double height)
		{
			// If any dimension is zero, all three are replaced by the carrier's defaults for the
			// package type, including the nonzero ones.
			if (0 == length
				|| 0 == width
				|| 0 == height)
				/* if any of those dimemsions is 0 */
			{
				ScanConsolidatorDefaultDimensionLookup(carrier, packageType, shipDate,
					out length, out width, out height);
			}

			int dimThreshold = 0;
			int dimDivisor = 0;
			// The threshold and divisor depend only on the mail class; no match gives a divisor of
			// 0 and an early 0 return.
			ScanConsolidatorDimThresholdDivisorLookup(mailClass, shipDate, out dimThreshold, out dimDivisor);

			// This check is just to avoid a divide by zero.
			if (0 == dimDivisor)
			{
				return 0.0;
			}

			// Each dimension rounds half up to an integer for non-negative input: 10.5 becomes 11
			// and 10.4 becomes 10.
			int roundedLength = (int)(length + 0.5);
			int roundedWidth = (int)(width + 0.5);
			int roundedHeight = (int)(height + 0.5);

			// special case integer check -- shortcut if dimensions are equal to or less than threshold
			if (roundedLength * roundedWidth * roundedHeight <= dimThreshold)
			{
				// A rounded volume at or below the threshold means no dimensional weight, reported
				// as 0.
				return 0.0;
			}

			// Rounded volume times 16, divided by the divisor, gives ounces: 12 x 12 x 12 = 1728,
			// times 16 = 27648, over a divisor of 139 is about 198.9.
			double dimWeightInOunces =  ((double)(roundedLength * roundedWidth * roundedHeight * 16) / ((double)dimDivisor));

			// round up -> extra ounce if any fraction of an ounce over
			int dimWeightIntPart = (int)dimWeightInOunces;
			// Any fraction rounds up to the next ounce, so 198.9 becomes 199 while an exact 198.0
			// stays 198.
			if (dimWeightInOunces > dimWeightIntPart)
			{
				dimWeightInOunces = dimWeightIntPart + 1;
			}

			return dimWeightInOunces;
		}

		/// <summary>
		/// Maps the mail class to a pay-on-use cost table and reads the retail value at the row
		/// keyed by the carrier's enum value, column 0. Mail classes not listed query the Unknown
		/// indicator.
		/// </summary>
		public decimal GetPayOnUseCost(DateTime shipDate, Carrier carrier, MailClass mailClass)
		{
			bool isNsa;
			RateTableIndicator rateTableIndicator;
			switch (mailClass)
			{
				case MailClass.FirstClass:
				case MailClass.ExpressMailInternational:
				case MailClass.PriorityMailInternational:
				case MailClass.FirstClassMailInternational:
				case MailClass.FirstClassPackageInternational:
					rateTableIndicator = RateTableIndicator.PresortPayOnUseCost;
					break;
				case MailClass.GlobalPostPriority:
					rateTableIndicator = RateTableIndicator.GPPPayOnUseCost;
					break;
				case MailClass.GlobalPostPrioritySmartSaver:
					rateTableIndicator = RateTableIndicator.GPPSSPayOnUseCost;
					break;
				case MailClass.GlobalPostEconomy:
					rateTableIndicator = RateTableIndicator.GPEPayOnUseCost;
					break;
				case MailClass.GlobalPostEconomySmartSaver:
					rateTableIndicator = RateTableIndicator.GPESSPayOnUseCost;
					break;
				case MailClass.DHLExpressWorldwide:
					rateTableIndicator = RateTableIndicator.DHLExpressPayOnUseCost;
					break;
				case MailClass.FedExGround:
				case MailClass.FedExHomeDelivery:
				case MailClass.FedEx2Day:
				case MailClass.FedExExpressSaver:
				case MailClass.FedExStandardOvernight:
				case MailClass.FedExPriorityOvernight:
				case MailClass.FedExInternationalGround:
				case MailClass.FedExInternationalEconomy:
				case MailClass.FedExInternationalPriority:
					rateTableIndicator = RateTableIndicator.FedExPayOnUseCost;
					break;
				default:
					rateTableIndicator = RateTableIndicator.Unknown;
					break;
			}
			decimal returnValue =
				GetTabularRateValue<decimal, MultipleValues, MultipleValues>(
					rateTableIndicator,
					(int)carrier,
					0,
					shipDate,
					RatingDataType.RDT_RETAIL,
					out isNsa);
			return returnValue;
		}

		public decimal GetUPSPickupCost(DateTime shipDate, SurchargeType surchargeType)
		{
			bool isNsa;
			RateTableIndicator rateTableIndicator = RateTableIndicator.UPSPickupCost;
			// Reads the pickup cost from the row keyed by Carrier.UPS, column 0, in retail data;
			// the result does not depend on surchargeType.
			decimal returnVal = GetTabularRateValue<decimal, MultipleValues, MultipleValues>(
					rateTableIndicator,
					(int)Carrier.UPS,
					0,
					shipDate,
					RatingDataType.RDT_RETAIL,
					out isNsa);
			return returnVal;
		}

		////////////////////////////////////////////////////////////////////////////////////
		// Internal helpers

		// Get the table, even if the value isn't there.
		private IValueRecordBase GetRateTableBase(RateTableIndicator rateTableIndicator, DateTime shipDate, RatingDataType eRatingDataType)
		{
			// Returns null when there are no tables for this date and data type, or none for this
			// indicator, so callers must check for null.
			IValueRecordBase ratetable = null;
			Dictionary<RateTableIndicator, IValueRecordBase> rateTableMap = GetRateTables(shipDate, eRatingDataType);
			if (null == rateTableMap
				|| 0 == rateTableMap.Count)
			{
				return ratetable;
			}
			rateTableMap.TryGetValue(rateTableIndicator, out ratetable);
			return ratetable;
		}

		// Consolidator Zone charts don't do different dates and
		// don't change between rating data types, so this encapsulates those details.
		private IValueRecordBase GetConsolidatorZoneTableBase(RateTableIndicator rateTableIndicator)
		{
			IValueRecordBase ratetable = null;
			consolidatorZoneTableMap_.TryGetValue(rateTableIndicator, out ratetable);
			return ratetable;
		}

		private IValueRecordBase GetConsolidatorRemoteAreaTableBase(RateTableIndicator rateTableIndicator)
		{
			// Same lookup as the zone tables but against the remote-area map, with no date or data
			// type; null when absent.
			IValueRecordBase ratetable = null;
			consolidatorRemoteAreaTableMap_.TryGetValue(rateTableIndicator, out ratetable);
			return ratetable;
		}

		/// <summary>
		/// Maps a mail class to the 1-based column of a zone chart. For the Worldwide services the
		/// column depends on the destination id: with 37 the columns shift down by one and
		/// Worldwide_ExpressPlus has no column. Unlisted classes throw the same sentinel message
		/// the rate methods match on.
		/// </summary>
		private int GetInternationalConsolidatorZoneChartRateValueIndexOneBased(MailClass mailClass, int destCountryListEnumID)
		{
			switch (mailClass)
			{
				// FedEx rate charts
				case MailClass.FedEx2Day:
				case MailClass.FedExExpressSaver:
				case MailClass.FedExStandardOvernight:
				case MailClass.FedExPriorityOvernight:
				case MailClass.FedExInternationalEconomy:
				case MailClass.FedExInternationalPriority:
					return 1;
				case MailClass.FedExGround:
				case MailClass.FedExHomeDelivery:
				case MailClass.FedExInternationalGround:
					return 2;

				// UPS rate charts
				case MailClass.UPSGround:
				case MailClass.UPSGroundSaver:
					return 1;
				case MailClass.UPS3DaySelect:
					return 2;
				case MailClass.UPS2ndDayAir:
					return 3;
				case MailClass.UPS2ndDayAirAM:
					return 4;
				case MailClass.UPSNextDayAirSaver:
					return 5;
				case MailClass.UPSNextDayAir:
					return 6;
				case MailClass.UPSNextDayAirEarly:
					return 7;

				case MailClass.Worldwide_Standard:
					return 1;

				case MailClass.Worldwide_Express:
					return ("37" == destCountryListEnumID.ToString()) ? 1 : 2;

				case MailClass.Worldwide_ExpressPlus:
					if ("37" == destCountryListEnumID.ToString())
					{
						throw new Exception("No data in Rate Set.");
					}
					return 1;

				case MailClass.Worldwide_Expedited:
					// Example: Worldwide_Expedited reads column 2 for destination 37 and column 3
					// elsewhere.
					return ("37" == destCountryListEnumID.ToString()) ? 2 : 3;

				case MailClass.Worldwide_Saver:
					return ("37" == destCountryListEnumID.ToString()) ? 3 : 4;

				default:
					throw new Exception("No data in Rate Set.");
			}
		}

		/// <summary>
		/// Picks a zone chart from the destination and the service. Worldwide_Standard uses the
		/// Standard charts and passes DestCountryListEnumIDNone, while other Worldwide services use
		/// the Worldwide charts with the real destination id.
		/// </summary>
		private int GetSimpleConsolidatorZone_UPSIntlHelper(MailClass mailClass, string sourceZip, string destinationZipOrPostalCode, int destCountryListEnumID)
		{
			int zone = 0;
			switch (destCountryListEnumID.ToString())
			{
				case "37": /* CAN */
					if (MailClass.Worldwide_Standard == mailClass)
					{
						zone = GetSimpleConsolidatorZone(
							RateTableIndicator.UPSCanadaZoneChart_Standard,
							mailClass,
							sourceZip,
							destinationZipOrPostalCode,
							DestCountryListEnumIDNone);
					}
					else
					{
						zone = GetSimpleConsolidatorZone(
							RateTableIndicator.UPSCanadaZoneChart_Worldwide,
							mailClass,
							sourceZip,
							destinationZipOrPostalCode,
							destCountryListEnumID);
					}
					break;
				case "129": /* MEX */
					if (MailClass.Worldwide_Standard == mailClass)
					{
						// The Mexico Standard chart is searched by sourceZip alone, so the
						// destination postal code is not passed.
						zone = GetSimpleConsolidatorZone(
							RateTableIndicator.UPSMexicoZoneChart_Standard,
							mailClass,
							sourceZip,
							"",
							DestCountryListEnumIDNone);
					}
					else
					{
						zone = GetSimpleConsolidatorZone(
							RateTableIndicator.UPSIntlZoneChart_Worldwide,
							mailClass,
							sourceZip,
							destinationZipOrPostalCode,
							destCountryListEnumID);
					}
					break;
				default:
					if (MailClass.Worldwide_Standard == mailClass)
					{
						// No lookup is made here; the -1 goes straight back to the caller as the
						// zone.
						zone = -1;
					}
					else
					{
						zone = GetSimpleConsolidatorZone(
							RateTableIndicator.UPSIntlZoneChart_Worldwide,
							mailClass,
							sourceZip,
							destinationZipOrPostalCode,
							destCountryListEnumID);
					}
					break;
			}
			return zone;
		}

		private int GetSimpleConsolidatorZone(
				RateTableIndicator rateTableIndicator,
				MailClass mailClass,
				string sourceZip,
				string destinationZipOrPostalCode,
				int destCountryListEnumID
			)
		{
			// A missing chart throws the sentinel message rather than returning a zone.
			IValueRecordBase rateTable = GetConsolidatorZoneTableBase(rateTableIndicator);
			if (null == rateTable)
			{
				throw new Exception("No data in Rate Set.");
			}

			// Computed before the dispatch, so a mail class with no column throws even when the
			// chart is loaded.
			int rateValueIndexOneBased = GetInternationalConsolidatorZoneChartRateValueIndexOneBased(mailClass, destCountryListEnumID);

			// Each case casts to the concrete chart type stored under that indicator; a table of
			// another type would throw InvalidCastException.
			switch (rateTableIndicator)
			{
				case RateTableIndicator.FedExDomesticZoneChart:
					FedExDomesticZoneChartTable fedExDomesticZoneChartTable = (FedExDomesticZoneChartTable)rateTable;
					// Domestic charts match on both origin and destination zip.
					return fedExDomesticZoneChartTable.FindRateValue(
						sourceZip, destinationZipOrPostalCode, rateValueIndexOneBased);

				case RateTableIndicator.FedExCanadaZoneChart:
					FedExCanadaZoneChartTable fedExCanadaZoneChartTable = (FedExCanadaZoneChartTable)rateTable;
					// The Canada chart is keyed by the destination postal code only.
					return fedExCanadaZoneChartTable.FindRateValue(destinationZipOrPostalCode, rateValueIndexOneBased);

				case RateTableIndicator.UPSDomesticZoneChart:
					UPSDomesticZoneChartTable upsDomesticZoneChartTable = (UPSDomesticZoneChartTable)rateTable;
					return upsDomesticZoneChartTable.FindRateValue(
						sourceZip, destinationZipOrPostalCode, rateValueIndexOneBased);

				case RateTableIndicator.UPSCanadaZoneChart_Worldwide:
					UPSCanadaZoneChartTable_Worldwide upsCanadaZoneChartTable_Worldwide = (UPSCanadaZoneChartTable_Worldwide)rateTable;
					return upsCanadaZoneChartTable_Worldwide.FindRateValue(destinationZipOrPostalCode, rateValueIndexOneBased);

				case RateTableIndicator.UPSCanadaZoneChart_Standard:
					UPSCanadaZoneChartTable_Standard upsCanadaZoneChartTable_Standard = (UPSCanadaZoneChartTable_Standard)rateTable;
					return upsCanadaZoneChartTable_Standard.FindRateValue(
						sourceZip, destinationZipOrPostalCode, rateValueIndexOneBased);

				case RateTableIndicator.UPSMexicoZoneChart_Standard:
					UPSMexicoZoneChartTable_Standard upsMexicoZoneChartTable_Standard = (UPSMexicoZoneChartTable_Standard)rateTable;
					return upsMexicoZoneChartTable_Standard.FindRateValue(
						sourceZip, rateValueIndexOneBased);

				case RateTableIndicator.UPSIntlZoneChart_Worldwide:
					UPSIntlZoneChartTable_Worldwide upsIntlZoneChartTable_Worldwide = (UPSIntlZoneChartTable_Worldwide)rateTable;
					// The international chart keys on origin zip and destination country id rather
					// than a destination postal code.
					return upsIntlZoneChartTable_Worldwide.FindRateValue(
						sourceZip, destCountryListEnumID, rateValueIndexOneBased);
				default:
					// Any other indicator, for example a remote-area table, is not a zone chart
					// and throws.
					throw new Exception("No data in Rate Set.");
			}
		}

		/// <summary>
		/// Values below 100 pass through unchanged. From 100 up, only the last decimal digit is
		/// kept, with 0 mapped to 10: 104 gives 4, 110 gives 10 and 99 stays 99.
		/// </summary>
		private int DecodeSluggedUPSIndex(int sluggedRateValueIndexOneBased)
		{
			int SCLDcxUPSIndexUnslug = 100;
			if (sluggedRateValueIndexOneBased < SCLDcxUPSIndexUnslug)
			{
				return sluggedRateValueIndexOneBased; // nothing to unslug
			}

			// unslug
			int returnValue = sluggedRateValueIndexOneBased % 10;
			if (0 == returnValue)
			{
				returnValue = 10; // slug processed
			}
			return returnValue;
		}
	}
}
