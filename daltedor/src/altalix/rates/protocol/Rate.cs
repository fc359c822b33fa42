using System;
using System.Collections.Generic;
using daltedor.rates;
using System.Text.RegularExpressions;
using Daltedor.Common.RateCategory;

using ZoneCalculator = RateAPI.RateSet.Minimalistic.ZoneCalculator;
using Daltedor.Common.PostalProtocol;

namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// This is the rate object that is being used to get the quote.  It represents the data contract of a quote.
    /// </summary>
    public class Rate

    {
        /// <summary>
        /// CheckIntlZipCode reads only index 0, so entries added after it are never consulted.
        /// </summary>
        public static readonly string[] CountriesWithPostal = new string[] { "CA" };
        /// <summary>
        /// Needs at least three digits, then up to two more, an optional hyphen and any number of
        /// digits. "123", "12345" and "12345-6789" match; "12" and "ABCDE" do not.
        /// </summary>
        private static readonly Regex zipPattern = new Regex("^\\d{3}\\d{0,2}-?\\d*$");

        /// <summary>
        /// Maximum days ahead for shipping labels, set in the constructor.
        /// </summary>
        private const byte DefaultDateAdvance = 7;
        /// <summary>
        /// Used in the constructor for both envelopes and mailing labels.
        /// </summary>
        private const byte DefaultDateAdvanceForMailingLabel = 30;
        /// <summary>
        /// 5 digit of the origin zipcode
        /// </summary>
        public string FromZIPCode;

        /// <summary>
        ///  5 digit of target zipcode. optional for international delivery
        /// </summary>
        public string ToZIPCode;

        /// <summary>
        ///  For Address verification. US will be the default if no country code is specified.
        /// </summary>
        public string ToCountry;

        /// <summary>
        /// The price of the service type
        /// </summary>
        public decimal Amount = 0.0M;
        public decimal MaxAmount = 0.0M;

        /// <summary>
        /// The total price of the rate.
        /// </summary>
        public decimal TotalPrice = 0.0M;

        /// <summary>
        /// Service type  See MailClass enum for values supported.
        /// </summary>
        public MailClass ServiceType = MailClass.Unknown;


        public MailClass OriginalServiceType = MailClass.Unknown;

        /// <summary>
        /// Indicates wheher or not the MailClass is a National Savings Account service.
        /// </summary>
        public bool IsNSA = false;

        /// <summary>
        /// Service type description See ServiceType enum for values supported. 
        /// </summary>
        public string ServiceDescription;

        /// <summary>
        /// Print layout See PrintLayout enum for values supported. 
        /// </summary>
        public string PrintLayout;

        /// <summary>
        /// The estimated number of days required in transit.Commonly seen values are e.g.
        /// 1, 2, 3, 4, 5, 6
        /// 1-2, 1 4, 1-7, 2-4, 2-5, 3-5
        ///  3-7, 4-8, 7-8, 8-14, 17-24...
        /// </summary>
        public string DeliverDays = "1-2";//Defaulting to 1-2

        /// <summary>
        /// The estimated transit time in days, hours, and/or minutes.
        /// </summary>
        public DateTime DeliveryDate = DateTime.MinValue;

        /// <summary>
        /// Format is x.x, and must be greater than 0 if package path is Large.  Any decimal greater than 1 is 
        /// converted as part of the call of get rates. ie. 17 oz w/b = 1 lb, 1 oz
        /// </summary>
        public double WeightLb;

        /// <summary>
        /// Format is x.x, and must be 0 if Large path.  Any decimal greater than 1 is 
        /// converted as part of the call of get rates. ie. 17 oz w/b = 1 lb, 1 oz
        /// </summary>
        public double WeightOz;

        /// <summary>
        /// Package type See Package Type list for values supported. 
        /// </summary>
        public PackageType PackageType = PackageType.Unknown;

        /// <summary>
        /// An array of AddOnType's.  Just one of each type are allowed.
        /// </summary>
        public AddOnType[][] RequiresAllOf;

        public bool PreV5Rate = false;

        /// <summary>
        /// Implies the address entered is not valid for indicium creation, verification only
        /// </summary>
        public bool Netstamp = false;

        /// <summary>
        /// Implies the mail piece should be a thermal printed label
        /// </summary>
        public bool ShippingLabel = false;

        /// <summary>Whether the user is using the api to do rating for a reseller.  If this api is called by the system administrator, to query
        ///          insufficient fund information, you should set this value to true.</summary>
        public int ResellerId = 0;

        /// <summary>
        /// Whether the reset service for electronic services.
        /// </summary>
        public Boolean ElectronicServices = true;

        /// <summary>
        /// Whether the user is considered a resellers.
        /// </summary>
        public bool IsReseller
        {
            get
            {
                // Any positive ResellerId counts; 0 and negative values do not.
                return (ResellerId > 0);
            }
        }

        /// <summary>
        /// Size of the package in inches.
        /// </summary>
        public double Length;

        /// <summary>
        /// Width of the package in inches.
        /// </summary>
        public double Width;

        /// <summary>
        /// Height of the package in inches.
        /// </summary>
        public double Height;

        /// <summary>
        /// Get whether the rate has dim weight.
        /// </summary>
        public bool IsDimWeight()
        {
            // Exact, case-sensitive "Y". A null DimWeighting gives false.
            return this.DimWeighting == "Y";
        }
        /// <summary>
        /// Ship date of the package.
        /// </summary>
        public DateTime ShipDate;

        /// <summary>
        /// Country full name of the destination.
        /// </summary>
        public string ToCountryFullName
        {
            get
            {
                // A null or empty code is returned unchanged, with no lookup.
                if (!String.IsNullOrEmpty(ToCountry))
                {
                    return daltedor.rates.Utils.MapISOCodeToFullName(ToCountry);
                }
                else return this.ToCountry;
            }
        }

        /// <summary>
        /// Country ID of the destination.
        /// </summary>
        public int ToCountryID
        {
            get
            {
                // 0 stands for no destination country.
                if (!String.IsNullOrEmpty(ToCountry))
                {
                    return daltedor.rates.Utils.MapISOCodeToID(ToCountry);
                }
                else return 0;
            }
        }



        public bool IsDomestic
        {
            get
            {
                // Reading this property also overwrites IsDomesticInternal, and ToString prints
                // that field. A null FromAddress is passed on as an empty origin country.
                this.IsDomesticInternal = Utils.IsDomestic(this.FromAddress == null ? "" : this.FromAddress.Country, this.ToCountry, this.ServiceType);
                return this.IsDomesticInternal;
            }
        }

        public decimal InsuredValue = 0.0M;
        public decimal RegisteredValue = 0.0M;
        public decimal CODValue = 0.0M;
        public decimal DeclaredValue = 0.0M;

        /// <summary>
        /// It is a ratecode dependent signaler. US-FC, NonMachinable !=  usually mean non machinable, can be m-bags, return labels...
        /// </summary>
        public bool NonMachinable;

        public decimal NonMachinableSurcharge = 0.0M;
        /// <summary>
        /// non-machinable
        /// rectangular-shaped
        /// </summary>
        public bool RectangularShaped;

        /// <summary>
        /// International rates. Some countries may be excluded.
        /// </summary>
        public string Prohibitions;

        /// <summary>
        /// International rates. This restriction limits the perameters of the rate, for example maximum weight.
        /// </summary>
        public string Restrictions;

        /// <summary>
        /// International rates. 
        /// </summary>
        public string Observations;

        /// <summary>
        /// International rates. 
        /// </summary>
        public string Regulations;

        /// <summary>
        /// International rates. 
        /// </summary>
        public string GEMNotes;
        /// <summary>
        /// Maximum dimensions
        /// </summary>
        public string MaxDimensions;

        /// <summary>
        /// Dimensional Weighting maximum weight dependant.
        /// </summary>
        public string DimWeighting;

        /// <summary>
        /// The addons that may have been applied to the rate.
        /// </summary>
        public AddOn[] AddOns;

        /// <summary>
        /// The to and from zip are within the same zone
        /// </summary>
        public bool IsLocal;

        /// <summary>
        /// The weight of package converted to ounces. 
        /// Formular is: EffectiveWeightInOunces = WeightLb*16 + WeightOz
        /// </summary>
        public int EffectiveWeightInOunces;

        /// <summary>
        /// The total weight in ounces.
        /// </summary>
        public double TotalWeightInOunces
        {
            get
            {
                // Pounds times 16 plus ounces. 1 lb 1 oz gives 17.
                return this.WeightLb * 16 + this.WeightOz;
            }
        }

        /// <summary>
        /// The total weight in pounds.
        /// </summary>
        public double TotalWeightInLbs
        {
            get
            {
                // Ounces divided by 16, kept fractional. 1 lb 8 oz gives 1.5.
                return this.WeightLb + this.WeightOz / 16;
            }
        }


        /// <summary>
        /// The to and from zip are within the same BMC
        /// </summary>
        public bool IsIntraBMC;

        /// <summary>
        /// The zone of the shipment.
        /// </summary>
        public int Zone;
        /// <summary>
        /// The region of the international rate.
        /// </summary>
        public string Region = "";

        public int RateCategory = 0;

        /// <summary>
        /// To State. Used for DOD.
        /// </summary>
        public string ToState;

        public string toCity_ = "";

        /// <summary>
        /// To City.
        /// </summary>
        public string ToCity
        {
            get
            {
                return toCity_;
            }
            set
            {
                toCity_ = value;
            }
        }

        /// <summary>
        /// Whether to calculate delivery time. 
        /// Note: According to api designer, this is currently ignored by the rate call since we'll need to
        /// call the time call multiple times in the world setting (where only international rates need
        /// this value). Maybe we can come up with a better solution when there is time.
        /// </summary>
        public bool CalculateDeliveryTime = false;

        /// <summary>
        /// Retail Signature required. This confirms receipt by recipient.
        /// </summary>
        public bool SignatureRequiredOptional = false;

        /// <summary>
        /// Retail Certified Mail Option.
        /// </summary>
        public bool ImplicitDeliveryConfirmation = false;

        /// <summary>
        /// Retail Insurance. This is a SafeTrade insurance.
        /// </summary>
        public bool DALTEDORInsuranceSupported = true;

        /// <summary>
        /// Retail Express 1030.
        /// </summary>
        public bool Express1030DeliverySupported = true;

        /// <summary>
        /// Whether it's US domestic shipping.
        /// </summary>
        private bool IsDomesticInternal = false;

        /// <summary>
        /// Dim weight in lb for UPS.
        /// </summary>
        public decimal DimWeight;

        /// <summary>
        /// Whether the package has customs.
        /// </summary>
        public bool HasCustoms = false;

        /// <summary>
        /// Price category.
        /// </summary>
        public Daltedor.Common.RateCategory.PriceCategory priceCat = Daltedor.Common.RateCategory.PriceCategory.Retail;

        /// <summary>
        /// Whether the effective zone supports dimensional weight.
        /// </summary>
        public bool effective_zone_supports_dimensional_weight = false;

        /// <summary>
        /// Whether the incomplete zone has been applied.
        /// </summary>
        public bool incomplete_zone_applied = false;

        /// <summary>
        /// True if cubic pricing applies.
        /// </summary>
        public bool CubicPricing = false;

        /// <summary>
        /// any additional charges?
        /// </summary>
        public Surcharge[] Surcharges;

        public DestinationFacilityTypeV1 DestinationFacilityType;

        public OpenAndDistributeContentsIndicatorV1 OpenAndDistributeContentsIndicator;

        /// <summary>
        /// Whether the rate is retail or resale.
        /// </summary>
        public bool IsRetail = false;

        /// <summary>
        /// Whether Parcel Select Light machinable rate was applied.
        /// </summary>
        public bool parcel_select_light_weight_machinable_rate_applied = false;

        /// <summary>
        /// Whether Parcel Select Light non-machinable rate was applied.
        /// </summary>
        public bool parcel_select_light_weight_non_machinable_rate_applied = false;

        public bool PreV10Rate = false;

        public bool CanPrintGPRate = false;

        public bool CanPrintGPSmartSaverRate = false;

        public bool CanPrintGPPayOnUse = false;

        public bool CanPrintGPSmartSaverPayOnUse = false;

        // Whether FCI Presort is supported.
        // We need to keep the persist one <_canPrintFCIPresort>, so that gap code can change the value correctly.
        private bool _canPrintFCIPresort = false;

        /// <summary>
        /// Gets or sets the CanPrintFCIPresort. This value becomes false, if gap code had converted gap rate into USPS rate.
        /// See CanPrintPresort in CSWSV31.cs.
        /// </summary>
        public bool CanPrintFCIPresort
        {
            // The stored flag is kept separate so that setting
            // GapCodeOverridesConvertedGapRequestIntoUspsRequest can hide it without losing what
            // was set. Clearing that flag makes the stored value visible again.
            get { return _canPrintFCIPresort && GapCodeOverridesKeptGapRequestAsGapRequest(); }
            set { _canPrintFCIPresort = value; }
        }

        public bool CanPrintPMIPresort = false;

        public bool CanPrintPMEIPresort = false;

        public bool _canPrintIntlPresortSinglePiece = false;

        public bool CanPrintFCPresort = false;

        public bool CanPrintPSPresort = false;

        public bool CanPrintPresortPayOnUse = false;

        /// <summary>
        /// Gets or sets the CanPrintIntlPresortSinglePiece. This value becomes false, if gap code had converted gap rate into USPS rate.
        /// See CanPrintIntlPresortSinglePiece in CSWSV31.cs.
        /// </summary>
        public bool CanPrintIntlPresortSinglePiece
        {
            // Same masking as CanPrintFCIPresort. Writes to the public backing field are still
            // masked on read.
            get { return _canPrintIntlPresortSinglePiece && GapCodeOverridesKeptGapRequestAsGapRequest(); }
            set { _canPrintIntlPresortSinglePiece = value; }
        }

        // Whether the GapCode converts a converting a generic gap request into a USPS request.
        public bool GapCodeOverridesConvertedGapRequestIntoUspsRequest = false;

        // This applies only to Gap, so that there is no need for hodling the original (persist) one. 
        public bool GapCodeOverridesKeptGapRequestAsGapRequest()
        {
            // Always the inverse of GapCodeOverridesConvertedGapRequestIntoUspsRequest, so it is
            // true by default.
            return !GapCodeOverridesConvertedGapRequestIntoUspsRequest;
        }

        /// <summary>
        /// Returns true if any of the presort rates can print presort stamps
        /// </summary>
        public bool CanPrintPresort
        {
            get
            {
                // CanPrintFCIPresort already carries the gap mask. The trailing check applies the
                // same mask to the other four presort flags.
                return (CanPrintFCIPresort || CanPrintPMIPresort || CanPrintPMEIPresort || CanPrintFCPresort || CanPrintPSPresort) && GapCodeOverridesKeptGapRequestAsGapRequest();
            }
        }

        public string merchantName_;

        public string MerchantName
        {
            get
            {
                return merchantName_;
            }
            set
            {
                merchantName_ = value;
            }
        }

        public bool CanPrintDhlExpress = false;

        public bool CanPrintDhlExpressPayOnUse = false;

        public bool CanPrintFedEx = false;

        public bool CanPrintFedExPayOnUse = false;

        // Whether carrier is allowed to print pmod rate. 
        public bool CanPrintPMOD = false;

        // Whether carrier is allowed to print pmeod rate. 
        public bool CanPrintPMEOD = false;

        // Whether carrier is allowed to print retail ground rate. 
        public bool CanPrintRetailGround = false;

        // Whether carrier is allowed to print retail light weight rate. 
        public bool CanPrintPSLW = false;

        // UPS dim weight calculation is based on ounces.
        public double UPSDimensionalWeightInOunces = 0;

        public double DimensionalWeightInOunces
        {
            get
            {
                switch (ServiceType)
                {
                    case MailClass.DHLExpressWorldWideECommerceEconomy:
                        if (this.PackageType == PackageType.Variable || this.PackageType == PackageType.Large)
                        {
                            // Volume in cubic inches times 16, divided by 139. For 12 x 10 x 8,
                            // 960 * 16 / 139 gives about 110.5 oz. Any other package type returns
                            // 0, so the billable weight falls back to the actual weight.
                            return this.Length * this.Width * this.Height * 16 / 139;
                        }
                        else
                            return 0;

                    case MailClass.GlobalPriority4:
                    case MailClass.GlobalPriority5:
                    case MailClass.GlobalPriority2:
                    case MailClass.GlobalPriority3:
                    case MailClass.GlobalPriorityThirdPartyPremium6:
                    case MailClass.GlobalPriorityThirdPartyPremium5:
                    case MailClass.GlobalPriorityThirdPartyPremium4:
                    case MailClass.GlobalPriorityThirdPartyPremium2:
                    case MailClass.GlobalPriorityThirdPartyPremium3:
                        // Only Variable and Flat_Rate_Large_PriorityMail_Box packages get a
                        // dimensional weight here. GlobalPriority6, GlobalPriority7 and
                        // GlobalPriorityThirdPartyPremium7 are not listed, so they drop to the
                        // default and return 0.
                        if (this.PackageType == PackageType.Variable || this.PackageType == PackageType.Flat_Rate_Large_PriorityMail_Box)
                        {
                            return this.Length * this.Width * this.Height * 16 / 139;
                        }
                        else
                            return 0;
                    case MailClass.UPSGround:
                    case MailClass.UPS3DaySelect:
                    case MailClass.UPS2ndDayAirAM:
                    case MailClass.UPS2ndDayAir:
                    case MailClass.UPSNextDayAir:
                    case MailClass.UPSStandard:
                    case MailClass.UPSWorldwideExpedited:
                    case MailClass.UPSWorldwideExpress:
                    case MailClass.UPSWorldwideSaver:
                    case MailClass.UPSWorldwideExpressPlus:
                    case MailClass.UPSGroundSaver:
                    case MailClass.UPSSurePost:
                    case MailClass.UPSSurePostPlus:
                        // The UPS value is not computed from Length, Width and Height. It is
                        // whatever was stored in UPSDimensionalWeightInOunces, which is 0 until
                        // set.
                        return this.UPSDimensionalWeightInOunces;
                    default:
                        return 0;
                }
            }
        }
        /// <summary>
        /// Should be equal/greater then the dow
        /// </summary>
        public double BillableWeightInOunces
        {
            get
            {
                // Takes the larger of actual and dimensional weight. With 2 lb 0 oz (32 oz)
                // against a dimensional 110.5 oz, the result is 110.5. On a tie the dimensional
                // value is returned, which is the same number.
                if (this.TotalWeightInOunces > this.DimensionalWeightInOunces)
                {
                    return this.TotalWeightInOunces;
                }
                else
                {
                    return this.DimensionalWeightInOunces;
                }
            }
        }

        public decimal FCINonDocSpecialCost;

        public decimal FCReturnLabelFee;

        public decimal PMReturnLabelFee;

        public bool CanPrintUspsReturn = false;

        public bool CanPrintStandaloneUspsReturn = false;

        public bool MetUspsReturnCondition = false;

        /// <summary>
        /// Null until a decision is made, separate from CubicPricing.
        /// </summary>
        public bool? UseCubicPricing = null;

        public bool CanConvertCoreOnDemand = false;

        public bool CanPrintDDP = false;

        public bool CanPrintGlobalPostPlusSmartSaver = false;

        public bool CanPrintGlobalPostPlusSinglePiece = false;

        public bool CanPrintUPS = false;

        public bool CanPrintUPSGroundSaver = false;

        public bool CanPrintGPDomestic = false;

        public bool CanPrintInstaLabel = false;
        /// <summary>
        /// {Can Print Usps Return}
        /// </summary>
        public bool CanPrintUSPSReturnService = false;
        /// <summary>
        /// When CanPrintInstaLabel is true, this is the InstaLabel fee.
        /// </summary>
        public decimal UspsInstaLabelFee;

        public decimal UpsInstaLabelFee;

        public bool CanPrintUSPSReturnServicePrepaid = false;

        public bool CanPrintFCILetter = false;

        public bool CanPrintFCIFlatDoc = false;

        public decimal DDPCost;

        public bool ParcelGuardInsuranceSupported = false;

        /// <summary>
        /// Whether the USPS returned <InsuredValue>.
        /// It'll currently only been set to true for NSA Express Mail.
        /// </summary>
        public bool USPSInsuranceAddedAutomaticallyForCreateIndicium = false;

        public bool IsGetRates = false;

        public DateAdvance DateAdvanceConfigs;

        public SortType SortType;

        public bool CanPrintFCMIFlatDelCon = false;

        public decimal FCMIFlatsNonDocsDeliveryConfirmationFee;

        public bool CanPrintCanadaPost = false;

        /// <summary>
        /// For Canada Post.
        /// 
        /// We need this in CSWSV31.cs, because canada post get rates calls has
        /// a markup on it, that we don't wanna the service to add when we make
        /// create indicium calls with the rates it gets from get rates calls
        /// </summary>
        public decimal CanadaPostOutboundMarkupPercentage;

        public decimal CanadaPostReturnsMarkupPercentage;

        /// <summary>
        /// The return label fee of CanPrintStandaloneUspsReturn.
        /// </summary>
        public decimal PSReturnLabelFee;

        public bool HasDedicatedMailerIdTypeNsa;

        public bool IsEpsAccount = false;

        public PayOnUseReturnChargeType PayOnUseReturnChargeType = PayOnUseReturnChargeType.None;

        public decimal PayOnUseReturnPerLabelFee;

        public bool CanPrintUPSReturns = false;
        public bool CanPrintUPSPayOnUseReturns = false;
        public bool CanPrintUPSPayOnUse = false;

        /// <summary>
        /// This is being used by CSWSV33, since from_address_id and to_address_id
        /// are gone, and from_address and to_address are in the body.
        /// </summary>
        public Address FromAddress;

        public Address ToAddress;


        /// <summary>
        /// Determines whether this rate is allowed to display for Global Advantage on the Envelope Services page.
        /// </summary>
        public bool IsUSPSCarrierForGlobalAdvantage = false;

        /// <summary>
        /// Determines whether the Global Priority flag is on for this rate.
        /// </summary>
        public bool IsGPAPIFlagEnabledForGP = false;
        /// <summary>
        /// All ShipEngine services are guaranteed and re-shippable, except for certain NSA services.
        /// </summary>
        public bool? ShipEngineGuaranteedService = null;
        /// <summary>
        /// This flag indicates if the service itself is trackable.
        /// Note: only First Class ups to 1 oz, NSA First Class Mail, and NSA Parcel Post are not trackable.
        /// </summary>
        public bool? ShipEngineTrackable = null;

        public bool IsFirstClassDeliveryConfirmationSupported = false;

        /// <summary>
        /// The name used when signature waiver for express mail is not specified.
        /// </summary>
        public string ExpressSignatureWaivedName = "not specifying US-A-SR";

        public bool CanPurchaseUSPSInsurance = true;

        public ContentType ContentType = ContentType.Unknown;

        /// <summary>
        /// Included insurance amount per mail class.
        /// </summary>
        public Dictionary<MailClass, decimal> IncludedInsurance = new Dictionary<MailClass, decimal>();

        private static object MyLock = new object();
        #region methods

        /// <summary>
        /// Fills the required fields and sets flags and amounts to fixed defaults, mostly the same
        /// values the constructor already set. ServiceDescription is left null, so ToString omits
        /// its line.
        /// </summary>
        public static Rate CreateRate(MailClass serviceType, PackageType packageType,
            string fromZip, string toZip, double weightLb, double weightOz, DateTime shipDate)
        {
            Rate rate = new Rate();
            rate.ServiceType = serviceType;
            rate.ServiceDescription = null;
            rate.PackageType = packageType;

            rate.FromZIPCode = fromZip;
            rate.ToZIPCode = toZip;
            rate.WeightLb = weightLb;
            rate.WeightOz = weightOz;
            rate.ShipDate = shipDate;
            rate.CubicPricing = false;
            rate.ShippingLabel = false;
            rate.DALTEDORInsuranceSupported = true;
            rate.Express1030DeliverySupported = true;
            rate.IsDomesticInternal = false;
            rate.HasCustoms = false;
            rate.priceCat = Daltedor.Common.RateCategory.PriceCategory.Retail;
            rate.parcel_select_light_weight_machinable_rate_applied = false;
            rate.parcel_select_light_weight_non_machinable_rate_applied = false;
            rate.IsNSA = false;
            rate.IsRetail = false;
            rate.ResellerId = 0;
            rate.CalculateDeliveryTime = false;
            rate.PreV10Rate = false;
            rate.IsLocal = false;
            rate.IsIntraBMC = false;
            rate.NonMachinable = false;
            rate.SignatureRequiredOptional = false;
            rate.ImplicitDeliveryConfirmation = false;
            rate.Length = rate.Width = rate.Height = 0;
            rate.InsuredValue = rate.RegisteredValue = rate.CODValue = rate.DeclaredValue = 0.0M;
            rate.Region = "";
            rate.CanPrintGPRate = false;
            rate.CanPrintGPSmartSaverRate = false;
            rate.CanPrintGPPayOnUse = false;
            rate.CanPrintGPSmartSaverPayOnUse = false;
            rate.MerchantName = "Parcelwise";
            rate.IsGetRates = false;
            rate.NonMachinableSurcharge = 0.0M;
            rate.CanPurchaseUSPSInsurance = true;
            rate.CanPrintCanadaPost = false;
            return rate;
        }

        /// <summary>
        /// Each instance gets its own DateAdvanceConfigs. Clone shares that object with the copy.
        /// </summary>
        public Rate()
        {
            this.RectangularShaped = true;
            this.PreV5Rate = false;
            this.CubicPricing = false;
            this.ElectronicServices = true;
            this.Netstamp = false;
            this.ShippingLabel = false;
            this.DALTEDORInsuranceSupported = true;
            this.Express1030DeliverySupported = true;
            this.IsDomesticInternal = false;
            this.HasCustoms = false;
            this.priceCat = Daltedor.Common.RateCategory.PriceCategory.Retail;
            this.parcel_select_light_weight_machinable_rate_applied = false;
            this.parcel_select_light_weight_non_machinable_rate_applied = false;
            this.IsNSA = false;
            this.IsRetail = false;
            this.ResellerId = 0;
            this.CalculateDeliveryTime = false;
            this.PreV10Rate = false;
            this.IsLocal = false;
            this.IsIntraBMC = false;
            this.NonMachinable = false;
            this.SignatureRequiredOptional = false;
            this.ImplicitDeliveryConfirmation = false;
            this.Length = this.Width = this.Height = 0;
            this.WeightLb = this.WeightOz = 0;
            this.InsuredValue = this.RegisteredValue = this.CODValue = this.DeclaredValue = 0.0M;
            this.Region = "";
            this.CanPrintGPRate = false;
            this.CanPrintGPSmartSaverRate = false;
            this.CanPrintGPPayOnUse = false;
            this.CanPrintGPSmartSaverPayOnUse = false;
            this.MerchantName = "Parcelwise";
            this.IsGetRates = false;
            this.SortType = SortType.Unknown;
            //v3.1 support
            this.DateAdvanceConfigs = new DateAdvance() { MaxDateAdvanceForEnvelope = Rate.DefaultDateAdvanceForMailingLabel, MaxDateAdvanceForMailingLabel = Rate.DefaultDateAdvanceForMailingLabel, MaxDateAdvanceForShippingLabel = Rate.DefaultDateAdvance };
            this.NonMachinableSurcharge = 0.0M;
            this.CanPurchaseUSPSInsurance = true;
        }

        #endregion
        #region helper methods
        /// <summary>
        /// A null array gives false. A null element inside the array throws.
        /// </summary>
        public static bool sContainsAddonType(AddOn[] addOns, AddOnType type)
        {
            if (addOns == null)
                return false;
            foreach (AddOn addOn in addOns)
                if (addOn.AddOnType == type)
                    return true;
            return false;
        }

        public static bool sAddOnTypesContainsAddonType(AddOnType[] addOnTypes, AddOnType type)
        {
            if (addOnTypes == null)
                return false;
            foreach (AddOnType addOnType in addOnTypes)
                if (addOnType == type)
                    return true;
            return false;
        }

        /// <summary>
        /// Keeps order and duplicates, one entry per add-on. A null input gives null, not an empty
        /// array.
        /// </summary>
        public static AddOnType[] sExtractAddonTypes(AddOn[] addOns)
        {
            if (addOns == null)
                return null;
            AddOnType[] ret = new AddOnType[addOns.Length];
            for (int i = 0; i < addOns.Length; ++i)
                ret[i] = addOns[i].AddOnType;
            return ret;
        }

        public bool ContainsAddonType(AddOnType type)
        {
            return sContainsAddonType(this.AddOns, type);
        }

        /// <summary>
        /// The add-on types that count as tracking in ContainsTrackingAddon.
        /// </summary>
        private static AddOnType[] trackingAddonTypes_ = new AddOnType[]
		{
			AddOnType.DeliveryConfirmation, AddOnType.DeliveryConfirmationFlatsAndNonDocs,
			AddOnType.InsuredMail, AddOnType.CertifiedMail, AddOnType.CertifiedMailRestrictedDelivery,
			AddOnType.SignatureConfirmation, AddOnType.RemoteAreaConfirmation,
			AddOnType.DropOffAtPostOffice1030AM, AddOnType.DropOffAtPostOffice30AM,
			AddOnType.CertificateOfMailing, AddOnType.CertificateOfMailingFirstThreePages,
			AddOnType.CertificateOfMailingEach500Pieces,
        };

        /// <summary>
        /// Check to if there is a tracking addon type.
        /// </summary>
        public bool ContainsTrackingAddon()
        {
            if (this.AddOns == null)
                return false;
            // Returns true at the first add-on whose type is in trackingAddonTypes_. A null AddOns
            // array gives false.
            foreach (AddOn addon in this.AddOns)
                for (int i = 0; i < trackingAddonTypes_.Length; ++i)
                    if (addon.AddOnType == trackingAddonTypes_[i])
                        return true;
            return false;
        }
        /// <summary>
        /// Gets the addon of a certain type.
        /// </summary>
        public AddOn GetAddon(AddOnType type)
        {
            // First match wins when the same type appears more than once.
            if (this.AddOns != null)
                foreach (AddOn addOn in this.AddOns)
                    if (addOn.AddOnType == type)
                        return addOn;
            return null;
        }

        /// <summary>
        /// Sets Amount to 0 on every add-on whose type is not in ignore. A null or empty ignore
        /// zeroes them all. The AddOn objects themselves are changed, so a shallow Clone sees the
        /// change too.
        /// </summary>
        public void ResetAddonsExcept(params AddOnType[] ignore)
        {
            if (this.AddOns == null)
                return;

            foreach (AddOn addOn in this.AddOns)
            {
                if (ignore == null)
                {
                    addOn.Amount = 0;
                }
                else
                {
                    // True means the type is listed and the amount is kept.
                    bool reset = false;
                    foreach (AddOnType i in ignore)
                    {
                        if (i == addOn.AddOnType)
                        {
                            reset = true;
                            break;
                        }
                    }
                    if (!reset)
                    {
                        addOn.Amount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when the type is missing, which cannot be told apart from an add-on whose
        /// amount is 0. Only the first add-on of that type is read.
        /// </summary>
        public decimal GetAddonAmount(AddOnType type)
        {
            AddOn addOn = this.GetAddon(type);
            if (addOn != null)
                return addOn.Amount;
            else
                return 0;
        }
        /// <summary>
        /// Get the insurance amount included in this rate.
        /// </summary>
        public decimal GetStampsInsuranceAmount()
        {
            return this.GetAddonAmount(AddOnType.StampsInsurance);
        }
        /// <summary>
        /// Determinds if the surcharge is in an array.
        /// </summary>
        public static bool DoesContainSurchargeType(Surcharge[] surcharges, SurchargeType type)
        {
            // A null array gives false.
            if (surcharges == null)
                return false;
            foreach (Surcharge surcharge in surcharges)
                if (surcharge.SurchargeType == type)
                    return true;
            return false;
        }
        /// <summary>
        /// Determines if a surcharge of a certain type is in this rate.
        /// </summary>
        public bool ContainsSurchargeType(SurchargeType type)
        {
            return DoesContainSurchargeType(this.Surcharges, type);
        }
        /// <summary>
        /// Gets a surcharge of a certain type from this rate.
        /// </summary>
        public Surcharge GetSurcharge(SurchargeType type)
        {
            // First match wins. A null Surcharges array gives null.
            if (this.Surcharges != null)
                foreach (Surcharge surCharge in this.Surcharges)
                    if (surCharge.SurchargeType == type)
                        return surCharge;
            return null;
        }

        public double LengthPlusGirth
        {
            get
            {
                // Adds the longest side to twice the sum of the other two. For 10 x 20 x 5 the
                // width is longest, giving 20 + (10 + 5) * 2 = 50. When sides are equal the first
                // matching branch wins, and any of the tied branches gives the same sum.
                if (this.Length >= this.Width && this.Width >= this.Height)
                {
                    return this.Length + (this.Width + this.Height) * 2;
                }
                else if (this.Length >= this.Width && this.Length >= this.Height)
                {
                    return this.Length + (this.Width + this.Height) * 2;
                }
                else if (this.Width >= this.Length && this.Width >= this.Height)
                {
                    return this.Width + (this.Length + this.Height) * 2;
                }
                else
                {
                    return this.Height + (this.Width + this.Length) * 2;
                }
            }
        }

        #endregion

        #region Validation
        public void ValidateIgnoreIntlZipCode()
        {
            // Same checks as Validate, except destination postal codes outside the domestic case
            // are not checked.
            ValidateInternal(true);
        }

        public void Validate()
        {
            ValidateInternal(false);
        }

        private void ValidateInternal(bool ignoreIntlToCode)
        {
            if (!this.Netstamp)
            {
                // A Netstamp rate skips every postal code check. Otherwise the origin must always
                // match zipPattern, and an empty or null code throws.
                if (this.FromZIPCode == null || FromZIPCode.Length == 0 || !zipPattern.IsMatch(FromZIPCode))
                {
                    Utils.ThrowException(error_code.invalid_rate, "Invalid FromZIPCode.");
                }

                // Domestic is decided from the origin country, ToCountry and ServiceType at the
                // moment of validation. Change those before calling Validate.
                if (this.IsDomestic)
                {
                    if (this.ToZIPCode == null || ToZIPCode.Length == 0 || !zipPattern.IsMatch(ToZIPCode))
                    {
                        Utils.ThrowException(error_code.invalid_rate, "Invalid ToZIPCode.");
                    }
                }
                else
                {
                    // ValidateIgnoreIntlZipCode passes true here, so international destinations
                    // are not checked at all.
                    if (!ignoreIntlToCode)
                    {
                        this.CheckIntlZipCode();
                    }
                }
            }
        }

        public void CheckIntlZipCode()
        {
            // Only the first entry of CountriesWithPostal is checked. The comparison is exact and
            // case-sensitive, so "ca" is not matched.
            if (this.ToCountry == CountriesWithPostal[0])
            {
                if (this.ToZIPCode == null || ToZIPCode.Length == 0)
                {
                    // The message names the country from CountriesWithPostal[0].
                    string prefix = "ToZIPCode is required for ToCountry " + CountriesWithPostal[0] + ".";
                    Utils.ThrowException(error_code.invalid_rate, prefix);
                }
                // Validity is judged against ShipDate and the numeric country ID, so an unset
                // ShipDate is passed through as is.
                if (!ZoneCalculator.IsPostalCodeValid(this.ToZIPCode, this.ToCountryID, this.ShipDate))
                {
                    Utils.ThrowException(error_code.invalid_rate, "Invalid ToZIPCode.");
                }
            }
        }
        #endregion

        #region debugging
        public override string ToString()
        {
            // Enums print as their integer values. G29 drops trailing zeros, so 5.50 prints as
            // "5.5".
            string ret = "FromZIPCode = " + Utils.GetValueOrDefault(this.FromZIPCode) + "\n" +
                        "ToZIPCode = " + Utils.GetValueOrDefault(this.ToZIPCode) + "\n" +
                        "ToCountry = " + Utils.GetValueOrDefault(this.ToCountry) + "\n" +
                        "Amount = " + Amount.ToString("G29") + "\n" +
                        "MaxAmount = " + MaxAmount.ToString("G29") + "\n" +
                        "IsNSA = " + this.IsNSA.ToString().ToLower() + "\n" +
                        "ServiceType = " + (int)(this.ServiceType) + "\n" +
                        ((String.IsNullOrEmpty(this.ServiceDescription)) ? "" : "ServiceDescription = " + this.ServiceDescription + "\n") +
                        "PrintLayout = " + Utils.GetValueOrDefault(this.PrintLayout) + "\n" +
                        "DeliverDays = " + Utils.GetValueOrDefault(this.DeliverDays) + "\n" +
                        "DeliveryDate = " + this.DeliveryDate.ToShortDateString() + "\n" +
                        "WeightLb = " + this.WeightLb + "\n" +
                        "WeightOz = " + this.WeightOz + "\n" +
                        "PackageType = " + (int)(this.PackageType) + "\n" +
                        "PreV5Rate = " + this.PreV5Rate.ToString().ToLower() + "\n" +
                        "Netstamp = " + this.Netstamp.ToString().ToLower() + "\n" +
                        "ShippingLabel = " + this.ShippingLabel.ToString().ToLower() + "\n" +
                        "IsReseller = " + this.IsReseller.ToString().ToLower() + "\n" +
                        "ResellerID = " + this.ResellerId.ToString() + "\n" +
                        "ElectronicServices = " + this.ElectronicServices.ToString().ToLower() + "\n" +
                        "Length = " + Length + "\n" +
                        "Width = " + Width + "\n" +
                        "Height = " + Height + "\n" +
                        "ShipDate = " + ShipDate.ToShortDateString() + "\n" +
                        "InsuredValue = " + InsuredValue.ToString("G29") + "\n" +
                        "RegisteredValue = " + RegisteredValue.ToString("G29") + "\n" +
                        "CODValue = " + CODValue.ToString("G29") + "\n" +
                        "DeclaredValue = " + DeclaredValue.ToString("G29") + "\n" +
                        "NonMachinableSurcharge = " + NonMachinableSurcharge.ToString("G29") + "\n" +
                        "NonMachinable = " + NonMachinable.ToString().ToLower() + "\n" +
                        "RectangularShaped = " + RectangularShaped.ToString().ToLower() + "\n" +
                        "Prohibitions = " + Utils.GetValueOrDefault(this.Prohibitions) + "\n" +
                        "Restrictions = " + Utils.GetValueOrDefault(this.Restrictions) + "\n" +
                        "Observations = " + Utils.GetValueOrDefault(this.Observations) + "\n" +
                        "Regulations = " + Utils.GetValueOrDefault(this.Regulations) + "\n" +
                        "GEMNotes = " + Utils.GetValueOrDefault(this.GEMNotes) + "\n" +
                        "MaxDimensions = " + Utils.GetValueOrDefault(this.MaxDimensions) + "\n" +
                        "DimWeighting = " + Utils.GetValueOrDefault(this.DimWeighting) + "\n" +
                        "IsLocal = " + IsLocal.ToString().ToLower() + "\n" +
                        "TotalPrice = " + TotalPrice.ToString("G29") + "\n" +
                        "EffectiveWeightInOunces = " + EffectiveWeightInOunces + "\n" +
                        "IsIntraBMC = " + IsIntraBMC.ToString().ToLower() + "\n" +
                        "Zone = " + Zone + "\n" +
                        "Region = " + Region + "\n" +
                        "RateCategory = " + RateCategory + "\n" +
                        "ToState = " + Utils.GetValueOrDefault(this.ToState) + "\n" +
                        "CalculateDeliveryTime = " + CalculateDeliveryTime.ToString().ToLower() + "\n" +
                        "SignatureRequiredOptional = " + SignatureRequiredOptional.ToString().ToLower() + "\n" +
                        "ImplicitDeliveryConfirmation = " + ImplicitDeliveryConfirmation.ToString().ToLower() + "\n" +
                        "DALTEDORInsuranceSupported = " + DALTEDORInsuranceSupported.ToString().ToLower() + "\n" +
                        "Express1030DeliverySupported = " + Express1030DeliverySupported.ToString().ToLower() + "\n" +
                        "IsDomesticInternal = " + IsDomesticInternal.ToString().ToLower() + "\n" +
                        "HasCustoms = " + HasCustoms.ToString().ToLower() + "\n" +
                        "priceCat = " + (int)priceCat + "\n" +
                        "CubicPricing = " + CubicPricing.ToString().ToLower() + "\n" +
                        "DestinationFacilityType = " + (int)DestinationFacilityType + "\n" +
                        "OpenAndDistributeContentsIndicator = " + (int)OpenAndDistributeContentsIndicator + "\n" +
                        "IsRetail = " + IsRetail.ToString().ToLower() + "\n" +
                        "ExpressSignatureWaivedName = " + Utils.GetValueOrDefault(this.ExpressSignatureWaivedName) + "\n" +
                        "parcel_select_light_weight_machinable_rate_applied = " + parcel_select_light_weight_machinable_rate_applied.ToString().ToLower() + "\n" +
                        "parcel_select_light_weight_non_machinable_rate_applied = " + parcel_select_light_weight_non_machinable_rate_applied.ToString().ToLower() + "\n" +
                        "PreV10Rate = " + PreV10Rate.ToString().ToLower() + "\n" +
                        "CanPrintGPRate = " + CanPrintGPRate.ToString().ToLower() + "\n" +
                        "CanPrintGPSmartSaverRate = " + CanPrintGPSmartSaverRate.ToString().ToLower() + "\n" +
                        "CanPrintGPPayOnUse = " + CanPrintGPPayOnUse.ToString().ToLower() + "\n" +
                        "CanPrintGPSmartSaverPayOnUse = " + CanPrintGPSmartSaverPayOnUse.ToString().ToLower() + "\n" +
                        "MerchantName = " + MerchantName + "\n" +
                        "DimensionalWeight = " + DimensionalWeightInOunces + "\n" +
                        "BillableWeightInOunces = " + BillableWeightInOunces + "\n" +
                        "CanPrintFCIPresort = " + CanPrintFCIPresort + "\n"+
                        "CanPrintPMIPresort = " + CanPrintPMIPresort + "\n" +
                        "CanPrintPMEIPresort = " + CanPrintPMEIPresort + "\n" +
                        "CanPrintFCPresort = " + CanPrintFCPresort + "\n"+
                        "CanPrintPSPresort = " + CanPrintPSPresort + "\n"+
                        "CanPrintPresortPayOnUse = " + CanPrintPresortPayOnUse + "\n" +
                        "ContentType = " + ContentType + "\n" +
                        "FCINonDocSpecialCost = " + FCINonDocSpecialCost + "\n" +
                        "FCReturnLabelFee = " + FCReturnLabelFee + "\n" +
                        "PMReturnLabelFee = " + PMReturnLabelFee + "\n" +
                        "CanPrintUspsReturn = " + CanPrintUspsReturn + "\n" +
                        "CanPrintStandaloneUspsReturn = " + CanPrintStandaloneUspsReturn + "\n" +
                        "MetUspsReturnCondition = " + MetUspsReturnCondition + "\n" +
                        "UseCubicPricing = " + UseCubicPricing + "\n" +
                        "CanConvertCoreOnDemand = " + CanConvertCoreOnDemand + "\n" +
                        "CanPrintDDP = " + CanPrintDDP + "\n" +
                        "DDPCost = " + DDPCost + "\n" +
                        "IsGetRates = " + IsGetRates + "\n" +
                        "DimWeight = " + DimWeight.ToString("G29") + "\n" +
                        "CanPrintFCMIFlatDelCon = " + CanPrintFCMIFlatDelCon + "\n" +
                        "FCMIFlatsNonDocsDeliveryConfirmationFee = " + FCMIFlatsNonDocsDeliveryConfirmationFee + "\n" +
                        "CanPrintUPS = " + CanPrintUPS + "\n" +
                        "CanPrintUPSDomesticSaver = " + CanPrintUPSGroundSaver + "\n" +
                        "CanPrintGPDomestic = " + CanPrintGPDomestic + "\n" +
                        "CanPurchaseUSPSInsurance = " + CanPurchaseUSPSInsurance + "\n" +
                        "CanPrintCanadaPost = " + CanPrintCanadaPost + "\n" +
                        "CanadaPostOutboundMarkupPercentage = " + CanadaPostOutboundMarkupPercentage + "\n" +
                        "CanadaPostReturnsMarkupPercentage = " + CanadaPostReturnsMarkupPercentage + "\n" +
                        "CanPrintInstaLabel = " + CanPrintInstaLabel + "\n" +
                        "UspsInstaLabelFee = " + UspsInstaLabelFee + "\n" +
                        "UpsInstaLabelFee = " + UpsInstaLabelFee + "\n" +
                        "PSReturnLabelFee = " + PSReturnLabelFee + "\n" +
                        "CanPrintUSPSReturnService = " + CanPrintUSPSReturnService + "\n" +
                        "CanPrintUSPSReturnServicePrepaid = " + CanPrintUSPSReturnServicePrepaid + "\n" +
                        "PayOnUseReturnPerLabelFee = " + PayOnUseReturnPerLabelFee + "\n" +
                        "PayOnUseReturnChargeType = " + (int)PayOnUseReturnChargeType + "\n" +
                        "IsUSPSCarrierForGlobalAdvantage = " + IsUSPSCarrierForGlobalAdvantage + "\n" +
                        "IsGPAPIFlagEnabledForGP = " + IsGPAPIFlagEnabledForGP + "\n" +
                        "CanPrintUPSReturns = " + CanPrintUPSReturns + "\n" +
                        "CanPrintUPSPayOnUseReturns = " + CanPrintUPSPayOnUseReturns + "\n" +
                        "CanPrintUPSPayOnUse  = " + CanPrintUPSPayOnUse + "\n" +
                        "\n";

            string contents = "";
            // Each add-on is printed through its own ToString on a tab-indented line. With null
            // AddOns only the header is written.
            if (this.AddOns != null)
                foreach (AddOn addOn in this.AddOns)
                    contents = contents + "\t" + addOn + "\n";
            ret = ret + "AddOns = \n" + contents + "\n";
            return ret.ToString();
        }

        public object Clone()
        {
            // MemberwiseClone is shallow. AddOns, Surcharges, FromAddress, ToAddress,
            // IncludedInsurance and DateAdvanceConfigs stay shared with the source.
            return this.MemberwiseClone();
        }

        public object CloneV2()
        {
            // Rebuilds AddOns and Surcharges element by element so that amount changes on the
            // copy, such as ResetAddonsExcept, do not reach the original. All other references
            // stay shared, and a null array element throws.
            Rate newRate = (Rate)this.Clone();
            if (this.AddOns != null)
            {
                // Fresh AddOn objects built from type, amount and description only.
                newRate.AddOns = new AddOn[this.AddOns.Length];
                for (int i = 0; i < this.AddOns.Length; ++i)
                    newRate.AddOns[i] = new AddOn(this.AddOns[i].AddOnType, this.AddOns[i].Amount, this.AddOns[i].AddOnDescription);
            }
            if (this.Surcharges != null)
            {
                // Fresh Surcharge objects built from type and amount only.
                newRate.Surcharges = new Surcharge[this.Surcharges.Length];
                for (int i = 0; i < this.Surcharges.Length; ++i)
                    newRate.Surcharges[i] = new Surcharge(this.Surcharges[i].SurchargeType, this.Surcharges[i].Amount);
            }
            return newRate;
        }

        public bool CanPrintPayOnUse
        {
            get
            {
                //return true if the service is a PayOnUse product and PayOnUse is activated for it
                return !(((this.ServiceType != MailClass.GlobalPriority &&
                    this.ServiceType != MailClass.GlobalPriorityNonDoc) ||
                    (!this.CanPrintGPRate || !this.CanPrintGPPayOnUse)) &&
                    ((this.ServiceType != MailClass.GlobalPrioritySmartSaver &&
                    this.ServiceType != MailClass.GlobalPrioritySmartSaverNonDoc &&
                    this.ServiceType != MailClass.GlobalPriorityThirdPartyPremium) ||
                    (!this.CanPrintGPSmartSaverRate || !this.CanPrintGPSmartSaverPayOnUse)) &&
                    (this.ServiceType != MailClass.DHLExpressWorldWideECommerceEconomy ||
                    !this.CanPrintDhlExpressPayOnUse) &&
                    (!Utils.IsFedExConsolidator(this.ServiceType) ||
                    !this.CanPrintFedExPayOnUse) &&
                    (this.ServiceType != MailClass.PresortStandardIntl || !this.CanPrintFCIPresort ||
                    !this.CanPrintPresortPayOnUse) &&
                    (this.ServiceType != MailClass.FCPIntlService ||
                    !this.CanPrintPMIPresort || !this.CanPrintPresortPayOnUse) &&
                    (this.ServiceType != MailClass.PMEIntlService ||
                    !this.CanPrintPMEIPresort || !this.CanPrintPresortPayOnUse) &&
                    (this.ServiceType != MailClass.FirstClassInternational || !this.CanPrintFCPresort ||
                    !this.CanPrintPresortPayOnUse) &&
                    (this.ServiceType != MailClass.PriorityIntl || !this.CanPrintPSPresort ||
                    !this.CanPrintPresortPayOnUse));
            }
        }

        // Using the old protocol, it returns the same value.
        public Carrier GetCarrierType()
        {
            // Any MailClass not listed here maps to Carrier.Unknown, so a new service needs its
            // own case here.
            switch (this.ServiceType)
            {
                case MailClass.FirstClassInternational:
                case MailClass.PriorityMail:
                case MailClass.ExpressMail:
                case MailClass.MediaMail:
                case MailClass.Library:
                case MailClass.FirstClass:
                case MailClass.ParcelPostBoundPrintedMatter:
                case MailClass.CriticalMail:
                case MailClass.FirstClassInternationalNonDoc:
                case MailClass.ExpressIntl:
                case MailClass.PMEIntlService:
                case MailClass.FCPIntlService:
                case MailClass.PresortStandardIntl:
                case MailClass.PresortStandardIntlNonDoc:
                case MailClass.FCPIntlServiceNonDoc:
                case MailClass.PMEIntlServiceNonDoc:
                case MailClass.PresortFirstClass:
                case MailClass.PriorityIntl:
                case MailClass.PackageInternationalIntl:
                case MailClass.PackageInternationalIntlNonDoc:
                case MailClass.PresortLightItemInternational:
                case MailClass.PresortLightItemNonDocInternational:
                case MailClass.USPSReturnService:
                case MailClass.USPSReturnServicePrepaid:
                case MailClass.ReturnParcel:
                    return Carrier.USPS;
                case MailClass.CanadaTrackedParcelOutbound:
                case MailClass.CanadaExpressPost:
                case MailClass.CanadaPriority:
                case MailClass.CanadaTier3:
                case MailClass.CanadaPurolator:
                case MailClass.CanadaReturns:
                case MailClass.CanadaRegularParcel:
                case MailClass.CanadaExpedited:
                case MailClass.CanadaXpresspost:
                case MailClass.CanadaTrackedPacket:
                case MailClass.CanadaSmallPacket:
                case MailClass.CanadaExpeditedUSA:
                case MailClass.CanadaXpresspostUSA:
                case MailClass.CanadaTrackedPacketUSA:
                case MailClass.CanadaSmallPacketUSA:
                case MailClass.CanadaXpresspostIntl:
                case MailClass.CanadaTrackedPacketIntl:
                case MailClass.CanadaSmallPacketIntl:
                case MailClass.CanadaIntlParcel:
                case MailClass.CanadaTier1:
                case MailClass.CanadaTier2:
                case MailClass.CanadaReturnsUSA:
                    return Carrier.CanadaPost;
                case MailClass.GlobalPostPlus:
                case MailClass.GlobalPostPlusNonDoc:
                case MailClass.GlobalPostPlusLetter:
                case MailClass.GlobalPostPlusFlat:
                    return Carrier.GlobalPostPlus;
                case MailClass.GlobalPostPlusSmartSaver:
                case MailClass.GlobalPostPlusSmartSaverNonDoc:
                case MailClass.GlobalPostPlusSmartSaverLetter:
                case MailClass.GlobalPostPlusSmartSaverFlat:
                    return Carrier.GlobalPostPlusSmartSaver;
                case MailClass.GlobalPostSmartSaverLetter:
                case MailClass.GlobalPostSmartSaverFlat:
                case MailClass.GlobalPostSmartSaverParcel:
                    return Carrier.GlobalPostSmartSaver;
                case MailClass.GlobalPriority:
                case MailClass.GlobalPriorityNonDoc:
                case MailClass.GlobalPrioritySmartSaver:
                case MailClass.GlobalPrioritySmartSaverNonDoc:
                case MailClass.GlobalPriorityLetter:
                case MailClass.GlobalPriorityFlat:
                case MailClass.GlobalPriorityParcel:
                case MailClass.GlobalPriorityDomestic:
                case MailClass.GlobalPriorityDomesticNonDoc:
                case MailClass.GlobalPriorityReturn:
                case MailClass.GlobalPriorityStandard:
                case MailClass.GlobalPriorityStandardNonDoc:
                case MailClass.GlobalPriorityEconomy:
                case MailClass.GlobalPriorityEconomyNonDoc:
                case MailClass.GlobalPriorityExpress:
                case MailClass.GlobalPriorityExpressNonDoc:
                    return Carrier.GlobalPost;
                case MailClass.DHLExpressWorldWideECommerceEconomy:
                    return Carrier.DhlExpress;
                case MailClass.GlobalPriority2:
                case MailClass.GlobalPriority3:
                case MailClass.GlobalPriority4:
                case MailClass.GlobalPriority5:
                case MailClass.GlobalPriority6:
                case MailClass.GlobalPriority7:
                case MailClass.GlobalPriorityThirdPartyPremium2:
                case MailClass.GlobalPriorityThirdPartyPremium3:
                case MailClass.GlobalPriorityThirdPartyPremium4:
                case MailClass.GlobalPriorityThirdPartyPremium5:
                case MailClass.GlobalPriorityThirdPartyPremium6:
                case MailClass.GlobalPriorityThirdPartyPremium7:
                    return Carrier.GlobalPostPremium;
                case MailClass.UPSGround:
                case MailClass.UPS3DaySelect:
                case MailClass.UPS2ndDayAirAM:
                case MailClass.UPS2ndDayAir:
                case MailClass.UPSNextDayAir:
                case MailClass.UPSWorldwideExpedited:
                case MailClass.UPSWorldwideExpress:
                case MailClass.UPSWorldwideSaver:
                case MailClass.UPSStandard:
                case MailClass.UPSWorldwideExpressPlus:
                case MailClass.UPSGroundSaver:
                case MailClass.UPSSurePost:
                case MailClass.UPSSurePostPlus:
                    return Carrier.UPS;
                case MailClass.FedEx2Day:
                case MailClass.FedEx2DayAM:
                case MailClass.FedExExpressSaver:
                case MailClass.FedExEconomy:
                case MailClass.FedExPriorityOvernight:
                case MailClass.FedExStandardOvernight:
                case MailClass.FedExFirstOvernight:
                case MailClass.FedExInternationalPriority:
                case MailClass.FedExInternationalFirst:
                case MailClass.FedExInternationalGround:
                case MailClass.FedExInternationalConnectPlus:
                case MailClass.FedExGround:
                case MailClass.GroundHomeDelivery:
                case MailClass.SmartPost:
                case MailClass.FedExGroundReturn:
                case MailClass.FedExHomeDeliveryReturn:
                    return Carrier.FedEx;
                case MailClass.Unknown:
                default:
                    return Carrier.Unknown;
            }
        }

        /// <summary>
        /// Detects if NonMachinableSurcharge are applicable..
        /// </summary>
        public bool NonMachinableSurchargeApplied
        {
            // Only a positive amount counts; zero or negative means not applied.
            get { return NonMachinableSurcharge > 0; }
        }

        /// <summary>
        /// Sets the included insurance based on the mail class and amount.
        /// </summary>
        public void SetIncludedInsurance(MailClass mailClass, decimal amount)
        {
            // Records an amount only while the service is still Unknown or matches mailClass. The
            // first amount for a mail class wins; a later call for the same key is ignored instead
            // of throwing from Add.
            if (this.ServiceType == MailClass.Unknown || this.ServiceType == mailClass)
            {
                if (!this.IncludedInsurance.ContainsKey(mailClass)) this.IncludedInsurance.Add(mailClass, amount);
            }
        }

        public bool IsGuaranteedService(bool isReturnLabel, bool toAddressResidentialIndicator)
        {
            // ExpressMail is guaranteed with no further conditions.
            if (this.ServiceType == MailClass.ExpressMail) return true;
            // International express is guaranteed only off presort and only to the listed country
            // codes. The comparison ignores case, and a null ToCountry gives false.
            if (this.ServiceType == MailClass.PMEIntlService && !this.CanPrintPMEIPresort)
            {
                if (this.ToCountry != null) {
                    switch (this.ToCountry.ToUpper()) {
                        case "CA": case "CN": case "FR": case "HK": case "IL": case "JP":
                        case "NZ": case "KR": case "SG": case "ES": case "SE": case "CH":
                        case "TH": case "GB":
                            return true;
                    }
                }
                return false;
            }
            if (this.ServiceType == MailClass.UPSGround || this.ServiceType == MailClass.UPSGroundSaver
                || this.ServiceType == MailClass.UPSStandard || this.ServiceType == MailClass.UPS3DaySelect
                || this.ServiceType == MailClass.UPS2ndDayAirAM || this.ServiceType == MailClass.UPS2ndDayAir
                || this.ServiceType == MailClass.UPSNextDayAir || this.ServiceType == MailClass.UPSWorldwideExpress
                || this.ServiceType == MailClass.UPSWorldwideExpressPlus)
            {
                // For the UPS services listed, a CoOp or PremiumForwardingService surcharge makes
                // the service not guaranteed whatever the service is. The loop stops at the first
                // of either.
                if (this.Surcharges != null)
                {
                    bool needtoshow = false;
                    foreach (Surcharge surcharge in this.Surcharges)
                    {
                        if (surcharge.SurchargeType == SurchargeType.CoOp)
                        {
                            needtoshow = true;
                            break;
                        }

                        if (surcharge.SurchargeType == SurchargeType.PremiumForwardingService)
                        {
                            needtoshow = true;
                            break;
                        }
                    }
                    if (needtoshow)
                    {
                        return false;
                    }
                }
                // Without those surcharges the ground-type UPS services are not guaranteed and the
                // air services are. UPSWorldwideSaver, UPSWorldwideExpedited and the SurePost
                // services are not in this group and reach the final false.
                if (this.ServiceType == MailClass.UPSGround ||
                    this.ServiceType == MailClass.UPSGroundSaver ||
                    this.ServiceType == MailClass.UPSStandard)
                    return false;
                return true;
            }
            // These GlobalPriority premium and FedEx services count as guaranteed without any
            // surcharge check.
            if (this.ServiceType == MailClass.GlobalPriority7 ||
                this.ServiceType == MailClass.GlobalPriorityThirdPartyPremium5 ||
                this.ServiceType == MailClass.GlobalPriorityThirdPartyPremium6 ||
                this.ServiceType == MailClass.GlobalPriority6 ||
                this.ServiceType == MailClass.GlobalPriority2 ||
                this.ServiceType == MailClass.GlobalPriority3 ||
                this.ServiceType == MailClass.GlobalPriority4 ||
                this.ServiceType == MailClass.GlobalPriority5 ||
                this.ServiceType == MailClass.GlobalPriorityThirdPartyPremium7 ||
                this.ServiceType == MailClass.GlobalPriorityThirdPartyPremium3 ||
                this.ServiceType == MailClass.GlobalPriorityThirdPartyPremium2 ||

                this.ServiceType == MailClass.FedEx2DayAM ||
                this.ServiceType == MailClass.FedExExpressSaver ||
                this.ServiceType == MailClass.FedEx2Day ||
                this.ServiceType == MailClass.FedExStandardOvernight ||
                this.ServiceType == MailClass.FedExInternationalPriority ||
                this.ServiceType == MailClass.FedExFirstOvernight ||
                this.ServiceType == MailClass.FedExPriorityOvernight)
            {
                return true;
            }

            // Any service not matched above, including Unknown, is reported as not guaranteed.
            return false;
        }
    }
    #endregion
}
