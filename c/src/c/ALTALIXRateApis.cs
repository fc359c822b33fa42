/*
 * Holds loaded rate data for three rate sets, each in its own class with private static state: the
 * rate manager, its hash, the source path, a per-set response cache and a bypass flag. Initialize
 * records the path and passes that state by ref to AltalixRate.Initialize; later forced reloads
 * reuse the stored path. GetCreateCalculator asks the manager for a calculator for the set's id,
 * and UnInitialize returns the set to its unloaded state. ALTALIXRateCalcConfiguration supplies
 * empty defaults for the rate configuration interface.
 */
using System.Collections.Generic;

using rates = daltedor.rates;
using daltedor.altalix.rates.protocol;

namespace c
{
    /// <summary>
    /// Every setting returns an empty string, zero, false or null. The members are virtual so a
    /// subclass can supply real values.
    /// </summary>
    internal class ALTALIXRateCalcConfiguration : daltedor.altalix.rates.IRateCalcConfiguration
    {
        public virtual string ManifestAndRatingRatingURL { get { return "";} }
        public virtual string RateTableVersion { get { return "";} }
        public virtual decimal ResellerMeterFundingFactor { get { return 0;} }
        public virtual bool UseNewGlobalPostRateStructure { get { return false;} }
        public virtual int[] PreloadedPostalRateSetIDList { get { return null; } }
        public virtual string ManifestAndRatingAshxRatingURL { get { return "";} }
        public virtual bool UseS3Implementation { get { return false; } }
        public virtual System.DateTime? RateChangeDate { get { return null; } }
    }

    /// <summary>
    /// Rate set 2. Unlike the other rate sets, Initialize here loads nothing unless a forced reload
    /// finds the manager already loaded; otherwise the manager is loaded on the first GetCreateCalculator.
    /// </summary>
    internal class AltalixRateZipExclusion : AltalixRate
    {
        private static daltedor.rates.RateManager rate_manager_ = null;
        private static string rate_hash_ = "";
        private static string rate_path_ = "";        
        /// <summary>
        /// Rate set id passed to every load and calculator request for this class; the other two
        /// sets use 0 and 1.
        /// </summary>
        private static int ratesetid_ = 2;
        private static Dictionary<string, cache_item> rate_cache_ = null;
        private static bool bypass_cache = false;        

        public static bool GetBypassCache()
        {
            return bypass_cache;
        }

        public static void SetBypassCache(bool val)
        {
            bypass_cache = val;
        }

        public static Dictionary<string, cache_item> GetRateCache()
        {
            return rate_cache_;
        }

        public static bool Initialize(string path, bool force_reload, ref bool rates_reloaded)
        {
            // The cache is replaced on every call, forced reloads included, so cached responses
            // never survive an Initialize.
            rate_cache_ = new Dictionary<string, cache_item>();
            // A forced reload keeps the path stored by an earlier non-forced call and ignores the
            // path argument.
            if (!force_reload) rate_path_ = path;
            else if (rate_manager_ != null)
                return AltalixRate.Initialize(rate_path_, ref rate_manager_, ref rate_hash_, force_reload, ref rates_reloaded, ratesetid_);
            return true;
        }

        public static void UnInitialize()
        {
            rate_cache_ = null;
            rate_manager_ = null;
            rate_path_ = rate_hash_ = "";
        }

        public static rates.RateManager Instance()
        {
            return rate_manager_;
        }

        public static rates.RateCalculator GetCreateCalculator(string src_zip)
        {
            bool rates_reloaded = false;
            // Loads lazily from the path stored by Initialize. Before any non-forced Initialize,
            // that path is empty.
            if (rate_manager_ == null)
            {
                AltalixRate.Initialize(rate_path_, ref rate_manager_, ref rate_hash_, false, ref rates_reloaded, ratesetid_);
            }
            // No consolidator map is passed for this rate set.
            return rate_manager_.GetCreateCalculator(ratesetid_, 0, (Dictionary<Carrier, int>)null, false);
        }

        public static string GetHash()
        {
            return rate_hash_;
        }
    }

    /// <summary>
    /// Rate set 0. Unlike rate set 2, it loads as soon as Initialize is called.
    /// </summary>
    internal class AltalixRateBase : AltalixRate
    {
        private static daltedor.rates.RateManager rate_manager_ = null;
        private static string rate_hash_ = "";
        private static string rate_path_ = "";
        private static int ratesetid_ = 0;
        private static Dictionary<string, cache_item> rate_cache_ = null;
        private static bool bypass_cache = false;        

        public static bool GetBypassCache()
        {
            return bypass_cache;
        }

        public static void SetBypassCache(bool val)
        {
            bypass_cache = val;
        }

        public static Dictionary<string, cache_item> GetRateCache()
        {            
            return rate_cache_;
        }
     
        public static bool Initialize(string rate_path, bool force_reload, ref bool rates_reloaded)
        {
            rate_cache_ = new Dictionary<string, cache_item>();
            if (!force_reload) rate_path_ = rate_path;
            // Both the first load and forced reloads go through here. The manager, hash and path
            // are passed by ref so the shared routine can update this class's fields.
            return AltalixRate.Initialize(rate_path_, ref rate_manager_, ref rate_hash_, force_reload, ref rates_reloaded, ratesetid_);
        }

        public static void UnInitialize()
        {            
            rate_cache_ = null;
            rate_manager_ = null;
            rate_path_ = rate_hash_ = "";
        }

        public static rates.RateManager Instance()
        {
            return rate_manager_;
        }

        /// <summary>
        /// Requires a loaded manager: calling this while rate_manager_ is null, before Initialize
        /// or after UnInitialize, throws NullReferenceException.
        /// </summary>
        public static rates.RateCalculator GetCreateCalculator(bool useconsolidatorids, string src_zip)
        {
            if (useconsolidatorids)
            {
                // With consolidator ids, the map is built from src_zip with true as the first
                // argument; AltalixRatePlus passes false instead.
                return rate_manager_.GetCreateCalculator(ratesetid_, 0, ALTALIXRateCalcWrapper.BuildConsolidatorMap(true, src_zip), false);
            }

            return rate_manager_.GetCreateCalculator(ratesetid_, 0, (Dictionary<Carrier, int>)null, false);
        }

        public static string GetHash()
        {
            return rate_hash_;
        }
    }

    /// <summary>
    /// Rate set 1, loaded by Initialize in the same way as rate set 0.
    /// </summary>
    internal class AltalixRatePlus : AltalixRate
    {
        private static daltedor.rates.RateManager rate_manager_ = null;
        private static string rate_hash_ = "";
        private static string rate_path_ = "";
        private static int ratesetid_ = 1;
        private static Dictionary<string, cache_item> rate_cache_ = null;
        private static bool bypass_cache = false;

        /// <summary>
        /// Returns true whatever SetBypassCache stored, so callers of this set always see the cache
        /// as bypassed.
        /// </summary>
        public static bool GetBypassCache()
        {
            return true;
        }

        public static void SetBypassCache(bool val)
        {
            bypass_cache = val;
        }

        public static Dictionary<string, cache_item> GetRateCache()
        {
            return rate_cache_;
        }
    
        public static bool Initialize(string path, bool force_reload, ref bool rates_reloaded)
        {
            rate_cache_ = new Dictionary<string, cache_item>();
            if (!force_reload) rate_path_ = path;
            return AltalixRate.Initialize(rate_path_, ref rate_manager_, ref rate_hash_, force_reload, ref rates_reloaded, ratesetid_);
        }

        public static void UnInitialize()
        {
            rate_cache_ = null;
            rate_manager_ = null;
            rate_path_ = rate_hash_ = "";
        }

        public static rates.RateManager Instance()
        {
            return rate_manager_;
        }

        public static rates.RateCalculator GetCreateCalculator(bool useconsolidatorids, string src_zip)
        {
            if (useconsolidatorids)
            {
                return rate_manager_.GetCreateCalculator(ratesetid_, 0, ALTALIXRateCalcWrapper.BuildConsolidatorMap(false, src_zip), false);
            }

            return rate_manager_.GetCreateCalculator(ratesetid_, 0, (Dictionary<Carrier, int>)null, false);
        }

        public static string GetHash()
        {
            return rate_hash_;
        }
        
    }

    internal partial class AltalixRate
    {        
        /// <summary>
        /// Protected, so only subclasses construct it; the rate-set classes are used through static
        /// members.
        /// </summary>
        protected AltalixRate()
        {
        }

        /// <summary>
        /// Resets the manager, path and hash passed by ref to their unloaded values.
        /// </summary>
        protected static void UnInitialize(ref rates.RateManager rate_manager, ref string rate_path, ref string rate_hash)
        {            
            rate_manager = null;
            rate_path = rate_hash = "";            
        }       
    }
}
