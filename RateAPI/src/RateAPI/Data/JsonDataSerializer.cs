using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RateAPI.Data
{
    public static class JsonDataSerializer
    {

        /// <summary>
        /// Serializes provided object to a JSON string. This is a void interface,
        /// therefore the datatype use must have type info included when serializing. No
        /// type info for decimal values and enum values, please. Other native types are 
        /// treated as objects and will be include data format type info including can handle 
        /// denial values.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string SerializeDataToJson(Object data)
        {
            return SerializeDataToJson(data, true);
        }

        /// <summary>
        /// Serializes provided object to a JSON string. This is a void interface,
        /// therefore the datatype use must have type info included when serializing. No
        /// type info for decimal values and enum values, please. Other native types are 
        /// treated as objects and will be include data format type info including can handle 
        /// denial values.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="addTypeInfo"></param>
        /// <returns></returns>
        public static string SerializeDataToJson(Object data, bool addTypeInfo)
        {
            string ret_val = "";
            JsonSerializerSettings settings = new JsonSerializerSettings()
            {
                TypeNameHandling = (addTypeInfo) ? TypeNameHandling.Auto : TypeNameHandling.None
            };

            settings.Converters.Insert(0, new ValueTypeJsonConverter()); // Needed to handle nullable nested value types correctly.

            ret_val = JsonConvert.SerializeObject(data, Formatting.None, settings);
            return ret_val;
        }

        /// <summary>
        /// Returns a deserialized object from the input JSON data of the passed-in type.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Object DeSerializeDataFromJson(string data, Type type)
        {
            return DeSerializeDataFromJson(data, type, false);
        }

        /// <summary>
        /// Returns a deserialized object from the input JSON data of the passed-in type. If this
        /// data is meant for a visible web service, use the "SimpleData" format, and replace the 
        /// variable outside the parenthesis with simple data.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <param name="simpleData"></param>
        /// <returns></returns>
        public static Object DeSerializeDataFromJson(string data, Type type, bool simpleData)
        {
            Object ret_val = null;
            JsonSerializerSettings settings;
            
            if (simpleData)
            {
                settings = new JsonSerializerSettings()
                {
                    TypeNameHandling = TypeNameHandling.None,
                    FloatParseHandling = FloatParseHandling.Decimal,
                };
                settings.Converters.Insert(0, new SimpleRatingDataJsonConverter()); // Needed to handle simplified data being passed in.
                settings.Converters.Insert(1, new StringEnumConverter()); // Needed to handle enum conversion to and from string correctly. Otherwise, an int value is used.
            }
            else
            {
                settings = new JsonSerializerSettings()
                {
                    TypeNameHandling = TypeNameHandling.Auto,
                    FloatParseHandling = FloatParseHandling.Decimal
                };
            }

            ret_val = JsonConvert.DeserializeObject(data, type, settings);
            return ret_val;
        }
    }
}
