using System;

namespace daltedor.rates
{
	public static class ExceptionUtil
	{
		/// <summary>
		/// classType is ignored, and the result is just the name of the enum value.
		/// </summary>
		public static string ToString(Enum classType, Enum value)
		{
			return value.ToString();
		}
	}
}
