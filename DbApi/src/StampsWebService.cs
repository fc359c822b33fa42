namespace DbApi.StampsWebService
{
    /// <summary>
    /// How postage is printed on a label; a favorite carries it as a number (IndiciumType).
    /// DelayedPostageNarrow hides the postage amount.
    /// </summary>
    public enum IndiciumType
    {
        RegularPostage = 0,
        DelayedPostageNarrow = 1
    }

    /// <summary>
    /// The tracking services of a favorite, written by name.
    /// </summary>
    public enum TrackingServiceType
    {
        DeliveryConfirmation = 0,
        SignatureConfirmation = 1
    }
}
