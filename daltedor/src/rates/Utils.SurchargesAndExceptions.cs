/*
 * Picks the surcharge types that apply to a rate by its mail class and carrier print flags, and
 * offers small helpers used by the rating code. GetPossibleSurchargeByMailClass builds its list by
 * switching on Rate.ServiceType; GetAdjustedTime gives the current UTC instant and the calendar
 * dates at the two extreme time zones. The ThrowException overloads all end in the six-parameter
 * version, which maps an error code to a typed exception, casts the loose parameters to that
 * exception's constructor types, and throws it. The remaining static predicates classify
 * PackageType, layout, or zone values with fixed membership tests and keep no state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using daltedor.altalix.rates.protocol;
using Daltedor.Common.PostalProtocol;

namespace daltedor.rates
{
	public partial class Utils
	{
		/// <summary>
		/// Returns the surcharge types that may apply to the rate, chosen only from
		/// rate.ServiceType, the carrier print flags and, for FedEx international ground, the
		/// destination country and postal code.
		/// </summary>
		public static SurchargeType[] GetPossibleSurchargeByMailClass(Rate rate, int specialRatingRule)
		{
			MailClass mcValue = rate.ServiceType;
			// Starts empty, so a mail class with no matching case, or a carrier whose print flag
			// is false, yields an empty array rather than null.
			List<SurchargeType> result = new List<SurchargeType>(0);
            switch (mcValue)
            {

                case MailClass.DHL_EXPRESS_WORLDWIDE:
                    // Without the DHL Express print flag nothing is added, and the result stays
                    // empty.
                    if (rate.CanPrintDhlExpress)
                    {
                        result.Add(SurchargeType.DHL_EXPRESS_RATE);
                        result.Add(SurchargeType.DHL_EXPRESS_MID_WEST);
                        result.Add(SurchargeType.DHL_EXPRESS_MID_ATLANTIC);
                        result.Add(SurchargeType.DHL_EXPRESS_NORTHEAST);
                        result.Add(SurchargeType.DHL_EXPRESS_SOUTH_CENTRAL);
                        result.Add(SurchargeType.DHL_EXPRESS_SOUTH_EAST);
                        result.Add(SurchargeType.DHL_EXPRESS_SOUTH_WEST);
                    }
                    break;
                case MailClass.FEDEX_OFFICE_FREIGHT:
                case MailClass.FEDEX_SMARTPOST:
                case MailClass.FEDEX_GROUND:
                case MailClass.FEDEX_EXPRESS:
                case MailClass.FEDEX_2DAY_FREIGHT:
                case MailClass.FEDEX_2DAY:
                    // All six domestic FedEx classes share one list of four entries, in this
                    // order, gated only by CanPrintFedEx.
                    if (rate.CanPrintFedEx)
                        {
                             {
                            result.Add(SurchargeType.FEDEX_RATE);
                            result.Add(SurchargeType.DHL_EXPRESS_MID_ATLANTIC);
                            result.Add(SurchargeType.DHL_EXPRESS_NORTHEAST);
                            result.Add(SurchargeType.DHL_EXPRESS_SOUTH_EAST);                            
                            }
                        }
                    break;

                case MailClass.FEDEX_INTERNATIONAL_GROUND:
                case MailClass.FEDEX_INTERNATIONAL_ECONOMY:
                case MailClass.FEDEX_INTERNATIONAL_PRIORITY:
                    if (rate.CanPrintFedEx)
                    {
                        // Ground gets NORTHEAST plus a possible Canada remote-area entry, while
                        // economy and priority get SOUTH_EAST instead; both paths then append
                        // FEDEX_RATE and MID_ATLANTIC below.
                        if (mcValue == MailClass.FEDEX_INTERNATIONAL_GROUND)
                        {
                            result.Add(SurchargeType.DHL_EXPRESS_NORTHEAST);
                            // The country test is an exact, case-sensitive match on "CA".
                            if (rate.ToCountry == "CA")
                            {
                                // Needs a postal code of at least three characters, or Substring
                                // throws ArgumentOutOfRangeException; upper-casing lets a
                                // lower-case code such as "x1a" still match the ranges.
                                string postalPrefix = rate.ToZIPCode.Substring(0, 3).ToUpper();
                                // Matches A0K, A2V, or either inclusive range. For example, "A0Q"
                                // lies between "A0P" and "A0R", and "X1A" lies between "X0A" and
                                // "Y9Z", so both add the remote-area surcharge, while "A1B"
                                // matches nothing.
                                if (postalPrefix == "A0K" ||
                                    (string.Compare("A0P", postalPrefix, false) <= 0 && string.Compare(postalPrefix, "A0R", false) <= 0) ||
                                    postalPrefix == "A2V" ||
                                    (string.Compare("X0A", postalPrefix, false) <= 0 && string.Compare(postalPrefix, "Y9Z", false) <= 0))
                                {
                                    result.Add(SurchargeType.FEDEX_CANADA_REMOTE_AREA);
                                }
                            }
                        }
                        else
                        {
                            result.Add(SurchargeType.DHL_EXPRESS_SOUTH_EAST);
                        }
                        // Appended after the class-specific entries, so for ground to a remote
                        // Canadian code the order is NORTHEAST, CANADA_REMOTE_AREA, FEDEX_RATE,
                        // MID_ATLANTIC.
                        result.Add(SurchargeType.FEDEX_RATE);
                        result.Add(SurchargeType.DHL_EXPRESS_MID_ATLANTIC);
                    }
                    break;

                case MailClass.UPS_2ND_DAY:
                case MailClass.UPS_DAY_AHEAD_AM:
                case MailClass.UPS_DAY_AHEAD_LETTERS:
                case MailClass.UPS_DAY_AHEAD_PM:
                case MailClass.UPS_EXPEDITED:
                case MailClass.UPS_GROUND:
                case MailClass.UPS_2ND_DAY_LETTERS:
                case MailClass.UPS_STANDARD:
                case MailClass.UPS_WORLDWIDE_EXPEDITED:
                case MailClass.UPS_WORLDWIDE_EXPRESS:
                case MailClass.UPS_WORLDWIDE_EXPRESS_PRIORITY:
                case MailClass.UPS_WORLDWIDE_SAVER:
                    // UPS ported from Titan
                    if (rate.CanPrintUPS)
                        {
                             {
                            // Every listed UPS class except ground saver gets these seven entries
                            // when CanPrintUPS is set.
                            result.Add(SurchargeType.DHL_EXPRESS_MID_ATLANTIC);
                            result.Add(SurchargeType.FEDEX_RATE);
                            result.Add(SurchargeType.DHL_EXPRESS_NORTHEAST);
                            result.Add(SurchargeType.UPS_RATE);
                            result.Add(SurchargeType.UPS_2DAY_AIR);
                            result.Add(SurchargeType.DHL_EXPRESS_SOUTH_EAST);
                            result.Add(SurchargeType.UPS_GROUND_SAVER);
                            }
                        }
                    break;

                // Ground saver needs both CanPrintUPS and CanPrintUPSGroundSaver. Unlike the other
                // UPS classes, its list leaves out FEDEX_RATE and NORTHEAST and adds UPS_BALLOONS.
                case MailClass.UPS_GROUND_SAVER:
                    // UPS ported from Titan
                    if (rate.CanPrintUPS && rate.CanPrintUPSGroundSaver)
                    {
                        {
                            result.Add(SurchargeType.DHL_EXPRESS_MID_ATLANTIC);
                            result.Add(SurchargeType.UPS_RATE);
                            result.Add(SurchargeType.UPS_2DAY_AIR);
                            result.Add(SurchargeType.DHL_EXPRESS_SOUTH_EAST);
                            result.Add(SurchargeType.UPS_GROUND_SAVER);
                            result.Add(SurchargeType.UPS_BALLOONS);
                        }
                    }
                    break;

                //Not supported by titan, no enumeration defined in old rate.
                case MailClass.USPS_RETURNS_BOUND_PRIORITY:

                // These USPS classes fall through to the default case, so they add nothing and
                // return an empty array.
                case MailClass.USPS_RETAIL_GROUND:

                //Not supported by titan, no enumeration defined in old rate.
                case MailClass.USPS_RETURNS_BOUND_PARCEL_SELECT:

                default:
                    
                    break;
            }
 
            return result.ToArray();
		}

		/// <summary>
		/// Outputs the current UTC time plus the calendar dates at UTC-12 and UTC+13, which bound
		/// the dates in use anywhere. At 10:00 UTC, for example, UTC-12 is 22:00 the previous day
		/// and UTC+13 is 23:00 the same day, so the two dates differ by one day.
		/// </summary>
		public static void GetAdjustedTime(out DateTime nowGMT, out DateTime gmtMinus12, out DateTime gmtPlus13)
		{
			nowGMT = System.DateTime.UtcNow;
			// .Date drops the time of day, so both shifted values are midnight of their day with
			// the same Kind as UtcNow.
			gmtMinus12 = nowGMT.AddHours(-12).Date;
			gmtPlus13 = nowGMT.AddHours(13).Date;
		}
        
        #region Throw exceptions utils
		/// <summary>
		/// Generate the topic exception message
		/// </summary>
		/// <param name="str">Message format string</param>
		/// <param name="param1">Message parameter 1</param>
		/// <param name="param2">Message parameter 2</param>
		/// <param name="param3">Message parameter 3</param>
		/// <param name="param4">Message parameter 4</param>
		/// <param name="param5">Message parameter 5</param>
		/// <returns>Formatted message string</returns>
		private static string FormatString(string str, object param1, object param2, object param3, object param4, object param5)
		{
			// The format string is returned unchanged when param1 is null, even if later
			// parameters are set.
			string msg = str;

			// one parameter at least
			if(param1 != null)
			{
				// params in string given as {0}, {1}, {2}...
				Regex regex = new Regex(@".*{0(:.*)?}.*");

				// Only the presence of a {0} or {0:…} placeholder decides between substituting
				// placeholders and appending values.
				if(regex.IsMatch(str))
				{
					// Placeholders are swapped in index order. For example, "Rate {0} for {1}"
					// with "A" and "B" gives "Rate A for B". The format after a colon is not
					// applied; the parameter's ToString() text is inserted instead.
					msg = Regex.Replace(msg, @"{0(:.*)?}", param1.ToString());

					// The chain stops at the first null parameter, so if param2 is null a non-null
					// param3 is ignored.
					if(param2 != null)
					{
						msg = Regex.Replace(msg, @"{1(:.*)?}", param2.ToString());

						if(param3 != null)
						{
							msg = Regex.Replace(msg, @"{2(:.*)?}", param3.ToString());

							if(param4 != null)
							{
								msg = Regex.Replace(msg, @"{3(:.*)?}", param4.ToString());

								if(param5 != null)
								{
									msg = Regex.Replace(msg, @"{4(:.*)?}", param5.ToString());
								}
							}
						}
					}
				}
				// params in string given as {}
				else
				{
					// Without a {0} placeholder, each value is appended after a single space. For
					// example, "Invalid rate" with "X" gives "Invalid rate X". The same
					// stop-at-first-null rule applies.
					msg += " " + param1.ToString();

					if(param2 != null)
					{
						msg += " " + param2.ToString();

						if(param3 != null)
						{
							msg += " " + param3.ToString();

							if(param4 != null)
							{
								msg += " " + param4.ToString();

								if(param5 != null)
								{
									msg += " " + param5.ToString();
								}
							}
						}
					}
				}
			}

			return msg;
		}
        #endregion
		/// <summary>
		/// Routes through the four-argument overload, which pads to the full six-argument version,
		/// so every overload ends in the same dispatch.
		/// </summary>
		public static void ThrowException(UInt32 errorCode)
		{
			Utils.ThrowException(errorCode, null, null, null);
		}
		public static void ThrowException(UInt32 errorCode, object param1)
		{
			Utils.ThrowException(errorCode, param1, null, null, null, null);
		}
		public static void ThrowException(UInt32 errorCode, object param1, object param2)
		{
			Utils.ThrowException(errorCode, param1, param2, null, null, null);
		}
		public static void ThrowException(UInt32 errorCode, object param1, object param2, object param3)
		{
			Utils.ThrowException(errorCode, param1, param2, param3, null, null);
		}
		public static void ThrowException(UInt32 errorCode, object param1, object param2, object param3, object param4)
		{
			Utils.ThrowException(errorCode, param1, param2, param3, param4, null);
		}
		/// <summary>
		/// Compares errorCode against each known code in turn and builds the matching exception,
		/// casting the object parameters to the types its constructor needs. A parameter of the
		/// wrong runtime type raises InvalidCastException before anything is thrown.
		/// </summary>
		public static void ThrowException(UInt32 errorCode, object param1, object param2, object param3, object param4, object param5)
		{
            daltedor.common.dotnetex.exceptions.topic_exception ex = null;

			// Invalid rate
			if(errorCode == error_code.invalid_rate)
			{
				// A null param1 passes through the string cast as null; a non-string value raises
				// InvalidCastException.
				ex = new invalid_rate((string)param1);
			}
				// Invalid insurance value
			else if(errorCode == error_code.invalid_insurance)
			{
				ex = new invalid_insurance((string)param1);
			}
				// Invalid registered value
			else if(errorCode == error_code.invalid_registered_value)
			{
				ex = new invalid_registered_value((string)param1);
			}
				// Invalid COD value
			else if(errorCode == error_code.invalid_cod_value)
			{
				ex = new invalid_cod_value((string)param1);
			}
				// Not all the required VAP selected
			else if(errorCode == error_code.AddOnRequiredForAddOn)
			{
				// Expects two AddOnType values and a string, in that order; unboxing a null into
				// an enum raises NullReferenceException.
				ex = new AddOnRequiredForAddOn((AddOnType) param1, (AddOnType) param2, (string) param3);
			}
				// PT not allow for one of the selected VAP
			else if(errorCode == error_code.PackageTypeProhibitedWithAddOn)
			{
				ex = new PackageTypeProhibitedWithAddOn((PackageType) param1, (AddOnType) param2);
			}
				// Print Layout not allowed with one of the selected VAPs
			else if(errorCode == error_code.PrintLayoutProhibitedWithAddOn)
			{
				ex = new PrintLayoutProhibitedWithAddOn((string) param1, (AddOnType) param2);
			}
				// Not all the required VAPs for current Print Layout are selected
			else if(errorCode == error_code.AddOnRequiredForPrintLayout)
			{
				ex = new AddOnRequiredForPrintLayout((string) param1, (AddOnType) param2, (string) param3);
			}
				// Package type and mail class have an invalid combination
			else if(errorCode == error_code.ServiceTypeNotCompatibleWithPackageType)
			{
				ex = new ServiceTypeNotCompatibleWithPackageType((string) param1, (string) param2);
			}
				// Selected mail class is not allowed for calculation
			else if(errorCode == error_code.ServiceTypeNotAllowed)
			{
				ex = new ServiceTypeNotAllowed((string) param1);
			}
                //Feature not enabled
			else if(errorCode == error_code.FeatureNotEnabled)
			{
				ex = new FeatureNotEnabled((string) param1);
			}
			else if(errorCode == error_code.wrong_rating_files)
			{
				ex = new wrong_rating_files();
			}
			else if(errorCode == error_code.failed_to_initialize_rate_set)
			{
				ex = new failed_to_initialize_rate_set();
			}
			else if(errorCode == error_code.invalid_rate_set_id)
			{
				ex = new invalid_rate_set_id();
			}
			else if(errorCode == error_code.missing_config_setting)
			{
				ex = new missing_config_setting((string) param1);
			}
			else if(errorCode == error_code.failed_to_get_rate_hash)
			{
				ex = new failed_to_get_rate_hash();
			}
			else if(errorCode == CymeNo.Service.error_code.unrecognized_country_code)
			{
				ex = new CymeNo.Exceptions.UnrecognizedCountryCode((string) param1);
			}
			else if(errorCode == CymeNo.Service.error_code.unrecognized_country_id)
			{
				// Unboxing needs a boxed int exactly; a boxed long or short raises
				// InvalidCastException, and null raises NullReferenceException.
				ex= new CymeNo.Exceptions.UnrecognizedCountryId((int)param1);
			}
			else if(errorCode == error_code.NeedAgreeToIpaTermsConditions)
			{
				ex = new NeedAgreeToIpaTermsConditions((string)param1);
			}
			else if(errorCode == error_code.DimensionsTooLarge)
			{
				// Each of the first three parameters must be a boxed double; a boxed int such as
				// 10 fails the cast, so callers must pass 10.0.
				ex = new DimensionsTooLarge((double) param1, (double) param2, (double) param3, 
				                            (string) param4, (string) param5);
			}
			else if(errorCode == error_code.CombinedDimensionsTooLarge)
			{
				ex = new CombinedDimensionsTooLarge((double) param1, (string) param2, 
				                                    (string) param3);
			}
			else if(errorCode == error_code.InvalidWeightTooLarge)
			{
				ex = new InvalidWeightTooLarge((double) param1, (string) param2, 
				                               (string) param3);
			}
			else if(errorCode == error_code.MailClassNotAllowedForDestCountry)
			{
				ex = new MailClassNotAllowedForDestCountry((string) param1); 
			}
			else if(errorCode == error_code.GlobalPostNotAllowedForFromAddress)
			{
				ex = new GlobalPostNotAllowedForFromAddress();
			}
			else if(errorCode == error_code.invalid_argument)
			{
				ex = new invalid_argument((string) param1);
			}
			else if(errorCode == error_code.DimensionsRequired)
			{
				ex = new DimensionsRequired();
			}
			else if(errorCode == error_code.DHLExpressNotAllowedForFromZip)
			{
				ex = new DHLExpressNotAllowedForFromZip();
			}
			else if(errorCode == error_code.FedExNotAllowedForFromZip)
			{
				ex = new FedExNotAllowedForFromZip();
			}
			else if(errorCode == error_code.UPSNotAllowedForFromZip)
			{
				ex = new UPSNotAllowedForFromZip();
			}
			else if(errorCode == error_code.PackageTypeNotAvailableForAccount)
			{
				ex = new PackageTypeNotAvailableForAccount((string)param1);
			}
			else if(errorCode == error_code.RateSetZipExclusion)
			{
				// Takes an int, then two strings; the int is unboxed, so null is not accepted
				// here.
				ex = new RateSetZipExclusion((int) param1, (string) param2, (string) param3);
			}
			else if(errorCode == error_code.CanadaPostOnlyAllowedFromCanada)
			{
				ex = new CanadaPostOnlyAllowedFromCanada();
			}
			// Throw exception
			throw ex;
		}
		/// <summary>
		/// This function is per PS2055 
		/// Allow Cubic Pricing for DBMD, Hybrid, IPW, Keyed, NEGOTIATED
		/// These package types will be copied from a lookup-rates.
		/// </summary>
		/// <param name="packageType">PackageType</param>
		public static bool IsAllowCubicPricing(PackageType packageType)
		{
			// Five package types return true; any other value, including one not named in the
			// enum, falls out of the switch to false.
			switch(packageType)
			{
				case PackageType.DBMD:
				case PackageType.Hybrid:
				case PackageType.IPW:
				case PackageType.Keyed:
				case PackageType.NEGOTIATED:
					return true; //default; always allow
			}
			return false;

		}
		/// <summary>
		/// This function is PS2005 clean code
		/// some of methods depend on Destination Facility
		/// </summary>
		/// <param name="packageType">PackageType</param>
		/// <param name="destinationFacility">DestinationFacilityType</param>
		public static bool IsOpenAndDistribute(PackageType packageType, DestinationFacilityTypeV1 destinationFacility)
		{
			// Open-and-distribute package types qualify whatever the facility. Only IPW and
			// NEGOTIATED also qualify, and only for the five listed facilities, so IPW with any
			// other facility returns false.
			if(Utils.IsOpenAndDistributePackageType(packageType))
			{
				return true;
			}

			//Default
			//Use look-up rates, destination bulkmail center 
			if((packageType == PackageType.IPW ||
					packageType == PackageType.NEGOTIATED) &&
				(destinationFacility == DestinationFacilityTypeV1.Default ||
					destinationFacility == DestinationFacilityTypeV1.BMC ||
					destinationFacility == DestinationFacilityTypeV1.ASFISC ||
					destinationFacility == DestinationFacilityTypeV1.NDC ||
					destinationFacility == DestinationFacilityTypeV1.Port))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// This function is PS2005 clean code
		/// some of methods depend on Destination Facility
		/// </summary>
		/// <param name="packageType">PackageType</param>
		public static bool IsOpenAndDistributePackageType(PackageType packageType)
		{
			// A plain membership test over five package types, with no facility check;
			// IsOpenAndDistribute reuses it as its first step.
			if(packageType == PackageType.MeterOpenDist ||
				packageType == PackageType.StampsOpenDist ||
				packageType == PackageType.STAMPSPRIN ||
				packageType == PackageType.ConsolidatorStampsOpenDistRetailPrin ||
				packageType == PackageType.ConsolidatorStampsOpenDistRetailPosted
				)
			{
				return true;
			}
			return false;

		}

		/// <summary>
		/// This function is PS2005 clean code
		/// </summary>
		/// <param name="packageType">PackageType</param>
		public static bool IsUspsReturnSupportedFCPackage(PackageType packageType)
		{
			// Only IPW and DBMD qualify for first-class returns, a narrower set than the
			// priority-mail and parcel-select lists below.
			if(packageType == PackageType.IPW ||
				packageType == PackageType.DBMD)
			{
				return true;
			}
			return false;

		}

		/// <summary>
		/// These is copied from RatingLogicHandler and is FC specific for International rates
		/// </summary>
		public static bool IsRetailGroundSupportedPackage(PackageType packageType)
		{
			// Shares IPW, NEGOTIATED, DBMD, and Keyed with the cubic-pricing list, but leaves out
			// Hybrid.
			switch(packageType)
			{

				case PackageType.IPW:
				case PackageType.NEGOTIATED:
				case PackageType.DBMD:
				case PackageType.Keyed:
					return true; //default; always allow


			}
			return false;

		}



		/// <summary>
		/// This function is PS2005 clean code
		/// This function is PM specific
		/// </summary>
		/// <param name="packageType">PackageType</param>
		public static bool IsUspsReturnSupportedPMPackage(PackageType packageType)
		{

			// The widest of the return-support lists, covering twelve package types including the
			// prepaid and consolidator variants.
			if(packageType == PackageType.IPW ||
				packageType == PackageType.DBMD ||
				packageType == PackageType.Hybrid ||
			
				packageType == PackageType.Prepaid || 
				packageType == PackageType.PrepaidMarketing || 
				packageType == PackageType.META || 
			
				packageType == PackageType.NEGOTIATED ||
				packageType == PackageType.ConsolidatorOverLabel ||
				packageType == PackageType.ConsolidatorPadRate || 
				packageType == PackageType.PRINTEDWITHPERMIT ||

				packageType == PackageType.ConsolidatorMeterDestBMC || 
				packageType == PackageType.ConsolidatorStampsDestBMC
				)
			{

				return true;
			}
			
			return false;

		}

        /// <summary>
        /// True only when GetLayoutType classifies the name as custom landscape or custom portrait.
        /// GetLayoutType runs a second time when the first check is false.
        /// </summary>
        public static bool IsACustomPortraitOrCustomLandscapeLayout(string layout_name)
        {
            return (Utils.GetLayoutType(layout_name) == Utils.LayoutType.kCustomLandscape) || (Utils.GetLayoutType(layout_name) == Utils.LayoutType.kCustomPortrait);
        }


		/// <summary>
		/// This function is PS2005 clean code
		/// </summary>
		/// <param name="packageType">PackageType</param>
		public static bool IsUspsReturnSupportedPSPackage(PackageType packageType)
		{

			//10/7 NEGOTIATED should allow Negotiated in PS
			if(packageType == PackageType.IPW ||
				packageType == PackageType.DBMD ||
			   
				packageType == PackageType.Keyed ||
				packageType == PackageType.NEGOTIATED)
			{
				// IPW, DBMD, Keyed, and NEGOTIATED qualify for parcel-select returns; Hybrid and
				// the prepaid types do not.
				return true;
			}
			return false;
		}
		/// <summary>
		/// Special rule for calculating service cost of retail ground zone lower than 5.
		/// This function is PS2005 clean code
		/// </summary>
		/// <param name="rate">Rate object</param>
		/// <param name="specialRatingRule">specialRatingRule</param>
		private static bool IsSpecialRetailGroundZone(Rate rate, int specialRatingRule)
		{
			//Special rule for RetailGround service cost
			//When the zone is lower than 5 and the rule Id is larger than 15.
			//The zone will be assigned to zone 5.
			return (rate.ServiceType == MailClass.USPS_RETAIL_GROUND && rate.Zone < 5 && !(specialRatingRule < 16));
		}

	}
}
