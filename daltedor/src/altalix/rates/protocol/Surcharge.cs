/*
 * Holds a surcharge type and a decimal amount, both set through the constructor, plus a
 * MissingData string that stays null unless assigned; one logger per class is built from the
 * declaring type's name.
 */
using daltedor.rates;
using System.Reflection;

namespace daltedor.altalix.rates.protocol
{
    public class Surcharge
    {
        static readonly Logger log;

        static Surcharge()
        {
            string className = "";
            className = MethodBase.GetCurrentMethod().DeclaringType.ToString();
            log = Logger.GetLogger(className);
        }

        public Surcharge(SurchargeType type, decimal amount)
        {
            this.Amount = amount;
            this.SurchargeType = type;
        }

        /// <summary>
        /// The 0.0M initializer runs before the constructor body, which then replaces it with the
        /// passed amount.
        /// </summary>
        public decimal Amount = 0.0M;

        public SurchargeType SurchargeType;

        public string MissingData;
    }
}
