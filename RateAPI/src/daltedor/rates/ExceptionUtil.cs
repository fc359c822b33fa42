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

		/// <summary>
		/// The topic code of a topic_exception (e.g. error_code.invalid_rate), 0 for any other
		/// exception.
		/// </summary>
		public static uint GetTopicExceptionCode(Exception e)
		{
			daltedor.common.dotnetex.exceptions.topic_exception te = e as daltedor.common.dotnetex.exceptions.topic_exception;
			return (te == null) ? 0 : te.code;
		}
	}
}
