namespace DbApi.SSBatchSeverInterface
{
    /// <summary>
    /// The REST (V2) batch server calls; ShipStationAPIProxy maps each to its path and HTTP method.
    /// </summary>
    public enum ShipStationEndPoints
    {
        GetAuth,
        GetWebStoreTypes,
        ListOrders,
        GetOrder,
        MarkAsShipped,
        GetStore,
        ListStores,
        GetEditURL,
        UpdateStores,
        DeActivateStore,
        ReActivateStore,
        SyncStore,
        syncStatus
    }
}
