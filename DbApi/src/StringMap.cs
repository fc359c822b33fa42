using System;
using System.Xml.Serialization;

namespace DbApi
{
    /// <summary>
    /// Code map of a profile (the database's text to the program's code name), kept in profile files.
    /// </summary>
    [Serializable]
    [XmlRoot("StringMap")]
    public class StringMap : SerializableDictionary<string, string>
    {
        /// <summary>
        /// Overridden so the clone is a StringMap (FieldMapping.Clone casts it).
        /// </summary>
        public override object Clone()
        {
            var clone = new StringMap();
            foreach (string key in Keys)
                clone.Add(key, this[key]);
            return clone;
        }
    }
}
