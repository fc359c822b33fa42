/*
 * Selects whether an adjustment is a fixed amount or a percentage.
 */
namespace daltedor.rates.Adjustment
{
    public enum EAdjustmentType
    {
        AbsoluteValue = 0,
        Percentage = 1
    }
}
