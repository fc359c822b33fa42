/*
 * Turns each of the eight NOEEI members of PfcCode into its exemption text, for example Noeei302d
 * into "NOEEI 30.2(d)"; None, the FC members and any other value give an empty string.
 */
namespace daltedor.altalix.rates.protocol
{
    public static class PfcCodeExtensions
    {
        /// <summary>
        /// The parameter has no this modifier, so callers write
        /// PfcCodeExtensions.ToPfcString(code), not code.ToPfcString().
        /// </summary>
        public static string ToPfcString(PfcCode code)
        {
            switch (code)
            {
                case PfcCode.Noeei3040:
                    return "NOEEI 30.40";
                case PfcCode.Noeei302d:
                    return "NOEEI 30.2(d)";
                case PfcCode.Noeei3037a:
                    return "NOEEI 30.37(a)";
                case PfcCode.Noeei302d2:
                    return "NOEEI 30.2(d2)";
                case PfcCode.Noeei3039:
                    return "NOEEI 30.39";
                case PfcCode.Noeei3036:
                    return "NOEEI 30.36";
                case PfcCode.Noeei3037h:
                    return "NOEEI 30.37(h)";
                case PfcCode.Noeei3037y:
                    return "NOEEI 30.37(y)";
                default:
                    return "";
            }
        }
    }
}
