/*
 * Extends Dictionary so XmlSerializer can read and write it through IXmlSerializable. Each entry
 * is stored as an Item element with nested Key and Value elements, and each part is serialized
 * with an XmlSerializer for its own type. ReadXml, WriteXml and Clone are virtual so subclasses
 * can use another layout.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

namespace DbApi
{
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable, ICloneable
    {
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Expects the reader to be on the wrapper element. An empty wrapper is consumed and
        /// nothing is added. A duplicate key makes Add throw.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
                return;
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("Item");
                reader.ReadStartElement("Key");
                var key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("Value");
                var value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                Add(key, value);
                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }
        /// <summary>
        /// Writes only the Item elements. The wrapper element is written by the caller, as
        /// XmlSerializer does for IXmlSerializable types.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));
            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("Item");
                writer.WriteStartElement("Key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();
                writer.WriteStartElement("Value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// A shallow copy: reference-type keys and values are shared with the original. The copy is
        /// always the base type.
        /// </summary>
        public virtual object Clone()
        {
            var clone = new SerializableDictionary<TKey, TValue>();
            foreach (TKey key in this.Keys)
                clone.Add(key, this[key]);
            return clone;
        }
    }
}
