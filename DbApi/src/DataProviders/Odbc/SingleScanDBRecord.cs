/*
 * Record type for single order-ID lookups; it qualifies, and counts as a valid order, only when
 * its order ID has content.
 */
using DbApi.Profiles;

namespace DbApi.DataProviders.Odbc
{
    internal class SingleScanDBRecord : DBRecord
    {
        internal SingleScanDBRecord(OdbcProvider provider) : base(provider) { }


        internal override bool QualifiesForImport()
        {
            return this.HasContent(OdbcFieldId.OrderId);
        }

        internal override bool IsValidOrder()
        {
            return this.QualifiesForImport();
        }
    }
}
