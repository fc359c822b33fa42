using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DbApi.DataProviders.Odbc;
using SmuiOrig;

namespace DbApi.Profiles.Version1
{
	/// <summary>
	/// A version 1 profile file (root PrintProfileSettings): one ODBC import source with its field and
	/// code maps. ProfileDiskManager converts it to a current Profile and saves that in its place.
	/// </summary>
	[Serializable]
	[XmlRoot("PrintProfileSettings")]
	public class Profile_V1
	{
		[XmlAttribute]
		public string Name;

		[XmlAttribute]
		public string ID;

		public OdbcDataSource DataSource;

		public OrderIdOptions OrderIdOptions;

		public SerializableDictionary<string, string> FieldMap;

		public SerializableDictionary<string, string> MailpieceCodes;

		public SerializableDictionary<string, string> MailClassCodes;

		public SerializableDictionary<string, string> TrackingServiceCodes;

		/// <summary>
		/// Null when the file is not a version 1 profile (the failure is logged).
		/// </summary>
		internal static Profile LoadAndConvert(string path)
		{
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
				using (XmlReader reader = XmlReader.Create(path, settings))
				{
					Profile_V1 v1 = (Profile_V1)new XmlSerializer(typeof(Profile_V1)).Deserialize(reader);
					return v1.ToV2();
				}
			}
			catch (Exception ex)
			{
				SmuiApi.LogMessage(ex);
				return null;
			}
		}

		private Profile ToV2()
		{
			Profile profile = new Profile(ProviderType.Odbc);
			profile.ProfileType = ProfileType.Odbc;
			profile.Name = Name;
			profile.ID = ID;

			OdbcProvider provider = (OdbcProvider)profile.Provider;
			if (DataSource != null)
				provider.Import.DataSource = DataSource.ToV2();
			if (OrderIdOptions != null)
				provider.OrderIdOptions = OrderIdOptions.ToV2();

			// Field names are the OdbcFieldId names.
			if (FieldMap != null)
				foreach (KeyValuePair<string, string> entry in FieldMap)
					provider.Import.FieldMap[EnumConverter.FromString<OdbcFieldId>(entry.Key)] = entry.Value;

			CopyCodes(MailpieceCodes, provider.Import.MailpieceCodes);
			CopyCodes(MailClassCodes, provider.Import.MailClassCodes);
			CopyCodes(TrackingServiceCodes, provider.Import.TrackingServiceCodes);

			return profile;
		}

		private static void CopyCodes(SerializableDictionary<string, string> from, StringMap to)
		{
			if (from != null)
				foreach (KeyValuePair<string, string> entry in from)
					to[entry.Key] = entry.Value;
		}
	}

	/// <summary>
	/// The data source kinds of a version 1 file; they are written by name, and ToV2 maps them by
	/// name too.
	/// </summary>
	[Serializable]
	public enum OdbcDataSourceType
	{
		Undefined,
		Advanced,
		CsvFile,
		MsAccess,
		MsAccess2007,
		MsExcel
	}
}
