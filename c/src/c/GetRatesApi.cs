/*
 * Keeps one shared GetRates instance. It is created on the first Initialize or replaced on a
 * forced reload, and the setup arguments, force_reload included, are then forwarded to that
 * instance.
 */
using System.Diagnostics;

using daltedor.GetRates;

namespace c
{
    internal class GetRatesApi
    {
        protected static GetRates get_rates_api_ = null;

        public static GetRates Instance()
        {
            return get_rates_api_;
        }

        public static bool Initialize(string app_data_folder, GetSwsimUrlAndTransferAuthCallback get_swsim_url_and_transfer_auth_func,
            LogCallback log_error_func, RatesAvailableCallback rates_available_callback, bool force_reload)
        {
            if (get_rates_api_ == null || force_reload)
            {
                // If the constructor below throws, the field is left null rather than holding the
                // previous instance.
                get_rates_api_ = null;
                get_rates_api_ = new GetRates();
            }

            Debug.Assert(get_rates_api_ != null);
            return get_rates_api_.Initialize(app_data_folder, get_swsim_url_and_transfer_auth_func, log_error_func, rates_available_callback, force_reload);
        }

        public static void Uninitialize()
        {
            // The null check makes repeated Uninitialize calls harmless.
            if (get_rates_api_ != null)
            {
                get_rates_api_.Uninitialize();
                get_rates_api_ = null;
            }
        }
    }
}
