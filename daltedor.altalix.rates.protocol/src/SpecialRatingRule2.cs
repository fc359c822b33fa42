/*
 * Bit flags to combine with |; the one member is bit 0, value 1.
 */
namespace daltedor.altalix.rates.protocol
{
    public enum SpecialRatingRule2
    {
        SPECIAL_RATING2_SUPPRESS_RATE_CHANGE_DIALOG = (1 << 0),
    }
}
