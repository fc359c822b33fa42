namespace DbApi.Profiles
{
    /// <summary>
    /// Where the sender address of an imported order comes from when the order has none
    /// (LordezoDocument.ApplyProfileToSender).
    /// </summary>
    [System.Serializable()]
    public enum ReturnAddressMode : int
    {
        NotSet = 0,
        UsePostageMeterAddress = 1,
        UseStaticAddress = 2
    }
}
