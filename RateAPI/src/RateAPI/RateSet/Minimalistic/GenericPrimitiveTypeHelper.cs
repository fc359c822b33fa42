/*
 * Does arithmetic and comparison on a generic T by checking the runtime type of the first argument
 * and casting through Object to reach the decimal or int operator. Any other type, or a null first
 * argument, throws. GetDefaultObject ignores its indicator and returns new T(), which is 0 for int
 * and decimal.
 */
using System;

namespace RateAPI.RateSet.Minimalistic
{
	public static class GenericPrimitiveTypeHelper<T> where T: new()
	{
		public static T MultiplyValues(T value1, T value2)
		{
			if (value1 is decimal)
			{
				return (T) (Object)((decimal)(Object)value1 * (decimal)(Object)value2);
			}
			else if (value1 is int)
			{
				return (T) (Object)((int)(Object)value1 * (int)(Object)value2);
			}
			else
			{
				throw new Exception("Cannot multiply values of specified type.");
			}
		}
		
		public static T SubstractValues(T value1, T value2)
		{
			if (value1 is decimal)
			{
				return (T) (Object)((decimal)(Object)value1 - (decimal)(Object)value2);
			}
			else if (value1 is int)
			{
				return (T) (Object)((int)(Object)value1 - (int)(Object)value2);
			}
			else
			{
				throw new Exception("Cannot substract values of specified type.");
			}
		}
		
		public static int CompareValues(T value1, T value2)
		{
			if (value1 is decimal)
			{
				return ((decimal)(Object)value1).CompareTo((decimal)(Object)value2);
			}
			else if (value1 is int)
			{
				return ((int)(Object)value1).CompareTo((int)(Object)value2);
			}
			else
			{
				throw new Exception("Cannot compare values of specified type.");
			}
		}
		
		public static Object GetDefaultObject(DataTypeIndicator dataTypeIndicator)
		{
			return new T();
		}
	}
}
