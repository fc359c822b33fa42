/*
 * Lists non-delivery choices; Undefined is -1, one below Return at 0.
 */
namespace daltedor.altalix.rates.protocol
{
    public enum NonDeliveryOption
    {
        Undefined = -1,
        Return = 0,
        Redirect = 1,
        Abandon = 2
    }
}
