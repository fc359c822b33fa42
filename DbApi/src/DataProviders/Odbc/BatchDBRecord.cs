using DbApi.Profiles;

namespace DbApi.DataProviders.Odbc
{
    internal class BatchDBRecord : DBRecord
    {
        internal BatchDBRecord(OdbcProvider provider) : base(provider) { }


        /// <summary>
        /// Qualifies only with some content, an order date, and a status that is unmapped, absent,
        /// or parses as Unprinted.
        /// </summary>
        internal override bool QualifiesForImport()
        {
            bool qualifies = false;

            if (this.HasAnyContent() && this.HasContent(OdbcFieldId.OrderDate) && this.HasValidStatusField())
                qualifies = true;

            return qualifies;
        }

        internal override bool IsValidOrder()
        {
            return this.HasAll(OdbcFieldId.OrderId, OdbcFieldId.OrderDate);
        }

        private bool HasValidStatusField()
        {
            bool hasValidStatus = false;

            // If the Status field is not mapped then it does qualify for import
            if (!this.odbcProvider.HasStatusImportMapping())
                hasValidStatus = true;

            // If the status field is not there then it does qualify
            else if (!this.HasRawContent(OdbcFieldId.Status))
                hasValidStatus = true;

            else
            {
                // If the value is filled in, it qualifies only when it is
                // recognized as the unprinted status.
                string statusText = GetFieldValue(OdbcFieldId.Status);
                // If the status reads back empty here, the record does not qualify, even though
                // raw content was present.
                if (!string.IsNullOrEmpty(statusText))
                {
                    try
                    {
                        // Any text that fails to parse as an OrderStatus rejects the record
                        // instead of throwing.
                        OrderStatus status = EnumConverter.FromString<OrderStatus>(statusText);
                        hasValidStatus = status == OrderStatus.Unprinted;
                    }
                    catch (System.Exception) { hasValidStatus = false; }
                }
            }

            return hasValidStatus;
        }
    }
}
