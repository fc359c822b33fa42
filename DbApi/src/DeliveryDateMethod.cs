/*
 * COM-visible delivery date choices; Default shares OrderDate's value of 1.
 */
using System;

namespace DbApi
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum DeliveryDateMethod
    {
        None = 0,
        OrderDate = 1,
        CurrentDate = 2,
        Default = OrderDate
    }
}
