/*
 * Holds the version 1 profile settings classes that XmlSerializer reads and writes, together with
 * a dictionary type that can take part in that serialization. OrderIdOptions and OdbcDataSource
 * each convert to their DbApi.DataProviders.Odbc counterparts through ToV2, copying field by field
 * and renaming where the newer type differs. Both also offer a shallow Clone based on
 * MemberwiseClone.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace DbApi.Profiles.Version1
{

	//--------------------------------------------------------------------
	// Class to handle serailization of a Dictionary<>
	//--------------------------------------------------------------------
	[XmlRoot("dictionary")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		#region IXmlSerializable Members
		/// <summary>
		/// Returning null means no schema is supplied for this type.
		/// </summary>
		System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Expects each entry as an Item element holding a Key element and a Value element, each
		/// wrapping the output of an XmlSerializer for its type. Entries are added to the existing
		/// contents, and a key seen twice makes Add throw.
		/// </summary>
		void System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
		{
			XmlSerializer keySerializer     = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer   = new XmlSerializer(typeof(TValue));
			
			bool wasEmpty     = reader.IsEmptyElement;
			reader.Read();

			// An empty element has no content and no end tag, so the single Read above has already
			// consumed it.
			if (wasEmpty)
				return;

			// Each pass consumes one Item. MoveToContent skips whitespace, so the loop stops at
			// the wrapper's end tag.
			while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				reader.ReadStartElement("Item");

				reader.ReadStartElement("Key");
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				reader.ReadStartElement("Value");
				TValue value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();

				this.Add(key, value);

                reader.ReadEndElement();
				reader.MoveToContent();
			}

			// Consumes the wrapper's closing tag, leaving the reader after this element for the
			// enclosing deserializer.
			reader.ReadEndElement();
		}

		/// <summary>
		/// Writes only the Item elements. The enclosing element is written by the serializer that
		/// calls this method. Items appear in the dictionary's enumeration order, in the same Item,
		/// Key and Value shape that ReadXml expects.
		/// </summary>
		void System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
		{
			XmlSerializer keySerializer     = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer   = new XmlSerializer(typeof(TValue));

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
		#endregion
	}

	/// <summary>
	/// Settings for trimming whitespace and a count of leading and trailing characters from an
	/// order id. ToV2 carries all four fields across unchanged.
	/// </summary>
	[Serializable]
	public class OrderIdOptions : ICloneable
	{
		public Boolean TrimLeadingWhitespace;
		public Boolean TrimTrailingWhitespace;
		public Int32 NumberOfLeadingCharsToTrim;
		public Int32 NumberOfTrailingCharsToTrim;

		/// <summary>
		/// All fields are value types, so the shallow MemberwiseClone yields a fully independent
		/// copy.
		/// </summary>
		public Object Clone()
		{
			return this.MemberwiseClone();
		}

		internal DbApi.DataProviders.Odbc.OrderIdOptions ToV2()
		{
			DbApi.DataProviders.Odbc.OrderIdOptions settings = new DbApi.DataProviders.Odbc.OrderIdOptions
			{
				TrimLeadingWhitespace = this.TrimLeadingWhitespace,
				TrimTrailingWhitespace = this.TrimTrailingWhitespace,
				NumberOfLeadingCharsToTrim = this.NumberOfLeadingCharsToTrim,
				NumberOfTrailingCharsToTrim = this.NumberOfTrailingCharsToTrim
			};

			return settings;
		}
	}

	/// <summary>
	/// ODBC connection settings in the version 1 shape. The public fields are what XmlSerializer
	/// reads and writes.
	/// </summary>
	[Serializable]
	public class OdbcDataSource : ICloneable
	{
        public String Dsn;
		public String Username;
		public String Password;
		public String Driver;

		// decorate the property with the "new" name so the odbc connection
		// will be read correctly
		[XmlElement("ConnectionString")]
		public String ConnectionStringV1;

		public String TableName;
		public String DataSourceFile;

		public Int32 ConnectionTimeout;
		public Boolean ColumnHeader;

		public OdbcDataSourceType DataSourceType;

        public OdbcDataSource() { }
        /// <summary>
        /// Sets only Dsn. Every other field keeps its default.
        /// </summary>
        public OdbcDataSource(String dns)
        {
            this.Dsn = dns;
        }

        #region ICloneable Members

        /// <summary>
        /// Shallow copy. The string fields are shared, but strings are immutable, so changing a
        /// field on the clone does not affect the original.
        /// </summary>
        public Object Clone()
        {
        	return this.MemberwiseClone();
        }

        #endregion

		/// <summary>
		/// Copies field by field. ConnectionStringV1 becomes ActiveConnectionString and
		/// ColumnHeader becomes HasColumnHeaders.
		/// </summary>
		internal DbApi.DataProviders.Odbc.OdbcDataSource ToV2()
		{
			DbApi.DataProviders.Odbc.OdbcDataSource dataSource = new DbApi.DataProviders.Odbc.OdbcDataSource();

			dataSource.Dsn = Dsn;
			dataSource.Username = Username;
			dataSource.Password = Password;
			dataSource.Driver = Driver;
			dataSource.ActiveConnectionString = ConnectionStringV1;
			dataSource.TableName = TableName;
			dataSource.DataSourceFile = DataSourceFile;
			dataSource.ConnectionTimeout = ConnectionTimeout;
			dataSource.HasColumnHeaders = ColumnHeader;

			// Translates the enum by case name rather than by numeric value. Undefined, and any
			// value not listed here, becomes Undefined in the newer type.
			switch (DataSourceType)
			{
				case OdbcDataSourceType.Advanced:
					dataSource.DataSourceType = DbApi.DataProviders.Odbc.OdbcDataSourceType.Advanced;
					break;
				case OdbcDataSourceType.CsvFile:
					dataSource.DataSourceType = DbApi.DataProviders.Odbc.OdbcDataSourceType.CsvFile;
					break;
				case OdbcDataSourceType.MsAccess:
					dataSource.DataSourceType = DbApi.DataProviders.Odbc.OdbcDataSourceType.MsAccess;
					break;
				case OdbcDataSourceType.MsAccess2007:
					dataSource.DataSourceType = DbApi.DataProviders.Odbc.OdbcDataSourceType.MsAccess2007;
					break;
				case OdbcDataSourceType.MsExcel:
					dataSource.DataSourceType = DbApi.DataProviders.Odbc.OdbcDataSourceType.MsExcel;
					break;
				case OdbcDataSourceType.Undefined:
				default:
					dataSource.DataSourceType = DbApi.DataProviders.Odbc.OdbcDataSourceType.Undefined;
					break;
			}

			return dataSource;
		}
	}
}
