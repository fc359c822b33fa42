/*
 * Maps an enum name, matched case-sensitively, or an integer, unchecked against defined members,
 * to enum type T.
 */
using System;

namespace DbApi
{
    internal class EnumConverter
    {
        internal static T FromString<T>(string enumString)
        {
            return (T)Enum.Parse(typeof(T), enumString);
        }

        internal static T FromInt<T>(int enumInt)
        {
            return (T)Enum.ToObject(typeof(T), enumInt);
        }
    }
}
