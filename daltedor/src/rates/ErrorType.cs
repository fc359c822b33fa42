
/*
 * Three severity levels; with no explicit values, Info is 0 and the default.
 */
namespace daltedor.rates
{
    public enum ErrorType
    {
        Info,
        Error,
        Warning
    }
}
