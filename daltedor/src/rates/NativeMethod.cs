/*
 * Declares the ratecalc.dll entry points, imported by ordinal. InitializeRDCCode opens a rate set
 * folder and returns a handle, InitRateCalcRDCCodeRS prepares it, GetRDCCode maps a ZIP pair, mail
 * class and form factor to an int, and the two Uninit calls release it.
 */
using System.Runtime.InteropServices;

namespace daltedor.rates
{
    using postalproto = daltedor.altalix.rates.protocol;

    /// <summary>
    /// P/Invoke class P/Invoke Rate Calc API declaration
    /// </summary>
    static class NativeMethod
    {

        [DllImport("ratecalc.dll", EntryPoint = "#4000", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr InitializeRDCCode(string rateset_folder);

        /// <summary>
        /// Takes the handle by ref, so the native side can overwrite the caller's variable.
        /// </summary>
        [DllImport("ratecalc.dll", EntryPoint = "#4001", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UninitializeRDCCode(ref System.IntPtr rateset_handle);

        /// <summary>
        /// U1 reads the result as a one-byte bool, not a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("ratecalc.dll", EntryPoint = "#4002", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool InitRateCalcRDCCodeRS(System.IntPtr rateset_handle);

        [DllImport("ratecalc.dll", EntryPoint = "#4003", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UninitRateCalcRDCCodeRS(System.IntPtr rateset_handle);

        [DllImport("ratecalc.dll", EntryPoint = "#4004", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRDCCode(System.IntPtr rateset_handle, string pszZipFrom, string pszZipTo, postalproto.MailClass eClass, int formFactor);
    }
}
