/*
 * Lists entry facility codes; Unknown is 255 and Other 99, leaving gaps.
 */
namespace daltedor.altalix.rates.protocol
{
    public enum EntryFacility
    {
        Unknown = 255,
        None = 0,
        DDU = 1,
        ADC = 2,
        ASF = 3,
        NDC = 4,
        SCF = 5,
        Other = 99
    }
}
