// Stand-in for the online rates client daltedor.GetRates (not available here): the members that 013's
// GetRatesApi and ALTALIXRateCalcWrapper call. It asks the host for the web-service address and the
// transfer-auth token as the real client would, reports through the host's log callback, and reaches
// no network, so rates never become available through it.
using System.IO;

namespace daltedor.GetRates
{
    /// <summary>The host gives the web-service address and a transfer-auth token; false when it has none.</summary>
    public delegate bool GetSwsimUrlAndTransferAuthCallback(out string swsim_url, out string transfer_auth);

    public delegate void LogCallback(string message);

    /// <summary>Called when downloaded rates are ready to be used.</summary>
    public delegate void RatesAvailableCallback();

    public class GetRates
    {
        private LogCallback log_;
        private bool initialized_;

        /// <summary>Amounts the engine gives in place of a rate (whole dollars).</summary>
        public static ulong GetRateNotAvailableValue() { return 99999; }
        public static ulong GetRateIncludedValue() { return 0; }
        public static ulong GetRateInvalidValue() { return 99998; }

        /// <summary>
        /// True once the app-data folder exists and the host gave an address and a token. The stand-in
        /// fetches nothing, so rates_available is never called.
        /// </summary>
        public bool Initialize(string app_data_folder, GetSwsimUrlAndTransferAuthCallback get_swsim_url_and_transfer_auth,
            LogCallback log, RatesAvailableCallback rates_available, bool force_reload)
        {
            log_ = log;
            initialized_ = false;
            if (string.IsNullOrEmpty(app_data_folder) || !Directory.Exists(app_data_folder))
            {
                Log("GetRates: app data folder not found: " + app_data_folder);
                return false;
            }

            string url = null, token = null;
            if (get_swsim_url_and_transfer_auth == null || !get_swsim_url_and_transfer_auth(out url, out token)
                || string.IsNullOrEmpty(url) || string.IsNullOrEmpty(token))
            {
                Log("GetRates: no web service address or transfer auth from the host");
                return false;
            }

            Log("GetRates: stand-in, no rates fetched from " + url);
            initialized_ = true;
            return true;
        }

        public void Uninitialize()
        {
            if (initialized_)
                Log("GetRates: uninitialized");
            initialized_ = false;
        }

        private void Log(string message)
        {
            if (log_ != null)
                log_(message);
        }
    }
}
