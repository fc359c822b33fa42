/*
 * Builds and runs insurance discount calculators for a rate. AdjustmentCalculatorFactory asks the
 * RateSet for the domestic and international discounts in force on the ship date. When both are
 * zero it returns a calculator that always yields 0. Otherwise it registers one
 * AddOnItemValueAdjuster per nonzero discount, keyed by add-on type. CalculateAdjustment then
 * walks the rate's add-ons, asks the matching adjuster about each one, and returns the largest
 * result.
 */
using System;
using System.Collections.Generic;
using daltedor.altalix.rates.protocol;
using RateAPI.RateSet.Minimalistic;

namespace daltedor.rates.Adjustment
{
    public abstract class IRateAdjustmentCalculator
    {
        public abstract decimal CalculateAdjustment(Rate rate, daltedor.altalix.rates.protocol.AddOn referenceAddOn);
    }

    internal class RateAdjustmentCalculator : IRateAdjustmentCalculator
    {
        internal void RegisterAddOnItemValueAdjuster(AddOnType addOnType,
                                            IAddOnItemValueAdjuster adjuster)
        {
            // Indexer assignment replaces any adjuster already registered for the type instead of
            // throwing.
            _addOnAdjusters[addOnType] = adjuster;
        }
        public override decimal CalculateAdjustment(Rate rate, daltedor.altalix.rates.protocol.AddOn referenceAddOn)
        {
            // Starting at 0 means negative adjustments are never returned: results of 1.5, -2 and
            // 3 give 3, and a rate with no matching add-ons gives 0.
            decimal maxAdjustment = 0M;
            if (_addOnAdjusters.Count == 0 || rate == null || rate.AddOns == null)
            {
                return maxAdjustment;
            }
            foreach(daltedor.altalix.rates.protocol.AddOn addOn in rate.AddOns) 
            {
                IAddOnItemValueAdjuster adjuster;
                // Add-ons with no registered adjuster are skipped.
                if (_addOnAdjusters.TryGetValue(addOn.AddOnType, out adjuster)) 
                {
                    decimal adjustmentValue = adjuster.CalculateAdjustment(addOn, referenceAddOn);
                    if (adjustmentValue > maxAdjustment) 
                    {
                        maxAdjustment = adjustmentValue;
                    }
                }
            }
            return maxAdjustment;
        }
		private Dictionary<AddOnType, IAddOnItemValueAdjuster> _addOnAdjusters = new Dictionary<AddOnType,IAddOnItemValueAdjuster>();
    }

    internal static class AdjustmentCalculatorFactory
    {
        public static IRateAdjustmentCalculator GetAdjustmentCalculator(RateSet rateSet, DateTime shipDate)
        {
            decimal domesticInsuranceDiscount = 0M;
            decimal internationalInsuranceDiscount = 0M;
            EAdjustmentType domesticAdjustmentType = EAdjustmentType.AbsoluteValue;
            EAdjustmentType internationalAdjustmentType = EAdjustmentType.AbsoluteValue;
            int domesticTypeValue = 0;
            int internationalTypeValue = 0;
            // Discounts and type values are both passed domestic first, matching the callee's
            // parameter order.
            rateSet.GetDaltedorInsuranceDiscounts(shipDate, out domesticInsuranceDiscount, out internationalInsuranceDiscount, out domesticTypeValue, out internationalTypeValue);
            if (domesticInsuranceDiscount == 0M && internationalInsuranceDiscount == 0M) 
            {
                return new DummyRateAdjustmentCalculator();
            }
            // The integers are cast without range checks. A value that names no EAdjustmentType
            // member reaches the adjuster's default branch, which yields 0.
            domesticAdjustmentType = (EAdjustmentType)domesticTypeValue;
            internationalAdjustmentType = (EAdjustmentType)internationalTypeValue;
            RateAdjustmentCalculator retval = new RateAdjustmentCalculator();
            // A type whose discount is zero gets no adjuster, so its insurance add-ons contribute
            // nothing.
            if (domesticInsuranceDiscount != 0M) 
            {
                retval.RegisterAddOnItemValueAdjuster(AddOnType.DomesticInsurance, new AddOnItemValueAdjuster(AddOnType.DomesticInsurance, domesticInsuranceDiscount, domesticAdjustmentType));
            }
            if (internationalInsuranceDiscount != 0M) 
            {
                retval.RegisterAddOnItemValueAdjuster(AddOnType.InternationalInsurance, new AddOnItemValueAdjuster(AddOnType.InternationalInsurance, internationalInsuranceDiscount, internationalAdjustmentType));
            }
            return retval;
        }
    }

    /// <summary>
    /// Returned when neither discount applies, so the factory never returns null.
    /// </summary>
    internal class DummyRateAdjustmentCalculator : IRateAdjustmentCalculator
    {
        public override decimal CalculateAdjustment(Rate rate, daltedor.altalix.rates.protocol.AddOn referenceAddOn)
        {
            return 0M;
        }
    }

}
