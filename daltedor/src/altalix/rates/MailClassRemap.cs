/*
 * A mutable value type that pairs a transaction amount with a MailClass and a PackageType. The
 * constructor sets all three fields, and each property reads or writes its backing field directly,
 * with no checks.
 */
namespace daltedor.altalix.rates
{
    using daltedor.altalix.rates.protocol;

    /// <summary>
    /// Being a struct, assigning or passing a MailClassRemap copies it, so setting a property on a
    /// copy leaves the original unchanged.
    /// </summary>
    public struct MailClassRemap
    {
        public MailClassRemap(decimal transactionAmount, MailClass mailClass, PackageType packageType)
        {
            this.transactionAmount = transactionAmount;
            this.mailClass = mailClass;
            this.packageType = packageType;
        }

        private decimal transactionAmount;
        public decimal TransactionAmount
        {
            get { return this.transactionAmount; }
            set { this.transactionAmount = value; }
        }

        private MailClass mailClass;
        public MailClass MailClass
        {
            get { return this.mailClass; }
            set { this.mailClass = value; }
        }

        private PackageType packageType;
        public PackageType PackageType
        {
            get { return this.packageType; }
            set { this.packageType = value; }
        }
    }
}
