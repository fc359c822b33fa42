/*
 * Int-backed enums for ODBC data sources, measurement units, customs content, non-delivery,
 * insurance, billing and gift options, plus internal numeric limits for customs and order item
 * fields. Each of the serializable enums gives every member an explicit value, so its numbers stay
 * fixed if members are reordered.
 */
namespace DbApi.DataProviders.Odbc
{
	[System.Serializable()]
	public enum OdbcDataSourceType : int
	{
		Undefined = 0,
		MsExcel = 1,
		MsAccess = 2,
		MsAccess2007 = 3,
		CsvFile = 4,
		Advanced = 5
	}
	
	[System.Serializable()]
	public enum MeasureMentUnit : int
	{
		Inches = 0,
		Centimeters = 1
	}
	
	[System.Serializable()]
	public enum CustomsContentType : int
	{
		None = 0,
		CommercialSample = 1,
		Document = 2,
		Gift = 3,
		Donation = 4,
		Merchandise = 5,
		ReturnedGoods = 6,
		Other = 7
	}
	
	[System.Serializable()]
	public enum NDO : int
	{
		return_to_sender = 0,
		treat_as_abandoned = 1
	}

	[System.Serializable()]
	public enum CustomsContentTypeSS : int
	{
		sample = 0,
		documents = 1,
		gift = 2,
		merchandise = 3,
		returned_goods = 4
	}

	[System.Serializable()]
	public enum InsuranceProviderTypesSS : int
	{
		Shipsurance = 0,
		Carrier = 1
	}

	[System.Serializable()]
	public enum GiftIndicatorUnit : int
	{
		gift = 0,
		nongift = 1
	}

	[System.Serializable()]
	public enum BillingParty : int
	{
		my_account = 0,
		recipient = 1,
		third_party = 2
	}

	[System.Serializable()]
	public enum Measurements : int
	{
		Length = 0,
		Width = 1,
		Height = 2
	}

	/// <summary>
	/// Several members share a value and so are aliases of one another:
	/// CustomsContentOtherDescription and CustomsInvoice are both 15, and OrderItemCountryOfOrigin
	/// equals None at -1.
	/// </summary>
	internal enum Limits : int
	{
		None = -1,
		CustomsContentDescription = 60,
		CustomsContentOtherDescription = 15,
		CustomsInternalTransactionNumber = 35,
		CustomsLicense = 16,
		CustomsCertificate = 12,
		CustomsInvoice = 15,
		CustomsImportLicenseNumber = 50,
		CustomsItemSKU = 20,
		OrderItemQuantityMin = 1,
		OrderItemQuantityMax = 99,
		OrderItemName = 56,
		OrderItemUnitWeightMinOz = 0,
		/// <summary>
		/// 1120 ounces is 70 pounds.
		/// </summary>
		OrderItemUnitWeightMaxOz = 1120,
		OrderItemHSTariff = 6,
		OrderItemCountryOfOrigin = -1,
		OrderItemUnitPriceMinCents = 0,
		/// <summary>
		/// 9999999 cents is 99,999.99 in whole currency units.
		/// </summary>
		OrderItemUnitPriceMaxCents = 9999999,
		OrderItemSKU = 64
	}
}
