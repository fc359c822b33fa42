/*
 * Keeps a map from OdbcFieldId to text and stores each entry in XML as one Item element carrying
 * Key and Value attributes, instead of the nested Key and Value elements the base dictionary
 * writes. Keys are written with the enum's ToString and read back through
 * EnumConverter.FromString.
 */
using System;

namespace DbApi.DataProviders.Odbc
{
    [Serializable]
    public class FieldIdMap : SerializableDictionary<OdbcFieldId, string>, ICloneable
    {
        /// <summary>
        /// Reads Item elements one after another and stops at the first node that is not an Item
        /// element. The wrapper's end tag is then consumed. An empty wrapper is skipped with a
        /// single Read.
        /// </summary>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            while (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Element && reader.LocalName == "Item")
            {
                string key = reader["Key"];
                string value = reader["Value"];
                OdbcFieldId id = EnumConverter.FromString<OdbcFieldId>(key);
                this.Add(id, value);
            }
            reader.ReadEndElement();
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            foreach (OdbcFieldId key in this.Keys)
            {
                writer.WriteStartElement("Item");
                writer.WriteAttributeString("Key", key.ToString());
                writer.WriteAttributeString("Value", this[key]);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Overridden so the copy is still a FieldIdMap. The base Clone would return a plain
        /// SerializableDictionary.
        /// </summary>
        public override object Clone()
        {
            var clone = new FieldIdMap();
            foreach (var key in Keys)
                clone.Add(key, this[key]);
            return clone;
        }
    }
}
