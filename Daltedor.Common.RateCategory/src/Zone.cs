/*
 * Lists the zones a rate can belong to, pairing each fixed integer value with a display label in a
 * Description attribute that callers can read by reflection.
 */
using System.ComponentModel;

namespace Daltedor.Common.RateCategory
{
    public enum Zone
    {
        /// <summary>
        /// Local is 0, so an unset Zone field defaults to Local.
        /// </summary>
        [Description("Local")]
        Local = 0,
        [Description("Zone 1")]
        Zone1 = 1,
        [Description("Zone 2")]
        Zone2 = 2,
        [Description("Zone 3")]
        Zone3 = 3,
        [Description("Zone 4")]
        Zone4 = 4,
        [Description("Zone 5")]
        Zone5 = 5,
        [Description("Zone 6")]
        Zone6 = 6,
        [Description("Zone 7")]
        Zone7 = 7,
        [Description("Zone 8")]
        Zone8 = 8,
        [Description("Regional Box A")]
        RegionalBoxA = 9,
        [Description("Regional Box B")]
        RegionalBoxB = 10,
        [Description("APO/FPO")]
        APOFPO = 11,
        /// <summary>
        /// Values are explicit, so Regional Box C keeps 12 after APO/FPO whatever the member order.
        /// </summary>
        [Description("Regional Box C")]
        RegionalBoxC = 12
    }
}
