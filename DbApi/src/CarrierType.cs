/*
 * Carrier bit flags, one bit each, so values can be combined.
 */
using System;

namespace DbApi
{
    [Flags]
    public enum CarrierType
    {
        None = 0,
        USPS = 0x1,
        GP = 0x02,
        UPS = 0x04,
        FedEx = 0x08, 
        DHL = 0x10
    };
}
