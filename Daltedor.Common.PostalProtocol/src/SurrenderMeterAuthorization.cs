/*
 * How a meter surrender was authorized, numbered 0 to 4, with Min and Max names sharing the end
 * values; SMA_NONE shares the maximum 4.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;

    [Serializable()]
    public enum SurrenderMeterAuthorization
    {
        
        SMA_MIN_VALUE = 0,
        
        SMA_CUST_FIRST_CODEWORD = 0,
        
        SMA_CUST_SECOND_CODEWORD = 1,
        
        SMA_CUST_PASSWORD = 2,
        
        SMA_CSR_OTHER = 3,
        
        SMA_NONE = 4,
        
        SMA_MAX_VALUE = 4,
    }
}
