// The rest of ALTALIXRateCalcWrapper: the rating calls and the static account flags that the other
// piece uses, written from its call sites.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using daltedor.rates;
using daltedor.altalix.rates.protocol;

public partial class ALTALIXRateCalcWrapper
{
	private static int door_buster_hit_limit = 500000;
	private static postage_information_engine.GlobalPostSupportLevel use_third_party_gp_global_;
	private static bool can_print_gp_;
	private static bool can_print_gp_smart_;
	private static bool can_print_gp_domestic_;
	private static bool can_print_gp_plus_;
	private static bool can_print_gp_smart_plus_;
	private static bool can_print_pmod_;
	private static bool can_print_ps_presort_;
	private static bool can_print_ps_lightweight_;
	private static bool can_print_intl_presort_;
	private static tagCY m_minUSPSInsurance;

	/// <summary>
	/// Rates the piece through the engine with the account's print flags on it and gives the engine's
	/// results. rate_type names the rate_query_by_weight variant the host asks for; the piece already
	/// carries what makes that variant.
	/// </summary>
	internal static Rate[] GetComputedPostageRate(bool use_base_rateset, Rate altalix_rate, uint rate_type)
	{
		RateCalculator calc = CreateRateCalculator(use_base_rateset, true, altalix_rate.FromZIPCode ?? "");
		calc.SetRateCalculatorFactor(RateCalculatorFactors.RateCalculatorFactorEnum.PSLW, can_print_ps_lightweight_);

		altalix_rate.CanPrintGPRate = can_print_gp_;
		altalix_rate.CanPrintGPSmartSaverRate = can_print_gp_smart_;
		altalix_rate.CanPrintGPDomestic = can_print_gp_domestic_;
		bool gp_plus_country = PelbeRix.IsGPPlusCountry(altalix_rate.ToCountryID);
		altalix_rate.CanPrintGlobalPostPlusSinglePiece = can_print_gp_plus_ && gp_plus_country;
		altalix_rate.CanPrintGlobalPostPlusSmartSaver = can_print_gp_smart_plus_ && gp_plus_country;
		altalix_rate.CanPrintPMOD = can_print_pmod_;
		altalix_rate.CanPrintPSPresort = can_print_ps_presort_;
		altalix_rate.CanPrintPSLW = can_print_ps_lightweight_;
		altalix_rate.CanPrintIntlPresortSinglePiece = can_print_intl_presort_;

		Rate[] rates;
		calc.GetRates(altalix_rate, out rates);
		return rates;
	}

	/// <summary>
	/// The engine's per-piece fee of one add-on (with the add-ons in addon_list beside it) for the ship
	/// date and mail class of rate_request, as a currency value; 0 when the engine prices nothing. The
	/// callers all pass 0 as the last argument.
	/// </summary>
	internal static tagCY GetAddOnRatePerPiece(bool use_base_rateset, Rate rate_request, AddOnType addon_type, List<AddOnType> addon_list, int reserved)
	{
		tagCY fee = new tagCY();
		RateCalculator calc = CreateRateCalculator(use_base_rateset, true, rate_request.FromZIPCode ?? "");

		List<AddOn> addons = new List<AddOn>();
		if (addon_list != null)
		{
			foreach (AddOnType type in addon_list)
				addons.Add(new AddOn(type, 0));
		}
		addons.Add(new AddOn(addon_type, 0));
		rate_request.AddOns = addons.ToArray();

		calc.CalculateAddOnsAmount(ref rate_request, false);
		fee.int64 = decimal.ToOACurrency(rate_request.GetAddonAmount(addon_type));
		return fee;
	}

	/// <summary>Empties the host's string.</summary>
	internal static unsafe void as_cstring(NativeCString* str)
	{
		as_cstring(str, null, 0);
	}

	/// <summary>
	/// Copies length characters into the host's string (its own NUL-terminated copy), freeing what it held.
	/// </summary>
	internal static unsafe void as_cstring(NativeCString* str, sbyte* chars, int length)
	{
		if (str->chars != null)
			Marshal.FreeHGlobal((IntPtr)str->chars);

		sbyte* copy = (sbyte*)Marshal.AllocHGlobal(length + 1);
		for (int i = 0; i < length; i++)
			copy[i] = chars[i];
		copy[length] = 0;

		str->chars = copy;
		str->length = length;
	}
}
