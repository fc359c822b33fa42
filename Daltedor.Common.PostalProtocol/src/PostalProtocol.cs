/*
 * Defines the integer codes used by the postal protocol. These include capability bit sets,
 * carrier service and surcharge bit sets, health and status codes, and value lists for licensing,
 * payment, refunds, accounts and rating. None of the enums carries [Flags], so ToString on a
 * combined bit value prints a plain number unless that number equals a named member. Several lists
 * bracket their range with MinVal/MaxVal aliases that share a value with a real member, so a name
 * lookup on those values may return either name. The numbers themselves are what matter:
 * reordering implicitly numbered members or renumbering any member changes the integer values.
 */
namespace Daltedor.Common.PostalProtocol
{
    /// <summary>
    /// One bit per capability, bits 0 through 12, so values combine with | and are tested with
    /// &amp;; capNone is the empty set. Example: capLogin | capResetPassword is 0x210.
    /// </summary>
    public enum ClientCapabilities
    {
        capNone                         = 0x00000000,
        capPrintPostage                 = 0x00000001,
        capPrintQAEnvelope              = 0x00000002,
        capPurchasePostage              = 0x00000004,
        capWithdrawMeter                = 0x00000008,
        capLogin                        = 0x00000010,
        capUpdateLicense                = 0x00000020,
        capUpdatePaymentInfo            = 0x00000040,
        capChangeServicePlan            = 0x00000080,
        capOrderSubscriptionPlusPostage = 0x00000100,
        capResetPassword                = 0x00000200,
        capReregister                   = 0x00000400,
        capAdministerCorporation        = 0x00000800,
        capPrintNetstamps               = 0x00001000
    };

    /// <summary>
    /// Independent bits 0 to 4 that can be OR-ed together to report several failures at once. There
    /// is no zero member, so an all-clear value has no name.
    /// </summary>
    public enum Diagnostics
    {
        dsDatabaseServerUnavailable = 0x0001,
        dsEMeterUnavailable = 0x0002,
        dsHTTPWriteFailure = 0x0004,
        dsPostalServerNotResponding = 0x0008,
        dsECommerceServerNotResponding = 0x0010
    }
    /// <summary>
    /// Not contiguous: 3 and 7 through 48 have no member, and casting any int to this type succeeds
    /// unchecked, so Enum.IsDefined is needed to reject such numbers. The numbering also differs
    /// from IndiciaType for similar names: eRegularIndiciaType is 0 but indiciaRegular is 1, and
    /// eShippingLabelType is 5 but indiciaShippingLabel is 6. Casting one enum to the other
    /// therefore mismatches them.
    /// </summary>
    public enum IndiciaVersionNumber
    {
        eRegularIndiciaType = 0,
        eCorrectionIndiciaType = 1,
        eRefundIndiciaType = 2,
        eRegularIndiciaUnsignedDDPType = 4,
        eShippingLabelType = 5,
        eLiteIndiciaType = 6,
        eRegularNetStampIndiciaType = 49
    }

    /// <summary>
    /// Mostly single-bit flags, tested as (caps &amp; flag) != 0 the way AppCapExtensions does it.
    /// The enum is int-based and its highest bit in use is bit 30 (acSCANForm); 0x80000000 does not
    /// fit without an unchecked cast.
    /// </summary>
    public enum AppCaps
    {
        acNone                               = 0x00000000,
        acUnused                             = 0x00000001,
        acIBIPEnabled                        = 0x00000002,
        acNetStampsEnabled                   = 0x00000004,
        acShippingEnabled                    = 0x00000008,
        acRefCodesEnabled                    = 0x00000010,
        acHiddenPostageEnabled               = 0x00000020,
        acHiddenPostageChargeNotifyEnabled   = 0x00000040,
        acInsuranceEnabled                   = 0x00000080,
        acInsuranceHistoryEnabled            = 0x00000100,
        acCloseAccountEnabled                = 0x00000200,
        acChangeServicePlanEnabled           = 0x00000400,
        acCanSharePrintHistoryEnabled        = 0x00000800,
        acAllowNoAddressCleanse              = 0x00001000,
        acHideEDT                            = 0x00002000,
        acFulfillmentAPIEnabled              = 0x00004000,
        acFedExEnabled                       = 0x00008000,
        acEnableMyNetStamps                  = 0x00010000,
        acPDKEnabled                         = 0x00020000,
        acMemoFieldEnabled                   = 0x00040000,
        acExternalAddressBooksEnabled        = 0x00080000,
        acHistoryFunctionsEnabled            = 0x00100000,
        acEmailNotificationEnabled           = 0x00200000,
        acCertifiedMailEnabled               = 0x00400000,
        acWebStoreEnabled                    = 0x00800000,
        /// <summary>
        /// Bits 24-26 hold one appearance code, not three separate flags. Read the code as caps
        /// &amp; acAppearanceMask and compare it for equality. Example: caps 0x03000080 masks to
        /// 0x03000000, which is acEnterpriseAppearance. On that same value a &amp; != 0 test for
        /// acBasicAppearance would also return true.
        /// </summary>
        acAppearanceMask                     = 0x07000000, // Bits: 24-26
        /// <summary>
        /// Zero, the same value as acNone. It is what the masked field gives when none of bits
        /// 24-26 is set, and any &amp; != 0 test against it is always false.
        /// </summary>
        acProAppearance                      = 0x00000000,
        acBasicAppearance                    = 0x01000000, // Bit 24
        acPremiumAppearance                  = 0x02000000, // Bit 25
        acEnterpriseAppearance               = 0x03000000, // Bit 24, 25
        acProShipperAppearance               = 0x04000000, // Bit 26
        acInternationalShippingEnabled       = 0x08000000,
        acProShipperBestRate                 = 0x10000000,
        acProShipperSingleScan               = 0x20000000,
        acSCANForm                           = 0x40000000
    };

    /// <summary>
    /// Int-based like AppCaps; ac3MultiCarrierWallet (0x40000000) is the highest bit in use.
    /// </summary>
    public enum AppCaps3
    {
        ac3None                             = 0x00000000,
        ac3DisableConversationToken         = 0x00000001, // used to prevent the emb client from sending its conversation token
        ac3AllowUspsMposLabel               = 0x00000002,
        ac3ParcelSelectLightweightEnabled   = 0x00000004,
        ac3InternationalStateValidation     = 0x00000008,
        ac3AutoRefundShow                   = 0x00000010,
        ac3CanPrintIPA                      = 0x00000020,
        ac3IPAShipToConsolidator            = 0x00000040,
        ac3CanCreateUnlimitedStores         = 0x00000080,
        ac3CanPrintIPASmartSaver            = 0x00000100,
        ac3AutoRefundEnabled                = 0x00000200,
        ac3CanPrintGPPayOnUse               = 0x00000400,
        ac3CanPrintGPSmartSaverPayOnUse     = 0x00000800,
        ac3IntlAddressVerify                = 0x00001000,
        ac3LabelLogo                        = 0x00002000,
        ac3DHLExpress                       = 0x00004000,
        ac3DHLExpressPayOnUse               = 0x00008000,
        ac3CanChangePaymentType             = 0x00010000,
        /// <summary>
        /// The presort print bits (17-23) and convert bits (24-29) pair up by name, but
        /// ac3CanPrintPresortPayOnUse has no convert partner. Because of that gap no single shift
        /// maps one bit to its partner: 0x20000 &lt;&lt; 7 gives ac3CanConvertToFCIPresort, yet
        /// ac3CanPrintFCPresort (0x200000) needs &lt;&lt; 6 to reach 0x08000000.
        /// </summary>
        ac3CanPrintFCIPresort               = 0x00020000,
        ac3CanPrintPMIPresort               = 0x00040000,
        ac3CanPrintPMEIPresort              = 0x00080000,
        ac3CanPrintPresortPayOnUse          = 0x00100000,
        ac3CanPrintFCPresort                = 0x00200000,
        ac3CanPrintPSPresort                = 0x00400000,
        ac3CanPrintIntlPresortSinglePiece   = 0x00800000,
        ac3CanConvertToFCIPresort           = 0x01000000,
        ac3CanConvertToPMIPresort           = 0x02000000,
        ac3CanConvertToPMEIPresort          = 0x04000000,
        ac3CanConvertToFCPresort            = 0x08000000,
        ac3CanConvertToPSPresort            = 0x10000000,
        ac3CanConvertToIntlPresortSinglePiece   = 0x20000000,   
        ac3MultiCarrierWallet               = 0x40000000
    };


    /// <summary>
    /// Bits 0-30 are all assigned. ac4CanPrintFXIntl at 0x40000000 is the last bit an int-based
    /// value can take without going negative, so no free bit remains in this set.
    /// </summary>
    public enum AppCaps4
    {
        ac4None                             = 0x00000000,
        ac4CanPrintDeliveredDutyPaid        = 0x00000001,
        ac4ServiceFeeTax                    = 0x00000002,
        ac4CanPrintUSPSReturn               = 0x00000004,
        ac4CanPrintStandaloneUSPSReturn     = 0x00000008,
        ac4GlobalDeliveryEmail              = 0x00000010,
        ac4GlobalDeliveryExceptionEmail     = 0x00000020,
        ac4GlobalDeliveryFailureEmail       = 0x00000040,
        ac4BlockSLAFromServiceBanner        = 0x00000080,
        ac4GlobalShipmentNotification       = 0x00000100,
        ac4IsManualManifesting              = 0x00000200,
        ac4AllowNineDigitZipBarcode         = 0x00000400,
        ac4CanPrintGlobalPostPlus           = 0x00000800,
        ac4PostalOverride                   = 0x00001000,
        ac4GlobalPostPostal                 = 0x00002000,
        ac4ParcelGuard                      = 0x00004000,
        ac4XMOpenAndDistribute              = 0x00008000,
        ac4RetailGround                     = 0x00010000,
        ac4AlwaysIncludeDefaultImageOnShippingLabels = 0x00020000,
        ac4WeeklyHistoryNotification        = 0x00040000,
        ac4ZPB                              = 0x00080000,
        ac4CanPrintFCMIFlatsDelCon          = 0x00100000,
        ac4CanBypassDomesticCustoms         = 0x00200000,
        ac4CanPrintUPS                      = 0x00400000,
        ac4AllowZeroCentStamp               = 0x00800000,
        ac4CanRateShop                      = 0x01000000,
        /// <summary>
        /// ac4DisplayUPSByDefault and ac4DisplayFXByDefault are separate bits, and
        /// ac5DisplayDXByDefault sits in AppCaps5. Nothing in these types stops more than one of
        /// them being set at once.
        /// </summary>
        ac4DisplayUPSByDefault              = 0x02000000,
        ac4CanPrintUPSDirect                = 0x04000000,
        ac4CanPrintUPSIntl                  = 0x08000000,
        ac4DisplayFXByDefault               = 0x10000000,
        ac4CanPrintFXDirect                 = 0x20000000,
        ac4CanPrintFXIntl                   = 0x40000000
    };


    /// <summary>
    /// Uses bits 0-29; bit 30 (0x40000000) is still unassigned.
    /// </summary>
    public enum AppCaps5
    {
        ac5None                                 = 0x00000000,
        ac5DisplayDXByDefault                   = 0x00000001,
        ac5CanPrintGPDomestic                   = 0x00000002,
        ac5CanPurchaseUSPSInsurance             = 0x00000004,
        ac5CanPrintCanadaPost                   = 0x00000008,
        ac5CanPrintInstaLabel                   = 0x00000010,
        ac5CanUseAutoPickupUSPS                 = 0x00000020,
        ac5BrandedTracking                      = 0x00000040,
        ac5CanUseAutomationRules                = 0x00000080,
        ac5CanUseAdvancedAutomationRules        = 0x00000100,
        ac5CanUseFBA                            = 0x00000200,
        ac5CanExportPrintHistory                = 0x00000400,
        ac5CanScheduleReports                   = 0x00000800,
        ac5CanUseRateAdvisor                    = 0x00001000,
        ac5CanPrintUSPSReturnService            = 0x00002000,
        ac5CanUseBrandedEmails                  = 0x00004000,
        ac5CanPrintDHLEcommerce                 = 0x00008000,
        ac5CanUsePPL                            = 0x00010000,
        ac5BrandedTrackingSMSSupport            = 0x00020000,
        ac5CanPrintUSPSReturnServicePrepaid     = 0x00040000,
        ac5CanPrintUPSReturns                   = 0x00080000,
        ac5CanPrintUPSPayOnUseReturns           = 0x00100000,
        ac5CanPrintUPSStandalonePayOnUseReturns = 0x00200000,
        ac5BrandedExternalPrints                = 0x00400000,
        ac5BrandedFeaturesHideMerchantBanner    = 0x00800000,
        ac5ExcludePCIDFromIMI                   = 0x01000000,
        ac5BlockUSPSPrint                       = 0x02000000,
        ac5CanPrintFCILetter                    = 0x04000000,
        ac5CanPrintFCIFlatDoc                   = 0x08000000,
        ac5CanPrintUPSGroundSaver               = 0x10000000,
        ac5CanPrintUPSPayOnUse                  = 0x20000000
    };

    /// <summary>
    /// Members are not listed in value order: acExProShipperPhpCart (bit 15) appears among bits
    /// 2-9. Read the hex values, not the order, when looking for a free bit. Bit 30 is the highest
    /// in use.
    /// </summary>
    public enum AppCapsEx
    {
        acExNone                         = 0x00000000,
        acExReturnShippingLabel          = 0x00000001,
        acExAveryNetStampsEnabled        = 0x00000002, // these bits are for ShippingKey purposes only and are not passed in the struct when we are dealing with this bit
        /// <summary>
        /// The source mask is the web-store mask plus acExProShipperXML and acExProShipperODBC:
        /// 0x004080FC | 0x100 | 0x200 = 0x004083FC. The test (ext &amp; mask) != 0 is true when any
        /// one source in the mask is enabled; it does not mean all of them are.
        /// </summary>
        acExMaskProShipperSource         = 0x004083FC, // Bits: 2-9, 15, 22
        acExMaskProShipperWebStore       = 0x004080FC, // Bits: 2-7, 15, 22
        acExProShipperEBay               = 0x00000004,
        acExProShipperAmazon             = 0x00000008,
        acExProShipperGoogle             = 0x00000010,
        acExProShipperYahoo              = 0x00000020,
        acExProShipperPayPal             = 0x00000040,
        acExProShipperUnknownWebStores   = 0x00000080,
        acExProShipperPhpCart            = 0x00008000,
        acExProShipperXML                = 0x00000100,
        acExProShipperODBC               = 0x00000200,
        acExXMLFileMonitoring            = 0x00000400,
        acExUnfundedReturnLabelActivationOptional = 0x00000800,
        acExProShipperBatch              = 0x00001000,
        acExReports                      = 0x00002000,
        acExAmazonALTALIX                    = 0x00004000, // we need to send flag to client so Web page will come up int he Amazon tab.
        acExHideUnavailableFeatures      = 0x00010000, // if this is turned on the default is to show unavailable feature with the NA icon or locked icon. If this flag is on, a feature that is not available for the client will not be shown
        acExAllMailClasses               = 0x00020000,
        acExWebPostage                   = 0x00040000,
        acExFedEx                        = 0x00080000,
        acExFedExPayOnUse                = 0x00100000,
        acExUnrestrictedIndicia          = 0x00200000,
        acExProShipperEtsy               = 0x00400000,
        acExFCEnvelopeSplitPrint         = 0x00800000, 
        acExPrintAllIndiciumValues       = 0x01000000,
        acExCriticalMail                 = 0x02000000,
        acExPMOpenAndDistribute          = 0x04000000,
        acExAllowHighRiskCountries       = 0x08000000,
        acExCreateMailingLabelIndicia    = 0x10000000,
        acExUnfundedIndicium             = 0x20000000,
        acExUseInvoicing                 = 0x40000000
    };

    /// <summary>
    /// Long-based bit set using bits 0-16, leaving bits 17-63 free. Passing these values to
    /// AppCapUtil's generic methods goes through Convert.ToUInt32. That works for the current
    /// members but would throw for a flag above bit 31.
    /// </summary>
    public enum CarrierSurchargeServices : long
    {
        surNone                 = 0x0000000000000000000,
        surElevatedRisk         = 0x0000000000000000001,
        surExporterValidation   = 0x0000000000000000002,
        surFuelSurcharge        = 0x0000000000000000004,
        surOverSizedPiece       = 0x0000000000000000008,
        surOverWeightPiece      = 0x0000000000000000010,
        surRemoteAreaDelivery   = 0x0000000000000000020,
        surRemoteAreaPickup     = 0x0000000000000000040,
        /// <summary>
        /// This is bit 7 here, while carNonStackablePallet in CarrierSpecialServices is bit 2
        /// (0x4). The two sets number independently, so casting a value from one to the other
        /// changes its meaning.
        /// </summary>
        surNonStackablePallet   = 0x0000000000000000080,
        surDangerousGoods       = 0x0000000000000000100,
        surDryIce               = 0x0000000000000000200,
        surAddressCorrection    = 0x0000000000000000400,
        surRestrictedDestination = 0x0000000000000000800,
        surAdditionalHandling   = 0x0000000000000001000,
        surNorthernCanadaSurcharge = 0x0000000000000002000,
        surDeliveryArea         = 0x0000000000000004000,
        surDeliveryAreaExtended = 0x0000000000000008000,
        surRemoteAreaExtended   = 0x0000000000000010000
    };

    /// <summary>
    /// Long-based bit set on bits 0-8. The four signature options (bits 3, 4, 5 and 7) are separate
    /// bits, so one value can carry several of them at once.
    /// </summary>
    public enum CarrierSpecialServices : long
    {
        carNone                     = 0x000000000000000000,
        carSaturdayDelivery         = 0x000000000000000001,
        carResidentialDelivery      = 0x000000000000000002,
        carNonStackablePallet       = 0x000000000000000004,
        carIndirectSignatureRequired = 0x000000000000000008,
        carDirectSignatureRequired  = 0x000000000000000010,
        carAdultSignatureRequired   = 0x000000000000000020,
        carDeliveryConfirmation     = 0x000000000000000040,
        carSignatureRequired        = 0x000000000000000080,
        carCarrierInsurance         = 0x000000000000000100
    };

    /// <summary>
    /// The value counts tenths of a cubic foot: 3 means up to 0.3 and 10 means up to 1.0.
    /// NoCubicPricing is 0, which is also what an unassigned field holds.
    /// </summary>
    public enum CubicPricingType
    {
        NoCubicPricing              = 0,
        UptoOneTenthCubicFoot       = 1,
        UptoTwoTenthCubicFoot       = 2,
        UptoThreeTenthCubicFoot     = 3,
        UptoFourTenthCubicFoot      = 4,
        UptoFiveTenthCubicFoot      = 5,
        UptoSixTenthCubicFoot       = 6,
        UptoSevenTenthCubicFoot     = 7,
        UptoEightTenthCubicFoot     = 8,
        UptoNineTenthCubicFoot      = 9,
        UptoOneCubicFoot            = 10
    };

    /// <summary>
    /// Contiguous 0-5 with Unknown at 0, so a field that was never assigned reads as Unknown.
    /// </summary>
    public enum EnclosedPackageType
    {
        EnclosedPackageType_Unknown             = 0,
        EnclosedPackageType_Letters             = 1,
        EnclosedPackageType_Flats               = 2,
        EnclosedPackageType_IrregularParcels    = 3,
        EnclosedPackageType_MachinableParcels   = 4,
        EnclosedPackageType_NonMachinableParcels = 5
    };

    /// <summary>
    /// Same layout as EnclosedPackageType: 0 is Unknown and 1-6 name the services. The two lists
    /// are separate types even though both begin with Unknown at 0.
    /// </summary>
    public enum EnclosedServiceType
    {
        EnclosedServiceType_Unknown             = 0,
        EnclosedServiceType_MarketingMail       = 1,
        EnclosedServiceType_Periodicals         = 2, 
        EnclosedServiceType_NewsPeriodicals     = 3,
        EnclosedServiceType_BoundMedia          = 4,
        EnclosedServiceType_ParcelSelect        = 5,
        EnclosedServiceType_OtherPackageService = 6
    };

    /// <summary>
    /// Only Accept is numbered. Deny and Challenge take 1 and 2 from their position, so inserting a
    /// member before them shifts their values. Accept is also the default value.
    /// </summary>
    public enum FraudStatusCode
    {
        Accept = 0,
        Deny,
        Challenge
    };
    
	/// <summary>
	/// esNone (0), not esOK (1), is the default, so a state that was never set does not read as OK.
	/// Values 2-7 name the other states.
	/// </summary>
	public enum EMeterState
    {
        esNone                          = 0,
        esOK                            = 1,
        esInitFailed                    = 2,
        esNotOperational                = 3,
        esCheckPointNotFound            = 4,
        esCheckPointOutOfDate           = 5,
        esCheckPointAutoRecoveryFailure = 6,
        esAuditServerFailure            = 7
    };

    /// <summary>
    /// The zero default is dbsNotOperational, so a state that was never set reads as not
    /// operational rather than OK.
    /// </summary>
    public enum DatabaseState
    {
        dbsNotOperational = 0,
        dbsOK             = 1,
        dbsNotResponding  = 2
    };
    
    // Use IndiciaType and IndiciaVersionNumber together when working with postage indicium
    public enum IndiciaType
    {
        /// <summary>
        /// indiciaTypeEnumMinVal and indiciaTypeEnumMaxVal share the values 1 and 7 with
        /// indiciaRegular and indiciaBulkNetStamp, and together they bound the valid range 1-7.
        /// Enum.GetName on 1 or 7 may return either name. The default, 0, lies outside that range.
        /// </summary>
        indiciaTypeEnumMinVal       = 0x1,
        indiciaRegular              = 0x1,
        indiciaPostageCorrection    = 0x2,
        indiciaRedate               = 0x3,
        indiciaRefund               = 0x4,
        indiciaNetStamp             = 0x5,
        indiciaShippingLabel        = 0x6,
        indiciaBulkNetStamp         = 0x7,
        indiciaTypeEnumMaxVal       = 0x7
    };

    /// <summary>
    /// Values 0-17 run without gaps. Three routes share the queued-then-fulfilled shape: 1 then 2,
    /// 13 then 14 for override, and 15 then 16 for appeal.
    /// </summary>
    public enum ERefundStatus
    {
        ERS_REQUESTED                      = 0,
        ERS_FULFILLMENTQUEUED              = 1,   // automatically ship a check
        ERS_FULFILLED                      = 2,   // refund has been issued
        ERS_ABANDONED                      = 3,   // never used
        ERS_REFUSED_SCANNED                = 4,   // refund was refused because the indicium used for the refund was scanned
        ERS_REQUEST_CANCELLED              = 5,   // user cancelled their refund request
        ERS_REQUEST_BATCHED                = 6,   // the refund was batched up with others of a similar amount
        ERS_MAILIN_REQUESTED               = 7,   // a refund request has been made via mailin form
        ERS_MAILIN_PENDING_APPROVAL        = 8,   // mailin request is awaiting commerce review
        ERS_MAILIN_PENDING_EXCEPTION       = 9,   // mailin request is awaiting an exception from the user
        ERS_MAILIN_REJECTED_BY_COMMERCE    = 10,  // the mailin request was rejected by commerce
        ERS_MAILIN_DUPLICATE               = 11,  // a mailin request was made for some namespace ID x stampset combination made within the mailin window of a previous request
        ERS_MAILIN_OVERRIDE                = 12,
        ERS_OVERRIDE_FULFILLMENTQUEUED     = 13,  // same as FULFILLMENTQUEUED but due the override code being used
        ERS_OVERRIDE_FULFILLED             = 14,  // same as FULFILLMENT but due the override code being used
        ERS_APPEAL_FULFILLMENTQUEUED       = 15,  // appeal was accepted by commerce
        ERS_APPEAL_FULFILLED               = 16,  // refund is issued based on an accepted appeal
        ERS_APPEAL_REJECTED                = 17  // appeal rejected by commerce
    };

    /// <summary>
    /// Values 0 to 4 with no gaps; IntlPickup is the zero default.
    /// </summary>
    public enum IntlShipmentDeliveryType
    {
        IntlPickup                  = 0,
        IntlShipIn                  = 1,
        IntlDropoff                 = 2,
        IntlDropoffReseller         = 3,
        IntlNone                    = 4
    };

    /// <summary>
    /// Uses 0, 2 and 4, the same numbers as IntlPickup, IntlDropoff and IntlNone, so those values
    /// line up by number across the two enums. 1 and 3 have no domestic member.
    /// </summary>
    public enum DomesticShipmentDeliveryType
    {
        DomesticPickup              = 0,
        DomesticDropoff             = 2,
        DomesticNone                = 4
    };
    
    /// <summary>
    /// Values 0-14 with no gaps; esPostal is the zero default. The es prefix is also used by
    /// EMeterState, but the two enums are unrelated and their numbers overlap.
    /// </summary>
    public enum EventSource
    {
        esPostal                    = 0,
        esPostalX                   = 1,
        esCommerce                  = 2,
        esResManager                = 3,
        esCMLS                      = 4,
        esCMRS                      = 5,
        esAch                       = 6,
        esStamps                    = 7,
        esDeviceAudit               = 8,
        esEMeter                    = 9,
        esAuditCheck                = 10,
        esFreePostage               = 11,
        esMiniStoreShipping             = 12,
        esPaymentechPaymentProcessing   = 13,
        esCryptoCard                = 14
    };

    // This defines types of funds transfers in History form.
    public enum FundsTransferType
    {
        /// <summary>
        /// Starts at 1, so the default 0 has no member and an unset field matches none of these.
        /// </summary>
        eCreditResetNoPayment       = 1,
        eFreePostageReimbursement   = 2,
        ePurchaseResetNoPayment     = 3,
        eMisc                       = 4
    };

    /// <summary>
    /// Also starts at 1, so the zero default has no name.
    /// </summary>
    public enum HardgoodPurchaseOption
    {
        eUpdateEmailAddress         = 1,
        eUpdatePaymentMethod        = 2
    };

    /// <summary>
    /// Numbered implicitly 0-4 by position. The two success values are 3 and 4, so a check like
    /// &gt;= eSuccessSendResponse covers both of them only while they stay last.
    /// </summary>
    public enum DispatchReturnType
    {
        eConnectionRefused          = 0,
        eInvalidOpcode,
        eInvalidData,
        eSuccessSendResponse,
        eSuccessResponseAlreadySent
    };

    /// <summary>
    /// Ordered bands 1-4 from the smallest to the largest amount, so comparing values compares
    /// bands. 0 is not a band.
    /// </summary>
    public enum LicenseAnnualPostage
    {
        eLess2K                     = 1,
        e2Kto25K                    = 2,
        e25Kto100K                  = 3,
        eMore100K                   = 4
    };

    /// <summary>
    /// MinVal aliases 0 and MaxVal aliases 4, so a range check from 0 to 4 also passes 3, which has
    /// no member.
    /// </summary>
    public enum LicenseApplicationStatus
    {
        eLicenseApplicationStatusMinVal     = 0,
        eLicenseApplicationNotProcessed     = 0,
        eLicenseApplicationUSPSSent         = 1,
        eLicenseApplicationUSPSProcessed    = 2,
        eLicenseApplicationInstantProcessed = 4,
        eLicenseApplicationStatusMaxVal     = eLicenseApplicationInstantProcessed
    };

    /// <summary>
    /// Values 1-3 only; 0 has no member.
    /// </summary>
    public enum LicenseAppType
    {
        eLicenseApplyNew            = 1,
        eLicenseUpdate              = 2,
        eLicenseMeterTransaction    = 3
    };

    /// <summary>
    /// SetOverrideBits is 0, so it is also the default value of this type.
    /// </summary>
    public enum AppCapOverrideFlag
    {
        SetOverrideBits                 = 0,
        UnSetOverrideBits               = 1
    };

    /// <summary>
    /// The single member is 0xFFFF (65535), the largest 16-bit unsigned value. Any other number
    /// cast to this type has no name.
    /// </summary>
    public enum AppProfileStatus
    {
        apUnused                    = 0xFFFF
    };

    /// <summary>
    /// Values 0-3, Retail through NSA; Retail is the zero default.
    /// </summary>
    public enum CommercialRateType
    {
        Retail                      = 0,
        CommercialBase              = 1,
        CommercialPlus              = 2, 
        NSA					        = 3
    };

    /// <summary>
    /// MINVALUE aliases VISA (1) and MAXVALUE aliases CARTEBLANCHE (6). A MINVALUE..MAXVALUE check
    /// therefore rejects both eCCTYPE_NONE (0) and eCCTYPE_UNKNOWN (7).
    /// </summary>
    public enum CreditCardType
    {
        eCCTYPE_NONE                = 0,
        eCCTYPE_MINVALUE            = 1,
        eCCTYPE_VISA                = eCCTYPE_MINVALUE,
        eCCTYPE_MASTERCARD          = 2,
        eCCTYPE_AMEX                = 3,
        eCCTYPE_DISCOVER            = 4,
        eCCTYPE_DINERSCLUB          = 5,
        eCCTYPE_CARTEBLANCHE        = 6,
        eCCTYPE_UNKNOWN             = 7,
        eCCTYPE_MAXVALUE            = eCCTYPE_CARTEBLANCHE
    };

    /// <summary>
    /// Values 0-2; eNoLicense is the zero default.
    /// </summary>
    public enum CustomerLicenseType
    {
        eNoLicense                  = 0,
        eLicenseIsInstant           = 1,
        eLicenseIsFromUSPS          = 2
    };

    /// <summary>
    /// UNDEFINED is -1, below MINVALUE (1). 5 has no member, yet a MINVALUE..MAXVALUE check (1-10)
    /// lets it through. The -1 value makes Convert.ToUInt32 throw, so this type cannot go through
    /// AppCapUtil's generic methods.
    /// </summary>
    public enum CustomerType
    {
        eCUSTTYPE_UNDEFINED         = -1,
        eCUSTTYPE_MINVALUE          = 1,
        eCUSTTYPE_INDIVIDUAL        = eCUSTTYPE_MINVALUE,
        eCUSTTYPE_HOMEBASED         = 2,
        eCUSTTYPE_OFFICEBASED       = 3,
        eCUSTTYPE_HOMEOFFICE        = 4,
        eCUSTTYPE_PERSONALUSE       = 6,
        eCUSTTYPE_BUSINESSUSE_MAILING = 7,
        eCUSTTYPE_BUSINESSUSE_SHIPPING = 8,
        eCUSTTYPE_BUSINESSUSE_MAILING_AND_SHIPPING = 9,
        eCUSTTYPE_NOTENTERED        = 10,
        eCUSTTYPE_MAXVALUE          = eCUSTTYPE_NOTENTERED
    };

    /// <summary>
    /// eActive is 0, so a state that was never set reads as active.
    /// </summary>
    public enum AccountUserState
    {
        eActive                     = 0,
        eInactive                   = 1,
        eWithdrawn                  = 2,
        eLocked                     = 3
    };

    /// <summary>
    /// eStandard is 0, so an unset type never reads as administrator.
    /// </summary>
    public enum AccountUserType
    {
        eStandard                   = 0,
        eAdministrator              = 1
    };

    /// <summary>
    /// Three ceilings exist: eKEYWORD_MAXVALUE_PRE40CLIENT (4), eKEYWORD_MAX_PRE121CLIENT (11) and
    /// eKEYWORD_MAXVALUE (16). A check from eKEYWORD_MINVALUE up to 11 admits 10 and 11 even though
    /// they are deprecated. The invalid marker, -1, lies below every range.
    /// </summary>
    public enum KeywordType
    {
        eKEYWORD_INVALID            = -1,
        eKEYWORD_MINVALUE           = 1,
        eKEYWORD_MOTHERMAIDENNAME   = eKEYWORD_MINVALUE,
        eKEYWORD_PETNAME            = 2,
        eKEYWORD_VACATIONSPOT       = 3,
        eKEYWORD_BIRTHPLACE         = 4,
        eKEYWORD_MAXVALUE_PRE40CLIENT = eKEYWORD_BIRTHPLACE,
        eKEYWORD_LAST4SSN           = 5,
        eKEYWORD_LAST4TAXID         = 6,
        eKEYWORD_LAST4EMPLOYERID    = 7,
        eKEYWORD_LAST4DRIVERSLICENSE = 8,
        eKEYWORD_BIRTHCITY          = 9,
        // 10 and 11 are deprecated
        eKEYWORD_NONE1              = 10,
        eKEYWORD_NONE2              = 11,
        eKEYWORD_MAX_PRE121CLIENT   = eKEYWORD_NONE2,
        eKEYWORD_HIGHSCHOOLMASCOT   = 12,
        eKEYWORD_FATHERBIRTHPLACE   = 13,
        eKEYWORD_STREETNAME         = 14,
        eKEYWORD_FIRSTSCHOOLSNAME   = 15,
        eKEYWORD_FIRSTCARSMAKEMODEL = 16,
        eKEYWORD_MAXVALUE           = eKEYWORD_FIRSTCARSMAKEMODEL
    };

    /// <summary>
    /// clicksource_min and clicksource_max alias 0 and 7, so 0-7 is the valid span, with
    /// clicksource_notapplicable (-1) outside it. Because of the aliases, Enum.GetName on 0 or 7
    /// may return either name.
    /// </summary>
    public enum ClickSource
    {
        clicksource_notapplicable       = -1,
        clicksource_min                 = 0,
        internetpostage_client          = 0,
        internetpostage_pdk             = 1,
        shippinglabel_client            = 2,
        shippinglabel_pdk               = 3,
        netstamps_client                = 4,
        menu_client                     = 5,
        internetpostage_indeterminate   = 6,
        shippinglabel_indeterminate     = 7,
        clicksource_max                 = 7
    };

    /// <summary>
    /// Values 6 to 98 are unused, and 0 is the default.
    /// </summary>
    public enum DestinationFacilityTypeV1
    {
        DestinationFacilityTypeNone     = 0x0,
        AreaDistributionCenter          = 0x1,  // 01
        NetworkDistributionCenter       = 0x2,  // 02
        SectionalCenterFacility         = 0x3,  // C, SCF
        DestinationDeliveryUnit         = 0x4,  // D, DDU
        AuxiliaryServiceFacility        = 0x5,  // S, ASF
        OtherDestinationFacilityType    = 0x63, // 99
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        None = DestinationFacilityTypeNone,
        NotPostalFacility = DestinationFacilityTypeNone,
        Unknown = DestinationFacilityTypeNone,
        /// <summary>
        /// Enum.Parse on an alias such as NDC gives 2, but ToString on 2 may return any of the four
        /// names that share it. A name that goes in may therefore come back as a different name.
        /// </summary>
        BMC = NetworkDistributionCenter,
        DNDC = NetworkDistributionCenter,
        NDC = NetworkDistributionCenter,
        DSCF = SectionalCenterFacility,
        SCF = SectionalCenterFacility,
        DDU = DestinationDeliveryUnit,
        ASF = AuxiliaryServiceFacility,
        /// <summary>
        /// 0x63 is 99, so ASFISC through Port take 100-107 and collide with no earlier member.
        /// </summary>
        ASFISC = 100,
        Default = 101,
        ElectronicOption = 102,
        Excess = 103,
        MixedNDC = 104,
        NDCOption = 105,
        OriginToDDU = 106,
        Port = 107,
    };

    /// <summary>
    /// Invalid (-1) lies below MinVal (0), and MinVal and MaxVal alias the first and last codes,
    /// giving a valid range of 0-3.
    /// </summary>
    public enum BillingWatchMaintenanceTransactionCode
    {
        MaintenanceTransactionCodeInvalid       = -1,
        MaintenanceTransactionCodeMinVal        = 0,
        CardCancellation                        = MaintenanceTransactionCodeMinVal,
        CardNumberChange                        = 1,
        ExpirationDateChange                    = 2,
        CardAndExpirationDateChange             = 3,
        MaintenanceTransactionCodeMaxVal        = CardAndExpirationDateChange
    };

    /// <summary>
    /// Same pattern: Invalid is -1 and the valid codes run 0-2.
    /// </summary>
    public enum BillingWatchRejectTransactionCode
    {
        RejectTransactionCodeInvalid            = -1,
        RejectTransactionCodeMinVal             = 0,
        RejectAddTransactionCode                = RejectTransactionCodeMinVal,
        RejectChangeTransactionCode             = 1,
        RejectDeleteTransactionCode             = 2,
        RejectTransactionCodeMaxVal             = RejectDeleteTransactionCode
    };

    /// <summary>
    /// Codes 0-15 run without gaps, so every number from MinVal to MaxVal has a member. Invalid
    /// (-1) lies outside that range.
    /// </summary>
    public enum BillingWatchRejectCode
    {
        RejectCodeInvalid                       = -1,
        RejectCodeMinVal                        = 0,
        CardNotAmex                             = RejectCodeMinVal,
        InvalidCardPrefix                       = 1,
        InvalidCardNumber                       = 2,
        InvalidCardNumberLength                 = 3,
        InvalidExpirationDateFormat             = 4,
        InvalidExpirationDateMonth              = 5,
        InvalidExpirationDateCentury            = 6,
        MissingCustomerNumber                   = 7,
        InvalidCustomerNumberLength             = 8,
        MissingTransactionCode                  = 9,
        InvalidTransactionCode                  = 10,
        CustomerAlreadyEnrolled                 = 11,
        ModifyFailedCustomerNotEnrolled         = 12,
        ModifyFailedCustomerAlreadyCancelled    = 13,
        CancelFailedCustomerNotEnrolled         = 14,
        CancelFailedAlreadyCancelled            = 15,
        RejectCodeMaxVal                        = CancelFailedAlreadyCancelled
    };

    /// <summary>
    /// eACHTypeNone (0) lies below the 1-2 range bounded by eACHTypeMinValue and eACHTypeMaxValue.
    /// </summary>
    public enum ACHType
    {
        eACHTypeNone                = 0,
        eACHTypeMinValue            = 1,
        eChecking                   = eACHTypeMinValue,
        eSavings                    = 2,
        eACHTypeMaxValue            = eSavings        
    };

    /// <summary>
    /// achSuccess is 1 and there is no 0 member, so an unset status is neither success nor any of
    /// the failures.
    /// </summary>
    public enum ACHStatus
    {
        achSuccess                  = 1,
        achInvalidRoutingNum        = 2,
        achInvalidAccountNum        = 3,
        achInsufficientAccount      = 4
    };

    /// <summary>
    /// 0 is the unknown type and the default; the named transactions are 1-3.
    /// </summary>
    public enum InsuranceTransactionType
    {
        eUnknownInsuranceTransactionType  = 0,
        eInsurancePurchase          = 1,
        eInsuranceRefundedPurchase  = 2,
        eInsuranceRefund            = 3
    };

    /// <summary>
    /// Only Eligable (0) means eligible. Values 1-3 each name a different check that failed, so any
    /// nonzero value means not eligible.
    /// </summary>
    public enum DuplicatePromotionCheckType
    {
        Eligable = 0,
        NotEligableCCCheck = 1,
        NotEligableCookieCheck = 2,
        NotEligableMacCheck = 3
    };
}
