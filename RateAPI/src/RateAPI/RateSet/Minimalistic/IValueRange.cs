/*
 * Abstract base for ranges that report whether a value lies inside them.
 */
namespace RateAPI.RateSet.Minimalistic
{
  public abstract class IValueRange
  {
    public abstract bool IsInsideRange(object value);
  }
}
