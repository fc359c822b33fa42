/*
 * Mailing method codes run from 1 to 3: alternative product, postage meter or regular stamps.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum NewMailingMethodCode
    {
        eMETHOD_ALTERNATIVE_PRODUCT = 1,
        eMETHOD_POSTAGE_METER = 2,
        eMETHOD_REGULAR_STAMPS = 3,
    }
}
