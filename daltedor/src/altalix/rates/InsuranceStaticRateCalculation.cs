/*
 * Looks up an insurance cost in a configured tier table, using the domestic or the international
 * table according to which entry point is called. Both entry points hand their collection to one
 * shared routine. That routine returns the cost of the first tier whose insured limit covers the
 * value. Past the last tier, it extrapolates from the collection's start value, step size,
 * increment and base cost.
 */
using System;
using System.Configuration;
using System.Xml.Serialization;
using daltedor.common.dotnetex.exceptions;
using RateAPI.RateSet.Minimalistic;
using daltedor.rates.RateCases;
using daltedor.rates.Adjustment;


namespace daltedor.altalix.rates
{
	internal class InsuranceStaticRateCalculation
	{

		internal static decimal CalculateDomesticDaltedorInsuranceCost(decimal insuredValue)
		{
			return CalculateDaltedorInsuranceCost(insuredValue, daltedor.altalix.rates.Configuration.InsuranceRateSection.Instance.Domestic);
		}

		internal static decimal CalculateInternationalDaltedorInsuranceCost(decimal insuredValue)
		{

			return CalculateDaltedorInsuranceCost(insuredValue, daltedor.altalix.rates.Configuration.InsuranceRateSection.Instance.International);
		}

		private static decimal CalculateDaltedorInsuranceCost(decimal insuredValue, daltedor.altalix.rates.Configuration.InsuranceRateElementCollection t)
		{
			decimal out_cost;

			// Tiers are checked in the order the collection yields them, and the first match wins.
			// The configured limits must therefore ascend for the cheapest covering tier to be
			// picked. An empty collection goes straight to the formula below.
			foreach (daltedor.altalix.rates.Configuration.InsuranceRateElement a in t)
			{
				if (insuredValue <= a.Insured)
				{
					out_cost = a.Cost;
					return out_cost;
				}
			}
			// Example: start 100, step 100, increment 1.5 and base 2 give, for a value of 250,
			// 150/100 = 1.5, which is ceiled to 2. The cost is then 2*1.5+2 = 5.
			out_cost = Math.Ceiling((insuredValue - t.InsuredValueStart) / t.CostIncrementPerInsuredValue) * t.CostIncrement + t.BaseCost;
			return out_cost;
		}

	}
}
