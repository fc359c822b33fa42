/*
 * Lists three rate table lookup modes; ReturnFirstFound has the default value, zero.
 */
namespace RateAPI.RateSet.Minimalistic
{
    public enum RateTableLookupType
    {
        ReturnFirstFound,
        ReturnLastFound,
        ReturnExactMatch,
    }
}
