/*
 * There is one partner, PayPal, at 0; Min and Max both share that value, so the range holds it
 * alone.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum ZBMPartnerID
    {
        eMinZBMPartnerID = 0,
        ePayPal = 0,
        eMaxZBMPartnerID = 0,
    }
}
