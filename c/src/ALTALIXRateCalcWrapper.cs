/*
 * Bridges native callers to a managed rate calculator. Each query picks the base or plus rate set
 * by use_base_rateset, gets a calculator, turns OLE Automation dates into DateTime and native ANSI
 * strings into managed ones, and writes answers back through pointers or NativeCString outputs.
 * Most queries wrap their work in try/catch and return false, 0.0 or a default value on any
 * exception. The setters only store flags and limits in static fields of the class. The add-on
 * helpers build a Rate request and price it through GetAddOnRatePerPiece, while the international
 * helpers translate service ids 95–124 to intl_service_id values and back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using c;
using daltedor.rates;
using daltedor.altalix.rates.protocol;

public partial class ALTALIXRateCalcWrapper
{
	/// <summary>
	/// Calls the chosen rate set's GetCreateCalculator with useconsolidatorIds and src_zip, then
	/// turns on the new global post rate structure before returning it. Most queries below call
	/// this with true and an empty zip.
	/// </summary>
	internal static RateCalculator CreateRateCalculator(bool use_base_rateset, bool useconsolidatorIds, string src_zip)
	{
		RateCalculator calc = null;
		if (use_base_rateset)
		{
			calc = c.AltalixRateBase.GetCreateCalculator(useconsolidatorIds, src_zip);
		}
		else
		{
			calc = c.AltalixRatePlus.GetCreateCalculator(useconsolidatorIds, src_zip);
		}

		// Set on every calculator handed out here, so both rate sets answer under the same
		// structure.
		calc.SetUseNewGlobalPostRateStructure(true);
		return calc;
	}

	/// <summary>
	/// Trims first. If there is a dash, the part after the last dash decides: "999" replaces the
	/// whole text with "Varies" (e.g. "5-999"), and anything else appends " Days" ("2-3" becomes
	/// "2-3 Days"). With no dash, non-empty text gets " Day" or " Days" by its number: "1" gives "1
	/// Day" and "4" gives "4 Days". Empty input stays empty, and null input throws at Trim.
	/// </summary>
	internal static string FormatEtaString(string eta_string)
	{
		eta_string = eta_string.Trim();

		int num_dash = eta_string.LastIndexOf('-');
		if (num_dash != -1)
		{
			string str = eta_string.Substring(num_dash + 1);
			str = str.Trim();
			if (str.Equals("999"))
			{
				eta_string = "Varies";
			}
			else
			{
				eta_string = eta_string + " " + "Days";
			}
		}
		else if (eta_string.Length > 0)
		{
			int i = 1;
			// On failure TryParse overwrites i with 0, so non-numeric text such as "abc" takes the
			// singular and becomes "abc Day". The starting value of 1 is never what gets compared.
			int.TryParse(eta_string, out i);
			string plural;

			if (i <= 1)
				plural = "";
			else
				plural = "s";

			eta_string = eta_string + " " + "Day" + plural;
		}

		return eta_string;
	}

	/// <summary>
	/// Computes the rate for rate type 0 and returns its DeliverDays only when exactly one rate
	/// comes back. A null rate, a null result or several rates all leave "Varies".
	/// </summary>
	internal static string GetDeliveryDaysText(bool use_base_rateset, Rate altalix_rate)
	{
		string service_standard = "Varies";

		if (altalix_rate != null)
		{
			Rate[] resultRate = GetComputedPostageRate(use_base_rateset, altalix_rate, 0);
			if (resultRate != null && resultRate.Length == 1)
			{
				service_standard = resultRate[0].DeliverDays;
			}
		}
		return service_standard;
	}

	/// <summary>
	/// Returns the Amount of the computed rate for rate_type when exactly one rate comes back,
	/// otherwise 0. nsa_mail is optional. When it is non-null it receives IsNSA only on that
	/// single-result path; on every other path it keeps the caller's value.
	/// </summary>
	internal static unsafe decimal GetRateAmount(bool use_base_rateset, Rate altalix_rate, bool* nsa_mail, uint rate_type)
	{
		int retval = 0;
		// Starting at zero means every failure path returns 0m.
		decimal amt = retval;
		if (altalix_rate != null)
		{
			Rate[] resultRate = GetComputedPostageRate(use_base_rateset, altalix_rate, rate_type);
			if (resultRate != null && resultRate.Length == 1)
			{
				Rate rslt = resultRate[0];
				amt = rslt.Amount;
				if (nsa_mail != null)
				{
					*nsa_mail = rslt.IsNSA;
				}
			}
		}
		return amt;
	}

	/// <summary>
	/// Hands only the address of the header's reference_id to as_cstring. No other field of the
	/// response is touched here.
	/// </summary>
	internal static unsafe void ResetRateQueryResponse(rate_query_response_type* resp)
	{
		NativeCString* reference_id = &resp->header.reference_id;
		as_cstring(reference_id);
	}

	/// <summary>
	/// The map always holds one entry: the consolidator for src_zip, mapped to 0, from the manager of
	/// the rate set the calculator is for.
	/// </summary>
	internal static Dictionary<Carrier, int> BuildConsolidatorMap(bool use_base_rateset, string src_zip)
	{
		Dictionary<Carrier, int> dict = new Dictionary<Carrier, int>();
		// Same base/plus choice as CreateRateCalculator, but made through the rate manager
		// instances.
		RateManager manager = use_base_rateset ? c.AltalixRateBase.Instance() : c.AltalixRatePlus.Instance();
		dict.Add(manager.GetConsolidator(src_zip), 0);
		return dict;
	}

	internal static unsafe void FillRateResponse(rate_query_response_type* response, ulong value)
	{
		// Widens to long and multiplies by 10000, so a value of 25 becomes 250000. In the default
		// unchecked context, values beyond the long range wrap instead of throwing.
		long scaled_value = (long)value * 10000;
		// The same scaled figure goes into the nsa field of every postage variant, so all of them
		// report one value.
		response->rate_query_by_weight.postage.nsa = scaled_value;
		response->rate_query_by_weight.postage_with_electronic_rate_enabled.nsa = scaled_value;
		response->rate_query_by_weight.postage_with_consolidator_rate_enabled.nsa = scaled_value;
		response->rate_query_by_weight.postage_with_electronic_and_consolidator_rates_enabled.nsa = scaled_value;
		response->rate_query_by_weight.postage_without_hazmat.nsa = scaled_value;
		response->rate_query_by_weight.postage_with_electronic_rate_enabled_without_hazmat.nsa = scaled_value;
		response->rate_query_by_weight.postage_with_consolidator_rate_enabled_without_hazmat.nsa = scaled_value;
		response->rate_query_by_weight.postage_with_electronic_and_consolidator_rates_enabled_without_hazmat.nsa = scaled_value;
		response->rate_query_by_weight.postage_with_flat_rate_box.nsa = scaled_value;
		*(long*)((byte*)response + 88) = scaled_value;
	}

	/// <summary>
	/// Non-positive limits fall back to 500000. For example, 0 or -5 store 500000, while 1200
	/// stores 1200.
	/// </summary>
	internal static void SetUpperLimitDefault(int upper_limit)
	{
		if (upper_limit <= 0)
			door_buster_hit_limit = 500000;
		else
			door_buster_hit_limit = upper_limit;
	}

	/// <summary>
	/// Attaches LoadFromInstallPath to AssemblyResolve once per domain friendly name and records
	/// install_path as a managed string. Later calls from a domain already in dn_list_ change
	/// nothing, not even install_path_. Returns true either way.
	/// </summary>
	internal static unsafe bool RegisterInstallPathResolver(sbyte* install_path)
	{
		// The list check keeps a second copy of the handler from being attached in the same
		// domain.
		if (!ResolveHandler.dn_list_.Contains(AppDomain.CurrentDomain.FriendlyName))
		{
			Trace.WriteLine("Domain Name: " + AppDomain.CurrentDomain.FriendlyName);
			ResolveHandler.dn_list_.Add(AppDomain.CurrentDomain.FriendlyName);
			// The path is stored before the handler is attached, so the first resolve already
			// finds it.
			ResolveHandler.install_path_ = Marshal.PtrToStringAnsi((IntPtr)install_path);
			// hook up the assembly resolve event
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveHandler.LoadFromInstallPath);
		}
		return true;
	}

	/// <summary>
	/// Uninitialize runs only when Instance() returns non-null, so a call before startup or a
	/// repeated call skips it.
	/// </summary>
	internal static void ShutdownRatesApi()
	{
		if (c.GetRatesApi.Instance() != null)
			c.GetRatesApi.Uninitialize();
	}

	internal static bool IsGlobalPostFullySupported()
	{
		// True only when the stored level equals PARTIAL_GLOBAL_POST; every other level gives
		// false.
		return (use_third_party_gp_global_ == postage_information_engine.GlobalPostSupportLevel.PARTIAL_GLOBAL_POST);
	}

	internal static void SetGlobalPostSupportLevel(postage_information_engine.GlobalPostSupportLevel level)
	{
		// This stored level is the one IsGlobalPostFullySupported compares.
		use_third_party_gp_global_ = level;
	}

	/// <summary>
	/// Stores the three flags together, overwriting earlier values with no checks; the setters
	/// below work the same way for their own flags.
	/// </summary>
	internal static void SetGlobalPostPrintFlags(bool can_print_gp,
					bool can_print_gp_smart,
					bool can_print_gp_domestic)
	{
		can_print_gp_ = can_print_gp;
		can_print_gp_smart_ = can_print_gp_smart;
		can_print_gp_domestic_ = can_print_gp_domestic;
	}

	internal static void SetGpPlusPrintFlags(bool can_print_gp_plus,
					bool can_print_gp_smart_plus)
	{
		can_print_gp_plus_ = can_print_gp_plus;
		can_print_gp_smart_plus_ = can_print_gp_smart_plus;
	}

	internal static void SetPmodPrintFlag(bool can_print_pmod)
	{
		can_print_pmod_ = can_print_pmod;
	}

	internal static void SetPresortPrintFlag(bool can_print_ps_presort)
	{
		can_print_ps_presort_ = can_print_ps_presort;
	}

	internal static void SetLightweightPsFlag(bool ps_lightweight_enabled)
	{
		can_print_ps_lightweight_ = ps_lightweight_enabled;
	}

	internal static void SetIntlPresortPrintFlag(bool can_print_intl_presort)
	{
		can_print_intl_presort_ = can_print_intl_presort;
	}

	/// <summary>
	/// Builds a calculator the same way CreateRateCalculator does, with consolidator ids on and an
	/// empty zip. It converts the OLE date, asks for the minimum weight in tenths of an ounce for
	/// the mail class cast to MailClass, and casts the result to uint. There is no try/catch, so
	/// exceptions reach the caller.
	/// </summary>
	internal static uint GetMinimumWeightTenths(bool use_base_rateset,
										postage_information_engine.mail_class eClass,
										double date)
	{
		string m_str = "";

		RateCalculator calc;

		if (use_base_rateset)
		{
			calc = c.AltalixRateBase.GetCreateCalculator(true, m_str);
		}
		else
		{
			calc = c.AltalixRatePlus.GetCreateCalculator(true, m_str);
		}

		calc.SetUseNewGlobalPostRateStructure(true);

		// FromOADate reads whole days counted from 30 Dec 1899, with the fraction as time of day,
		// and throws ArgumentException when the value is out of range.
		DateTime date_curr = DateTime.FromOADate(date);

		return (uint)calc.GetMinWeightInTenthsOfOunces((MailClass)eClass, date_curr);
	}

	/// <summary>
	/// Same as ResetRateQueryResponse but for the extended response type.
	/// </summary>
	internal static unsafe void ResetRateQueryResponseEx(c.rate_query_response_type_ex* resp)
	{
		NativeCString* reference_id = &resp->header.reference_id;
		as_cstring(reference_id);
	}

	/// <summary>
	/// Returns the mail class's rate change date as an OLE date. Any exception returns 0.0, which
	/// is the same value as the OLE date 30 Dec 1899 midnight.
	/// </summary>
	internal static double GetRateChangeDateOA(bool use_base_ratesetmail_class,
		postage_information_engine.mail_class mc)
	{
		try
		{
			RateCalculator calc = CreateRateCalculator(use_base_ratesetmail_class, true, "");
			DateTime date_curr = calc.GetRateChangeDate((MailClass)mc);
			return date_curr.ToOADate();
		}
		catch (Exception)
		{
		}

		return 0.0;
	}

	/// <summary>
	/// from_zip is read twice: once as the calculator's src_zip and once as the prefix to check. A
	/// null pointer yields a null string. Any exception returns false.
	/// </summary>
	internal static unsafe bool IsZipPrefixValid(bool use_base_rateset, sbyte* from_zip, double ship_date)
	{
		try
		{
			RateCalculator calc = CreateRateCalculator(use_base_rateset, true, Marshal.PtrToStringAnsi((IntPtr)from_zip));
			DateTime ship_date_cur = DateTime.FromOADate(ship_date);
			return calc.IsZIPPrefixValid(Marshal.PtrToStringAnsi((IntPtr)from_zip), ship_date_cur);
		}
		catch (Exception)
		{
		}

		return false;
	}

	// Special Rating Rule Queries
	internal static postage_information_engine.special_rating_rule GetSpecialRatingRule(bool use_base_rateset, double ship_date)
	{
		// The calculator's rule is cast to the engine enum. Any exception returns the enum's zero
		// value.
		try
		{
			RateCalculator calc = CreateRateCalculator(use_base_rateset, true, "");
			DateTime ship_date_cur = DateTime.FromOADate(ship_date);
			return (postage_information_engine.special_rating_rule)calc.GetSpecialRatingRule(ship_date_cur);
		}
		catch (Exception)
		{
		}

		return default(postage_information_engine.special_rating_rule);
	}

	internal static bool IsSpecialRatingRule2(bool use_base_rateset, postage_information_engine.special_rating_rule2 rating_rule2, double ship_date)
	{
		// Any exception returns false, the same answer as a rule that is not in effect.
		try
		{
			RateCalculator calc = CreateRateCalculator(use_base_rateset, true, "");
			DateTime ship_date_cur = DateTime.FromOADate(ship_date);
			return calc.GetSpecialRatingRule2((SpecialRatingRule2)rating_rule2, ship_date_cur);
		}
		catch (Exception)
		{
		}

		return false;
	}

	internal static void SetInsuranceMinimumValue(postage_information_engine.InsuranceProviderEnum ins_provider, tagCY minInsuredValue)
	{
		// Only USPS_INSURANCE updates m_minUSPSInsurance; calls for other providers store nothing.
		if (ins_provider == postage_information_engine.InsuranceProviderEnum.USPS_INSURANCE)
		{
			m_minUSPSInsurance = minInsuredValue;
		}
	}

	/// <summary>
	/// The plain add-on helpers share one pattern: a Rate with only ShipDate and ServiceType set,
	/// passed to GetAddOnRatePerPiece with one fixed AddOnType, a null add-on list and a trailing
	/// 0. The helpers differ only in the AddOnType.
	/// </summary>
	internal static tagCY GetRateForAddOn17(bool use_base_rateset, postage_information_engine.mail_class mc, double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.DelConRatesPerPieceForInsurance, null, 0);
	}

	internal static tagCY GetRateForAddOn24(bool use_base_rateset, postage_information_engine.mail_class mc, double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.RestrictedDelConRatesPerPiece, null, 0);
	}

	internal static tagCY GetRateForAddOn6(bool use_base_rateset, postage_information_engine.mail_class mc, double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.CertifiedMI, null, 0);
	}

	/// <summary>
	/// Unlike the plain helpers, this one also copies electronic_rate into ElectronicServices
	/// before pricing, so the flag reaches GetAddOnRatePerPiece with the request.
	/// </summary>
	internal static tagCY GetRateForAddOn3Electronic(
				bool use_base_rateset,
				postage_information_engine.mail_class mc,
				double date, bool electronic_rate)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;
		rate_request.ElectronicServices = electronic_rate;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.ReturnReceiptRatesPerPiece, null, 0);
	}

	internal static tagCY GetRateForAddOn7(bool use_base_rateset,
				postage_information_engine.mail_class mc,
				double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.CODRatesPerPiece, null, 0);
	}

	/// <summary>
	/// Passes an add-on list holding CertifiedMI only when certified_mail is true. Otherwise it
	/// passes an empty list, never null as the other helpers do.
	/// </summary>
	internal static tagCY GetRateForCertifiedMail(bool use_base_rateset,
				postage_information_engine.mail_class mc,
				double date, bool certified_mail)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		List<AddOnType> addon_list;

		// The copy constructor is given an empty list, so addon_list starts empty.
		addon_list = new List<AddOnType>(new List<AddOnType>());

		if (certified_mail)
			addon_list.Add(AddOnType.CertifiedMI);

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.CertifiedMIRatesPerPiece, addon_list, 0);
	}

	internal static tagCY GetRateForAddOn8(bool use_base_rateset,
				postage_information_engine.mail_class mc,
				double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.CollOnDelRatesPerPiece, null, 0);
	}

	/// <summary>
	/// Like GetRateForAddOn3Electronic, sets ElectronicServices from electronic_rate before
	/// pricing.
	/// </summary>
	internal static tagCY GetRateForAddOn4Electronic(bool use_base_rateset,
				postage_information_engine.mail_class mc,
				double date, bool electronic_rate)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;
		rate_request.ElectronicServices = electronic_rate;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.RestrictedDestinationEntryRatesPerPiece, null, 0);
	}

	internal static tagCY GetRateForAddOn25(bool use_base_rateset, postage_information_engine.mail_class mc, double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.CertificateOfMailingRatesPerPiece, null, 0);
	}

	internal static tagCY GetRateForAddOn28(bool use_base_rateset,
				postage_information_engine.mail_class mc,
				double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.DestinationEntryRatesPerPiece, null, 0);
	}

	internal static tagCY GetRateForAddOn26(
				bool use_base_rateset,
				postage_information_engine.mail_class mc,
				double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.NonLocalDEAddOnRatesPerPiece, null, 0);
	}

	internal static tagCY GetRateForAddOn19(
				bool use_base_rateset,
				postage_information_engine.mail_class mc,
				double date)
	{
		Rate rate_request = new Rate();

		DateTime date_curr = DateTime.FromOADate(date);
		rate_request.ShipDate = date_curr;
		rate_request.ServiceType = (MailClass)mc;

		return GetAddOnRatePerPiece(use_base_rateset, rate_request, AddOnType.NonStandardMailingPerPiece, null, 0);
	}

	/// <summary>
	/// For each listed service, appends a fixed pair of ids that differ by 15 (ipss_priority
	/// appends 97 then 112) and advances *additional_services_size by 2. Unlisted ids append
	/// nothing. MapInternationalServiceId maps both ids of a pair back to the service.
	/// </summary>
	internal static unsafe void AppendAdditionalServiceIds(int service_id, postage_information_engine.intl_service_id* additional_service_ids, int* additional_services_size)
	{
		switch (service_id)
		{
			case (int)postage_information_engine.intl_service_id.ipss_airmail:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 106, 121);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_priority:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 97, 112);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_small_flat_rate_box:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 98, 113);
				break;
			case (int)postage_information_engine.intl_service_id.first_class_package_service:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 102, 117);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_surfacemail:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 107, 122);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_large_flat_rate_box:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 103, 118);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_flat_rate_envelope:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 95, 110);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_legal_size_flat_rate_envelope:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 96, 111);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_medium_flat_rate_box:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 101, 116);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_express:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 100, 115);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_regional_rate_box_b:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 109, 124);
				break;
			case (int)postage_information_engine.intl_service_id.global_forracer_ipss_flat_rate_envelope:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 99, 114);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_regional_rate_box_a:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 108, 123);
				break;
			case (int)postage_information_engine.intl_service_id.ipss_gxg:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 104, 119);
				break;
			case (int)postage_information_engine.intl_service_id.ipsss_medium_flat_rate_box_apo:
				AppendServiceIdPair(additional_service_ids, additional_services_size, 105, 120);
				break;
		}
	}

	/// <summary>
	/// Writes first_id at the current count, increments it, then writes second_id and increments
	/// again. The count must name the next free slot, and the caller must make room for two more
	/// entries, since nothing here checks capacity.
	/// </summary>
	private static unsafe void AppendServiceIdPair(postage_information_engine.intl_service_id* additional_service_ids, int* additional_services_size, int first_id, int second_id)
	{
		additional_service_ids[*additional_services_size] = (postage_information_engine.intl_service_id)first_id;
		*additional_services_size = *additional_services_size + 1;
		additional_service_ids[*additional_services_size] = (postage_information_engine.intl_service_id)second_id;
		*additional_services_size = *additional_services_size + 1;
	}

	/// <summary>
	/// Both ids of each pair map to one service; for example, 95 and 110 both give
	/// ipss_flat_rate_envelope. Any id outside 95–124 comes back unchanged. This table is the
	/// reverse of AppendAdditionalServiceIds and is repeated inside GetInternationalServiceInfo, so
	/// all three must change together.
	/// </summary>
	internal static uint MapInternationalServiceId(uint service_id)
	{
		switch (service_id)
		{
			case 95:
			case 110:
				return (uint)postage_information_engine.intl_service_id.ipss_flat_rate_envelope;
			case 96:
			case 111:
				return (uint)postage_information_engine.intl_service_id.ipss_legal_size_flat_rate_envelope;
			case 97:
			case 112:
				return (uint)postage_information_engine.intl_service_id.ipss_priority;
			case 98:
			case 113:
				return (uint)postage_information_engine.intl_service_id.ipss_small_flat_rate_box;
			case 99:
			case 114:
				return (uint)postage_information_engine.intl_service_id.global_forracer_ipss_flat_rate_envelope;
			case 100:
			case 115:
				return (uint)postage_information_engine.intl_service_id.ipss_express;
			case 101:
			case 116:
				return (uint)postage_information_engine.intl_service_id.ipss_medium_flat_rate_box;
			case 102:
			case 117:
				return (uint)postage_information_engine.intl_service_id.first_class_package_service;
			case 103:
			case 118:
				return (uint)postage_information_engine.intl_service_id.ipss_large_flat_rate_box;
			case 104:
			case 119:
				return (uint)postage_information_engine.intl_service_id.ipss_gxg;
			case 105:
			case 120:
				return (uint)postage_information_engine.intl_service_id.ipsss_medium_flat_rate_box_apo;
			case 106:
			case 121:
				return (uint)postage_information_engine.intl_service_id.ipss_airmail;
			case 107:
			case 122:
				return (uint)postage_information_engine.intl_service_id.ipss_surfacemail;
			case 108:
			case 123:
				return (uint)postage_information_engine.intl_service_id.ipss_regional_rate_box_a;
			case 109:
			case 124:
				return (uint)postage_information_engine.intl_service_id.ipss_regional_rate_box_b;
			default:
				return service_id;
		}
	}

	/// <summary>
	/// Normalizes service_id with the same pairs as MapInternationalServiceId, then asks for the
	/// description, maximum dimensions and delivery days for the date. Each non-null output gets
	/// its string copied to unmanaged ANSI memory, measured, and passed with its length to
	/// as_cstring. Returns true on success and false if anything throws; outputs written before the
	/// throw keep their new values.
	/// </summary>
	internal static unsafe bool GetInternationalServiceInfo(
		bool use_base_rateset,
		double date,
		uint service_id,
		NativeCString* p_description,
		NativeCString* p_max_dimensions,
		NativeCString* p_days_to_arrive)
	{
		string str_delivery_days = null, str_max_dim = null, str_service_description = null;

		try
		{
			RateCalculator calc = CreateRateCalculator(use_base_rateset, true, "");
			// Ids outside the table fall through and are passed to the calculator unchanged.
			switch (service_id)
			{
				case 95:
				case 110:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_flat_rate_envelope;
					break;
				case 96:
				case 111:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_legal_size_flat_rate_envelope;
					break;
				case 97:
				case 112:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_priority;
					break;
				case 98:
				case 113:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_small_flat_rate_box;
					break;
				case 99:
				case 114:
					service_id = (uint)postage_information_engine.intl_service_id.global_forracer_ipss_flat_rate_envelope;
					break;
				case 100:
				case 115:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_express;
					break;
				case 101:
				case 116:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_medium_flat_rate_box;
					break;
				case 102:
				case 117:
					service_id = (uint)postage_information_engine.intl_service_id.first_class_package_service;
					break;
				case 103:
				case 118:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_large_flat_rate_box;
					break;
				case 104:
				case 119:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_gxg;
					break;
				case 105:
				case 120:
					service_id = (uint)postage_information_engine.intl_service_id.ipsss_medium_flat_rate_box_apo;
					break;
				case 106:
				case 121:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_airmail;
					break;
				case 107:
				case 122:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_surfacemail;
					break;
				case 108:
				case 123:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_regional_rate_box_a;
					break;
				case 109:
				case 124:
					service_id = (uint)postage_information_engine.intl_service_id.ipss_regional_rate_box_b;
					break;
			}

			DateTime date_curr = DateTime.FromOADate(date);

			calc.GetInternationalServiceinfo(service_id, date_curr, out str_service_description, out str_max_dim, out str_delivery_days);

			if (p_description != null)
			{
				// StringToHGlobalAnsi returns IntPtr.Zero for a null string, so a null description
				// leaves the pointer null and the length 0.
				IntPtr ip_service_description = Marshal.StringToHGlobalAnsi(str_service_description);
				sbyte* sbyte_service_description = (sbyte*)ip_service_description.ToPointer();
				int int_service_description = 0;
				if (sbyte_service_description != null)
				{
					sbyte* p = sbyte_service_description;
					// Counts bytes up to the terminating zero written by StringToHGlobalAnsi;
					// "Air" gives 3.
					while (*p != 0)
						p++;
					int_service_description = (int)(p - sbyte_service_description);
				}
				as_cstring(p_description, sbyte_service_description, int_service_description);
			}

			if (p_max_dimensions != null)
			{
				IntPtr ip_max_dim = Marshal.StringToHGlobalAnsi(str_max_dim);
				sbyte* sbyte_max_dim = (sbyte*)ip_max_dim.ToPointer();
				int int_max_dim = 0;
				if (sbyte_max_dim != null)
				{
					sbyte* p = sbyte_max_dim;
					while (*p != 0)
						p++;
					int_max_dim = (int)(p - sbyte_max_dim);
				}
				as_cstring(p_max_dimensions, sbyte_max_dim, int_max_dim);
			}

			if (p_days_to_arrive != null)
			{
				IntPtr ip_del_days = Marshal.StringToHGlobalAnsi(str_delivery_days);
				sbyte* sbyte_days_to_del = (sbyte*)ip_del_days.ToPointer();
				int int_days_to_del = 0;
				if (sbyte_days_to_del != null)
				{
					sbyte* p = sbyte_days_to_del;
					while (*p != 0)
						p++;
					int_days_to_del = (int)(p - sbyte_days_to_del);
				}
				as_cstring(p_days_to_arrive, sbyte_days_to_del, int_days_to_del);
			}

			return true;
		}
		catch (Exception)
		{
		}

		return false;
	}

	/// <summary>
	/// Asks for the country's restrictions, prohibitions and delivery-confirmation support, using
	/// MailClass.Invalid, the regular form factor converted to a package type, and the APO/FPO
	/// carrier. Every output pointer is optional, and strings are copied the same way as in
	/// GetInternationalServiceInfo. Returns false if anything throws.
	/// </summary>
	internal static unsafe bool GetInternationalInfo(
		bool use_base_rateset,
		double date,
		uint country_id,
		NativeCString* p_restrictions,
		NativeCString* p_prohibitions,
		bool* p_firstclass_delcon_support,
		bool* p_priority_delcon_support)
	{
		string str_restrictions = null, str_prohibitions = null;
		bool firstclass_delcon_supported = false, priority_delcon_supported = false;

		try
		{
			RateCalculator calc = CreateRateCalculator(use_base_rateset, true, "");
			DateTime date_curr = DateTime.FromOADate(date);
			calc.GetInternationalInfo((int)country_id, MailClass.Invalid, convert.ConvertFormFactorToPackageTypeEx((int)TypeOfFormFactor.AltalixFormFactorRegular),
				date_curr, Carrier.UnitedStatesPostalServiceAPOFPO, out str_restrictions, out str_prohibitions, out firstclass_delcon_supported, out priority_delcon_supported);

			if (p_restrictions != null)
			{
				IntPtr ip_restrictions = Marshal.StringToHGlobalAnsi(str_restrictions);
				sbyte* char_restrictions = (sbyte*)ip_restrictions.ToPointer();
				int int_restrictions = 0;
				if (char_restrictions != null)
				{
					sbyte* p = char_restrictions;
					while (*p != 0)
						p++;
					int_restrictions = (int)(p - char_restrictions);
				}
				as_cstring(p_restrictions, char_restrictions, int_restrictions);
			}

			if (p_prohibitions != null)
			{
				IntPtr ip_prohibitions = Marshal.StringToHGlobalAnsi(str_prohibitions);
				sbyte* char_prohibitions = (sbyte*)ip_prohibitions.ToPointer();
				int int_prohibitions = 0;
				if (char_prohibitions != null)
				{
					sbyte* p = char_prohibitions;
					while (*p != 0)
						p++;
					int_prohibitions = (int)(p - char_prohibitions);
				}
				as_cstring(p_prohibitions, char_prohibitions, int_prohibitions);
			}

			// Each flag is written only through a non-null pointer, so callers may leave out
			// either one.
			if (p_firstclass_delcon_support != null)
			{
				*p_firstclass_delcon_support = firstclass_delcon_supported;
			}

			if (p_priority_delcon_support != null)
			{
				*p_priority_delcon_support = priority_delcon_supported;
			}

			return true;
		}
		catch (Exception)
		{
		}

		return false;
	}

	/// <summary>
	/// Reads the postal code from the NativeCString and asks the calculator whether it is valid for
	/// country_id. Any exception returns false.
	/// </summary>
	internal static unsafe bool ValidateIntlPostalCode(bool use_base_rateset,
											uint country_id,
											NativeCString* postal_code_prefix)
	{
		try
		{
			RateCalculator calc = CreateRateCalculator(use_base_rateset, true, "");
			// Reads the first pointer-sized field of the NativeCString as the string's char
			// pointer.
			IntPtr ip_postalcode_prefix = (IntPtr)(*(sbyte**)postal_code_prefix);
			string postal_code = Marshal.PtrToStringAnsi(ip_postalcode_prefix);
			return calc.ValidateIntlPostalCode(country_id, postal_code);
		}
		catch (Exception)
		{
		}

		return false;
	}

	/// <summary>
	/// Writes the fold version for the date into fold_version when that pointer is non-null.
	/// Exceptions are swallowed, leaving the output as it was, and nothing is returned to signal
	/// failure.
	/// </summary>
	internal static unsafe void GetRateFoldVersionInto(bool use_base_rateset,
											double date,
											NativeCString* fold_version)
	{
		try
		{
			RateCalculator calc = CreateRateCalculator(use_base_rateset, true, "");

			DateTime date_curr = DateTime.FromOADate(date);
			string str = calc.GetRateFoldVersion(date_curr);

			if (fold_version != null)
			{
				IntPtr ip_fold_version = Marshal.StringToHGlobalAnsi(str);
				sbyte* char_fold_versionr = (sbyte*)ip_fold_version.ToPointer();
				int int_fold_version = 0;
				if (char_fold_versionr != null)
				{
					sbyte* p = char_fold_versionr;
					while (*p != 0)
						p++;
					int_fold_version = (int)(p - char_fold_versionr);
				}
				as_cstring(fold_version, char_fold_versionr, int_fold_version);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Takes the hash from the chosen rate set's GetHash without building a calculator. There is no
	/// try/catch and no null check on rate_files_hash, so the caller must pass a valid output.
	/// Returns true whenever nothing throws.
	/// </summary>
	internal static unsafe bool GetRateFilesHash(bool use_base_rateset,
					NativeCString* rate_files_hash)
	{
		string hashcode;
		if (use_base_rateset)
		{
			hashcode = c.AltalixRateBase.GetHash();
		}
		else
		{
			hashcode = c.AltalixRatePlus.GetHash();
		}

		IntPtr ip = Marshal.StringToHGlobalAnsi(hashcode);
		sbyte* char_hashcode = (sbyte*)ip.ToPointer();
		int int_hashcode = 0;
		if (char_hashcode != null)
		{
			sbyte* p = char_hashcode;
			while (*p != 0)
				p++;
			int_hashcode = (int)(p - char_hashcode);
		}

		as_cstring(rate_files_hash, char_hashcode, int_hashcode);

		return true;
	}

	/// <summary>
	/// Passes straight through to PelbeRix, which forwards to GPPlusCountries.
	/// </summary>
	internal static unsafe void SetEligibleCountries(int* countries, int country_size)
	{
		PelbeRix.SetEligibleCountriesForGPPlus(countries, country_size);
	}

	/// <summary>
	/// These three pass through the not-available, included and invalid values from GetRates, so
	/// native callers can compare rate results against them.
	/// </summary>
	internal static ulong GetRateNotAvailable()
	{
		return daltedor.GetRates.GetRates.GetRateNotAvailableValue();
	}

	internal static ulong GetRateIncluded()
	{
		return daltedor.GetRates.GetRates.GetRateIncludedValue();
	}

	internal static ulong GetRateInvalid()
	{
		return daltedor.GetRates.GetRates.GetRateInvalidValue();
	}
}
