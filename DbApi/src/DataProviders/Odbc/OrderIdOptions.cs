/*
 * Holds trimming settings for order numbers. Clone's MemberwiseClone copy is fully independent
 * because all four fields are value types.
 */
using System;
using System.Xml.Serialization;

namespace DbApi.DataProviders.Odbc
{
    /// <summary>
    /// Supports trimming of order number
    /// </summary>
    [Serializable]
    public class OrderIdOptions : ICloneable
    {
        public bool TrimLeadingWhitespace;
        public bool TrimTrailingWhitespace;
        public int NumberOfLeadingCharsToTrim;
        public int NumberOfTrailingCharsToTrim;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
