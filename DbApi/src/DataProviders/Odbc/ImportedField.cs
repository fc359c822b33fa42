using System;

namespace DbApi.DataProviders.Odbc {
	/// <summary>
	/// One import-file column mapped to an ODBC table field, holding the raw text until it is
	/// checked and inserted.
	/// </summary>
	class ImportedField {
		/// <summary>
		/// Constructor.
		/// </summary>
		public ImportedField() {
		}
		/// <summary>
		/// The corresponding odbcFieldId.
		/// </summary>
		internal OdbcFieldId FieldId;
		/// <summary>
		/// The user field name in the import file.
		/// </summary>
		internal string UserFieldName;
		/// <summary>
		/// The type of the field that is stored in the odbc table - may not be a string.
		/// </summary>
		internal Type OdbcFieldType;
		/// <summary>
		/// Order that the parameters are inserted.
		/// </summary>
		internal int OdbcFieldIndex;
		/// <summary>
		/// The value in string format, and always taken directly from the file. 
		/// A lot of processing usually has to be done to verify this field and insert it into the table.
		/// </summary>
		internal string Value;
	}
}
