/*
 * Numbers each database the protocol can refer to, 1 through 10; the default value 0 has no name.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;

    [Serializable()]
    public enum DALTEDORDatabaseType
    {
        dbPostal = 1,
        dbPayment = 2,
        dbStore = 3,
        dbClientSupport = 4,
        dbPreReg = 5,
        dbConsolidated = 6,
        dbPaymentech2 = 7,
        dbFedex = 8,
        dbOR = 9,
        dbCryptoCard = 10
    }
}
