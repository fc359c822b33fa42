namespace DbApi.DataProviders.Odbc
{
    /// <summary>
    /// Unit of the weight column; DBRecord converts pounds to the ounces the program works in.
    /// </summary>
    [System.Serializable()]
    public enum WeightUnit : int
    {
        Ounces = 0,
        pounds = 1
    }

    [System.Serializable()]
    public enum ResidentialUnit : int
    {
        NonResidential = 0,
        Residential = 1
    }
}
