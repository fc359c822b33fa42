/*
 * Enums, most of them COM-visible, classify import profiles, their data providers, carrier pour
 * types, shipping methods, profile status flags and tracking services. Most of these enums take
 * implicit values from member position, so reordering or inserting members changes their numbers.
 * ShipMethodType and ProfileStatus set their values explicitly.
 */
using System;
using System.Runtime.InteropServices;

namespace DbApi
{
	//---------------------------------------------------------------------------
	// ProfileType
	//---------------------------------------------------------------------------
	[ComVisible(true)]
	public enum ProfileType
	{
		/// <summary>
		/// None is 0 and each later member counts up by one, ending with WebStoreEtsy at 16.
		/// </summary>
		None,
		SingleScan,
		WebStoreAmazon,
		WebStoreEbay,
		WebStoreGoogle,
		WebStorePayPal,
		WebStoreYahoo,
		WebStoreOther,
		Odbc,
		XmlStamps,
		XmlQuatalix,
		ManualEntry,
		WebStorePhpZenCart,
		WebStorePhpXCart,
		WebStorePhpMagento,
		WebStorePhpOSCommerce,
		WebStoreEtsy
	}


	//---------------------------------------------------------------------------
	// ProviderType
	//---------------------------------------------------------------------------
	[ComVisible(true)]
	public enum ProviderType
	{
		/// <summary>
		/// Values run 0 to 5 in declaration order, so WebStoreV2 is 5.
		/// </summary>
		None,
		Odbc,
		Xml,
		WebStore,
		Manual,
		WebStoreV2
	}


	// ODBC providers here are either Excel, Access, CSV or generic.  


	// The web store providers are amazon, ebay, ...

	//---------------------------------------------------------------------------
	// PourType
	//---------------------------------------------------------------------------

	[Serializable]
	[ComVisible(true)]
	public enum PourType
	{
		/// <summary>
		/// Unspecified is 0, so a default PourType is Unspecified, while None sits last at 3.
		/// </summary>
		Unspecified,		// not specified.
		USPS,				// US shipping
		UPS,				// UPS shipping
		None
	}


	//---------------------------------------------------------------------------
	// ShipMethodType
	//---------------------------------------------------------------------------
	[Serializable]
	[ComVisible(true)]
	public enum ShipMethodType
	{
		/// <summary>
		/// None and Default both equal 0, so a zero value can mean either.
		/// </summary>
		None = 0,

		/// <summary>
		/// EnumBegin shares 1 with LeastExpensive, and EnumEnd is 36, one above the highest method
		/// value of 35, so the methods fill 1 through 35.
		/// </summary>
		EnumBegin = 1,

		LeastExpensive = 1, 
		ArriveWithin = 2, 
		FirstClassOrPriority = 3, 
		PriorityAlways = 4, 
		ExpressAlways = 5,
		FirstClassAlways = 6,
		ParcelSelectAlways = 7,
		MediaMailAlways = 8,

		GlobalPostEconomy = 9,
		GlobalPostStandard = 10,
		GlobalPostEconomySmartSaver = 11,
		GlobalPostStandardSmartSaver = 12,
		GlobalPostPlus = 13,
		GlobalPostPlusSmartSaver = 14,

		// these are retained for xml compatibility only
		GlobalEconomyPost = ShipMethodType.GlobalPostEconomy,
		/// <summary>
		/// Each alias takes the value of the member it names, here 10.
		/// </summary>
		GlobalPriorityPost = ShipMethodType.GlobalPostStandard,
		GlobalEconomySmartSaverPost = ShipMethodType.GlobalPostEconomySmartSaver,
		GlobalPrioritySmartSaverPost = ShipMethodType.GlobalPostStandardSmartSaver,
		GlobalPostSmartSaverPlus = ShipMethodType.GlobalPostPlusSmartSaver,

		//UPS ship methods
		UPS_Ground = 15,
		UPS_3DaySelect = 16,
		UPS_2ndDayAir = 17,
		UPS_2ndDayAirAM = 18,
		UPS_NextDayAirSaver = 19,
		UPS_NextDayAir = 20,
		UPS_NextDayAirEarly = 21,

		UPS_Intl_Standard = 22,
		UPS_Intl_Expedited = 23,
		UPS_Intl_Saver = 24,
		UPS_Intl_Express = 25,
		UPS_Intl_ExpressPlus = 26,

		DHL_Intl_Express = 27,

		GlobalPostFirstClass = 28,
		GlobalPostPriorityMail = 29,
		GlobalPostPriorityExpress = 30,

		GlobalPostFirstClassSmartSaver = 31,
		GlobalPostPriorityMailSmartSaver = 32,
		GlobalPostPriorityExpressSmartSaver = 33,

		GlobalPostFirstClassSmartSaverDomestic = 34,
		GlobalPostParcelSelectSmartSaverDomestic = 35,

		EnumEnd = 36,

		//Default
		Default = 0
	}


	//---------------------------------------------------------------------------
	// ProfileStatus
	//---------------------------------------------------------------------------
	[Flags]
	[ComVisible(true)]
	public enum ProfileStatus
	{
		/// <summary>
		/// Members are single bits that combine with |, so Enabled with ReadOnly is 2 | 4 = 6, and
		/// None (0) means no bit is set.
		/// </summary>
		None = 0,
		Invalid = 1 << 0,           // Used when we were unable to load the profile
		Enabled = 1 << 1,
		ReadOnly = 1 << 2,
		AppendOnly = 1 << 3,        // Web stores only
		RequiresLogin = 1 << 4,     // Web stores only
		OrderDateNotMapped = 1 << 5,     // Web stores only
	}


	//---------------------------------------------------------------------------
	// TrackingService
	//---------------------------------------------------------------------------
	public enum TrackingService
	{
		None,

		// USPS
		Tracking,
		SignatureRequired,
		AdultSignatureRequired,
		AdultSignatureRestricted,

		/// <summary>
		/// NoTracking is 5, distinct from None at 0; the UPS members after it take 6 to 9,
		/// DHLTracking 10 and GPTracking 11.
		/// </summary>
		NoTracking,

		// UPS
		UPSTracking,
		UPSDeliveryConfirmation,
		UPSSignatureRequired,
		UPSAdultSignatureRequired,

		// DHL
		DHLTracking,

		// GlobalPost
		GPTracking
	}
}
