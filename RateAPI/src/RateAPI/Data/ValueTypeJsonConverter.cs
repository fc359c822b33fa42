using System;
using Newtonsoft.Json;

namespace RateAPI.Data
{    
    /// <summary>
    /// Helper class for storing the JSON data including type info in sub-elements.
    /// </summary>
    public sealed class ValueTypeJsonConverter : JsonConverter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ValueTypeJsonConverter() : base()
        {
        }

        //----------------------------------------------------------------------------------------------
        // External functions
        //----------------------------------------------------------------------------------------------
        #region External functions

        /// <summary>
        /// This converter converts decimal and enum types as sub value type with type info.
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public override bool CanConvert(Type objectType)
        {
            return (typeof(decimal) == objectType || objectType.IsEnum);
        }

        /// <summary>
        /// This method do not required to implement as it is not a converter for reading json as of now.
        /// </summary>
        public override bool CanRead
        {
            get
            {
                // With CanRead false, Json.NET never routes deserialization here. Reading falls
                // back to the default handling for decimals and enums.
                return false; //We only support writting. No reading.
            }
        }

        /// <summary>
        /// Reading is not supported by this converter.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException("ValueTypeJsonConverter does not support reading.");
        }


        /// <summary>
        /// Converts an object to Json while optionally including type info on decimal and enum value type 
        /// values for non primary types that support nullable (and therefore will not be serialized as objects with type info).
        /// If type info is included, the data is represented as follows:    { "$type", "System.Decimal, mscorlib>", "$value", `decimal value" }.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            switch (serializer.TypeNameHandling)
            {
                // Auto is handled the same as All, so every decimal and enum is wrapped even where
                // the declared type already matches. Only None, Objects and Arrays reach the
                // default branch and write a bare value.
                case TypeNameHandling.Auto://We will treat all value types as auto.
                case TypeNameHandling.All:
                    // A reader of this output must expect an object holding "$type" and "$value"
                    // in place of a plain number.
                    writer.WriteStartObject();
                    // Escaping is turned off here because the property names are fixed literals
                    // that need none.
                    writer.WritePropertyName("$type", false);
                    // The type name is the full type name plus the assembly's simple name, with no
                    // version, culture or key. For example, an enum E in namespace N of assembly A
                    // gives "N.E, A".
                    writer.WriteValue(
                        String.Format("{0}, {1}", value.GetType().FullName, value.GetType().Assembly.GetName().Name));
                    writer.WritePropertyName("$value", false);
                    // This goes straight to the writer and skips the serializer, so converters
                    // registered on the serializer (such as an enum-to-string converter) do not
                    // shape this value.
                    writer.WriteValue(value);
                    writer.WriteEndObject();
                    break;

                default:
                    writer.WriteValue(value);
                    break;
            }
        }

        #endregion External functions


    }
}
