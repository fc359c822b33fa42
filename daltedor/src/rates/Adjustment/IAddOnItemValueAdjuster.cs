/*
 * Computes an adjustment for one configured add-on type: either a fixed amount, or a percentage of
 * a reference add-on's amount.
 */
using daltedor.altalix.rates.protocol;

namespace daltedor.rates.Adjustment
{
    public abstract class IAddOnItemValueAdjuster
    {
        public abstract decimal CalculateAdjustment(AddOn targetAddOn, AddOn referenceAddOn);
    }

	internal class AddOnItemValueAdjuster : IAddOnItemValueAdjuster
	{
		public AddOnItemValueAdjuster(daltedor.altalix.rates.protocol.AddOnType addOnType, decimal adjustmentValue, EAdjustmentType adjustmentType)
		{
			_addOnType = addOnType;
			_adjustmentType = adjustmentType;
			_adjustmentValue = adjustmentValue;
			
			// Percentages are stored as fractions, so 10 becomes 0.10; a reference Amount of 25
			// then yields 2.5.
			if (_adjustmentType == EAdjustmentType.Percentage) 
			{
				_adjustmentValue/=100M;
			}
		}
        
		public override decimal CalculateAdjustment(daltedor.altalix.rates.protocol.AddOn targetAddOn, daltedor.altalix.rates.protocol.AddOn referenceAddOn)
		{
			// Matching uses the target's type, but a percentage is taken from the reference
			// add-on's Amount. A type mismatch or an unlisted adjustment type gives 0.
			if (_addOnType == targetAddOn.AddOnType) 
			{
				switch (_adjustmentType) 
				{
					case EAdjustmentType.AbsoluteValue:
						return _adjustmentValue;
					case EAdjustmentType.Percentage:
						return (referenceAddOn.Amount * _adjustmentValue);
					default:
						break;
				}
			}
			return 0;
		}
		private AddOnType _addOnType;
		private decimal _adjustmentValue;
		private EAdjustmentType _adjustmentType;
	}

}
