// The native types that the wrapper's functions take from the desktop program (its half of this DLL was
// native C++). Written from their uses in this folder; the fields are those the wrapper reads or writes.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The host's string: a NUL-terminated ANSI character pointer as its first field (ValidateIntlPostalCode
/// and PelbeRix.DecompressRateFile read it as sbyte**), then its length. The characters are owned by the
/// string and allocated with Marshal.AllocHGlobal; as_cstring frees and replaces them.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct NativeCString
{
	public sbyte* chars;
	public int length;
}

/// <summary>
/// The OLE CURRENCY type: the amount times 10000 in a 64-bit integer (decimal.ToOACurrency).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct tagCY
{
	public long int64;
}

/// <summary>
/// The form-factor codes of convert.ConvertFormFactorToPackageType. A regular piece has code 6, the one
/// convert.ConvertPackageTypeToFormFactor gives every plain package.
/// </summary>
public enum TypeOfFormFactor
{
	AltalixFormFactorRegular = 6,
}

[StructLayout(LayoutKind.Sequential)]
public struct rate_query_header_type
{
	public NativeCString reference_id;
}

[StructLayout(LayoutKind.Sequential)]
public struct rate_query_postage_type
{
	/// <summary>Amount times 10000, as in tagCY.</summary>
	public long nsa;
}

/// <summary>
/// The nine postage variants, one for each combination of electronic rates (bit 1), consolidator rates
/// (bit 2) and without hazmat (bit 4) of the rate type, then the flat rate box.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct rate_query_by_weight_type
{
	public rate_query_postage_type postage;
	public rate_query_postage_type postage_with_electronic_rate_enabled;
	public rate_query_postage_type postage_with_consolidator_rate_enabled;
	public rate_query_postage_type postage_with_electronic_and_consolidator_rates_enabled;
	public rate_query_postage_type postage_without_hazmat;
	public rate_query_postage_type postage_with_electronic_rate_enabled_without_hazmat;
	public rate_query_postage_type postage_with_consolidator_rate_enabled_without_hazmat;
	public rate_query_postage_type postage_with_electronic_and_consolidator_rates_enabled_without_hazmat;
	public rate_query_postage_type postage_with_flat_rate_box;
}

/// <summary>
/// The host's answer to one rate query. Amounts are times 10000 (tagCY); the strings are ANSI pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct rate_query_response_type
{
	public rate_query_header_type header;
	public rate_query_by_weight_type rate_query_by_weight;
	/// <summary>The slot at byte offset 88 (on 64 bits) that FillRateResponse writes with the variants.</summary>
	public long nsa;
	public long ups_saturday_delivery_cost;
	public long ups_delivery_confirmation_cost;
	public long ups_signature_required_cost;
	public long ups_adult_signature_required_cost;
	public long carrier_insured_mail_cost;
	public long residential_address_cost;
	public long ddp_cost;
	public long usps_return_service_cost;
	public long ups_ground_return_service_cost;
	public long ups_additional_handling_surcharge;
	public long usps_non_standard_length_dimension_1_surcharge;
	public long usps_non_standard_length_dimension_2_surcharge;
	public long usps_non_standard_volumn_surcharge;
	public long pg_insurance_cost;
	public long base_rate;
	public long min_rate;
	public long max_rate;
	public uint min_weight;
	public uint max_weight;
	public long non_machinable_surcharge;
	public uint effective_weight;
	public postage_information_engine.mail_piece_form_factor effective_form_factor;
	public bool balloon_rate_applied;
	public bool ddu_rating_applied;
	public bool apo_fpo_dpo_rating_applied;
	public bool dimensional_weight_rating_applied;
	public bool cubic_rating_applied;
	public bool weight_rating_applied;
	public bool zone_rating_applied;
	public bool flat_rating_applied;
	public bool retail_rate_applied;
	public bool comm_base_rate_applied;
	public bool comm_plus_rate_applied;
	public bool nsa_rate_applied;
	public bool is_retail;
	public uint cubic_tier;
	public uint effective_zone;
	public bool effective_zone_is_local;
	public bool effective_zone_is_intraBMC;
	public bool effective_zone_supports_dimensional_weight;
	public bool incomplete_zone_applied;
	public uint rate_category;
	public postage_information_engine.pricing pricing;
	public sbyte* pricing_string;
	public uint max_parcel_select_light_wight;
	public uint min_parcel_select_light_wight;
	public bool parcel_select_light_weight_machinable_rate_applied;
	public bool parcel_select_light_weight_non_machinable_rate_applied;
	public sbyte* eta_string;
}

namespace c
{
	/// <summary>The extended query answer; the wrapper only resets its reference id.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct rate_query_response_type_ex
	{
		public rate_query_header_type header;
	}
}

namespace postage_information_engine
{
	/// <summary>Numbered as the protocol MailClass (daltedor.altalix.rates.protocol).</summary>
	public enum mail_class
	{
	}

	/// <summary>Numbered as the protocol SpecialRatingRule.</summary>
	public enum special_rating_rule
	{
	}

	/// <summary>The flags of the protocol SpecialRatingRule2.</summary>
	public enum special_rating_rule2
	{
	}

	/// <summary>Numbered as the form-factor codes of convert.ConvertFormFactorToPackageType.</summary>
	public enum mail_piece_form_factor
	{
	}

	/// <summary>Numbered as RateCalculator.GetPricing's answer.</summary>
	public enum pricing
	{
	}

	/// <summary>How far the account may print GlobalPost; 0 is none.</summary>
	public enum GlobalPostSupportLevel
	{
		PARTIAL_GLOBAL_POST = 1,
	}

	public enum InsuranceProviderEnum
	{
		USPS_INSURANCE = 0,
	}

	/// <summary>
	/// International service ids, the engine's service_id numbers (006 rates/International/service_id.cs)
	/// where a service of that name exists; the host's alternate ids 95-124 map onto these.
	/// </summary>
	public enum intl_service_id
	{
		ipss_express = 1,                                   // service_intl_express_mail
		ipss_priority = 2,                                  // service_intl_priority_mail
		ipss_gxg = 4,                                       // service_intl_geg
		ipss_flat_rate_envelope = 8,                        // service_intl_priority_flat_rate_envelope
		ipss_medium_flat_rate_box = 9,                      // service_intl_priority_flat_rate_box
		global_forracer_ipss_flat_rate_envelope = 10,       // service_intl_express_flat_rate_envelope
		ipss_large_flat_rate_box = 11,                      // service_intl_priority_large_flat_rate_box
		ipss_airmail = 13,                                  // service_intl_first_class_letter
		first_class_package_service = 15,                   // service_intl_first_class_parcel
		ipss_small_flat_rate_box = 16,                      // service_intl_priority_small_flat_rate_box
		ipss_legal_size_flat_rate_envelope = 17,            // service_intl_priority_legal_flat_rate_envelope
		ipss_regional_rate_box_a = 24,                      // service_intl_priority_regional_rate_box_a
		ipss_regional_rate_box_b = 25,                      // service_intl_priority_regional_rate_box_b
		// No engine service of these names: numbers the engine leaves unused.
		ipss_surfacemail = 3,
		ipsss_medium_flat_rate_box_apo = 20,
	}
}
