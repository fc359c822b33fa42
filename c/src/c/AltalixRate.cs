// The rest of AltalixRate: loading one rate set from the rating-data folder, written from its callers
// in ALTALIXRateApis.cs.
using System;

using rates = daltedor.rates;

namespace c
{
    internal partial class AltalixRate
    {
        /// <summary>
        /// Loads rate set ratesetid from the files in path (no download) into a new rate_manager, and
        /// sets rate_hash to the hash of those files. A loaded manager is kept unless force_reload;
        /// rates_reloaded tells whether the files were read. False (and no manager) when the folder
        /// cannot be loaded.
        /// </summary>
        protected static bool Initialize(string path, ref rates.RateManager rate_manager, ref string rate_hash, bool force_reload, ref bool rates_reloaded, int ratesetid)
        {
            rates_reloaded = false;
            // The engine reads its configuration before anything else is done with it.
            rates.RateManager.Config = new ALTALIXRateCalcConfiguration();

            if (rate_manager != null && !force_reload)
                return true;

            try
            {
                // The engine keeps the parsed tables in static maps, first come per id, so a new
                // manager reloads them to read its own folder.
                rate_manager = new rates.RateManager();
                rate_manager.Initialize(path, false, true, ratesetid);
                rate_hash = rate_manager.GetRatingFilesSha1Hash(path);
                rates_reloaded = true;
                return true;
            }
            catch (Exception)
            {
                rate_manager = null;
                rate_hash = "";
                return false;
            }
        }
    }
}
