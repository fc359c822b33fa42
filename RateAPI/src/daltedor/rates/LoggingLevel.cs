/*
 * Defines logging levels with ascending values, from Debug at zero through Off at five.
 */
namespace daltedor.rates
{
    public enum LoggingLevel
    {
        Debug = 0,
        Info,
        Warn,
        Error,
        Fatal,
        Off
    }
}
