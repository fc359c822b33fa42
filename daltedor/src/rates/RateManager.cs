/*
 * Loads rating tables (postal, insurance, consolidator, zone, holiday and zip-to-consolidator
 * data) from JSON files under a local rating folder, keeps the parsed results in static per-type
 * caches, and hands them out as rate calculators, as raw JSON bundles or as combined hashes.
 * Initialize loads the startup tables and preloads rate sets. Each later lookup reads an info map
 * first; on a miss it goes through InitializeRatingInfo, which passes through the downloader cache
 * (CacheRateSetDownloader) to ReadRateInfo and ReadRatingFiles, and then registers the result in
 * the info map (CacheRateSetInfo). The caches and their ReaderWriterLocks are static, so every
 * instance sees and clears the same data. The holiday tables, the zip-to-consolidator table and
 * the EDT hash are kept per instance and only Initialize fills them, so GetLocalRateData and
 * CalculateCombinbedRateHash rely on Initialize having run on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

using daltedor.altalix.rates;
using daltedor.altalix.rates.protocol;
using RateAPI.RateSet.Minimalistic;
using RateAPI.Data;
using System.Text.RegularExpressions;

namespace daltedor.rates {
    /// <summary>
    /// Disposing any instance empties rate data that all instances read, so a Clear or Dispose on
    /// one instance forces every other instance to reload on its next lookup.
    /// </summary>
    public class RateManager : System.IDisposable {

        /// <summary>
        /// Every method of this logger has an empty body, so each log call in the class is
        /// discarded and never throws. Failures show only through exceptions, return values or
        /// empty fields, never through log output.
        /// </summary>
        private class NoopLog {

            public void Info(String a) { }
            public void WarnFormat(params object[] list) { }
            public void ErrorFormat(params object[] list) { }
            public void InfoFormat(params object[] list) { }
            public void Error(params object[] list) { }
            public void Warn(params object[] list) { }
            public void Debug(params object[] list) { }
            public void DebugFormat(params object[] list) { }
        }
        private static readonly NoopLog log = new NoopLog();

        private static string rateSetBaseURL = "";
        /// <summary>
        /// Copied from configuration by a downloading Initialize and used as a folder level in
        /// rate-set paths built by ReadRateInfo and in URLs built by GetManifestAndRatingAshxUrl.
        /// It is static, so the last downloading Initialize on any instance decides the value for
        /// all of them.
        /// </summary>
        private static string rateTableVersion = "";
        /// <summary>
        /// Names the same base folder that the literal paths in Initialize, GetLocalRateData and
        /// ReadRateInfo spell out in full. Changing this constant alone does not move those reads.
        /// </summary>
        public const string ratingDataBasePath = @"c:\rating data";
        /// <summary>
        /// When a local-mode path contains this text, postal and zone files that are missing from
        /// it are skipped, and the GP country group file is not loaded at all.
        /// </summary>
        public const string ratingDataZipExclusion = @"Rating Data ZipExclusion";
        /// <summary>
        /// Holds the first non-null configuration assigned through Config. Downloading Initialize,
        /// GetCreateCalculator and the default postal preload list all read it, so it must be set
        /// before those run.
        /// </summary>
        private static IRateCalcConfiguration config_;
        public static IRateCalcConfiguration Config
        {
            get { return GetConfig(); }
            set { SetConfig(value); }
        }

        /// <summary>
        /// A value is stored only while config_ is still null. Once a configuration is stored,
        /// later assignments are ignored silently and cannot replace it. Assigning null while it is
        /// null leaves it null.
        /// </summary>
        private static void SetConfig(IRateCalcConfiguration config)
        {
            if (config_ == null)
            {
                config_ = config;
            }
        }

        private static IRateCalcConfiguration GetConfig()
        {
            return config_;
        }
        private static bool useS3Implementation_ = false;

        // cache for rate data read by the downloader
        private static System.Threading.ReaderWriterLock postalRateSetDownloaderLock = new System.Threading.ReaderWriterLock();
        /// <summary>
        /// Holds whatever ReadRateInfo returned for each id, filled only in downloading mode.
        /// Clearing it forces the next miss for an id to read files again.
        /// </summary>
        private static Dictionary<int, object> postalRateSetDownloaderCache = new Dictionary< int, object>();
        /// <summary>
        /// The info map is the tier that callers check first. An id appears here only after
        /// CacheRateSetInfo runs, and the first object stored for an id is the one every later
        /// caller receives.
        /// </summary>
        private static System.Threading.ReaderWriterLock postalRateSetIdToInfoLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> postalRateSetIdToInfoMap = new Dictionary<int, object>();

        private static System.Threading.ReaderWriterLock insuranceRateSetDownloaderLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> insuranceRateSetDownloaderCache = new Dictionary<int, object>();
        private static System.Threading.ReaderWriterLock insuranceRateSetIdToInfoLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> insuranceRateSetIdToInfoMap = new Dictionary<int, object>();

        private static System.Threading.ReaderWriterLock consolidatorRateSetDownloaderLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> consolidatorRateSetDownloaderCache = new Dictionary<int, object>();
        private static System.Threading.ReaderWriterLock consolidatorRateSetIdToInfoLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> consolidatorRateSetIdToInfoMap = new Dictionary<int, object>();

        private static System.Threading.ReaderWriterLock consolidatorParcelGuardRateSetDownloaderLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> consolidatorParcelGuardRateSetDownloaderCache = new Dictionary<int, object>();
        private static System.Threading.ReaderWriterLock consolidatorParcelGuardRateSetIdToInfoLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> consolidatorParcelGuardRateSetIdToInfoMap = new Dictionary<int, object>();

        /// <summary>
        /// Zone maps are keyed by zip code, except key 0, which holds the default zone tables.
        /// Reading key 0 also installs the static ZoneCalculator data.
        /// </summary>
        private static System.Threading.ReaderWriterLock zoneDownloaderLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> zoneDownloaderCache = new Dictionary<int, object>();
        private static System.Threading.ReaderWriterLock zoneInfoLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> zoneInfoMap = new Dictionary<int, object>();

        /// <summary>
        /// Consolidator zone and remote-area data are single tables. Every call in this class uses
        /// key 0 for them.
        /// </summary>
        private static System.Threading.ReaderWriterLock consolidatorZoneDownloaderLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> consolidatorZoneDownloaderCache = new Dictionary<int, object>();
        private static System.Threading.ReaderWriterLock consolidatorZoneInfoLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> consolidatorZoneInfoMap = new Dictionary<int, object>();

        private static System.Threading.ReaderWriterLock consolidatorRemoteAreaDownloaderLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> consolidatorRemoteAreaDownloaderCache = new Dictionary<int, object>();
        private static System.Threading.ReaderWriterLock consolidatorRemoteAreaInfoLock = new System.Threading.ReaderWriterLock();
        private static Dictionary<int, object> consolidatorRemoteAreaInfoMap = new Dictionary<int, object>();

        // This data is not cached because there is only one copy of it
        private static System.Threading.ReaderWriterLock edtInfoLock = new System.Threading.ReaderWriterLock();
        /// <summary>
        /// Taken only as a reader lock, around reads of the GP country group file in
        /// GetLocalRateData. Nothing in this class takes it as a writer.
        /// </summary>
        private static System.Threading.ReaderWriterLock gpCountryGroupInfoLock = new System.Threading.ReaderWriterLock();

        /// <summary>
        /// Maps the key "postal|insurance|consolidatorInsurance|ids|" to the base SHA-1 hex of the
        /// combined hash, computed before user fees are added. Entries are never removed.
        /// </summary>
        private static Dictionary<string, string> combinedRateHashCodeMap = new Dictionary<string, string>();
        private static System.Threading.ReaderWriterLock combinedRateHashCodeLock = new System.Threading.ReaderWriterLock();

        // Other variables
        private bool disposed = false;
        /// <summary>
        /// Both URLs are copied from configuration by a downloading Initialize. The ashx URL is the
        /// base that GetManifestAndRatingAshxUrl extends with a rate-set id and the table version.
        /// </summary>
        private static string manifestAndRatingUrl_;
        private static string manifestAndRatingAshxUrl_;

        /// <summary>
        /// These per-instance flags become true only after their table loads. A later Initialize on
        /// the same instance therefore skips tables already loaded, unless reload resets the flags.
        /// </summary>
        private bool isPostalHolidaysInitialized = false;
        private bool isRDCCodeInitialized = false;
        private bool isZipToConsolidatorInfoInitialized = false;
        private bool isCarrierHolidaysInitialized = false;
        /// <summary>
        /// These are per-instance copies of the startup tables. GetLocalRateData sends holiday and
        /// zip text only when they are present, and CalculateCombinbedRateHash throws on a cache
        /// miss while postalHolidayInfo, zipToConsolidatorInfo or CarrierHolidayInfo is null.
        /// </summary>
        private PostalHolidayInfo postalHolidayInfo = null;
        private ZipToConsolidatorInfo zipToConsolidatorInfo = null;
        private PostalHolidayInfo CarrierHolidayInfo = null;
        private bool isGPCountryGroupInfoInitialized = false;

        /// <summary>
        /// Holds the text of the EDT hash file read by a downloading Initialize. It stays empty
        /// when the file is absent or when download or retrieveEDTHash is false, and it is added as
        /// is to the combined rate hash.
        /// </summary>
        private string EDTHash = "";
        /// <summary>
        /// Used as the folder for every ReadRateInfo call when download is false. It is set on each
        /// Initialize call, even when downloading.
        /// </summary>
        private string pathHint_;

        /// <summary>
        /// Loads nothing by itself. Call Initialize before any lookup, otherwise the instance
        /// holiday and zip tables stay null.
        /// </summary>
        public RateManager()
        {
            log.Debug("Invoked RateManager constructor... not yet initialized.");
        }

        /// <summary>
        /// Loads in a fixed order: the EDT hash, postal holidays, zip-to-consolidator data, GP
        /// country groups, the default zone (id 0), then postal, insurance and consolidator rate
        /// sets. When download is true, Config must already be set because its properties are read
        /// here. When download is false, every file comes from pathHint, and ratesetid_hint is the
        /// only id loaded for postal, insurance and consolidator sets. A table that cannot be read
        /// surfaces as an exception from ReadRateInfo or LoadRateFile.
        /// </summary>
        public void Initialize(string pathHint = "", bool download = true, bool reload = false, int ratesetid_hint = 1, bool retrieveEDTHash = true)
        {
            log.DebugFormat("Starting RateManager Initialize with pathHint={0}, download={1}, reload={2}, ratesetid_hint={3} and retrieveEDTHash={4}", pathHint, download, reload, ratesetid_hint, retrieveEDTHash);

            if (reload)
            {
                isPostalHolidaysInitialized = false;
                isRDCCodeInitialized = false;
                postalHolidayInfo = null;
                isZipToConsolidatorInfoInitialized = false;
                zipToConsolidatorInfo = null;
                isCarrierHolidaysInitialized = false;
                CarrierHolidayInfo = null;

                isGPCountryGroupInfoInitialized = false;
                
                log.Debug("Called the reload during RateManager Initialize. Executing Dispose(true).");
                // disposed is reset first because Dispose(true) skips its clearing once disposed
                // is true. Without this, a second reload on the same instance would leave the
                // shared maps filled.
                disposed = false;
                Dispose(true);

            }

            pathHint_ = pathHint;
            // Configuration is copied into static fields only when downloading. In local mode, the
            // version and URLs keep whatever an earlier downloading Initialize stored, or stay
            // empty.
            if (download) {
                rateTableVersion = ((IRateCalcConfiguration)Config).RateTableVersion;
                manifestAndRatingUrl_ = Config.ManifestAndRatingRatingURL;
                manifestAndRatingAshxUrl_ = Config.ManifestAndRatingAshxRatingURL;
                rateSetBaseURL = Config.ManifestAndRatingRatingURL;
                useS3Implementation_ = Config.UseS3Implementation;
            }

            if (download && retrieveEDTHash) {
                TextReader textReader = null;
                // The EDT reader lock keeps this read from overlapping any code in this class that
                // uses the same lock around EDT file access.
                edtInfoLock.AcquireReaderLock(-1);
                try {
                    // The hash file is optional: when it is missing, EDTHash keeps its previous
                    // value. A read error is swallowed, and finally still closes the reader and
                    // releases the lock.
                    if (File.Exists(@"c:\rating data\jsonEDT\edtJsonHash.txt")) {
                        textReader = new StreamReader(@"c:\rating data\jsonEDT\edtJsonHash.txt");
                        EDTHash = textReader.ReadToEnd();
                    }
                }
                catch (System.Exception e) {
                    log.ErrorFormat("RateManager.Initialize: FAILED Getting ZoneHash from {0} file, Exception = {1}", @"c:\rating data\jsonEDT\edtJsonHash.txt", e);
                }
                finally {
                    if (textReader != null) {
                        textReader.Close();
                    }
                    edtInfoLock.ReleaseReaderLock();
                }            
            }

            // If PHolidaysHash and zipToConsolidatorInfoHash have not been initialized, then the map will be initialized by the following code.
            // These maps will not be reinitialized if it has been. 
            // But it will be reinitialized if the Dispose(true) during reload has been invoked.
            if (!isPostalHolidaysInitialized)
            {
                // retrieve the Postal holidays and populate the cache
                postalHolidayInfo = (PostalHolidayInfo)
                    ReadRateInfo(0, RateSets.RateSetType.PostalHoliday, download);
                if (postalHolidayInfo == null)
                {
                    log.ErrorFormat("RateManager.Initialize: Failed to load postal holidays json data");
                }
                else
                {
                    // Each time this branch runs, AddHolidays is called on the static
                    // PostalHolidayCalculator with the freshly read table under
                    // Carrier.InvalidCarrier. The branch runs again after a reload.
                    RateAPI.RateSet.Minimalistic.PostalHolidayCalculator.AddHolidays(postalHolidayInfo.PHolidayData, Carrier.InvalidCarrier);
                    log.DebugFormat("RateManager.Initialize: Succeeded in loading the postal holidays json data");
                    isPostalHolidaysInitialized = true; //only set to true if init succeed
                }
            }

            if (!isZipToConsolidatorInfoInitialized)
            {
                // retrieve the zip to consolidator Info and populate the cache
                zipToConsolidatorInfo = (ZipToConsolidatorInfo) ReadRateInfo(0, RateSets.RateSetType.ZipToConsolidator, download);
                if (zipToConsolidatorInfo == null)
                {
                    log.ErrorFormat("RateManager.Initialize: Failed to load zip to consolidator Info json data");
                }
                else
                {
                    // Replaces the static table that GetConsolidator later queries through
                    // ZipToConsolidatorCalculator. Every instance shares it.
                    RateAPI.RateSet.Minimalistic.ZipToConsolidatorCalculator.ZipConsolidatorData = zipToConsolidatorInfo.ZipConsolidatorData;
                    log.DebugFormat("RateManager.Initialize: Succeeded in loading the zip to consolidator Info json data");
                    isZipToConsolidatorInfoInitialized = true; //only set to true if init succeed
                }
            }

            if (!isGPCountryGroupInfoInitialized)
            {
                // For GPCountryGroups, ReadRateInfo returns a boxed bool rather than an info
                // object. It is true only when the country group JSON parsed and was passed to
                // GPCountryGroupInfo.Init, which is why the result is cast to bool.
                bool success = (bool)ReadRateInfo(0, RateSets.RateSetType.GPCountryGroups, download);
                if (!success)
                {
                    log.ErrorFormat("RateManager.Initialize: Failed to load GP country group json data");
                }
                else
                {
                    log.DebugFormat("RateManager.Initialize: Succeeded in loading GP country group json data");
                    isGPCountryGroupInfoInitialized = true;
                }
            }

            // retrieve the zone and populate the cache
            ZoneInfo dfltInfo = (ZoneInfo)InitializeRatingInfo(0, RateSets.RateSetType.Zone, download);
            // Zone id 0 is the default table set. Reading it is what loads the static
            // ZoneCalculator tables (see ReadRatingFiles), and the result is kept under key 0 in
            // zoneInfoMap.
            if (dfltInfo == null)
            {
                log.ErrorFormat("RateManager.Initialize: Failed to load zone json data");
            }
            else
            {
                log.DebugFormat("RateManager.Initialize: Succeeded in loading the zone json data");
                isPostalHolidaysInitialized = true; //only set to true if init succeed
            }

            // retrieve the Postal RateSets and populate the cache
            if (!download)
            {
                // Local mode loads only the hinted postal id, from the pathHint folder.
                InitializeRatingInfo(ratesetid_hint, RateSets.RateSetType.Postal, download);
            }
            else
            {
                // Downloading mode preloads each DefaultPostalRateSet value and then each id in
                // Config.PreloadedPostalRateSetIDList. An id found in both lists is served from
                // the downloader cache the second time, so it is read only once.
                foreach (RateSets.DefaultPostalRateSet rs in Enum.GetValues(typeof(RateSets.DefaultPostalRateSet)))
                {


                    int dfltRateSetId = (int)rs;
                    InitializeRatingInfo(dfltRateSetId, RateSets.RateSetType.Postal, download);
                }

                foreach (int dfltRateSetId in Config.PreloadedPostalRateSetIDList)
                {
                    InitializeRatingInfo(dfltRateSetId, RateSets.RateSetType.Postal, download);
                }
            }
            
            // make sure the Postal rate maps were initialized
            int mapCount = 0;
            // The count is read under the reader lock only to log an empty map. An empty map does
            // not stop Initialize.
            postalRateSetIdToInfoLock.AcquireReaderLock(-1);
            try {
                mapCount = postalRateSetIdToInfoMap.Count;
            }
            finally {
                postalRateSetIdToInfoLock.ReleaseReaderLock();
            }
            if (mapCount == 0) {
                log.Debug("RateManager.Initialize: WARNING - the Postal RateSetId to RateSet Info Map is empty; assuming rating files were pre-downloaded");
            }
            

            // retrieve the Insurance RateSets and populate the cache
            if (!download)
            {
                // Local mode reuses the same ratesetid_hint that was used for the postal set.
                InitializeRatingInfo(ratesetid_hint, RateSets.RateSetType.UspsInsurance, download);
            }
            else
            {
                foreach (RateSets.DefaultUspsInsuranceRateSet rs in Enum.GetValues(typeof(RateSets.DefaultUspsInsuranceRateSet)))
                {
                    int dfltRateSetId = (int)rs;
                    InitializeRatingInfo(dfltRateSetId, RateSets.RateSetType.UspsInsurance, download);
                }
            }
            
            // make sure the Insurance rate maps were initialized
            insuranceRateSetIdToInfoLock.AcquireReaderLock(-1);
            try {
                mapCount = insuranceRateSetIdToInfoMap.Count;
            }
            finally {
                insuranceRateSetIdToInfoLock.ReleaseReaderLock();
            }
            if (mapCount == 0) {
                log.Info("RateManager.Initialize: WARNING - the Consolidator Insurance RateSetId to RateSet Map is empty; assuming rating files were pre-downloaded");
            }

            // retrieve the consolidator RateSets and populate the cache;
            // when not downloading, only the hinted rate set is loaded
            foreach (RateSets.DefaultConsolidatorRateSet rs in Enum.GetValues(typeof(RateSets.DefaultConsolidatorRateSet)))
            {
                int dfltRateSetId = (int)rs;
                // In local mode the loop body runs once and then breaks, so the enum values are
                // never used there. In downloading mode, each DefaultConsolidatorRateSet value is
                // loaded.
                if (!download)
                    dfltRateSetId = ratesetid_hint;
                InitializeRatingInfo(dfltRateSetId, RateSets.RateSetType.Consolidator, download);

                if (!download)
                    break;
            }


            // make sure the Consolidator rate maps were initialized
            consolidatorRateSetIdToInfoLock.AcquireReaderLock(-1);
            try {
                mapCount = consolidatorRateSetIdToInfoMap.Count;
            }
            finally {
                consolidatorRateSetIdToInfoLock.ReleaseReaderLock();
            }
            if (mapCount == 0) {
                log.Debug("RateManager.Initialize: WARNING - the Consolidator RateSetId to RateSet Info Map is empty; assuming rating files were pre-downloaded");
            }

            log.Debug("Completed RateManager Initialize...");
        }

        /// <summary>
        /// Find the local rate calculator for a known ratesetid based on values that were passed in
        /// </summary>
        public RateCalculator GetCreateCalculator(int postalRateSetId, int insuranceRateSetId, bool download = true)
        {
            // Passes parcel guard id 0 and no consolidator ids, so the calculator gets no carrier
            // rate sets.
            return GetCreateCalculator(postalRateSetId, insuranceRateSetId, 0, null, download);
        }

        /// <summary>
        /// Same as the full overload, with parcel guard id 0.
        /// </summary>
        public RateCalculator GetCreateCalculator(int postalRateSetId, int insuranceRateSetId, 
            Dictionary<Carrier, int> consolidatorRatesetIds, bool download = true)
        {
            return  GetCreateCalculator(postalRateSetId, insuranceRateSetId, 0, 
                consolidatorRatesetIds, download);
        }


        /// <summary>
        /// Each id is looked up in its info map under a reader lock. On a miss it is loaded through
        /// InitializeRatingInfo, which may read files and throws if nothing can be read. The
        /// RateSet objects are new on every call, but the parsed tables inside them are the shared
        /// cached arrays. The rate-change date comes from Config.RateChangeDate, or
        /// DateTime.MinValue when it has no value, so Config must be set.
        /// </summary>
        public RateCalculator GetCreateCalculator(int postalRateSetId, int insuranceRateSetId, int consolidatorParcelGuardRateSetId,
            Dictionary<Carrier, int> consolidatorRatesetIds, bool download = true)
        {
            object postalRateSetInfo = null;
            postalRateSetIdToInfoLock.AcquireReaderLock(-1);
            try
            {
                // The reader lock is released before InitializeRatingInfo runs, because that call
                // takes the writer lock on this same map inside CacheRateSetInfo.
                postalRateSetIdToInfoMap.TryGetValue(postalRateSetId, out postalRateSetInfo);
            }
            finally
            {
                postalRateSetIdToInfoLock.ReleaseReaderLock();
            }

            // if null, go download; InitializeRatingInfo will handle cache hit or download and cache
            if (postalRateSetInfo == null)
            {
                postalRateSetInfo = InitializeRatingInfo(postalRateSetId, RateSets.RateSetType.Postal, download);
            }

            object insuranceRateSetInfo = null;
            insuranceRateSetIdToInfoLock.AcquireReaderLock(-1);
            try
            {
                insuranceRateSetIdToInfoMap.TryGetValue(insuranceRateSetId, out insuranceRateSetInfo);
            }
            finally
            {
                insuranceRateSetIdToInfoLock.ReleaseReaderLock();
            }

            // if null, go download; InitializeRatingInfo will handle cache hit or download and cache
            if (insuranceRateSetInfo == null)
            {
                insuranceRateSetInfo = InitializeRatingInfo(insuranceRateSetId, RateSets.RateSetType.UspsInsurance, download);
            }

            // The RateSets take the requested ids even when no info was found. Such a RateSet is
            // passed to the calculator with no data initialised.
            RateSet ratingSet = new RateSet(postalRateSetId);
            RateSet insuranceSet = new RateSet(insuranceRateSetId);

            if (postalRateSetInfo != null)
            {
                RateSetInfo rateSetInfo = (RateSetInfo)postalRateSetInfo;
                ratingSet.InitializeData(rateSetInfo.DRateData, rateSetInfo.DRateDataNext);
                ratingSet.InitializeData(rateSetInfo.IRateData, rateSetInfo.IRateDataNext);
                // Every RateSet built here gets the same change date, so one configuration value
                // decides for all sets when the Next tables apply.
                ratingSet.SetRateChangeDate(Config.RateChangeDate.HasValue ? Config.RateChangeDate.Value : DateTime.MinValue);
            }

            if (insuranceRateSetInfo != null)
            {
                InsuranceSetInfo insuranceInfo = (InsuranceSetInfo)insuranceRateSetInfo;
                insuranceSet.InitializeData(insuranceInfo.DInsuranceRateData, insuranceInfo.DInsuranceRateDataNext);
                insuranceSet.InitializeData(insuranceInfo.IInsuranceRateData, insuranceInfo.IInsuranceRateDataNext);
                insuranceSet.SetRateChangeDate(Config.RateChangeDate.HasValue ? Config.RateChangeDate.Value : DateTime.MinValue);
            }

            object consolidatorParcelGuardRateSetInfo = null;
            consolidatorParcelGuardRateSetIdToInfoLock.AcquireReaderLock(-1);
            try
            {
                consolidatorParcelGuardRateSetIdToInfoMap.TryGetValue(consolidatorParcelGuardRateSetId, 
                    out consolidatorParcelGuardRateSetInfo);
            }
            finally
            {
                consolidatorParcelGuardRateSetIdToInfoLock.ReleaseReaderLock();
            }
            RateSet consolidatorSet = null;
            RateCalculator calculator;

            if (consolidatorRatesetIds != null)
            {
                // Consolidator zone and remote-area data are loaded only when consolidator ids are
                // given, and always from key 0.
                object consolidatorZoneInfo = null;
                consolidatorZoneInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorZoneInfoMap.TryGetValue(0, out consolidatorZoneInfo);
                }
                finally
                {
                    consolidatorZoneInfoLock.ReleaseReaderLock();
                }
                // if null, go download; InitializeRatingInfo will handle cache hit or download and cache
                if (consolidatorZoneInfo == null)
                {
                    consolidatorZoneInfo = InitializeRatingInfo(0, RateSets.RateSetType.ConsolidatorZone, download);
                }
                ConsolidatorZoneInfo consolZoneInfo = (ConsolidatorZoneInfo)consolidatorZoneInfo;


                object consolidatorRemoteAreaInfo = null;
                consolidatorRemoteAreaInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorRemoteAreaInfoMap.TryGetValue(0, out consolidatorRemoteAreaInfo);
                }
                finally
                {
                    consolidatorRemoteAreaInfoLock.ReleaseReaderLock();
                }
                // if null, go download; InitializeRatingInfo will handle cache hit or download and cache
                if (consolidatorRemoteAreaInfo == null)
                {
                    consolidatorRemoteAreaInfo = InitializeRatingInfo(0, RateSets.RateSetType.ConsolidatorRemoteArea, download);
                }
                // The remote-area arrays are applied to every carrier rate set. For key 0,
                // ReadRatingFiles builds them as empty arrays.
                ConsolidatorRemoteAreaInfo consolRemoteAreaInfo = (ConsolidatorRemoteAreaInfo)consolidatorRemoteAreaInfo;

                Dictionary<Carrier, RateSet> consolidatorsDictionary = new Dictionary<Carrier,RateSet>();
                // A carrier whose rate set cannot be found is left out of the dictionary. Two
                // carriers that share one id each get their own RateSet, built from the same
                // cached tables.
                foreach (KeyValuePair<Carrier, int> entry in consolidatorRatesetIds)
                {
                   
                    object consolidatorRateSetInfo = null;
                    consolidatorRateSetIdToInfoLock.AcquireReaderLock(-1);
                    try
                    {
                        consolidatorRateSetIdToInfoMap.TryGetValue(entry.Value, out consolidatorRateSetInfo);
                    }
                    finally
                    {
                        consolidatorRateSetIdToInfoLock.ReleaseReaderLock();
                    }

                    // if null, go download; InitializeRatingInfo will handle cache hit or download and cache
                    if (consolidatorRateSetInfo == null)
                    {
                        consolidatorRateSetInfo = InitializeRatingInfo(entry.Value, RateSets.RateSetType.Consolidator, download);
                    }

                    if (consolidatorRateSetInfo != null)
                    {
                        RateSet carrierRateSet = new RateSet(entry.Value);
                        var consolidatorRateSet = (ConsolidatorRateSetInfo)consolidatorRateSetInfo;
                        carrierRateSet.InitializeData(consolidatorRateSet.IRateData, consolidatorRateSet.IRateDataNext);
                        carrierRateSet.InitializeData(consolidatorRateSet.DRateData, consolidatorRateSet.DRateDataNext);
                        carrierRateSet.InitializeConsolidatorRemoteAreaData(consolRemoteAreaInfo.DInfoData);
                        carrierRateSet.InitializeConsolidatorRemoteAreaData(consolRemoteAreaInfo.IInfoData);
                        carrierRateSet.SetRateChangeDate(Config.RateChangeDate.HasValue ? Config.RateChangeDate.Value : DateTime.MinValue);
                        // Add cannot hit a duplicate key, because the keys are the carriers of the
                        // input dictionary, which are already unique.
                        consolidatorsDictionary.Add(entry.Key, carrierRateSet);
                    }
                }
                calculator = new RateCalculator(ratingSet, insuranceSet, consolidatorSet, postalRateSetId, insuranceRateSetId, 
                    consolidatorParcelGuardRateSetId, consolidatorsDictionary);
            }
            else
            {
                calculator = new RateCalculator(ratingSet, insuranceSet, consolidatorSet, 
                    postalRateSetId, insuranceRateSetId, consolidatorParcelGuardRateSetId, null);
            }

            return calculator;
        }

        /// <summary>
        /// Packs raw JSON text, not parsed tables, into a RateData by re-reading each file from the
        /// folder recorded in its cached info object. A section is filled only when requested:
        /// postal data for a non-empty postalRateSetIds, insurance and consolidator insurance
        /// unless the id is -1, zone and EDT data per zip code, and consolidator data per distinct
        /// consolidator id, trimmed by the canPrint flags. Every cache miss here loads with
        /// download true, whatever mode Initialize used. File read errors are swallowed and leave
        /// the affected string fields as they were.
        /// </summary>
        public RateData GetLocalRateData(int[] postalRateSetIds, int insuranceRateSetId, int consolidatorInsuranceRateSetId, Dictionary<Carrier, int> consolidatorRatesetIds, int[] zipCodes, bool canPrintGP, bool canPrintDHLExpress, bool canPrintFedEx, bool canPrintUPS)
        {
            RateData localRateData = new RateData();
            RateSetInfo[] rateSetInfoList = null;
            ZoneInfo[] zoneInfoData = null;
            EDTInfo[] edtInfoData = null;
            ConsolidatorRateSetInfo[] consolidatorRateSetInfoList = null;

            // Holiday and zip-to-consolidator text is sent only with postal data. A call with only
            // zip codes or consolidator ids gets neither.
            if (postalRateSetIds != null && postalRateSetIds.Length > 0)
            {
                // Get the postal holiday data
                if (postalHolidayInfo != null)
                {
                    // A fresh PostalHolidayInfo is returned that holds only the raw holiday text;
                    // the parsed table and hash of the instance copy are not passed on. Without a
                    // prior Initialize on this instance, postalHolidayInfo is null and
                    // PostalHolidayInfo stays unset.
                    PostalHolidayInfo holidayInfo = new PostalHolidayInfo();
                    TextReader phTextReader = null;
                    try
                    {
                        // The path is PHolidaysPath joined to the file name by plain
                        // concatenation. It works only when the recorded folder ends with a
                        // separator, as the folders that ReadRateInfo builds in downloading mode
                        // do.
                        phTextReader = new StreamReader(postalHolidayInfo.PHolidaysPath + RateSets.PostalHolidayFile);
                        holidayInfo.PHolidays = phTextReader.ReadToEnd();
                        phTextReader.Close();
                    }

                    catch (System.Exception e)
                    {
                        log.Error("RateManager.GetRateData: Error while retrieving postal holidays data from json file. Ex =" + e);

                        try
                        {
                            if (phTextReader != null)
                            {
                                phTextReader.Close();

                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    localRateData.PostalHolidayInfo = holidayInfo;
                }

                // Get the zips to consolidators
                if (zipToConsolidatorInfo != null)
                {
                    ZipToConsolidatorInfo z2cInfo = new ZipToConsolidatorInfo();
                    TextReader zipConsolidatorTextReader = null;
                    try
                    {
                        // The same rule applies here: ZipConsolidatorPath must end with a
                        // separator, and the returned object carries only the raw text.
                        zipConsolidatorTextReader = new StreamReader(zipToConsolidatorInfo.ZipConsolidatorPath + RateSets.ZipToConsolidatorInfoFile);
                        z2cInfo.ZipConsolidator = zipConsolidatorTextReader.ReadToEnd();
                        zipConsolidatorTextReader.Close();
                    }
                    catch (System.Exception e)
                    {
                        log.Error("RateManager.GetRateData: Error while retrieving zip To consolidaor Info from json file. Ex =" + e);

                        try
                        {
                            if (zipConsolidatorTextReader != null)
                            {
                                zipConsolidatorTextReader.Close();
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    localRateData.ZipToConsolidatorInfo = z2cInfo;
                }

                // Array slots follow the order of postalRateSetIds. A set that cannot be found
                // leaves its slot null instead of shrinking the array.
                rateSetInfoList = new RateSetInfo[postalRateSetIds.Length];
                for (int j = 0; j < postalRateSetIds.Length; j++)
                {

                    object rateSetInfoObj = null;
                    postalRateSetIdToInfoLock.AcquireReaderLock(-1);
                    try
                    {
                        postalRateSetIdToInfoMap.TryGetValue(postalRateSetIds[j], out rateSetInfoObj);
                    }
                    finally
                    {
                        postalRateSetIdToInfoLock.ReleaseReaderLock();
                    }
                    if (rateSetInfoObj == null)
                    {
                        rateSetInfoObj = InitializeRatingInfo(postalRateSetIds[j], RateSets.RateSetType.Postal, true);
                    }

                    RateSetInfo rsInfo = (RateSetInfo)rateSetInfoObj;
                    if (rsInfo != null)
                    {
                        TextReader rateTextReader = null;
                        try
                        {
                            // The four postal files are read into string fields of the cached
                            // RateSetInfo itself, so the text stays on the shared object for later
                            // callers. Files 0 to 3 go to DomesticRate, DomesticRateNext,
                            // InternationalRate and InternationalRateNext.
                            rateTextReader = new StreamReader(rsInfo.RateSetPath + RateSets.PostalRateSetFiles[0]);
                            rsInfo.DomesticRate = rateTextReader.ReadToEnd();
                            rateTextReader.Close();

                            rateTextReader = new StreamReader(rsInfo.RateSetPath + RateSets.PostalRateSetFiles[1]);
                            rsInfo.DomesticRateNext = rateTextReader.ReadToEnd();
                            rateTextReader.Close();

                            rateTextReader = new StreamReader(rsInfo.RateSetPath + RateSets.PostalRateSetFiles[2]);
                            rsInfo.InternationalRate = rateTextReader.ReadToEnd();
                            rateTextReader.Close();

                            rateTextReader = new StreamReader(rsInfo.RateSetPath + RateSets.PostalRateSetFiles[3]);
                            rsInfo.InternationalRateNext = rateTextReader.ReadToEnd();
                            rateTextReader.Close();
                        }
                        catch (System.Exception ex)
                        {
                            // A failed read stops at that file. Fields read before it keep their
                            // new text, and later fields keep whatever they held before.
                            log.Error("RateManager.GetRateData: Error while retrieving rate data from json file. Ex =" + ex);

                            try
                            {
                                if (rateTextReader != null)
                                {
                                    rateTextReader.Close();
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }

                    rateSetInfoList[j] = rsInfo;
                }
                localRateData.RateSetInfo = rateSetInfoList;
            }

            // -1 means no insurance set is wanted. Any other id, including 0, is looked up and
            // loaded if needed.
            if (insuranceRateSetId != -1)
            {
                //Read Usps Insurance RateSetInfo And pack it into localRateData
                object rateSetInfoObj = null;
                insuranceRateSetIdToInfoLock.AcquireReaderLock(-1);
                try
                {
                    insuranceRateSetIdToInfoMap.TryGetValue(insuranceRateSetId, out rateSetInfoObj);
                }
                finally
                {
                    insuranceRateSetIdToInfoLock.ReleaseReaderLock();
                }
                if (rateSetInfoObj == null)
                {
                    rateSetInfoObj = InitializeRatingInfo(insuranceRateSetId, RateSets.RateSetType.UspsInsurance, true);
                }

                // When the lookup and the load both yield nothing, insRsInfo is null and
                // InsuranceSetInfo in the result is null.
                InsuranceSetInfo insRsInfo = (InsuranceSetInfo)rateSetInfoObj;
                if (insRsInfo != null)
                {
                    TextReader rateTextReader = null;
                    try
                    {
                        // The insurance files are read into the cached InsuranceSetInfo in the
                        // same D, D-next, I, I-next order used for postal sets.
                        rateTextReader = new StreamReader(insRsInfo.InsuranceSetPath + RateSets.UspsInsuranceRateSetFiles[0]);
                        insRsInfo.DomesticInsuranceRate = rateTextReader.ReadToEnd();
                        rateTextReader.Close();

                        rateTextReader = new StreamReader(insRsInfo.InsuranceSetPath + RateSets.UspsInsuranceRateSetFiles[1]);
                        insRsInfo.DomesticInsuranceRateNext = rateTextReader.ReadToEnd();
                        rateTextReader.Close();

                        rateTextReader = new StreamReader(insRsInfo.InsuranceSetPath + RateSets.UspsInsuranceRateSetFiles[2]);
                        insRsInfo.InternationalInsuranceRate = rateTextReader.ReadToEnd();
                        rateTextReader.Close();

                        rateTextReader = new StreamReader(insRsInfo.InsuranceSetPath + RateSets.UspsInsuranceRateSetFiles[3]);
                        insRsInfo.InternationalInsuranceRateNext = rateTextReader.ReadToEnd();
                        rateTextReader.Close();
                    }
                    catch (System.Exception ex)
                    {
                        log.Error("RateManager.GetRateData: Error while retrieving insurance data from json file. Ex =" + ex);

                        try
                        {
                            if (rateTextReader != null)
                            {
                                rateTextReader.Close();
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }

                localRateData.InsuranceSetInfo = insRsInfo;
            }


            if (consolidatorInsuranceRateSetId != -1)
            {
                //Read Consolidator Insurance RateSetInfo And pack it into localRateData
                object rateSetInfoObj = null;
                // Consolidator insurance uses the ConsolidatorParcelGuard map and file list, but
                // the same InsuranceSetInfo type as postal insurance.
                consolidatorParcelGuardRateSetIdToInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorParcelGuardRateSetIdToInfoMap.TryGetValue(consolidatorInsuranceRateSetId, out rateSetInfoObj);
                }
                finally
                {
                    consolidatorParcelGuardRateSetIdToInfoLock.ReleaseReaderLock();
                }
                if (rateSetInfoObj == null)
                {
                    rateSetInfoObj = InitializeRatingInfo(consolidatorInsuranceRateSetId, 
                        RateSets.RateSetType.ConsolidatorParcelGuard, true);
                }

                InsuranceSetInfo insRsInfo = (InsuranceSetInfo)rateSetInfoObj;
                if (insRsInfo != null)
                {
                    TextReader rateTextReader = null;
                    try
                    {
                        // Uses ConsolidatorInsuranceRateSetFiles rather than the postal insurance
                        // list; the fields are filled in the same order.
                        rateTextReader = new StreamReader(insRsInfo.InsuranceSetPath + RateSets.ConsolidatorInsuranceRateSetFiles[0]);
                        insRsInfo.DomesticInsuranceRate = rateTextReader.ReadToEnd();
                        rateTextReader.Close();

                        rateTextReader = new StreamReader(insRsInfo.InsuranceSetPath + RateSets.ConsolidatorInsuranceRateSetFiles[1]);
                        insRsInfo.DomesticInsuranceRateNext = rateTextReader.ReadToEnd();
                        rateTextReader.Close();

                        rateTextReader = new StreamReader(insRsInfo.InsuranceSetPath + RateSets.ConsolidatorInsuranceRateSetFiles[2]);
                        insRsInfo.InternationalInsuranceRate = rateTextReader.ReadToEnd();
                        rateTextReader.Close();

                        rateTextReader = new StreamReader(insRsInfo.InsuranceSetPath + RateSets.ConsolidatorInsuranceRateSetFiles[3]);
                        insRsInfo.InternationalInsuranceRateNext = rateTextReader.ReadToEnd();
                        rateTextReader.Close();
                    }
                    catch (System.Exception e)
                    {
                        log.Error("RateManager.GetRateData: Error while retrieving consolidator insurance data from json file. Ex =" + e);

                        try
                        {
                            if (rateTextReader != null)
                            {
                                rateTextReader.Close();
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }

                localRateData.ConsolidatorInsuranceSetInfo = insRsInfo;
            }

            if (zipCodes != null && zipCodes.Length > 0)
            {
                // The zone and EDT arrays run parallel to zipCodes: slot j of each describes
                // zipCodes[j], and both stay the length of zipCodes.
                zoneInfoData = new ZoneInfo[zipCodes.Length];
                edtInfoData = new EDTInfo[zipCodes.Length];
                for (int j = 0; j < zipCodes.Length; j++)
                {
                    object zoneInfoObj = null;
                    ZoneInfo zInfo = null;
                    zoneInfoLock.AcquireReaderLock(-1);
                    try
                    {
                        zoneInfoMap.TryGetValue(zipCodes[j], out zoneInfoObj);
                    }
                    finally
                    {
                        zoneInfoLock.ReleaseReaderLock();
                    }
                    // The zip is zero-padded to five characters and then cut to five. For example,
                    // 501 becomes 00501 and 902101 becomes 90210.
                    string string3Code = zipCodes[j].ToString().PadLeft(5, '0').Substring(0, 5); 
                    // Zone data is loaded only for a zip whose prefix ZoneCalculator accepts for
                    // the current date and that is not already cached. A load failure is
                    // swallowed, so that zip falls through to an empty ZoneInfo.
                    if (ZoneCalculator.IsZipPrefixValid(string3Code, DateTime.Now) && zoneInfoObj == null)
                    {
                        try
                        {
                            // For a zip code id, ReadRatingFiles reads the four zone files but
                            // keeps only their folder and leaves ZoneHash unset. The folder is
                            // what the reads below use.
                            zoneInfoObj = InitializeRatingInfo(zipCodes[j], RateSets.RateSetType.Zone, true);
                        }
                        catch (System.Exception e)
                        {
                            log.Warn("RateManager.GetRateData: Error while retrieving zone json file from MnR. Ex =" + e);
                        }
                    }

                    if (zoneInfoObj != null)
                    {
                        zInfo = (ZoneInfo)zoneInfoObj;

                        TextReader zoneTextReader = null;

                        try
                        {
                            // Zone files 0 to 3 go to Zone, LocalZone, ZoneException and
                            // InternationalZone, stored on the cached ZoneInfo.
                            zoneTextReader = new StreamReader(zInfo.ZoneSetPath + RateSets.ZoneFiles[0]);
                            zInfo.Zone = zoneTextReader.ReadToEnd();
                            zoneTextReader.Close();

                            zoneTextReader = new StreamReader(zInfo.ZoneSetPath + RateSets.ZoneFiles[1]);
                            zInfo.LocalZone = zoneTextReader.ReadToEnd();
                            zoneTextReader.Close();

                            zoneTextReader = new StreamReader(zInfo.ZoneSetPath + RateSets.ZoneFiles[2]);
                            zInfo.ZoneException = zoneTextReader.ReadToEnd();
                            zoneTextReader.Close();

                            zoneTextReader = new StreamReader(zInfo.ZoneSetPath + RateSets.ZoneFiles[3]);
                            zInfo.InternationalZone = zoneTextReader.ReadToEnd();
                            zoneTextReader.Close();
                        }
                        catch (System.Exception e)
                        {
                            log.Error("RateManager.GetRateData: Error while retrieving zone data from json file. Ex =" + e);

                            try
                            {
                                if (zoneTextReader != null)
                                {
                                    zoneTextReader.Close();
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        // A zip with no zone data still gets a slot, holding a ZoneInfo that
                        // carries only the zip code.
                        zInfo = new ZoneInfo();
                        zInfo.ZipCode = zipCodes[j];
                    }
                    zoneInfoData[j] = zInfo;

                    //Read EDT data
                    EDTInfo edtInfo = new EDTInfo();
                    edtInfo.ZipCode = zipCodes[j];
                    edtInfoLock.AcquireReaderLock(-1);
                    try
                    {
			            string fileNumberFormat = "000";
			            // EDT files are split per hundred zips. fileNumber is zipCodes[j]/100,
			            // written with three digits in place of the xxx placeholder, so zip 90210
			            // uses 902 and zip 501 uses 005.
			            int fileNumber = zipCodes[j]/100;

                        TextReader edtTextReader = null;
                        try
                        {
                            // Every EDT file is optional: a missing file leaves its field null
                            // without raising an error.
                            if (File.Exists(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[0].Replace("xxx", (fileNumber.ToString(fileNumberFormat))))) {
 				                edtTextReader = new StreamReader(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[0].Replace("xxx", (fileNumber.ToString(fileNumberFormat))));
                                edtInfo.EDTV3 = edtTextReader.ReadToEnd();
                                edtTextReader.Close();
                            }

                            // global files read a single time
                            if (j == 0) {
                                // Only the EDTInfo for the first zip carries the shared files at
                                // indexes 1, 2 and 4. Later entries leave them null, so consumers
                                // must take them from slot 0.
                                if (File.Exists(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[1])) {
 				                    edtTextReader = new StreamReader(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[1]);
                                    edtInfo.EDTExp5To5 = edtTextReader.ReadToEnd();
                                    edtTextReader.Close();
                                }

                                if (File.Exists(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[2])) {
 				                    edtTextReader = new StreamReader(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[2]);
                                    edtInfo.EDTExp5To3 = edtTextReader.ReadToEnd();
                                    edtTextReader.Close();
                                }

                                if (File.Exists(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[4])) {
 				                    edtTextReader = new StreamReader(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[4]);
                                    edtInfo.OsmEDT = edtTextReader.ReadToEnd();
                                    edtTextReader.Close();
                                }
                            }

                            // The second per-hundred file uses the same three-digit number as
                            // index 0, so two zips in the same hundred read identical EDT text.
                            if (File.Exists(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[3].Replace("xxx", (fileNumber.ToString(fileNumberFormat))))) {
                  		        edtTextReader = new StreamReader(@"c:\rating data\jsonEDT\" + RateSets.EDTFiles[3].Replace("xxx", (fileNumber.ToString(fileNumberFormat))));
                                edtInfo.EDTExp3To5 = edtTextReader.ReadToEnd();
                                edtTextReader.Close();
                            }
                        }
                        catch (System.Exception e)
                        {
                            log.Error("RateManager.GetRateData: Error while retrieving insurance data from json file. Ex =" + e);

                            try
                            {
                                if (edtTextReader != null)
                                {
                                    edtTextReader.Close();
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    finally
                    {
                        edtInfoLock.ReleaseReaderLock();
                    }

                    edtInfoData[j] = edtInfo;
                }
                localRateData.ZoneInfo = zoneInfoData;
                localRateData.EDTInfo = edtInfoData;
            }

            // Builds the distinct consolidator ids in the order the dictionary enumerates them, so
            // {A:7, B:7, C:9} gives [7, 9]. The zone check, the remote-area check and the size of
            // the rate-set array all depend on this count.
            List<int> consolidatorRatesetIdList = new List<int>();
            if (consolidatorRatesetIds != null)
            {
                foreach (KeyValuePair<Carrier, int> entry in consolidatorRatesetIds)
                {
                    if (!consolidatorRatesetIdList.Contains(entry.Value))
                    {
                        consolidatorRatesetIdList.Add(entry.Value);
                    }
                }
            }

            // ignoreDomestic is true only when postalRateSetIds is null (an empty array does not
            // count) and zip codes were given.
            bool ignoreDomestic = (postalRateSetIds == null && zipCodes != null && 0 < zipCodes.Length);
            ConsolidatorZoneInfo consolidatorZoneInfoRetVal = null;
            
            // Consolidator zone data is sent when canPrintFedEx or canPrintUPS is set and there
            // are consolidator ids, or in the ignoreDomestic case, even with no ids or flags.
            if (((canPrintFedEx || canPrintUPS) && 0 < consolidatorRatesetIdList.Count) || (ignoreDomestic))
            {
                object consolidatorZoneInfoObj = null;
                consolidatorZoneInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorZoneInfoMap.TryGetValue(0, out consolidatorZoneInfoObj);
                }
                finally
                {
                    consolidatorZoneInfoLock.ReleaseReaderLock();
                }
                if (consolidatorZoneInfoObj == null)
                {
                    consolidatorZoneInfoObj = InitializeRatingInfo(0, RateSets.RateSetType.ConsolidatorZone, true);
                }
                ConsolidatorZoneInfo  consolidatorZoneInfo = (ConsolidatorZoneInfo)consolidatorZoneInfoObj;
                consolidatorZoneInfoRetVal = consolidatorZoneInfo;
                // The raw zone text is loaded into the cached ConsolidatorZoneInfo until both
                // strings are non-empty. The domestic file is read only when zip codes are given,
                // so a call without zips leaves DomesticZone empty and this check runs again next
                // time.
                if (string.IsNullOrEmpty(consolidatorZoneInfo.DomesticZone) || string.IsNullOrEmpty(consolidatorZoneInfo.InternationalZone))
                {
                    TextReader consolidatorZoneTextReader = null;
                    try
                    {
                        if (zipCodes != null && 0 < zipCodes.Length)
                        {
                            consolidatorZoneTextReader = new StreamReader(consolidatorZoneInfo.ZoneSetPath + RateSets.ConsolidatorZoneFiles[0]);
                            consolidatorZoneInfo.DomesticZone = consolidatorZoneTextReader.ReadToEnd();
                            consolidatorZoneTextReader.Close();
                        }

                        consolidatorZoneTextReader = new StreamReader(consolidatorZoneInfo.ZoneSetPath + RateSets.ConsolidatorZoneFiles[1]);
                        consolidatorZoneInfo.InternationalZone = consolidatorZoneTextReader.ReadToEnd();
                        consolidatorZoneTextReader.Close();
                    }
                    catch (System.Exception e)
                    {
                        log.Error("RateManager.GetRateData: Error while retrieving consolidator zone from json file. Ex =" + e);

                        try
                        {
                            if (consolidatorZoneTextReader != null) consolidatorZoneTextReader.Close();
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                // With zip codes, a new object carries the filtered text, so the cached full text
                // stays intact for other callers. Without zips, the cached object itself is
                // returned.
                if (zipCodes != null && 0 < zipCodes.Length)
                {
                    ConsolidatorZoneInfo local = new ConsolidatorZoneInfo();
                    local.ZoneSetPath = consolidatorZoneInfo.ZoneSetPath;
                    local.DomesticZone = FilteredConsolidatorZoneForJS(consolidatorZoneInfo.DomesticZone, zipCodes);
                    local.InternationalZone = FilteredConsolidatorZoneForJS(consolidatorZoneInfo.InternationalZone, zipCodes);
                    local.ZoneHash = consolidatorZoneInfo.ZoneHash;
                    consolidatorZoneInfo = local;
                }
                consolidatorZoneInfoRetVal = consolidatorZoneInfo;
            }
            localRateData.ConsolidatorZoneInfo = consolidatorZoneInfoRetVal;

            ConsolidatorRemoteAreaInfo consolidatorRemoteAreaInfoRetVal = null;
            if (0 < consolidatorRatesetIdList.Count)
            {
                // Remote-area data is sent only with consolidator ids and at least one of
                // canPrintDHLExpress or canPrintFedEx.
                if (canPrintDHLExpress || canPrintFedEx)
                {
                    object consolidatorRemoteAreaInfoObj = null;
                    consolidatorRemoteAreaInfoLock.AcquireReaderLock(-1);
                    try
                    {
                        consolidatorRemoteAreaInfoMap.TryGetValue(0, out consolidatorRemoteAreaInfoObj);
                    }
                    finally
                    {
                        consolidatorRemoteAreaInfoLock.ReleaseReaderLock();
                    }
                    if (consolidatorRemoteAreaInfoObj == null)
                    {
                        consolidatorRemoteAreaInfoObj = InitializeRatingInfo(0, RateSets.RateSetType.ConsolidatorRemoteArea, true);
                    }
                    ConsolidatorRemoteAreaInfo consolidatorRemoteAreaInfo = (ConsolidatorRemoteAreaInfo)consolidatorRemoteAreaInfoObj;
                    // Remote-area text is never read from disk here. When missing, both strings
                    // are set to the serialisation of an empty record array and stored on the
                    // cached object.
                    if (string.IsNullOrEmpty(consolidatorRemoteAreaInfo.DomesticInfo) || string.IsNullOrEmpty(consolidatorRemoteAreaInfo.InternationalInfo))
                    {
                        List<IValueRecordBase> DZoneDataObjList = new List<IValueRecordBase>();
                        List<IValueRecordBase> IZoneDataObjList = new List<IValueRecordBase>();

                        consolidatorRemoteAreaInfo.DomesticInfo = JsonDataSerializer.SerializeDataToJson(DZoneDataObjList.ToArray(), false);
                        consolidatorRemoteAreaInfo.InternationalInfo = JsonDataSerializer.SerializeDataToJson(IZoneDataObjList.ToArray(), false);
                    }
                    // This point is reached only when at least one flag is set, so the condition
                    // means exactly one flag is set. In that case a trimmed copy is returned and
                    // the cached text stays untouched.
                    if (!canPrintDHLExpress || !canPrintFedEx)
                    {
                        ConsolidatorRemoteAreaInfo local = new ConsolidatorRemoteAreaInfo();
                        local.DomesticInfo = TrimConsolidatorRemoteAreaForJS(consolidatorRemoteAreaInfo.DomesticInfo, canPrintDHLExpress, canPrintFedEx);
                        local.InternationalInfo = TrimConsolidatorRemoteAreaForJS(consolidatorRemoteAreaInfo.InternationalInfo, canPrintDHLExpress, canPrintFedEx);
                        local.InfoHash = consolidatorRemoteAreaInfo.InfoHash;
                        consolidatorRemoteAreaInfo = local;
                    }
                    consolidatorRemoteAreaInfoRetVal = consolidatorRemoteAreaInfo;
                }

            }
            localRateData.ConsolidatorRemoteAreaInfo = consolidatorRemoteAreaInfoRetVal;

            

            int index = 0;
            // The array is sized by the number of distinct ids, and slots are filled in the same
            // order as consolidatorRatesetIdList.
            consolidatorRateSetInfoList = new ConsolidatorRateSetInfo[consolidatorRatesetIdList.Count];
            foreach (int dfltRateSetId in consolidatorRatesetIdList)
            {
                object consolidatorRateSetObj = null;
                consolidatorRateSetIdToInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorRateSetIdToInfoMap.TryGetValue(dfltRateSetId, out consolidatorRateSetObj);
                }
                finally
                {
                    consolidatorRateSetIdToInfoLock.ReleaseReaderLock();
                }
                if (consolidatorRateSetObj == null)
                {
                    consolidatorRateSetObj = InitializeRatingInfo(dfltRateSetId, RateSets.RateSetType.Consolidator, true);
                }

                ConsolidatorRateSetInfo consRsInfo = (ConsolidatorRateSetInfo)consolidatorRateSetObj;
                if (consRsInfo != null)
                {
                    TextReader consSetTextReader = null;
                    try
                    {
                        // Consolidator files 0 to 3 go to InternationalRate,
                        // InternationalRateNext, DomesticRate and DomesticRateNext, the reverse of
                        // the postal layout. The text is stored on the cached object.
                        consSetTextReader = new StreamReader(consRsInfo.RateSetPath + RateSets.ConsolidatorRateSetFiles[0]);
                        consRsInfo.InternationalRate = consSetTextReader.ReadToEnd();
                        consSetTextReader.Close();

                        consSetTextReader = new StreamReader(consRsInfo.RateSetPath + RateSets.ConsolidatorRateSetFiles[1]);
                        consRsInfo.InternationalRateNext = consSetTextReader.ReadToEnd();
                        consSetTextReader.Close();

                        consSetTextReader = new StreamReader(consRsInfo.RateSetPath + RateSets.ConsolidatorRateSetFiles[2]);
                        consRsInfo.DomesticRate = consSetTextReader.ReadToEnd();
                        consSetTextReader.Close();

                        consSetTextReader = new StreamReader(consRsInfo.RateSetPath + RateSets.ConsolidatorRateSetFiles[3]);
                        consRsInfo.DomesticRateNext = consSetTextReader.ReadToEnd();
                        consSetTextReader.Close();

 
                    }
                    catch (System.Exception ex)
                    {
                        log.Error("RateManager.GetRateData: Error while retrieving consolidator rating data from json file. Ex =" + ex);

                        try
                        {
                            if (consSetTextReader != null)
                            {
                                consSetTextReader.Close();
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }

                // If any of the four flags is false, a trimmed copy replaces consRsInfo in the
                // result and the cached object keeps the full text. With all four flags true, the
                // cached object itself is returned.
                if (!canPrintGP || !canPrintDHLExpress || !canPrintFedEx || !canPrintUPS)
                {
                    ConsolidatorRateSetInfo local = new ConsolidatorRateSetInfo();
                    local.RateSetId = consRsInfo.RateSetId;
                    local.RateSetPath = consRsInfo.RateSetPath;
                    local.DomesticRateHash = consRsInfo.DomesticRateHash;
                    local.DomesticRate = TrimConsolidatorRateSetInfoForJS(
                       consRsInfo.DomesticRate, canPrintGP, canPrintDHLExpress, canPrintFedEx, canPrintUPS);
                    local.DomesticRateNext = TrimConsolidatorRateSetInfoForJS(
                       consRsInfo.DomesticRateNext, canPrintGP, canPrintDHLExpress, canPrintFedEx, canPrintUPS);
                    local.InternationalRateHash = consRsInfo.InternationalRateHash;
                    local.InternationalRate =
                        TrimConsolidatorRateSetInfoForJS(consRsInfo.InternationalRate, canPrintGP, canPrintDHLExpress, canPrintFedEx, canPrintUPS);
                    local.InternationalRateNext =
                        TrimConsolidatorRateSetInfoForJS(consRsInfo.InternationalRateNext, canPrintGP, canPrintDHLExpress, canPrintFedEx, canPrintUPS);
                    consRsInfo = local;
                }
                consolidatorRateSetInfoList[index++] = consRsInfo;
            }
            localRateData.ConsolidatorRateSetInfo = consolidatorRateSetInfoList;

            // The return sits inside this try, so the finally releases the lock after
            // localRateData has been chosen as the result.
            gpCountryGroupInfoLock.AcquireReaderLock(-1);
            try
            {
                TextReader gpdataPath = null;
                try
                {
                    // The GP country group file is optional. It is read from the downloaded-data
                    // folder whatever folder Initialize used, and read errors are swallowed.
                    if (File.Exists(@"c:\rating data\jsondownloaded\" + RateSets.GPCountryGroupsFile))
                    {
                        gpdataPath = new StreamReader(@"c:\rating data\jsondownloaded\" + RateSets.GPCountryGroupsFile);
                        localRateData.GPCountryGroupInfo = gpdataPath.ReadToEnd();
                        gpdataPath.Close();
                    }
                }
                catch (System.Exception e)
                {
                    log.Error("RateManager.GetLocalRateData: Error while retrieving GP group info data from file '{RateSets.GPCountryGroupsFile}'.", e);
                }
                finally
                {
                    if (gpdataPath != null)
                    {
                        gpdataPath.Close();
                    }
                }

                return localRateData;
            }
            finally
            {
                gpCountryGroupInfoLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Hashes the raw text of the rate files under one folder: the postal, consolidator,
        /// insurance, consolidator insurance, zone and consolidator zone lists in that order, then
        /// the holiday, zip-to-consolidator and RDCCodeFile files. The text is joined, UTF-8
        /// encoded and passed through one SHA-1. Any change to the order or the content changes the
        /// 40-character uppercase hex result.
        /// </summary>
        public string GetRatingFilesSha1Hash(string ratingDataPath)
        {
            SHA1 sha1Hash = new SHA1CryptoServiceProvider();
            sha1Hash.Initialize();

            string ratingDataHashInput = "";
            string strJson = null;

            for (int i = 0; i < RateSets.PostalRateSetFiles.Length; i++)
            {
                strJson = null;
                try
                {
                    LoadRateFile(ratingDataPath, RateSets.PostalRateSetFiles[i], out strJson);
                }
                catch (Exception)
                {
                    // no logging here...we just skip the file
                }
                // When a listed file cannot be read, strJson stays null, and concatenating null
                // adds nothing, so the hash simply omits that file.
                ratingDataHashInput = ratingDataHashInput + strJson;
            }

            for (int i = 0; i < RateSets.ConsolidatorRateSetFiles.Length; i++)
            {
                strJson = null;
                try
                {
                    LoadRateFile(ratingDataPath, RateSets.ConsolidatorRateSetFiles[i], out strJson);
                }
                catch (Exception)
                {
                    // no logging here...we just skip the file
                }
                ratingDataHashInput = ratingDataHashInput + strJson;
            }

            for (int i = 0; i < RateSets.UspsInsuranceRateSetFiles.Length; i++)
            {
                strJson = null;
                try
                {
                    LoadRateFile(ratingDataPath, RateSets.UspsInsuranceRateSetFiles[i], out strJson);
                }
                catch (Exception)
                {
                    // no logging here...we just skip the file
                }
                ratingDataHashInput = ratingDataHashInput + strJson;
            }

            for (int i = 0; i < RateSets.ConsolidatorInsuranceRateSetFiles.Length; i++)
            {
                strJson = null;
                try
                {
                    LoadRateFile(ratingDataPath, RateSets.ConsolidatorInsuranceRateSetFiles[i], out strJson);
                }
                catch (Exception)
                {
                    // no logging here...we just skip the file
                }
                ratingDataHashInput = ratingDataHashInput + strJson;
            }

            for (int i = 0; i < RateSets.ZoneFiles.Length; i++)
            {
                strJson = null;
                try
                {
                    LoadRateFile(ratingDataPath, RateSets.ZoneFiles[i], out strJson);
                }
                catch (Exception)
                {
                    // no logging here...we just skip the file
                }
                ratingDataHashInput = ratingDataHashInput + strJson;
            }

            for (int i = 0; i < RateSets.ConsolidatorZoneFiles.Length; i++)
            {
                strJson = null;
                try
                {
                    LoadRateFile(ratingDataPath, RateSets.ConsolidatorZoneFiles[i], out strJson);
                }
                catch (Exception)
                {
                    // no logging here...we just skip the file
                }
                ratingDataHashInput = ratingDataHashInput + strJson;
            }

            strJson = null;
            // These three reads are outside any try, so a missing holiday, zip-to-consolidator or
            // RDC code file makes the whole method throw.
            LoadRateFile(ratingDataPath, RateSets.PostalHolidayFile, out strJson);
            ratingDataHashInput = ratingDataHashInput + strJson;
            strJson = null;
            LoadRateFile(ratingDataPath, RateSets.ZipToConsolidatorInfoFile, out strJson);
            ratingDataHashInput = ratingDataHashInput + strJson;
            strJson = null;
            LoadRateFile(ratingDataPath, RateSets.RDCCodeFile, out strJson);
            ratingDataHashInput = ratingDataHashInput + strJson;

            byte[] b1 = System.Text.Encoding.UTF8.GetBytes(ratingDataHashInput);
            byte[] b2 = sha1Hash.ComputeHash(b1);

            // BitConverter produces pairs such as AB-CD. Removing the dashes leaves the same
            // uppercase hex form that ComputePureSha1Hash returns.
            return BitConverter.ToString(b2).Replace("-", string.Empty);
        }

        /// <summary>
        /// Returns the SHA-1 of the cached base hash followed by the user fees. The base hash
        /// covers every table a calculator for these ids would use. userFees must not be null,
        /// because it is enumerated on both paths.
        /// </summary>
        public string CalculateCombinbedRateHash(int postalRateSetId, int insuranceRateSetId, 
            int consolidatorInsuranceRateSetId, Dictionary<Carrier, int> consolidatorRatesetIds, List<decimal> userFees)
        {
            // The writer lock is held for the whole method, so only one caller at a time reads or
            // builds a combined hash. The GetHash calls below take the per-map locks while this
            // lock is held.
            combinedRateHashCodeLock.AcquireWriterLock(-1);
            try
            {
                // The identifier lists each distinct id followed by a pipe, in dictionary order,
                // so {A:7, B:9} and {A:9, B:7} give different keys (7|9| and 9|7|).
                string consolidatorRateSetIdsIdentifier = "";
                List<int> consolidatorRatesetIdList = new List<int>();
                if (consolidatorRatesetIds != null)
                {
                    foreach (KeyValuePair<Carrier, int> entry in consolidatorRatesetIds)
                    {
                        if (!consolidatorRatesetIdList.Contains(entry.Value))
                        {
                            consolidatorRatesetIdList.Add(entry.Value);
                            consolidatorRateSetIdsIdentifier += entry.Value + "|";
                        }
                    }
                }
                // The key is postal|insurance|consolidatorInsurance|ids. For example, postal 1,
                // insurance 2, parcel guard 3 and ids [7, 9] give 1|2|3|7|9|. The cached base is
                // keyed by ids only, so it stays the same for the life of the process even if the
                // files behind those ids change.
                if (combinedRateHashCodeMap.ContainsKey(postalRateSetId + "|" + insuranceRateSetId + "|" 
                    + consolidatorInsuranceRateSetId + "|" + consolidatorRateSetIdsIdentifier))
                {
                        string ret =  combinedRateHashCodeMap[postalRateSetId + "|" + insuranceRateSetId + "|" 
                            + consolidatorInsuranceRateSetId + "|" + consolidatorRateSetIdsIdentifier];
                        // Each fee is appended as |fee using its default string form, and the
                        // result is hashed again. For a base H with fees [1.5, 2], the input is
                        // H|1.5|2. An empty fee list hashes H by itself.
                        foreach (decimal fee in userFees)
                            ret = ret + "|" + fee;
                        return ComputePureSha1Hash(ret); 
                }
                else
                {
                    // A cache miss needs all three instance tables. Each missing one raises
                    // InvalidOperationException before any part of the hash is built.
                    if (postalHolidayInfo == null)
                    {
                        throw new InvalidOperationException("Failed to initialize postal holidays json data during RateManager Initialize() from ManifestAndRating Service. Please restart SWSIM to try again and make sure M&R is running.");
                    }
                    if (zipToConsolidatorInfo == null)
                    {
                        throw new InvalidOperationException("Failed to initialize zip to consolidator Info json data during RateManager Initialize() from ManifestAndRating Service. Please restart SWSIM to try again and make sure M&R is running.");
                    }
                    if (CarrierHolidayInfo == null)
                    {
                        throw new InvalidOperationException("Failed to initialize Carrier holidays json data during RateManager Initialize() from ManifestAndRating Service. Please restart SWSIM to try again and make sure M&R is running.");
                    }

                    // Parts are joined with pipes in a fixed order: the requested postal set,
                    // postal sets 0 and 99, insurance, default zone, consolidator zone, remote
                    // area, EDT hash, holiday, zip-to-consolidator and carrier holiday hashes,
                    // each distinct consolidator set, then the parcel guard set. A part that
                    // GetHash cannot resolve contributes an empty string, so the pipes still keep
                    // every position.
                    StringBuilder sb = new StringBuilder(GetHash(postalRateSetId, RateSets.RateSetType.Postal));
                    sb.Append("|");// seperator for $0 postage zone group
                    sb.Append(GetHash(0, RateSets.RateSetType.Postal)); // $0.00 Postage zone group
                    sb.Append("|");// seperator for $99 postage zone group
                    sb.Append(GetHash(99, RateSets.RateSetType.Postal)); // $99.00 Postage zone group
                    sb.Append("|");//seperator btw postal and insurance

                    sb.Append(GetHash(insuranceRateSetId, RateSets.RateSetType.UspsInsurance));
                    sb.Append("|");

                    sb.Append(GetHash(0, RateSets.RateSetType.Zone));
                    sb.Append("|");

                    sb.Append(GetHash(0, RateSets.RateSetType.ConsolidatorZone));
                    sb.Append("|");

                    sb.Append(GetHash(0, RateSets.RateSetType.ConsolidatorRemoteArea));
                    sb.Append("|");

                    // EDTHash is the text read by Initialize. It is empty when the hash file was
                    // missing or Initialize did not read it, which still changes the combined
                    // result.
                    sb.Append(EDTHash); 
                    sb.Append("|");


                    sb.Append(postalHolidayInfo.PHolidaysHash);
                    sb.Append("|");

                    sb.Append(zipToConsolidatorInfo.ZipConsolidatorHash);
                    sb.Append("|");

                    sb.Append(CarrierHolidayInfo.PHolidaysHash);
                    sb.Append("|");


                    foreach (int entry in consolidatorRatesetIdList)
                    {
                        sb.Append(GetHash(entry, RateSets.RateSetType.Consolidator));
                        sb.Append("|");
                    }


                    sb.Append(GetHash(consolidatorInsuranceRateSetId, RateSets.RateSetType.ConsolidatorParcelGuard));

                    // Hashing the joined string gives the 40-character base that is stored in
                    // combinedRateHashCodeMap.
                    string ret = ComputePureSha1Hash(sb.ToString());

                    combinedRateHashCodeMap.Add(postalRateSetId + "|" + insuranceRateSetId 
                        + "|" + consolidatorInsuranceRateSetId + "|" + consolidatorRateSetIdsIdentifier, ret);
                    foreach (decimal fee in userFees)
                        ret = ret + "|" + fee;
                    return ComputePureSha1Hash(ret);
                }
            }
            finally
            {
	            combinedRateHashCodeLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Returns the stored hash text for one cached item, loading it through
        /// InitializeRatingInfo on a miss. Postal and insurance return Domestic|International, and
        /// consolidator returns International|Domestic. Each side is two 40-character SHA-1 strings
        /// (current and next file), so a full postal result is 80+1+80 = 161 characters. Zone and
        /// consolidator zone return ZoneHash, and remote area returns InfoHash. Any other type, or
        /// a lookup that stays null, returns an empty string.
        /// </summary>
        private string GetHash(int rateSetId, RateSets.RateSetType rateSetType, bool download = true)
        {
            if (rateSetType == RateSets.RateSetType.Postal)
            {
                object postalRateSetInfo = null;
                postalRateSetIdToInfoLock.AcquireReaderLock(-1);
                try
                {
                    postalRateSetIdToInfoMap.TryGetValue(rateSetId, out postalRateSetInfo);
                }
                finally
                {
                    postalRateSetIdToInfoLock.ReleaseReaderLock();
                }
                if (postalRateSetInfo == null)
                {
                    postalRateSetInfo = InitializeRatingInfo(rateSetId, RateSets.RateSetType.Postal, download);
                }

                if (postalRateSetInfo != null)
                {
                    try
                    {
                        RateSetInfo rateSetInfo = (RateSetInfo)postalRateSetInfo;
                        // DomesticRateHash holds the hashes of files 0 and 1 joined, and
                        // InternationalRateHash holds those of files 2 and 3, as built in
                        // ReadRatingFiles.
                        return rateSetInfo.DomesticRateHash + "|"
                            + rateSetInfo.InternationalRateHash;
                    }
                    catch (System.Exception e)
                    {
                        log.ErrorFormat("RateManager.GetHash: FAILED Getting RateHash for Postal RateSet = {0}, Exception = {1}",
                           rateSetId, e);
                    }
                }

            }
            else if (rateSetType == RateSets.RateSetType.UspsInsurance)
            {
                object insuranceRateSetInfo = null;
                insuranceRateSetIdToInfoLock.AcquireReaderLock(-1);
                try
                {
                    insuranceRateSetIdToInfoMap.TryGetValue(rateSetId, out insuranceRateSetInfo);
                }
                finally
                {
                    insuranceRateSetIdToInfoLock.ReleaseReaderLock();
                }
                if (insuranceRateSetInfo == null)
                {
                    insuranceRateSetInfo = InitializeRatingInfo(rateSetId, RateSets.RateSetType.UspsInsurance, download);
                }

                if (insuranceRateSetInfo != null)
                {
                    try
                    {
                        InsuranceSetInfo insuranceInfo = (InsuranceSetInfo)insuranceRateSetInfo;
                        return insuranceInfo.DomesticInsuranceRateHash + "|"
                            + insuranceInfo.InternationalInsuranceRateHash;
                    }
                    catch (System.Exception e)
                    {
                        log.ErrorFormat("RateManager.GetHash: FAILED Getting InsuranceHash for Insurance RateSet = {0}, Exception = {1}",
                           rateSetId, e);
                    }
                }
            }
            else if (rateSetType == RateSets.RateSetType.ConsolidatorParcelGuard)
            {
                object insuranceRateSetInfo = null;
                consolidatorParcelGuardRateSetIdToInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorParcelGuardRateSetIdToInfoMap.TryGetValue(rateSetId, out insuranceRateSetInfo);
                }
                finally
                {
                    consolidatorParcelGuardRateSetIdToInfoLock.ReleaseReaderLock();
                }
                if (insuranceRateSetInfo == null)
                {
                    insuranceRateSetInfo = InitializeRatingInfo(rateSetId, 
                        RateSets.RateSetType.ConsolidatorParcelGuard, download);
                }

                if (insuranceRateSetInfo != null)
                {
                    try
                    {
                        InsuranceSetInfo insuranceInfo = (InsuranceSetInfo)insuranceRateSetInfo;
                        return insuranceInfo.DomesticInsuranceRateHash + "|"
                            + insuranceInfo.InternationalInsuranceRateHash;
                    }
                    catch (System.Exception e)
                    {
                        log.ErrorFormat("RateManager.GetHash: FAILED Getting Consolidator InsuranceHash for Insurance RateSet = {0}, Exception = {1}",
                           rateSetId, e);
                    }
                }
            }
            else if (rateSetType == RateSets.RateSetType.Zone)
            {
                object zoneInfo = null;
                zoneInfoLock.AcquireReaderLock(-1);
                try
                {
                    zoneInfoMap.TryGetValue(rateSetId, out zoneInfo);
                }
                finally
                {
                    zoneInfoLock.ReleaseReaderLock();
                }
                if (zoneInfo == null)
                {
                    zoneInfo = InitializeRatingInfo(rateSetId, RateSets.RateSetType.Zone, download);
                }

                if (zoneInfo != null)
                {
                    try
                    {
                        ZoneInfo zInfo = (ZoneInfo)zoneInfo;
                        // ZoneHash is set only for zone id 0. For a zip code id it is unset, and
                        // that unset value is returned.
                        return zInfo.ZoneHash;
                    }
                    catch (System.Exception e)
                    {
                        log.ErrorFormat("RateManager.GetHash: FAILED Getting ZoneHash for Zipcode = {0}, Exception = {1}",
                           rateSetId, e);
                    }
                }
            }
            else if (rateSetType == RateSets.RateSetType.ConsolidatorZone)
            {
                object consolidatorZoneInfo = null;
                consolidatorZoneInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorZoneInfoMap.TryGetValue(rateSetId, out consolidatorZoneInfo);
                }
                finally
                {
                    consolidatorZoneInfoLock.ReleaseReaderLock();
                }
                if (consolidatorZoneInfo == null)
                {
                    consolidatorZoneInfo = InitializeRatingInfo(rateSetId, 
                        RateSets.RateSetType.ConsolidatorZone, download);
                }

                if (consolidatorZoneInfo != null)
                {
                    try
                    {
                        ConsolidatorZoneInfo zInfo = (ConsolidatorZoneInfo)consolidatorZoneInfo;
                        return zInfo.ZoneHash;
                    }
                    catch (System.Exception e)
                    {
                        log.ErrorFormat("RateManager.GetHash: FAILED Getting Consolidator ZoneHash for Zipcode = {0}, Exception = {1}",
                           rateSetId, e);
                    }
                }
            }
            else if (rateSetType == RateSets.RateSetType.ConsolidatorRemoteArea)
            {
                object consolidatorRemoteAreaInfo = null;
                consolidatorRemoteAreaInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorRemoteAreaInfoMap.TryGetValue(rateSetId, out consolidatorRemoteAreaInfo);
                }
                finally
                {
                    consolidatorRemoteAreaInfoLock.ReleaseReaderLock();
                }
                if (consolidatorRemoteAreaInfo == null)
                {
                    consolidatorRemoteAreaInfo = InitializeRatingInfo(rateSetId, 
                        RateSets.RateSetType.ConsolidatorRemoteArea, download);
                }

                if (consolidatorRemoteAreaInfo != null)
                {
                    try
                    {
                        ConsolidatorRemoteAreaInfo zInfo = (ConsolidatorRemoteAreaInfo)consolidatorRemoteAreaInfo;
                        // ReadRatingFiles leaves InfoHash empty for remote-area data, so this part
                        // of the combined hash is always empty.
                        return zInfo.InfoHash;
                    }
                    catch (System.Exception e)
                    {
                        log.ErrorFormat("RateManager.GetHash: FAILED Getting Consolidator RemoteAreaHash for Zipcode = {0}, Exception = {1}",
                           rateSetId, e);
                    }
                }
            }
            else if (rateSetType == RateSets.RateSetType.Consolidator)
            {
                object consolidatorRateSetInfo = null;
                consolidatorRateSetIdToInfoLock.AcquireReaderLock(-1);
                try
                {
                    consolidatorRateSetIdToInfoMap.TryGetValue(rateSetId, out consolidatorRateSetInfo);
                }
                finally
                {
                    consolidatorRateSetIdToInfoLock.ReleaseReaderLock();
                }
                // This branch loads with download true, whatever the download argument says.
                if (consolidatorRateSetInfo == null)
                {
                    consolidatorRateSetInfo = InitializeRatingInfo(rateSetId, 
                        RateSets.RateSetType.Consolidator, true);
                }

                if (consolidatorRateSetInfo != null)
                {
                    try
                    {
                        ConsolidatorRateSetInfo consolidatorInfo = (ConsolidatorRateSetInfo)consolidatorRateSetInfo;
                        // The order here is International then Domestic, the reverse of the postal
                        // and insurance branches.
                        return consolidatorInfo.InternationalRateHash + "|"
                            + consolidatorInfo.DomesticRateHash;
                    }
                    catch (System.Exception e)
                    {
                        log.ErrorFormat("RateManager.GetHash: FAILED Getting RateHash for Postal RateSet = {0}, Exception = {1}",
                           rateSetId, e);
                    }
                }
            }
            // Reached for types without a branch and for items that could not be found.
            return "";
        }


        /// <summary>
        /// Returns 0 for every rate; the argument is not read.
        /// </summary>
        public static int GetRdcCode(Rate rate)
        {
            // rdc code no longer needed
            return 0;
        }

        /// <summary>
        /// CacheRateSetDownloader returns the downloader-cache entry, reading files on a miss, and
        /// CacheRateSetInfo then registers it in the info map. If an object for the id was
        /// registered first, for example by another thread, that object is returned instead, so
        /// callers always end up with the map's copy. Types outside the seven cached ones return
        /// null.
        /// </summary>
        private object InitializeRatingInfo(int rateSetId, RateSets.RateSetType rateSet, bool download) {

            DateTime timer= DateTime.Now;

            // retrieve from download cache, regardless of description
            object rateSetInfo = CacheRateSetDownloader(rateSetId, rateSet, download);

            log.InfoFormat("RateManager.InitializeRateSetInfo: End Timer - finished retrieving {0} RateSet for {1} : duration (msec) = {2}",
                rateSet, rateSetId, (DateTime.Now - timer).TotalMilliseconds);  

            // The object returned can differ from rateSetInfo when the info map already held an
            // entry for this id.
            return CacheRateSetInfo(rateSetId, rateSetInfo, rateSet);

        }

        /// <summary>
        /// Retrieves the cached processed data for the rate set; if doesn't exist, add from download
        /// </summary>
        /// <param name="rateSetId"></param>
        /// <param name="rateSetInfo"></param>
        /// <param name="rateSet"></param>
        /// <returns></returns>
        private object CacheRateSetInfo(int rateSetId, object rateSetInfo, RateSets.RateSetType rateSet) {
            // Picks the info map and lock for the type. PostalHoliday, ZipToConsolidator,
            // GPCountryGroups and any other type not listed fall to the error branch and get null.
            ReaderWriterLock theLock = null;
            Dictionary<int, object> cache = null;
            if (rateSet == RateSets.RateSetType.Postal) {
                theLock = postalRateSetIdToInfoLock;
                cache = postalRateSetIdToInfoMap;
            }
            else if (rateSet == RateSets.RateSetType.UspsInsurance) {
                theLock = insuranceRateSetIdToInfoLock;
                cache = insuranceRateSetIdToInfoMap;
            }
            else if (rateSet == RateSets.RateSetType.Consolidator) {
                theLock = consolidatorRateSetIdToInfoLock;
                cache = consolidatorRateSetIdToInfoMap;
            }
            else if (rateSet == RateSets.RateSetType.Zone) {
                theLock = zoneInfoLock;
                cache = zoneInfoMap;
            }
            else if (rateSet == RateSets.RateSetType.ConsolidatorZone) {
                theLock = consolidatorZoneInfoLock;
                cache = consolidatorZoneInfoMap;
            }
            else if (rateSet == RateSets.RateSetType.ConsolidatorRemoteArea) {
                theLock = consolidatorRemoteAreaInfoLock;
                cache = consolidatorRemoteAreaInfoMap;
            }
            else if (rateSet == RateSets.RateSetType.ConsolidatorParcelGuard) {
                theLock = consolidatorParcelGuardRateSetIdToInfoLock;
                cache = consolidatorParcelGuardRateSetIdToInfoMap;
            }
            else {
           	    log.ErrorFormat("RateManager.CacheRateSetInfo: {0} is not a valid type.", rateSet);
                return null; // not implemented
            }

            object retVal = rateSetInfo;

            // The writer lock makes the check and the add one step, so the first object stored for
            // an id wins and later ones are discarded.
            theLock.AcquireWriterLock(-1);

            try {
                if (cache.ContainsKey(rateSetId)) {
                    retVal = cache[rateSetId];
                } else {
                    cache.Add(rateSetId, retVal);
                }

            }
            finally {
                theLock.ReleaseWriterLock();

            }
            return retVal;
        }


        // recall that this method handles both pre-download and downloaded/cached scenarios
        // the named object returned from cache depends on whether rate set files were downloaded or not
        private object CacheRateSetDownloader(int rateSetId, RateSets.RateSetType rateSet, bool download) {
            // Each type has its own downloader cache and lock. description only labels log
            // messages.
            ReaderWriterLock theLock = null;
            Dictionary<int, object> cache = null;
            string description = null;
            if (rateSet == RateSets.RateSetType.Postal) {
                theLock = postalRateSetDownloaderLock;
                cache = postalRateSetDownloaderCache;
                description="RateSet";
            }
            else if (rateSet == RateSets.RateSetType.UspsInsurance) {
                theLock = insuranceRateSetDownloaderLock;
                cache = insuranceRateSetDownloaderCache;
                description = "InsuraceRateSet";
            }
            else if (rateSet == RateSets.RateSetType.Consolidator) {
                theLock = consolidatorRateSetDownloaderLock;
                cache = consolidatorRateSetDownloaderCache;
                description = "ConsolidatorRateSet";
            }
            else if (rateSet == RateSets.RateSetType.Zone) {
                theLock = zoneDownloaderLock;
                cache = zoneDownloaderCache;
                description = "Zone data for Zipcode";
            }
            else if (rateSet == RateSets.RateSetType.ConsolidatorZone) {
                theLock = consolidatorZoneDownloaderLock;
                cache = consolidatorZoneDownloaderCache;
                description = "Consolidator zone data for Zipcode";
            }
            else if (rateSet == RateSets.RateSetType.ConsolidatorRemoteArea) {
                theLock = consolidatorRemoteAreaDownloaderLock;
                cache = consolidatorRemoteAreaDownloaderCache;
                description = "Consolidator RemoteArea data for Zipcode";
            }
            else if (rateSet == RateSets.RateSetType.ConsolidatorParcelGuard) {
                theLock = consolidatorParcelGuardRateSetDownloaderLock;
                cache = consolidatorParcelGuardRateSetDownloaderCache;
                description = "ConsolidatorParcelGuardRateSet";
            }
            else {
                log.ErrorFormat("RateManager.CacheRateSetDownloader: {0} is not a valid type.", rateSet);
                return null; // not implemented
            }

            object retVal = null;

            // Downloading mode caches per id. Local mode calls ReadRateInfo every time and stores
            // nothing here, so it relies on the info map to avoid reading the files again.
            if (download) {
                theLock.AcquireReaderLock(-1);
                LockCookie theCookie;

                try {
                    // Reader lock first: a cache hit needs no exclusive access.
                    if (cache.TryGetValue(rateSetId, out retVal)) {
                        if (retVal == null) {
                            log.ErrorFormat("RateManager.CacheRateSetDownloader: {0} = {1} found in cache but not initialized!!!!", description, rateSetId);
                        }

                        // object found in cache
                    }
                    else {
                        // UpgradeToWriterLock can release the reader lock while it waits, so
                        // another thread may add the id in between. The second TryGetValue catches
                        // that case and avoids a duplicate Add, which would throw.
                        theCookie = theLock.UpgradeToWriterLock(-1);

                        try {
                            if (cache.TryGetValue(rateSetId, out retVal)) {
                                if (retVal == null) {
                                    log.ErrorFormat("RateManager.CacheRateSetDownloader: {0} = {1} found in cache but not initialized!!!!", description, rateSetId);
                                }

                                // object found in cache
                            }
                            else {
                                // If ReadRateInfo throws, nothing is added; the finally blocks
                                // downgrade and release the lock and the exception reaches the
                                // caller. The next call for the id therefore tries the read again.
                                retVal = ReadRateInfo(rateSetId, rateSet, download);
                                cache.Add(rateSetId, retVal);

                            }
                        }
                        finally {
                            theLock.DowngradeFromWriterLock(ref theCookie);

                        }
                    }

                }
                finally {
                    theLock.ReleaseReaderLock();

                }
            }
            else {
                // Local reads skip the lock because they touch neither the cache nor the shared
                // dictionary.
                retVal = ReadRateInfo(rateSetId, rateSet, download);
            }

            return retVal;
        }

        /// <summary>
        /// Reads the essential rate values from files
        /// </summary>
        /// <param name="rateSetId"></param>
        /// <param name="rateSet"></param>
        /// <returns></returns>
        private object ReadRateInfo(int rateSetId, RateSets.RateSetType rateSet, bool download) {
            object retVal;
            string ratingFileBaseDir = "";

            // Download paths: the four rate-set types use jsondownloaded\ratesets\{id}\{version}\,
            // zones use jsondownloaded\zones\{id}\, remote area uses the base rating folder
            // itself, and every other type uses jsondownloaded\. For example, postal set 5 with
            // version V reads from ...\ratesets\5\V\.
            if (download) {
                if ((rateSet == RateSets.RateSetType.Postal
                || rateSet == RateSets.RateSetType.UspsInsurance
                || rateSet == RateSets.RateSetType.Consolidator
                || rateSet == RateSets.RateSetType.ConsolidatorParcelGuard)) {
                        ratingFileBaseDir = @"c:\rating data\jsondownloaded\ratesets\" + rateSetId + @"\" + rateTableVersion + @"\";
                } else if (rateSet == RateSets.RateSetType.Zone
                || rateSet == RateSets.RateSetType.ConsolidatorZone) {
                    ratingFileBaseDir = @"c:\rating data\jsondownloaded\zones\" + rateSetId + @"\";
                } else if (rateSet == RateSets.RateSetType.ConsolidatorRemoteArea) {
                    ratingFileBaseDir = @"c:\rating data\";
                } else {
                    ratingFileBaseDir = @"c:\rating data\jsondownloaded\";
                }
            } else {
                // Local mode uses pathHint exactly as given, for every type and id. Readers that
                // concatenate folder and file name need it to end with a separator.
                ratingFileBaseDir = pathHint_;
            }                       

            // ReadRatingFiles either returns true or throws. retVal is therefore null only when
            // the branch for the type assigns nothing, and the check below turns that into an
            // exception.
            if (!ReadRatingFiles(rateSetId, ratingFileBaseDir, rateSet, download, out retVal)) {
                // read failed - post error to log and exit
                retVal = null;
                log.Debug("RateManager.ReadRateInfo: Warning...errors downloading RateSet.");
            }

            if (retVal == null) {
                log.ErrorFormat("RateManager.ReadRateInfo: FAILED initializing {0} RateSet using path = {1}", 
                    rateSet.ToString(), ratingFileBaseDir);
                // Callers never receive null from this method: a missing result always ends in
                // failed_to_initialize_rate_set.
                throw new failed_to_initialize_rate_set();
            }

            return retVal;
        }

        /// <summary>
        /// Reads or fetches every file for one item and builds its info object. Each file's text is
        /// hashed with ComputePureSha1Hash and parsed with JsonDataSerializer, and both results go
        /// to fields chosen by matching the file name against the type's file list. Exceptions from
        /// reading or parsing propagate; otherwise the method returns true.
        /// </summary>
        private bool ReadRatingFiles(int rateSetId, string ratingDataPath, RateSets.RateSetType rateSet, bool downloadFiles, out object ratingFileInfo) {
            ratingFileInfo = null;

            try {
                if (downloadFiles)
                {
                    // Downloading mode creates the folder first so the downloaded text can be
                    // written into it.
                    Directory.CreateDirectory(ratingDataPath);
                }

                // read and set up rate data

                if (rateSet == RateSets.RateSetType.Postal) {
                    RateSetInfo newRateSetInfo = new RateSetInfo();
                    newRateSetInfo.RateSetId = rateSetId;
                    newRateSetInfo.RateSetPath = ratingDataPath;
                    // Hash fields start empty, and each file appends its 40-character hash, so a
                    // complete side holds 80 characters. A file skipped in the exclusion folder
                    // adds nothing and leaves its data field null.
                    newRateSetInfo.DomesticRateHash = "";
                    newRateSetInfo.InternationalRateHash = "";

                    foreach (string postalRateSetFile in RateSets.PostalRateSetFiles) {
                        string strJson = null;

                        if (downloadFiles) {
                            DownloadRateFile(ratingDataPath, postalRateSetFile, rateSet, rateSetId, out strJson);
                        } else {
                            // download == false; local rate mode since user has selected to run calculations on a per-server basis
                            if (ratingDataPath.Contains(ratingDataZipExclusion)
                                && !File.Exists(Path.Combine(ratingDataPath, postalRateSetFile)))
                            {
                                // file does not exist in rate exclusions folder, skip it
                                continue;
                            }
                            LoadRateFile(ratingDataPath, postalRateSetFile, out strJson);
                        }

                        string hash = ComputePureSha1Hash(strJson);

                        IValueRecordBase[] rateData = (IValueRecordBase[])JsonDataSerializer.DeSerializeDataFromJson(strJson, typeof(IValueRecordBase[]), true);

                        // Routing compares file names, so the entries of PostalRateSetFiles must
                        // be distinct. Files 0 and 1 feed the domestic fields and files 2 and 3
                        // the international ones.
                        if (postalRateSetFile == RateSets.PostalRateSetFiles[0]) {
                            newRateSetInfo.DomesticRateHash += hash;
                            newRateSetInfo.DRateData = rateData;
                        }
                        else if (postalRateSetFile == RateSets.PostalRateSetFiles[1]) {
                            newRateSetInfo.DomesticRateHash += hash;
                            newRateSetInfo.DRateDataNext = rateData;
                        }
                        else if (postalRateSetFile == RateSets.PostalRateSetFiles[2]) {
                            newRateSetInfo.InternationalRateHash += hash;
                            newRateSetInfo.IRateData = rateData;
                        }
                        else if (postalRateSetFile == RateSets.PostalRateSetFiles[3]) {
                            newRateSetInfo.InternationalRateHash += hash;
                            newRateSetInfo.IRateDataNext = rateData;
                        }
                    }
                    ratingFileInfo = newRateSetInfo;
                }
                else if (rateSet == RateSets.RateSetType.UspsInsurance) {
                    InsuranceSetInfo newInsSetInfo = new InsuranceSetInfo();
                    newInsSetInfo.InsuranceRateSetId = rateSetId;
                    newInsSetInfo.InsuranceSetPath = ratingDataPath;
                    newInsSetInfo.DomesticInsuranceRateHash = "";
                    newInsSetInfo.InternationalInsuranceRateHash = "";

                    // Insurance sets have no exclusion-folder skip, so in local mode all four
                    // files must be present or LoadRateFile throws.
                    foreach (string insuranceRateSetFile in RateSets.UspsInsuranceRateSetFiles) {
                        string strJson = null;

                        if (downloadFiles) {
                            DownloadRateFile(ratingDataPath, insuranceRateSetFile, rateSet, rateSetId, out strJson);
                        }
                        else {
                            LoadRateFile(ratingDataPath, insuranceRateSetFile, out strJson);
                        }

                        string hash = ComputePureSha1Hash(strJson);

                        IValueRecordBase[] insuranceRateData = (IValueRecordBase[])JsonDataSerializer.DeSerializeDataFromJson(strJson, typeof(IValueRecordBase[]), true);

                        if (insuranceRateSetFile == RateSets.UspsInsuranceRateSetFiles[0]) {
                            newInsSetInfo.DInsuranceRateData = insuranceRateData;
                            newInsSetInfo.DomesticInsuranceRateHash += hash;
                        }
                        else if (insuranceRateSetFile == RateSets.UspsInsuranceRateSetFiles[1]) {
                            newInsSetInfo.DInsuranceRateDataNext = insuranceRateData;
                            newInsSetInfo.DomesticInsuranceRateHash += hash;
                        }
                        else if (insuranceRateSetFile == RateSets.UspsInsuranceRateSetFiles[2]) {
                            newInsSetInfo.IInsuranceRateData = insuranceRateData;
                            newInsSetInfo.InternationalInsuranceRateHash += hash;
                        }
                        else if (insuranceRateSetFile == RateSets.UspsInsuranceRateSetFiles[3]) {
                            newInsSetInfo.IInsuranceRateDataNext = insuranceRateData;
                            newInsSetInfo.InternationalInsuranceRateHash += hash;
                        }
                    }
                    ratingFileInfo = newInsSetInfo;
                }
                else if (rateSet == RateSets.RateSetType.ConsolidatorParcelGuard) {
                    InsuranceSetInfo newInsSetInfo = new InsuranceSetInfo();
                    newInsSetInfo.InsuranceRateSetId = rateSetId;
                    newInsSetInfo.InsuranceSetPath = ratingDataPath;
                    newInsSetInfo.DomesticInsuranceRateHash = "";
                    newInsSetInfo.InternationalInsuranceRateHash = "";

                    foreach (string insuranceRateSetFile in RateSets.ConsolidatorInsuranceRateSetFiles)
                    {
                        string strJson = null;

                        if (downloadFiles)
                        {
                            DownloadRateFile(ratingDataPath, insuranceRateSetFile, rateSet, rateSetId, out strJson);
                        }
                        else
                        {
                            LoadRateFile(ratingDataPath, insuranceRateSetFile, out strJson);
                        }

                        string hash = ComputePureSha1Hash(strJson);

                        IValueRecordBase[] insuranceRateData = (IValueRecordBase[])JsonDataSerializer.DeSerializeDataFromJson(strJson, typeof(IValueRecordBase[]), true);

                        if (insuranceRateSetFile == RateSets.ConsolidatorInsuranceRateSetFiles[0])
                        {
                            newInsSetInfo.DInsuranceRateData = insuranceRateData;
                            newInsSetInfo.DomesticInsuranceRateHash += hash;
                        }
                        else if (insuranceRateSetFile == RateSets.ConsolidatorInsuranceRateSetFiles[1])
                        {
                            newInsSetInfo.DInsuranceRateDataNext = insuranceRateData;
                            newInsSetInfo.DomesticInsuranceRateHash += hash;
                        }
                        else if (insuranceRateSetFile == RateSets.ConsolidatorInsuranceRateSetFiles[2])
                        {
                            newInsSetInfo.IInsuranceRateData = insuranceRateData;
                            newInsSetInfo.InternationalInsuranceRateHash += hash;
                        }
                        else if (insuranceRateSetFile == RateSets.ConsolidatorInsuranceRateSetFiles[3])
                        {
                            newInsSetInfo.IInsuranceRateDataNext = insuranceRateData;
                            newInsSetInfo.InternationalInsuranceRateHash += hash;
                        }
                    }
                    ratingFileInfo = newInsSetInfo;
                }
                else if (rateSet == RateSets.RateSetType.Consolidator) {
                    ConsolidatorRateSetInfo newConsolidatorRateSetInfo = new ConsolidatorRateSetInfo();
                    newConsolidatorRateSetInfo.RateSetId = rateSetId;
                    newConsolidatorRateSetInfo.RateSetPath = ratingDataPath;
        		    newConsolidatorRateSetInfo.InternationalRateHash = "";
                    newConsolidatorRateSetInfo.DomesticRateHash = "";

                    // Consolidator files fill the international fields first (files 0 and 1) and
                    // the domestic ones second (files 2 and 3).
                    foreach (string consolidatorRateSetFile in RateSets.ConsolidatorRateSetFiles) {
                        string strJson = null;

                        if (downloadFiles) {
                            DownloadRateFile(ratingDataPath, consolidatorRateSetFile, rateSet, rateSetId, out strJson);
                        }
                        else {
                            LoadRateFile(ratingDataPath, consolidatorRateSetFile, out strJson);
                        }
 
                        string hash = ComputePureSha1Hash(strJson);

                        IValueRecordBase[] rateData = (IValueRecordBase[])JsonDataSerializer.DeSerializeDataFromJson(strJson, typeof(IValueRecordBase[]), true);

                        // Both files of a side append to the same hash field, so
                        // InternationalRateHash ends as hash(file 0) followed by hash(file 1).
                        if (consolidatorRateSetFile == RateSets.ConsolidatorRateSetFiles[0]) {
                            newConsolidatorRateSetInfo.InternationalRateHash += hash;
                            newConsolidatorRateSetInfo.IRateData = rateData;
                        }
                        else if (consolidatorRateSetFile == RateSets.ConsolidatorRateSetFiles[1]) {
                            newConsolidatorRateSetInfo.InternationalRateHash += hash;
                            newConsolidatorRateSetInfo.IRateDataNext = rateData;
                        }
                        else if (consolidatorRateSetFile == RateSets.ConsolidatorRateSetFiles[2]) {
                            newConsolidatorRateSetInfo.DomesticRateHash += hash;
                            newConsolidatorRateSetInfo.DRateData = rateData;
                        }
                        else if (consolidatorRateSetFile == RateSets.ConsolidatorRateSetFiles[3]) {
                            newConsolidatorRateSetInfo.DomesticRateHash += hash;
                            newConsolidatorRateSetInfo.DRateDataNext = rateData;
                        }
                    }
                    ratingFileInfo = newConsolidatorRateSetInfo;
                }
                else if (rateSet == RateSets.RateSetType.Zone) {
                    ZoneInfo newDfltInfo = new ZoneInfo();
                    newDfltInfo.ZipCode = rateSetId;
                    newDfltInfo.ZoneSetPath = ratingDataPath;
                    string zoneHashInput = "";

                    foreach (string zoneFile in RateSets.ZoneFiles) {
                        string strJson = null;

                        if (downloadFiles) {
                            DownloadRateFile(ratingDataPath, zoneFile, rateSet, rateSetId, out strJson);
                        }
                        else {
                            // download == false; local rate mode since user has selected to run calculations on a per-server basis
                            if (ratingDataPath.Contains(ratingDataZipExclusion)
                                && !File.Exists(Path.Combine(ratingDataPath, zoneFile)))
                            {
                                // file does not exist in rate exclusions folder, skip it
                                continue;
                            }
                            LoadRateFile(ratingDataPath, zoneFile, out strJson);
                        }
                        
                        // Only zone id 0 is parsed. For any other id (a zip code) the files are
                        // still read or fetched, but only the folder is kept.
                        if (rateSetId == 0) {
                            if (zoneFile == RateSets.ZoneFiles[0]) {
                                zoneHashInput = zoneHashInput + strJson;
                                ZoneChartTable zoneData = (ZoneChartTable)JsonDataSerializer.DeSerializeDataFromJson(strJson, typeof(ZoneChartTable), true);
                                newDfltInfo.ZoneData = zoneData;
                                // Each InitializeData call passes one table and nulls for the
                                // others, so the default tables enter the static ZoneCalculator
                                // one at a time, in file order.
                                ZoneCalculator.InitializeData(zoneData, null, null);
                            }
                            else if (zoneFile == RateSets.ZoneFiles[1]) {
                                zoneHashInput = zoneHashInput + strJson;
                                RateValueTable<int, MultipleValues, MultipleValues> localZoneData = (RateValueTable<int, MultipleValues, MultipleValues>)JsonDataSerializer.DeSerializeDataFromJson(strJson,
                                    typeof(RateValueTable<int, MultipleValues, MultipleValues>), true);
                                newDfltInfo.LocalZoneData = localZoneData;
                                ZoneCalculator.InitializeData(null, null, localZoneData);
                            }
                            else if (zoneFile == RateSets.ZoneFiles[2]) {
                                zoneHashInput = zoneHashInput + strJson;
                                RateValueTableTwoDimensional<int, ValueRange, ValueRange, MultipleValues> zoneExceptionData = (RateValueTableTwoDimensional<int, ValueRange, ValueRange, MultipleValues>)
                                    JsonDataSerializer.DeSerializeDataFromJson(strJson,
                                    typeof(RateValueTableTwoDimensional<int, ValueRange, ValueRange, MultipleValues>), true);
                                newDfltInfo.ZoneExceptionData = zoneExceptionData;
                                ZoneCalculator.InitializeData(null, zoneExceptionData, null);                               
                            }
                            else if (zoneFile == RateSets.ZoneFiles[3]) {
                                zoneHashInput = zoneHashInput + strJson;
                                ZoneChartTable[] intlZoneData = (ZoneChartTable[])JsonDataSerializer.DeSerializeDataFromJson(strJson, typeof(ZoneChartTable[]), true);
                                // The international file must hold exactly two zone charts;
                                // otherwise loading zone 0 fails with an exception.
                                if (intlZoneData != null && intlZoneData.Length == 2) {
                                    newDfltInfo.IntlZoneData = intlZoneData;
                                    ZoneCalculator.InitializeInternationalData(intlZoneData[0], intlZoneData[1]);
                                } else {
                                    throw new Exception("Error in getting International Zone Data.");
                                }
                            }
                        }
                    }

                    if (rateSetId == 0) {
                        // The zone hash is one SHA-1 over the four texts joined in file order, so
                        // it is 40 characters long, unlike the per-file hashes appended for rate
                        // sets.
                        string zoneHash = RateManager.ComputePureSha1Hash(zoneHashInput);
                        newDfltInfo.ZoneHash = zoneHash;
                    }

                    ratingFileInfo = newDfltInfo;
                }
                else if (rateSet == RateSets.RateSetType.ConsolidatorZone) {
                    ConsolidatorZoneInfo newInfo = new ConsolidatorZoneInfo();
                    newInfo.ZoneSetPath = ratingDataPath;
                    newInfo.ZoneHash = "";

                    foreach (string consolidatorZoneFile in RateSets.ConsolidatorZoneFiles) {
                        string strJson = null;

                        if (downloadFiles) {
                            DownloadRateFile(ratingDataPath, consolidatorZoneFile, rateSet, rateSetId, out strJson);
                        }
                        else {
                            LoadRateFile(ratingDataPath, consolidatorZoneFile, out strJson);
                        }

                        // The consolidator zone hash appends one SHA-1 per file for any id. The
                        // data arrays are kept only for id 0, the only key this class uses.
                        newInfo.ZoneHash = newInfo.ZoneHash + RateManager.ComputePureSha1Hash(strJson);
                        IValueRecordBase[] Info = (IValueRecordBase[])JsonDataSerializer.DeSerializeDataFromJson(strJson, typeof(IValueRecordBase[]), true);
                        if (rateSetId == 0) {
                            if (consolidatorZoneFile == RateSets.ConsolidatorZoneFiles[0]) {
                                 newInfo.DZoneData = Info;
                            }
                            else if (consolidatorZoneFile == RateSets.ConsolidatorZoneFiles[1]) {
                                 newInfo.IZoneData = Info;
                            }
                        }
                               
                    }                    
                    ratingFileInfo = newInfo;
                }
                else if (rateSet == RateSets.RateSetType.ConsolidatorRemoteArea) {
                    ConsolidatorRemoteAreaInfo newInfo = new ConsolidatorRemoteAreaInfo();
                    newInfo.InfoHash = "";

                    List<IValueRecordBase> DZoneInfo = new List<IValueRecordBase>();
                    List<IValueRecordBase> IZoneInfo = new List<IValueRecordBase>();

                    // No files are read for the remote area here. Id 0 gets two empty arrays, and
                    // InfoHash stays empty.
                    if (rateSetId == 0) {
                        newInfo.DInfoData = DZoneInfo.ToArray();
                        newInfo.IInfoData = IZoneInfo.ToArray();
                    }
                    ratingFileInfo = newInfo;
                }
                else if (rateSet == RateSets.RateSetType.PostalHoliday) {
                    //Read PostalHoliday data
                    PostalHolidayInfo newInfo = new PostalHolidayInfo();
                    string strJson = null;
                    if (downloadFiles)
                    {
                        // The holiday file is a single table. Its folder, hash and parsed data all
                        // go on one PostalHolidayInfo.
                        DownloadRateFile(ratingDataPath, RateSets.PostalHolidayFile, rateSet, rateSetId, out strJson);
                    }
                     else 
                    {
                        LoadRateFile(ratingDataPath, RateSets.PostalHolidayFile, out strJson);
                    }
                    TableRecord<TableRecord<PostalHolidayRecord, int>, int> phData = (TableRecord<TableRecord<PostalHolidayRecord, int>, int>)
                        JsonDataSerializer.DeSerializeDataFromJson(strJson,
                            typeof(TableRecord<TableRecord<PostalHolidayRecord, int>, int>), true);
                    // This hash is the holiday part of the combined rate hash.
                    string PHolidayHash = RateManager.ComputePureSha1Hash(strJson);
                    newInfo.PHolidaysPath = ratingDataPath;
                    newInfo.PHolidaysHash = PHolidayHash;
                    newInfo.PHolidayData = phData;
                    ratingFileInfo = newInfo;
                }
                else if (rateSet == RateSets.RateSetType.ZipToConsolidator)
                {
                    //Read ZipToConsolidator data
                    ZipToConsolidatorInfo newInfo = new ZipToConsolidatorInfo();
                    string strJson = null;
                    if (downloadFiles)
                    {
                        DownloadRateFile(ratingDataPath, RateSets.ZipToConsolidatorInfoFile, rateSet, rateSetId, out strJson);
                    }
                    else
                    {
                        LoadRateFile(ratingDataPath, RateSets.ZipToConsolidatorInfoFile, out strJson);
                    }
                    // Parsed as a list of integer pairs, which Initialize hands to
                    // ZipToConsolidatorCalculator.
                    List<TableRecord<int, int>> zipToConsolidatorInfoObj = (List<TableRecord<int, int>>)
                        JsonDataSerializer.DeSerializeDataFromJson(strJson,
                            typeof(List<TableRecord<int, int>>), true);
                    string ZipToConsolidatorHash = RateManager.ComputePureSha1Hash(strJson);
                    newInfo.ZipConsolidatorPath = ratingDataPath;
                    newInfo.ZipConsolidatorHash = ZipToConsolidatorHash;
                    newInfo.ZipConsolidatorData = zipToConsolidatorInfoObj;
                    ratingFileInfo = newInfo;
                }
                else if (rateSet == RateSets.RateSetType.RDCCode) {
                    // The RDC code file is fetched or loaded, but nothing is stored in
                    // ratingFileInfo.
                    string strJson = null;
                    if (downloadFiles) {
                        DownloadRateFile(ratingDataPath, RateSets.RDCCodeFile, rateSet, 0, out strJson);
                    }
                    else {
                        LoadRateFile(ratingDataPath, RateSets.RDCCodeFile, out strJson);
                    }
                }
                else if (rateSet == RateSets.RateSetType.GPCountryGroups)
                {
                    string strJson = null;
                    if (downloadFiles)
                    {
                        DownloadRateFile(ratingDataPath, RateSets.GPCountryGroupsFile, rateSet, rateSetId, out strJson);
                    }
                    else if (!ratingDataPath.Contains(ratingDataZipExclusion))
                    {
                        LoadRateFile(ratingDataPath, RateSets.GPCountryGroupsFile, out strJson);
                    }
                    Dictionary<int, GPCountryGroup> gpCountryGroupInfoObj = null;
                    if (strJson != null)
                    {
                        gpCountryGroupInfoObj = (Dictionary<int, GPCountryGroup>)JsonDataSerializer.DeSerializeDataFromJson(strJson, typeof(Dictionary<int, GPCountryGroup>), true);
                        GPCountryGroupInfo.Init(gpCountryGroupInfoObj);
                    }
                    // Stored as a bool rather than an info object. It is true only when the JSON
                    // parsed to a non-null dictionary.
                    ratingFileInfo = gpCountryGroupInfoObj != null;
                }

            } catch (Exception e) {
                throw e;
            }
            
            return true;
        }


        /// <summary>
        /// Checks a rating URL against a pattern: an optional prefix ending in rating.ashx, then a
        /// slash and digits that become rateSetId. It returns false when the pattern does not
        /// match, when matching throws, or when the prefix group is empty. For example, "/42"
        /// matches with rsid 42 and an empty prefix, so the result is false. A prefix ending in
        /// rating.ashx followed by /7 gives true and rateSetId 7.
        /// </summary>
        private bool ValidateRatingURL(string rateSetUrl, RateSets.RateSetType rateSet, out string rateSetId)
        {
            bool validated = true;
            rateSetId = "";
            string ratingURLHandler = string.Empty;
            string regexPattern = @"^(?<handler1>.+/rating.ashx)?/(?<rsid>\d+)";

            if (rateSet == RateSets.RateSetType.PostalHoliday || 
                rateSet == RateSets.RateSetType.CarrierHoliday || 
                rateSet == RateSets.RateSetType.ZipToConsolidator ||
                rateSet == RateSets.RateSetType.GPCountryGroups)
            {
                // Holiday, zip-to-consolidator and GP URLs carry no id, so the id group is
                // dropped. This pattern also matches an empty prefix, so matching always succeeds
                // and only the empty-prefix check can reject the URL.
                regexPattern = @"^(?<handler1>.+/rating.ashx)?";
            }           

            try {
                Regex ratingUrlParser = new Regex(regexPattern, RegexOptions.IgnoreCase);
                Match ratingUrlMatcher = ratingUrlParser.Match(rateSetUrl.ToString());
                if (!ratingUrlMatcher.Success)
                {
                    log.ErrorFormat("RateManager.ValidateRatingURL: Failure matching URL: {0}", rateSetUrl);
                    validated = false;
                }
                // rateSetId is taken only for types whose pattern has the rsid group; for the
                // others it stays empty.
                if (!(rateSet == RateSets.RateSetType.PostalHoliday || rateSet == RateSets.RateSetType.CarrierHoliday || 
                    rateSet == RateSets.RateSetType.ZipToConsolidator || rateSet == RateSets.RateSetType.GPCountryGroups))
                {
                    rateSetId = ratingUrlMatcher.Groups["rsid"].Value;
                }
                // After a failed match the group values are empty strings, so ratingURLHandler is
                // empty. Because validated is already false in that case, the check below does not
                // change it.
                ratingURLHandler = ratingUrlMatcher.Groups["handler1"].Value;
            }
            catch (System.Exception err)
            {
                log.ErrorFormat("RateManager.ValidateRatingURL: Exception matching URL: {0}; Exception: {1}", rateSetUrl, err);
                validated = false;
            }

            if (validated && string.IsNullOrEmpty(ratingURLHandler))
            {
                log.Debug("RateManager.ValidateRatingURL: Skip downloading rating files: manifest and rating server name not specified.");
                validated = false;
            }

            return validated;
        }

		/// <summary>
		/// Reads a whole file in one Read call and decodes it with Encoding.Default, not UTF-8. A
		/// short read throws. Any error is rethrown after the stream is closed, leaving
		/// ratingFileData null.
		/// </summary>
		private void LoadRateFile(string ratingDataPath, string filename, out string ratingFileData) {
			DateTime timer= DateTime.Now;
	        ratingFileData = null;

            string filepath = Path.Combine(ratingDataPath, filename);
            FileStream stream = null;

            try
            {
                // Read size and buffer come from stream.Length, which is cast to int for the read
                // count.
                stream = new FileStream(filepath, FileMode.Open);

                Byte[] data = new Byte[stream.Length];
                if (stream.Read(data, 0, (int)stream.Length) != stream.Length)
                {
                    throw new Exception("Error reading file \"" + filepath + "\"");
                }
                ratingFileData = Encoding.Default.GetString(data);
            }
            catch (Exception ex)
            {
                log.Error("RateManager.LoadRateFile: Failed to read rating file " + filepath, ex);
                throw ex;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
		}

        /// <summary>
        /// Remote-area files come from the deployed folder when present; when a file is absent,
        /// placeholder JSON is returned instead so this type never fails to load. The placeholder
        /// is [] for the file at the US_FX_DomesticRemoteArea_ByDestinationSP index and {} for
        /// every other remote-area file.
        /// </summary>
        private void DownloadRateFile(string ratingDataPath, string filename, RateSets.RateSetType rateSet, int rateSetId, out string ratingFileData) {

            if (RateSets.RateSetType.ConsolidatorRemoteArea == rateSet)
            {
                string filepath = Path.Combine(ratingDataPath, filename);
                if (File.Exists(filepath))
                {
                    LoadRateFile(ratingDataPath, filename, out ratingFileData);
                    return;
                }
                // do not fail here; a restart picks up the deployed file later
                log.WarnFormat("DownloadRateFile for ConsolidatorRemoteArea fallback to empty data: ratingDataPath={0} filename={1}", ratingDataPath, filename);
                if (RateSets.ConsolidatorRemoteAreaFiles[RateTableIndicator.US_FX_DomesticRemoteArea_ByDestinationSP] == filename)
                {
                    ratingFileData = "[]";
                }
                else
                {
                    ratingFileData = "{}";
                }
                return;
            }

		    DateTime timer= DateTime.Now;
            ratingFileData = null;

            // The target path is plain concatenation, so ratingDataPath must end with a separator,
            // as the download folders built in ReadRateInfo do.
            string metadataFileName = ratingDataPath + filename;

            try
            {
               
                // For every type except RDCCode, the text must be non-blank (IsEmptyOrNull trims
                // whitespace) before it is written. Writing overwrites any existing file, and
                // write errors are rethrown.
                if (rateSet != RateSets.RateSetType.RDCCode)
                {
                    if (IsEmptyOrNull(ratingFileData))
                    {
                        throw new failed_to_initialize_rate_set();
                    }

                    StreamWriter sw = new StreamWriter(metadataFileName, false);
                    try
                    {
                        sw.Write(ratingFileData);
                    }
                    catch (Exception ex)
                    {
                        log.Error("RateManager.DownloadRateFile: Failed to save rating file to " + metadataFileName, ex);
                        throw ex;
                    }
                    finally
                    {
                        sw.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("RateManager.DownloadRateFile: Failed to save rating file to " + metadataFileName, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds the ashx request URL. For example, id 12 with version V gives base/12/V, RDCCode
        /// always uses id 0 (base/0/V), and the four id-less table types use the base unchanged.
        /// </summary>
        private string GetManifestAndRatingAshxUrl(int rateSetId, RateSets.RateSetType rateSet)
        {
            switch (rateSet)
            {
                case RateSets.RateSetType.PostalHoliday:
                case RateSets.RateSetType.ZipToConsolidator:
                case RateSets.RateSetType.CarrierHoliday:
                case RateSets.RateSetType.GPCountryGroups:
                    return manifestAndRatingAshxUrl_;
                case RateSets.RateSetType.RDCCode:
                    return manifestAndRatingAshxUrl_ + @"/0/" + rateTableVersion;
                default:
                    return manifestAndRatingAshxUrl_ + @"/" + rateSetId + @"/" + rateTableVersion;
            }
        }

        /// <summary>
        /// Fetches a URL and returns the whole response body as bytes. Errors are rethrown with
        /// throw; so the original stack trace is kept.
        /// </summary>
        static private byte[] HttpGetRDCFile(string url)
        {
            DateTime timer = DateTime.Now;
            try
            {
                // create response stream
                log.DebugFormat("HttpGetRDCFile: {0}", url);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();

                // read stream into MemoryStream to return as byte array
                MemoryStream ms = new MemoryStream();
                byte[] buffer = new byte[2048];
                int amountRead = 0;
                do
                {
                    // Reads in 2048-byte chunks until Read returns 0, which marks the end of the
                    // stream. A partial chunk is written with its actual length.
                    amountRead = responseStream.Read(buffer, 0, buffer.Length);
                    ms.Write(buffer, 0, amountRead);
                } while (amountRead != 0);
                responseStream.Close();

                // return results
                buffer = ms.ToArray();
                return buffer;
            }
            catch (Exception ex)
            {
                log.Error("Failed getting rating file from " + url, ex);
                throw;
            }
        }
		
		/// <summary>
		/// Fetches a URL and returns the whole response body decoded as UTF-8 text. Errors are
		/// rethrown.
		/// </summary>
		private string HttpGetRatingFile(string url) {
            DateTime timer= DateTime.Now;
			
            try {
                // create response stream
                log.DebugFormat("HttpGetRatingFile: {0}",url);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(responseStream, Encoding.UTF8);

                // read stream to return as string
                string returnedString =  sr.ReadToEnd();

                // return results
                return returnedString;
            }
            catch (Exception ex) {
                log.Error("Failed getting rating file from " + url, ex);
                throw ex;
            }
		}

		/// <summary>
		/// The value is trimmed before comparison, so "   " counts as empty just like null.
		/// </summary>
		private static bool IsEmptyOrNull(string input) {
			if (input == null || "".Equals(input.Trim())) {
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Only null or a zero-length array counts as empty; a buffer of zero bytes is not empty.
		/// </summary>
		private static bool IsEmptyOrNull(byte[] input) {
			if (input == null || (input.Length == 0)) {
				return true;
			}
			
			return false;
        }

        /// <summary>
        /// UTF-8 encodes the text and returns the SHA-1 as 40 uppercase hex characters (20 bytes,
        /// two X2 digits each). Null input returns null, which adds nothing when appended to the
        /// hash fields built in ReadRatingFiles.
        /// </summary>
        public static string ComputePureSha1Hash(string data) {
            if (data != null)
            {
                SHA1 sha1Hash = new SHA1CryptoServiceProvider();
                byte[] b1 = System.Text.Encoding.UTF8.GetBytes(data);
                byte[] b2 = sha1Hash.ComputeHash(b1);

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < b2.Length; i++)
                {
                    sb.Append(b2[i].ToString("X2"));
                }

                return sb.ToString();
            }
            else
                return null;
        }
        #region IDisposable Members

        /// <summary>
        /// Once disposed is true, later calls do nothing until Initialize with reload resets the
        /// flag.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }

        #endregion
        /// <summary>
        /// Clears static maps shared by every instance: the postal, insurance, parcel guard, zone
        /// and consolidator info maps, then the matching downloader caches. Consolidator zone and
        /// remote-area entries stay, as do cached combined hashes. The clearing runs once per
        /// instance and reload, and the finalizer path only sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {

				    // Each map is cleared under its own writer lock, one map at a time, so a
				    // concurrent reader can briefly see some maps emptied and others not yet.
				    postalRateSetIdToInfoLock.AcquireWriterLock(-1);

				    try {
					    postalRateSetIdToInfoMap.Clear();
					    log.Debug("RateManager.Clear: uninitialized Postal RateSets;  exiting.");
				    }
				    finally {
					    postalRateSetIdToInfoLock.ReleaseWriterLock();
                    }
                    insuranceRateSetIdToInfoLock.AcquireWriterLock(-1);
                    try
                    {
                        insuranceRateSetIdToInfoMap.Clear();
                        log.Debug("RateManager.Clear: uninitialized Insurance RateSets; exiting.");
                    }
                    finally
                    {
                        insuranceRateSetIdToInfoLock.ReleaseWriterLock();
                    }
                    consolidatorParcelGuardRateSetIdToInfoLock.AcquireWriterLock(-1);
                    try
                    {
                        consolidatorParcelGuardRateSetIdToInfoMap.Clear();
                        log.Info("RateManager.Clear: uninitialized Consolidator Insurance RateSets; exiting.");
                    }
                    finally
                    {
                        consolidatorParcelGuardRateSetIdToInfoLock.ReleaseWriterLock();
                    }
                    zoneInfoLock.AcquireWriterLock(-1);
                    try
                    {
                        zoneInfoMap.Clear();
                        log.Debug("RateManager.Clear: uninitialized zone RateSets; exiting.");
                    }
                    finally
                    {
                        zoneInfoLock.ReleaseWriterLock();
                    }
                    consolidatorRateSetIdToInfoLock.AcquireWriterLock(-1);
                    try{

                        consolidatorRateSetIdToInfoMap.Clear();
                        log.Debug("RateManager.Clear: uninitialized consolidator RateSets; exiting.");
                    }
                    finally
                    {
                        consolidatorRateSetIdToInfoLock.ReleaseWriterLock();
                    }
                    // The downloader caches are cleared after the info maps. Otherwise the next
                    // miss in an info map would be refilled from the old downloader entry instead
                    // of from the files.
                    RemoveFromDownloader();
			        log.Debug("RateManager.Clear: disposing of _rdcCodeManager");
                    
                }

            }
            this.disposed = true;

		}
        private static void RemoveFromDownloader()
        {
            postalRateSetDownloaderLock.AcquireWriterLock(-1);
            try
            {

                postalRateSetDownloaderCache.Clear();
            }
            finally
            {
                postalRateSetDownloaderLock.ReleaseWriterLock();
            }
            insuranceRateSetDownloaderLock.AcquireWriterLock(-1);
            try
            {

                insuranceRateSetDownloaderCache.Clear();
            }
            finally
            {
                insuranceRateSetDownloaderLock.ReleaseWriterLock();
            }
            consolidatorParcelGuardRateSetDownloaderLock.AcquireWriterLock(-1);
            try
            {

                consolidatorParcelGuardRateSetDownloaderCache.Clear();
            }
            finally
            {
                consolidatorParcelGuardRateSetDownloaderLock.ReleaseWriterLock();
            }
            zoneDownloaderLock.AcquireWriterLock(-1);
            try {
                zoneDownloaderCache.Clear();
            }
            finally {
                zoneDownloaderLock.ReleaseWriterLock();
            }
            consolidatorRateSetDownloaderLock.AcquireWriterLock(-1);
            try
            {

                consolidatorRateSetDownloaderCache.Clear();
            }
            finally
            {
                consolidatorRateSetDownloaderLock.ReleaseWriterLock();
            }
        }
        /// <summary>
        /// Reads a debug registry value under LocalMachine. Only when it equals 1 and newFile can
        /// be read does the method fill ratingFileData and return true. A failed read closes the
        /// reader and returns false. The value is cast to int, so it must be stored as a DWORD.
        /// </summary>
        private static bool GetLocalRatingFile(string newFile, ref string ratingFileData)
        {
            // read local file; this is used in lieu of calling M&R when debugging locally
            // turned on by setting the registry value "SkipEdtAndDownLoadingRates" to 1
            bool bSkipEDT = false;

            Microsoft.Win32.RegistryKey wk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Stamps.com\\Server\\Debug");
            if (wk != null)
            {
                object o = wk.GetValue("SkipEdtAndDownLoadingRates");
                int val = (o != null ? (int)o : 0);
                bSkipEDT = (val == 1);
            }

            // values of source/target to skip downloading
            if(bSkipEDT)
            {
                // read the local file
                bool bErr = false;
                StreamReader sr = null;
                try
                {
                    // read local file
                    sr = new StreamReader(newFile, false);
                    // bErr is set only after the reader is constructed, so the catch closes only a
                    // reader that exists.
                    bErr = true;
                    ratingFileData = sr.ReadToEnd();
                    sr.Close();
                }
                catch (System.Exception)
                {
                    if (bErr)
                    {
                        sr.Close();
                    }

                    // failed to read local file; download normally
                    bSkipEDT = false; 
                }
            }
            return bSkipEDT;
        }

        /// <summary>
        /// Same as Dispose(), including the shared-cache clearing that affects every instance.
        /// </summary>
        public void Clear()
		{
			Dispose();
		}

        ~RateManager()
		{
			Dispose(false);
		}

        /// <summary>
        /// Parses the first three characters of the zip, or all of them if there are fewer, and
        /// looks up the consolidator for that prefix. For example, "90210" gives 902. A null zip or
        /// a prefix that does not parse gives 0, which is then looked up like any other prefix.
        /// </summary>
        public daltedor.altalix.rates.protocol.Carrier GetConsolidator(string zip) {
            int zip3 = 0;
            if (zip != null) {
                Int32.TryParse(zip.Substring(0, (zip.Length < 3) ? zip.Length : 3), out zip3);
            }
            return (Carrier) ZipToConsolidatorCalculator.GetConsolidatorID(zip3);
        }

        /// <summary>
        /// Deserialises a consolidator zone record array, narrows the listed domestic and
        /// international zone tables to the given zip codes, and serialises the array again in the
        /// same order and at the same length.
        /// </summary>
        private static string FilteredConsolidatorZoneForJS(string unfilteredZoneInfo, int[] zipCodes)
        {
            IValueRecordBase[] untrimmedZoneInfo = (IValueRecordBase[])JsonDataSerializer.DeSerializeDataFromJson(unfilteredZoneInfo, typeof(IValueRecordBase[]), true);
            for (int i=0; i < untrimmedZoneInfo.Length; i++)
            {
                IValueRecordBase vr = untrimmedZoneInfo[i];
                // Only native JSON lookup tables are rewritten; other record kinds pass through
                // unchanged.
                if (vr is RateValueTableNativeJSONLookup)
                {
                    RateValueTableNativeJSONLookup filteredVR = null;
                    switch (vr.TableIndicator)
                    {
                        case RateTableIndicator.US_FedEx_DomesticZone:
                            FedExDomesticZoneChartTable fedExZone = (FedExDomesticZoneChartTable)vr;
                            filteredVR = fedExZone.ExtractFilteredZoneChartTable(zipCodes);
                            break;
                        case RateTableIndicator.US_UPS_DomesticZone:
                            UPSDomesticZoneChartTable usZone = (UPSDomesticZoneChartTable)vr;
                            filteredVR = usZone.ExtractFilteredZoneChartTable(zipCodes);
                            break;
                        case RateTableIndicator.CA_UPS_DomesticZone:
                            UPSCanadaZoneChartTable_Standard caZone = (UPSCanadaZoneChartTable_Standard)vr;
                            filteredVR = caZone.ExtractFilteredZoneChartTable(zipCodes);
                            break;
                        case RateTableIndicator.MX_UPS_DomesticZone:
                            UPSMexicoZoneChartTable_Standard mxZone = (UPSMexicoZoneChartTable_Standard)vr;
                            filteredVR = mxZone.ExtractFilteredZoneChartTable(zipCodes);
                            break;
                        case RateTableIndicator.ALL_UPS_InternationalZone:
                            UPSIntlZoneChartTable_Worldwide wwZone = (UPSIntlZoneChartTable_Worldwide)vr;
                            filteredVR = wwZone.ExtractFilteredZoneChartTable(zipCodes);
                            break;
                        default:
                            // Lookup tables with other indicators are not filtered, but they still
                            // go through PackageAsRawJSONStringValueRecord below, so every lookup
                            // in the output has the same packed form.
                            filteredVR = (RateValueTableNativeJSONLookup)vr;
                            break;
                    }
                    untrimmedZoneInfo[i] = filteredVR.PackageAsRawJSONStringValueRecord();
                }
            }

            string phDataJson = JsonDataSerializer.SerializeDataToJson(untrimmedZoneInfo, false);
            return phDataJson;
        }



        /// <summary>
        /// Drops remote-area tables whose canPrint flag is false and keeps every record of other
        /// indicators. Kept flag-governed tables go through PackageAsRawJSONStringValueRecord. The
        /// output is the kept records, serialised in input order.
        /// </summary>
        private static string TrimConsolidatorRemoteAreaForJS(string untrimmedRemoteAreaInfo, bool canPrintDHLExpress, bool canPrintFedEx)
        {
            List<IValueRecordBase> trimmedZoneInfo = new List<IValueRecordBase>();
            IValueRecordBase[] zoneinfo = (IValueRecordBase[])JsonDataSerializer.DeSerializeDataFromJson(untrimmedRemoteAreaInfo, typeof(IValueRecordBase[]), true);
            foreach (IValueRecordBase vr in zoneinfo)
            {
                switch (vr.TableIndicator)
                {
                    case RateTableIndicator.CA_CD_DomesticRemoteArea_ByDestinationSP:
                    case RateTableIndicator.CA_CD_InternationalRemoteArea_ByDestinationSP:
                        // A break inside the if leaves the switch, so the record is skipped rather
                        // than added.
                        if (!canPrintDHLExpress)
                        {
                            // skip; not needed
                            break;
                        }
                        RateValueSetNativeJSONLookup vs1 = (RateValueSetNativeJSONLookup)vr;
                        trimmedZoneInfo.Add(vs1.PackageAsRawJSONStringValueRecord());
                        break;
                    case RateTableIndicator.US_FX_DomesticRemoteArea_ByDestinationSP:
                    case RateTableIndicator.US_FX_InternationalRemoteArea_ByDestinationSP:
                    case RateTableIndicator.US_FX_DomesticRemoteArea_AllOriginSP:
                        if (!canPrintFedEx)
                        {
                            // skip; not needed
                            break;
                        }
                        RateValueSetNativeJSONLookup vs2 = (RateValueSetNativeJSONLookup)vr;
                        trimmedZoneInfo.Add(vs2.PackageAsRawJSONStringValueRecord());
                        break;
                    default:
                        trimmedZoneInfo.Add(vr);
                        break;
                }
            }
            string phDataJson = JsonDataSerializer.SerializeDataToJson(trimmedZoneInfo.ToArray(), false);
            return phDataJson;
        }
        /// <summary>
        /// Filters a serialised consolidator record array by the four canPrint flags: each group of
        /// indicators is kept only when its flag is true, and some kept groups go through
        /// PackageAsRawJSONStringValueRecord. Indicators not listed are always kept. The result is
        /// serialised in input order.
        /// </summary>
        private static string TrimConsolidatorRateSetInfoForJS(string untrimmedConsolidatorRateSetInfo, bool canPrintGP, bool canPrintDHLExpress, bool canPrintFedEx, bool canPrintUPS)
        {
            List<IValueRecordBase> trimmedZoneInfo = new List<IValueRecordBase>();
            IValueRecordBase[] zoneinfo = (IValueRecordBase[])JsonDataSerializer.DeSerializeDataFromJson(untrimmedConsolidatorRateSetInfo, typeof(IValueRecordBase[]), true);
            foreach (IValueRecordBase vr in zoneinfo)
            {
                // Null records are dropped whatever the flags, so the output can be shorter than
                // the input even with all four flags true.
                if (vr == null)
                    continue;
                switch (vr.TableIndicator)
                {
                    // US_GP
                    case RateTableIndicator.US_GP_StandardTables:  // 115 - 122 & 126-127,130-131,133-134, 138-141
                    case RateTableIndicator.US_GP_StandardTables2:
                    case RateTableIndicator.US_GP_StandardTables3:
                    case RateTableIndicator.US_GP_StandardTables4:
                    case RateTableIndicator.US_GP_StandardTables5:
                    case RateTableIndicator.US_GP_StandardTables6:
                    case RateTableIndicator.US_GP_StandardTables7:
                    case RateTableIndicator.US_GP_StandardTables8:
                    case RateTableIndicator.US_GP_StandardTables9:
                    case RateTableIndicator.US_GP_StandardTables10:
                    case RateTableIndicator.US_GP_StandardTables11:
                    case RateTableIndicator.US_GP_StandardTables12:
                    case RateTableIndicator.US_GP_StandardTables13:
                    case RateTableIndicator.US_GP_StandardTables14:
                    case RateTableIndicator.US_GP_StandardTables15:
                        if (!canPrintGP)
                        {
                            // skip; not needed
                            break;
                        }
                        trimmedZoneInfo.Add(vr);
                        break;
                    // CA_CD
                    case RateTableIndicator.CA_CD_DomesticZoneChart_AllVariations:
                    case RateTableIndicator.CA_CD_DomesticZoneChart_DynamicPricing:
                    case RateTableIndicator.CA_CD_DomesticZoneExceptions:
                    case RateTableIndicator.CA_CD_InternationalZoneChart_AllVariations:
                    case RateTableIndicator.CA_CD_InternationalZoneChart_DynamicPricing:
                    case RateTableIndicator.CA_CD_Standard_BaseOunceRate_ByZone:
                    case RateTableIndicator.CA_CD_Standard_AdditionalOunceRate_ByZone:
                    case RateTableIndicator.CA_CD_Standard_AdditionalOunceRate_WeightRange_ByZone:
                    case RateTableIndicator.CA_CD_Standard_BaseOunceRate_ByWeightRange_ByZone:
                    case RateTableIndicator.CA_CD_Standard_NonMachinable_BaseOunceRate_ByZone:
                    case RateTableIndicator.CA_CD_Standard_NonMachinable_AdditionalOunceRate_ByZone:
                    case RateTableIndicator.CA_CD_Standard_NonMachinable_BaseOunceRate_IrregularSizes_ByZone:
                    case RateTableIndicator.CA_CD_Standard_NonMachinable_AdditionalOunceRate_IrregularSizes_ByZone:
                    case RateTableIndicator.CA_CD_DomesticZipPrefixZones:
                    case RateTableIndicator.CA_CD_Standard_NonMachinable_SurchargeRate_Generic_ByZone:
                    case RateTableIndicator.CA_CD_Standard_NonMachinable_SurchargeRate_IrregularSizes_ByZone:
                    case RateTableIndicator.CA_CD_Standard_NonMachinable_SurchargeRate_PriorityPlus_ByZone:
                    case RateTableIndicator.CA_CD_DomesticZonesNonZipBased_BlockAdjustment:
                    case RateTableIndicator.CA_CD_DomesticZonesNonZipBased_PriorityPlusSuppression:
                    case RateTableIndicator.CA_CD_DomesticExpedited_Short_PerPackageRate_ByServiceZonePackageType:
                    case RateTableIndicator.CA_CD_DomesticExpedited_Medium_PerPackageRate_ByServiceZonePackageType:
                    case RateTableIndicator.CA_CD_DomesticExpedited_Long_PerPackageRate_ByServiceZonePackageType:
                    case RateTableIndicator.CA_CD_InternationalPriorityMail_PerPackageRate_ByVariableWeight:
                    case RateTableIndicator.CA_CD_InternationalSpecificVariableWeight_PerPackageRate_ByVariableWeight:
                    case RateTableIndicator.CA_CD_CreateEnvelope_PricePerEnvelope_ByVariableWeight:
                    case RateTableIndicator.CA_CD_CreateEnvelope_PricePerEnvelope_Bottom2_ByVariableWeight:
                    case RateTableIndicator.CA_CD_CreateEnvelope_MinimumChargeFlatResidentialRate:
                    case RateTableIndicator.CA_CD_CreateEnvelope_MaximumChargeFlatResidentialRate:
                        if (!canPrintDHLExpress)
                        {
                            // skip; not needed
                            break;
                        }
                        trimmedZoneInfo.Add(vr);
                        break;
                    // US_FX
                    case RateTableIndicator.US_FX_DomesticZoneChart:
                    case RateTableIndicator.US_FX_OtherDomesticStandardTables:
                    case RateTableIndicator.US_FX_InternationalRazDestPrice:
                    case RateTableIndicator.US_FX_InternationalRaz1Price:
                    case RateTableIndicator.US_FX_InternationalPriorityMailRateTable:
                    case RateTableIndicator.US_FX_InternationalFirstClassMailRateTable:
                    case RateTableIndicator.US_FX_InternationalDestinationChargeTable:
                    case RateTableIndicator.US_FX_InternationalOtherPackageRateTable:
                    case RateTableIndicator.US_FX_CreateEnvelopeDimTypes:
                        if (!canPrintFedEx)
                        {
                            // skip; not needed
                            break;
                        }
                        trimmedZoneInfo.Add(vr);
                        break;
                    // Unlike the group above, these records are cast to
                    // RateValueTableNativeJSONLookup, so a record with one of these indicators
                    // must be that type or the cast throws.
                    case RateTableIndicator.US_FX_DomesticSiteThresholdTable: // (216) total size:: 7kb min
                    case RateTableIndicator.US_FX_DomesticZoneChartExceptions:
                    case RateTableIndicator.US_FX_InternationalRemoteAreaDestinationExceptions:
                    case RateTableIndicator.US_FX_InternationalRemoteAreaOriginException:
                    case RateTableIndicator.US_FX_DomesticRemoteAreaOriginException:
                        if (!canPrintFedEx)
                        {
                            // skip; not needed
                            break;
                        }
                        RateValueTableNativeJSONLookup vt1 = (RateValueTableNativeJSONLookup)vr;
                        trimmedZoneInfo.Add(vt1.PackageAsRawJSONStringValueRecord());
                        break;
                    // US_UPS
                    case RateTableIndicator.US_UPS_OtherDomesticTables:
                    case RateTableIndicator.US_UPS_InternationalRateBound0:
                    case RateTableIndicator.US_UPS_InternationalRateBound1:
                    case RateTableIndicator.US_UPS_InternationalRateBound2:
                    case RateTableIndicator.US_UPS_InternationalRateBound7:
                    case RateTableIndicator.US_UPS_InternationalRateBound8:
                    case RateTableIndicator.US_UPS_InternationalRateBound9:
                    case RateTableIndicator.US_UPS_InternationalRateBoundU:
                    case RateTableIndicator.US_UPS_InternationalShippingFees:
                    case RateTableIndicator.US_UPS_InternationalOtherPackageRateTable1:
                    case RateTableIndicator.US_UPS_InternationalOtherPackageRateTable2:
                    case RateTableIndicator.US_UPS_InternationalOtherPackageRateTable3:
                    case RateTableIndicator.US_UPS_InternationalOtherPackageRateTable4:
                    case RateTableIndicator.US_UPS_CreateEnvelopeDimTypes:
                    case RateTableIndicator.US_UPS_DomesticZoneChartExceptions:
                    case RateTableIndicator.US_UPS_DomesticSiteThresholdTable:
                    // CA_UPS
                    case RateTableIndicator.CA_UPS_InternationalBandZone:
                    case RateTableIndicator.CA_UPS_DomesticBaseRate:
                    case RateTableIndicator.CA_UPS_InternationalBaseRate:
                    case RateTableIndicator.CA_UPS_DomesticWeightRate:
                    case RateTableIndicator.CA_UPS_InternationalWeightRate:
                    case RateTableIndicator.CA_UPS_CreateEnvelopePerEnvelopeRates_Standard:
                    case RateTableIndicator.CA_UPS_CreateEnvelopePerEnvelopeRates_Express:
                    case RateTableIndicator.CA_UPS_CreateEnvelopePerEnvelopeRates_Saver:
                    case RateTableIndicator.CA_UPS_CreateEnvelopeDimTypes:
                    case RateTableIndicator.CA_UPS_DomesticZoneChartExceptions:
                    case RateTableIndicator.CA_UPS_InternationalZoneChartExceptions:
                    case RateTableIndicator.CA_UPS_DomesticSiteThresholdTable:
            
                    case RateTableIndicator.CA_UPS_AccessorialSurcharges:
                    case RateTableIndicator.CA_UPS_AccessorialSurcharges_Extension_IntlDimWt:
                    case RateTableIndicator.CA_UPS_AccessorialSurcharges_Extension_IntlFlatRate:
                    case RateTableIndicator.CA_UPS_AccessorialSurcharges_Extension_IntlParcelPostDimWt:

                    // MX_UPS
                    case RateTableIndicator.MX_UPS_InternationalBandZone:
                    case RateTableIndicator.MX_UPS_DomesticBaseRate:
                    case RateTableIndicator.MX_UPS_InternationalBaseRate:
                    case RateTableIndicator.MX_UPS_DomesticWeightRate:
                    case RateTableIndicator.MX_UPS_InternationalWeightRate:
                    case RateTableIndicator.MX_UPS_CreateEnvelopePerEnvelopeRates_Standard:
                    case RateTableIndicator.MX_UPS_CreateEnvelopePerEnvelopeRates_Express:
                    case RateTableIndicator.MX_UPS_CreateEnvelopePerEnvelopeRates_Saver:
                    case RateTableIndicator.MX_UPS_CreateEnvelopeDimTypes:
                    case RateTableIndicator.MX_UPS_DomesticZoneChartExceptions:
                    case RateTableIndicator.MX_UPS_InternationalZoneChartExceptions:
                    case RateTableIndicator.MX_UPS_DomesticSiteThresholdTable:

                    case RateTableIndicator.MX_UPS_AccessorialSurcharges:
                    case RateTableIndicator.MX_UPS_AccessorialSurcharges_Extension_IntlDimWt:
                    case RateTableIndicator.MX_UPS_AccessorialSurcharges_Extension_IntlFlatRate:
                    case RateTableIndicator.MX_UPS_AccessorialSurcharges_Extension_IntlParcelPostDimWt:

                    // ALL_UPS
                    case RateTableIndicator.ALL_UPS_InternationalRate:

                    // CA_UPS && MX_UPS
                    case RateTableIndicator.US_UPS_InternationalGlobalOtherPackageRateTables:
                        // The case labels for several regions fall through to this one body, so
                        // canPrintUPS alone decides all of them, and kept records stay in parsed
                        // form.
                        if (!canPrintUPS)
                        {
                            // skip; not needed
                            break;
                        }
                        trimmedZoneInfo.Add(vr);
                        break;
                    // US_UPS && MX_UPS
                    case RateTableIndicator.US_UPS_InternationalZoneChart:
                    // US_UPS
                    case RateTableIndicator.US_UPS_DomesticZoneChart:
                    case RateTableIndicator.US_UPS_InternationalOtherPackageRateTable1Exceptions:
                    case RateTableIndicator.US_UPS_InternationalOtherPackageRateTable2Exceptions:
                    case RateTableIndicator.US_UPS_InternationalOtherPackageRateTable3Exceptions:
                    case RateTableIndicator.US_UPS_InternationalOtherPackageRateTable4Exceptions:
                    // CA_UPS
                    case RateTableIndicator.CA_UPS_DomesticZoneChart:
                    case RateTableIndicator.CA_UPS_InternationalZoneChart:
                    // MX_UPS
                    case RateTableIndicator.MX_UPS_DomesticZoneChart:
                    case RateTableIndicator.MX_UPS_InternationalZoneChart:

                        // This second canPrintUPS group, made up of zone charts and their
                        // exceptions, is packaged as raw JSON lookups, unlike the group above.
                        if (!canPrintUPS)
                        {
                            // skip; not needed
                            break;
                        }
                        RateValueTableNativeJSONLookup vt2 = (RateValueTableNativeJSONLookup)vr;
                        trimmedZoneInfo.Add(vt2.PackageAsRawJSONStringValueRecord());
                        break;
                    // Indicators that are not listed are kept whatever the flags.
                    default:
                        trimmedZoneInfo.Add(vr);
                        break;

                }
            }
            string phDataJson = JsonDataSerializer.SerializeDataToJson(trimmedZoneInfo.ToArray(), false);
            
            return phDataJson;
        }
        private void LogMessage(string message, bool isException = false, Exception exception = null)
        {
        }

    }
}
