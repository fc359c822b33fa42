/*
 * Catalog a mini store entry belongs to, numbered 1 through 7; 0 marks an unknown catalog and is
 * also the default value.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;

    [Serializable()]
    public enum MiniStoreCatalogType
    {
        eUnknownCatalogType = 0,
        eInternetPostage = 1,
        eNetStamps = 2,
        eShippingLabel = 3,
        eBuySuppliesTab = 4,
        eBuySuppliesMenu = 5,
        ePopupOffer = 6,
        eFedEx = 7
    }
}
