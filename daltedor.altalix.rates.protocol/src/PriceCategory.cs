namespace daltedor.altalix.rates.protocol
{
    public enum PriceCategory
    {
        Retail = 1,
        CommercialBase = 2,
        CommercialPlus = 3, //  Picked to match current USPS Services config

        //  Match current commercial plus categories for PFC USPS services.
        InternationalContract = 3,    //  International Contract
        DommesticContract = 4,  //  All other Contract

        InternationalCommercialPlus = 4,
    }
}
