using Newtonsoft.Json;
using daltedor.altalix.rates.protocol;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Base for rate tables deserialized from JSON into nested string-keyed dictionaries,
    /// GetNumKeys() levels deep, whose innermost values are rows of nullable rates. Every key but
    /// the last must match exactly. The last key resolves to the row at or above it. A parallel
    /// cache of sorted key arrays mirrors the nesting and is filled in per path on first use.
    /// </summary>
    public abstract class RateValueTableNativeJSONLookup : IValueRecordBase
    {
        public const string NO_DATA_IN_RATESET = "No data in Rate Set.";
        public const string NO_DATA_IN_RATESET_UPS = "Based on the package information specified the service requested is not available.";
        public const string INVALID_TO_ZIPCODE = "A valid zip or postal code is required for the destination specified.";

        private RateTableIndicator tableIndicator_ = RateTableIndicator.Unknown;
        public override RateTableIndicator TableIndicator
        {
            get
            {
                return tableIndicator_;
            }
            set
            {
                tableIndicator_ = value;
            }
        }

        internal readonly object nativeJSONObject_;
        private readonly object cachedSortRoot_;

        internal string[] GetCachedSortRootAsStringArray()
        {
            return (cachedSortRoot_ as string[]);
        }


        internal abstract int GetNumKeys();
        internal abstract object InitializeNativeJSONObject(string jSONString);
        internal abstract object InitializeCachedSortRoot();

        /// <summary>
        /// InitializeNativeJSONObject must run before InitializeCachedSortRoot, because the 1D root
        /// is sorted from nativeJSONObject_. Both are virtual calls made before any derived
        /// constructor body runs, so overrides cannot rely on fields of the derived class.
        /// </summary>
        public RateValueTableNativeJSONLookup(RateTableIndicator tableIndicator, string jSONString) 
        {
            tableIndicator_ = tableIndicator;
            nativeJSONObject_ = InitializeNativeJSONObject(jSONString);
            cachedSortRoot_ = InitializeCachedSortRoot();
        }

        // Used in the paths in ceiling/floor sorting
        private readonly object cachedSortCSharpLock_ = new object();
        private static bool IntTryParse(string x, out int i)
        {
            return int.TryParse(x, out i);
        }
        private static int StringCompare(string x, string y)
        {
            return string.Compare(x, y, true);
        }
        /// <summary>
        /// Orders keys by integer value, so "9" sorts before "10"; a plain string order would put
        /// "10" first. When x is not an integer the two are compared as case-insensitive text. When
        /// only y fails to parse, y counts as 0.
        /// </summary>
        private static int CachedSortCompare(string x, string y)
        {
            int xInt = 0;
            if (!IntTryParse(x, out xInt))
            {
                return StringCompare(x, y);
            }

            int yInt = 0;
            IntTryParse(y, out yInt);

            if (xInt > yInt)
            {
                return 1;
            }
            else if (xInt < yInt)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Supports ordering only. Equals and GetHashCode throw, so this comparer cannot back a
        /// dictionary or set.
        /// </summary>
        private sealed class CachedSortComparer : StringComparer
        {
            public override int Compare(string x, string y)
            {
                return CachedSortCompare(x, y);
            }
            public sealed override bool Equals(string x, string y)
            {
                throw new InvalidOperationException();
            }
            public sealed override int GetHashCode(string obj)
            {
                throw new InvalidOperationException();
            }
        }
        private static readonly CachedSortComparer cachedSortComparer_ = new CachedSortComparer();

        /// <summary>
        /// Returns the keys of one dictionary level in ascending value order, which is what
        /// BinarySearchForCeiling expects. The level must be an IDictionary with string keys.
        /// </summary>
        internal string[] BuildSort(object nativeJSONObjectLeafDictionary)
        {
            IDictionary leafDictionary = (nativeJSONObjectLeafDictionary as System.Collections.IDictionary);
            string[] cachedSort = new string[leafDictionary.Count];
            int i = 0;
            IDictionaryEnumerator e = leafDictionary.GetEnumerator();
            while (e.MoveNext())
            {
                cachedSort[i] = (e.Key as string);
                ++i;
            }
            Array.Sort(cachedSort, cachedSortComparer_);
            return cachedSort;
        }
        /// <summary>
        /// Assume input sorted array of key candidates is sorted in ascending value(not string compare)
        /// Find smallest value considered >= key if exists, key itself if matches another cached sort key exactly, throw exception if greater than all entries
        /// 
        /// We provide the match thus found as the key to the target data row.
        /// </summary>
        internal string BinarySearchForCeiling(string[] cachedSort, string key)
        {
            // Example with sorted keys "16", "32", "48": key "20" returns "32", "32" returns "32",
            // "5" returns "16", and "50" throws. An empty array also throws.
            int first = 0, last = cachedSort.Length - 1;
            while (first <= last)
            {
                int middle = (first + last) >> 1;
                string middleValue = cachedSort[middle];
                int comparison = cachedSortComparer_.Compare(key, middleValue);
                if (comparison > 0)
                {
                    first = middle + 1;
                }
                else if (comparison < 0)
                {
                    last = middle - 1;
                }
                else
                {
                    return middleValue;
                }
            }
            // first equals Length only when the key is above every entry or the array is empty.
            if (cachedSort.Length == first)
            {
                // Greater then all
                throw new Exception(NO_DATA_IN_RATESET);
            }
            return cachedSort[first];
        }
        /// <summary>
        /// Fetches or builds the sort array for given step in lookup path
        /// </summary>
        private object GetCachedSortChild(object cachedSortDictionary, string lookupKey, int keyDepth)
        {
            // The cache dictionaries are read and written only under cachedSortCSharpLock_,
            // because lookups add nodes to them as they go.
            IDictionary cachedSortDictionaryTyped;
            object childCachedSort;
            lock (cachedSortCSharpLock_)
            {
                cachedSortDictionaryTyped = (cachedSortDictionary as IDictionary);

                // Have not built sort for this child yet
                if (!cachedSortDictionaryTyped.Contains(lookupKey))
                {
                    // Number of dimensions below this key before the rate rows are reached
                    int shapedByRootAfter = GetNumKeys() - 1 /* For last accessed */ - keyDepth;
                    // For a 4-key table, depth 0 gives 3, depth 1 gives 2 and depth 2 gives 1. For
                    // a 3-key table, depth 0 gives 2 and depth 1 gives 1. The node types created
                    // here must match the nesting declared by InitializeCachedSortRoot.
                    switch (shapedByRootAfter)
                    {
                        // The child is a sorting array which the caller builds
                        case 1: return null;

                        // New node holds sorting arrays (of strings)
                        case 2:
                            cachedSortDictionaryTyped.Add(lookupKey, new Dictionary<string, string[]>());
                            break;

                        // New node holds dictionaries of sorting arrays
                        case 3:
                            cachedSortDictionaryTyped.Add(lookupKey, new Dictionary<string, Dictionary<string, string[]>>());
                            break;
                    }
                }

                childCachedSort = cachedSortDictionaryTyped[lookupKey];
            }
            return childCachedSort;
        }
        /// <summary>
        /// The caller sorts the array outside the lock, so two lookups may build the same one.
        /// Assigning through the indexer lets the second replace the first instead of throwing on a
        /// duplicate key.
        /// </summary>
        private void SetCachedSortArray(object cachedSortDictionary, string lookupKey, string[] cachedSortArray)
        {
            IDictionary cachedSortDictionaryTyped;
            lock (cachedSortCSharpLock_)
            {
                cachedSortDictionaryTyped = (cachedSortDictionary as IDictionary);
                cachedSortDictionaryTyped[lookupKey] = cachedSortArray;
            }
        }
        /// <summary>
        /// Picks the value at the caller's index, already made zero-based. A row with a single
        /// value answers every index. An empty row, an index past the row's end, or a null entry
        /// (service not offered at that key) all throw NO_DATA_IN_RATESET.
        /// </summary>
        private T FindRateValueFromRow<T>(Nullable<T>[] rateValueRow, int /* zeroBased */ rateValueIndex) where T : struct
        {
            if (0 == rateValueRow.Length)
            {
                throw new Exception(NO_DATA_IN_RATESET);
            }
            Nullable<T> rateValue;
            if (1 /* value row dimension is one. May have got here through ceiling/floor match resolution as in zone chart matching */ == rateValueRow.Length)
            {
                rateValue = rateValueRow[0];
            }
            else
            {
                // Rate value index tells us which value of the row is our key of interest - mail class, etc
                if (rateValueIndex >= rateValueRow.Length)
                {
                    throw new Exception(NO_DATA_IN_RATESET);
                }
                rateValue = rateValueRow[rateValueIndex];
            }
            if (!rateValue.HasValue)
            {
                throw new Exception(NO_DATA_IN_RATESET);
            }
            return rateValue.Value;
        }
        /// <summary>
        /// Walks lookupKeys in order, matching each one exactly except the last, which takes the
        /// ceiling row. Example for a 3-key table with weight rows "32" and "40": keys "1", "2",
        /// "35" read the "40" row. The key count must equal GetNumKeys(), and the value index is
        /// one-based.
        /// </summary>
        internal T FindRateValueInternalBase<T>(string[] lookupKeys, int /* oneBased */ rateValueIndexOneBased) where T : struct
        {
            if (GetNumKeys() != lookupKeys.Length)
            {
                throw new Exception(NO_DATA_IN_RATESET);
            }
            if (1 > rateValueIndexOneBased)
            {
                throw new Exception(NO_DATA_IN_RATESET);
            }
            // Just don't have to keep incrementing/decrementing
            int rateValueIndexZeroBased = rateValueIndexOneBased - 1;

            // The root of the cache lookup structure
            object cachedSortPathElement = cachedSortRoot_;

            // Root of the native lookup structure
            object nativeJSONObjectPathElement = nativeJSONObject_;
            for (int dimensionsTraversed = 0; dimensionsTraversed < GetNumKeys(); ++dimensionsTraversed)
            {
                string lookupKey = lookupKeys[dimensionsTraversed];
                bool reachedRateRows = dimensionsTraversed + 1 == GetNumKeys();
                if (reachedRateRows)
                {
                    // Find first bigger or equal than key and use it
                    string keyToUseForLeaf = BinarySearchForCeiling(cachedSortPathElement as string[], lookupKey);

                    IDictionary dictionaryPathElement = (nativeJSONObjectPathElement as IDictionary);
                    if (!dictionaryPathElement.Contains(keyToUseForLeaf))
                    {
                        throw new Exception(NO_DATA_IN_RATESET);
                    }
                    Nullable<T>[] rateValueRow = (dictionaryPathElement[keyToUseForLeaf] as Nullable<T>[]);
                    return FindRateValueFromRow<T>(rateValueRow, rateValueIndexZeroBased);
                }

                IDictionary typedDictionaryPathElement = (nativeJSONObjectPathElement as IDictionary);
                if (!typedDictionaryPathElement.Contains(lookupKey))
                {
                    throw new Exception(NO_DATA_IN_RATESET);
                }
                nativeJSONObjectPathElement = typedDictionaryPathElement[lookupKey];

                // Keeps the cache walk in step with the data walk. After this step,
                // cachedSortPathElement is the node or sorted array for the same path as
                // nativeJSONObjectPathElement.
                object childCachedSortIfExists = GetCachedSortChild(cachedSortPathElement, lookupKey, dimensionsTraversed);
                // A missing child array is sorted outside the lock and then stored for later
                // lookups on this path.
                if (null == childCachedSortIfExists)
                {
                    // Have not built sort for this child yet
                    string[] childCachedSort = BuildSort(nativeJSONObjectPathElement);
                    SetCachedSortArray(cachedSortPathElement, lookupKey, childCachedSort);
                    cachedSortPathElement = childCachedSort;
                }
                else
                {
                    cachedSortPathElement = childCachedSortIfExists;
                }
            }

            // Reached only when GetNumKeys() is 0; otherwise the last key always returns or throws
            // inside the loop.
            throw new Exception(NO_DATA_IN_RATESET);
        }
        /// <summary>
        /// Use for action ranges with no ceiling/floor resolution to a data row
        /// sufficient to use native JSON dictionary lookups; no implementation of binary search for floor/ceiling
        /// </summary>
        internal T FindRateValueInternalBase_ExactLeaf<T>(string[] lookupKeys, int /* oneBased */ rateValueIndexOneBased) where T : struct
        {
            // The last key must also match a row exactly, so a key falling between rows throws
            // NO_DATA_IN_RATESET instead of rounding up.
            if (GetNumKeys() != lookupKeys.Length)
            {
                throw new Exception(NO_DATA_IN_RATESET);
            }
            if (1 > rateValueIndexOneBased)
            {
                throw new Exception(NO_DATA_IN_RATESET);
            }
            // Just don't have to keep incrementing/decrementing
            int rateValueIndexZeroBased = rateValueIndexOneBased - 1;

            // Root of the native lookup structure
            object nativeJSONObjectPathElement = nativeJSONObject_;
            for (int dimensionsTraversed = 0; dimensionsTraversed < GetNumKeys(); ++dimensionsTraversed)
            {
                string lookupKey = lookupKeys[dimensionsTraversed];
                bool reachedRateRows = dimensionsTraversed + 1 == GetNumKeys();
                if (reachedRateRows)
                {
                    IDictionary dictionaryPathElement = (nativeJSONObjectPathElement as IDictionary);
                    if (!dictionaryPathElement.Contains(lookupKey))
                    {
                        throw new Exception(NO_DATA_IN_RATESET);
                    }
                    Nullable<T>[] rateValueRow = (dictionaryPathElement[lookupKey] as Nullable<T>[]);
                    return FindRateValueFromRow<T>(rateValueRow, rateValueIndexZeroBased);
                }

                IDictionary typedDictionaryPathElement = (nativeJSONObjectPathElement as IDictionary);
                if (!typedDictionaryPathElement.Contains(lookupKey))
                {
                    throw new Exception(NO_DATA_IN_RATESET);
                }
                nativeJSONObjectPathElement = typedDictionaryPathElement[lookupKey];
            }

            throw new Exception(NO_DATA_IN_RATESET);

        }
        /// <summary>
        /// Serialize the original JSON object
        /// </summary>
        public RawJSONStringValueRecord PackageAsRawJSONStringValueRecord()
        {
            // Serializes the deserialized dictionaries, not the input string, so formatting may
            // differ from the JSON the table was built from.
            string modifiedJSON = JsonConvert.SerializeObject(nativeJSONObject_);
            return new RawJSONStringValueRecord(modifiedJSON, TableIndicator);
        }

        /// <summary>
        /// Null becomes an empty string, and an all-numeric string comes back unchanged. Otherwise
        /// any text from the first dash on is dropped, e.g. "80014-1234" becomes "80014". A string
        /// with no dash comes back as given, even if it is not numeric.
        /// </summary>
        internal string CleanseToNumericZip(string zip)
        {
            if (null == zip)
            {
                return "";
            }

            // All numeric? Do nothing
            int asInt;
            if (Int32.TryParse(zip, out asInt))
            {
                return zip;
            }

            int dashIndex = zip.IndexOf("-");
            
            // No dash? Do nothing
            if (0 > dashIndex)
            {
                return zip;
            }

            return (zip.Substring(0, dashIndex));
        }

        /// <summary>
        /// Null becomes empty. Otherwise surrounding whitespace, dashes and spaces are removed,
        /// e.g. " K1A-0B1 " becomes "K1A0B1".
        /// </summary>
        internal string CleanseToCanadaZip(string zip)
        {
            if (null == zip)
            {
                return "";
            }

            string canadian = zip.Trim();
            canadian = canadian.Replace("-", "");
            canadian = canadian.Replace(" ", "");
            return canadian;
        }

        internal void ValidateDestUSZipForZoning(string zip)
        {
            if (string.IsNullOrEmpty(zip))
            {
                throw new Exception(INVALID_TO_ZIPCODE);
            }
        }

        /// <summary>
        /// Requires at least three characters because the zone lookup takes the first three as its
        /// key.
        /// </summary>
        internal void ValidateDestCanadaZipForZoning(string zip)
        {
            if (string.IsNullOrEmpty(zip))
            {
                throw new Exception(INVALID_TO_ZIPCODE);
            }
            if (3 > zip.Length)
            {
                throw new Exception(INVALID_TO_ZIPCODE);
            }
        }
    }

    /// <summary>
    /// All 3D for struct rates, stored natively as nullable structs with nullable entries for weight above which service not offered
    /// </summary>
    public class RateValueTableNativeJSONLookup_3D<T> : RateValueTableNativeJSONLookup where T : struct
    {
        public RateValueTableNativeJSONLookup_3D(RateTableIndicator rateTableIndicator, string jSONString) 
            : base(rateTableIndicator, jSONString)
        { 
        }
        internal sealed override int GetNumKeys()
        {
            return 3;
        }
        internal sealed override object InitializeNativeJSONObject(string jSONString)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, Dictionary<string, Nullable<T>[]>>>>(jSONString);
        }
        /// <summary>
        /// Cache nesting: first key to a dictionary keyed by the second key, whose values are the
        /// sorted third-level keys. Nothing is built up front; each path's array is created on its
        /// first lookup.
        /// </summary>
        internal sealed override object InitializeCachedSortRoot()
        {
            // A lookup from native JSON object to string[] of sort of keys at deeper levels; mirrors the nativeJSONObject_ which
            // maps string key path -> struct leaf rate values
            return new Dictionary<string, Dictionary<string, string[]>>();
        }
        internal T FindRateValueInternal(string key0, string key1, string key2, int rateValueIndexOneBased)
        {
            string[] lookupKeys = new string[GetNumKeys()];
            lookupKeys[0] = key0;
            lookupKeys[1] = key1;
            lookupKeys[2] = key2;
            return FindRateValueInternalBase<T>(lookupKeys, rateValueIndexOneBased);
        }
        internal T FindRateValueInternal_ExactLeaf(string key0, string key1, string key2, int rateValueIndexOneBased)
        {
            string[] lookupKeys = new string[GetNumKeys()];
            lookupKeys[0] = key0;
            lookupKeys[1] = key1;
            lookupKeys[2] = key2;
            return FindRateValueInternalBase_ExactLeaf<T>(lookupKeys, rateValueIndexOneBased);
        }
    }
    /// <summary>
    /// Keys are the enum values as integer strings plus the weight. Only the weight is
    /// ceiling-matched, e.g. weightUpToTenthsOz 35 resolves to row "40" when the rows are "32" and
    /// "40".
    /// </summary>
    public class FedExCanadaRateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public FedExCanadaRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExCanada, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// All 4D for struct rates, stored natively as nullable structs with nullable entries for weight above which service not offered
    /// </summary>
    public class RateValueTableNativeJSONLookup_4D<T> : RateValueTableNativeJSONLookup where T : struct
    {
        public RateValueTableNativeJSONLookup_4D(RateTableIndicator rateTableIndicator, string jSONString)
            : base(rateTableIndicator, jSONString)
        {
        }
        internal sealed override int GetNumKeys()
        {
            return 4;
        }
        internal sealed override object InitializeNativeJSONObject(string jSONString)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Nullable<T>[]>>>>>(jSONString);
        }
        /// <summary>
        /// Cache nesting: first key, then second key, then third key, down to the sorted
        /// fourth-level keys.
        /// </summary>
        internal sealed override object InitializeCachedSortRoot()
        {
            // A lookup from native JSON object to string[] of sort of keys at deeper levels; mirrors the nativeJSONObject_ which
            // maps string key path -> struct leaf rate values
            return new Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>();
        }
        internal T FindRateValueInternal(string key0, string key1, string key2, string key3, int rateValueIndexOneBased)
        {
            string[] lookupKeys = new string[GetNumKeys()];
            lookupKeys[0] = key0;
            lookupKeys[1] = key1;
            lookupKeys[2] = key2;
            lookupKeys[3] = key3;
            return FindRateValueInternalBase<T>(lookupKeys, rateValueIndexOneBased);
        }
    }
    /// <summary>
    /// The add-on id is the third key and must match exactly; only the weight is ceiling-matched.
    /// </summary>
    public class FedExCanadaAddOnRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public FedExCanadaAddOnRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExCanadaAddOn, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
    /// <summary>
    /// The surcharge id is the third key and must match exactly; only the weight is
    /// ceiling-matched.
    /// </summary>
    public class FedExCanadaSurchargeRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public FedExCanadaSurchargeRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExCanadaSurcharge, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// All 1D for struct rates, stored natively as nullable structs with nullable entries for weight above which service not offered
    /// </summary>
    public class RateValueTableNativeJSONLookup_1D<T> : RateValueTableNativeJSONLookup where T : struct
    {
        public RateValueTableNativeJSONLookup_1D(RateTableIndicator rateTableIndicator, string jSONString)
            : base(rateTableIndicator, jSONString)
        {
        }
        internal sealed override int GetNumKeys()
        {
            return 1;
        }
        internal sealed override object InitializeNativeJSONObject(string jSONString)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, Nullable<T>[]>>(jSONString);
        }
        /// <summary>
        /// The 1D root is the sorted top-level key array, built once here. GetCachedSortChild is
        /// never reached because the only key is also the last.
        /// </summary>
        internal sealed override object InitializeCachedSortRoot()
        {
            // For 1D, single string[] with keys to use in ceiling/floor resolution over keys present in JSON object
            return BuildSort(nativeJSONObject_);
        }
        internal T FindRateValueInternal(string key0, int rateValueIndexOneBased)
        {
            string[] lookupKeys = new string[GetNumKeys()];
            lookupKeys[0] = key0;
            return FindRateValueInternalBase<T>(lookupKeys, rateValueIndexOneBased);
        }
    }
    /// <summary>
    /// The lookup key is the first three characters of the destination postal code,
    /// ceiling-matched. Keys that do not parse as integers compare as case-insensitive text, so
    /// "k1a" and "K1A" resolve alike.
    /// </summary>
    public class FedExCanadaZoneChartTable : RateValueTableNativeJSONLookup_1D<int>
    {
        public FedExCanadaZoneChartTable(string jSONString)
            : base(RateTableIndicator.FedExCanadaZoneChart, jSONString)
        {
        }
        /// <summary>
        /// Find the zone for the destination postal code
        /// </summary>
        public int FindRateValue(String destinationPostalCode, int rateValueIndexOneBased) // e.g. 1
        {
            // Must come before Substring, which would throw on a code shorter than three
            // characters.
            ValidateDestCanadaZipForZoning(destinationPostalCode);

            // Canada Zone chart keys are the first 3 characters of the postal code
            return FindRateValueInternal(destinationPostalCode.Substring(0, 3), rateValueIndexOneBased);
        }
    }

    public class FedExDomesticRateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public FedExDomesticRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExDomestic, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
    public class FedExDomesticAddOnRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public FedExDomesticAddOnRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExDomesticAddOn, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
    public class FedExDomesticSurchargeRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public FedExDomesticSurchargeRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExDomesticSurcharge, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// All 2D for struct rates, stored natively as nullable structs with nullable entries for weight above which service not offered
    /// </summary>
    public class RateValueTableNativeJSONLookup_2D<T> : RateValueTableNativeJSONLookup where T : struct
    {
        public RateValueTableNativeJSONLookup_2D(RateTableIndicator rateTableIndicator, string jSONString)
            : base(rateTableIndicator, jSONString)
        {
        }
        internal sealed override int GetNumKeys()
        {
            return 2;
        }
        internal sealed override object InitializeNativeJSONObject(string jSONString)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, Nullable<T>[]>>>(jSONString);
        }
        internal sealed override object InitializeCachedSortRoot()
        {
            // A lookup from native JSON object to string[] of sort of keys at deeper levels; mirrors the nativeJSONObject_ which
            // maps string key path -> struct leaf rate values
            return new Dictionary<string, string[]>();
        }
        internal T FindRateValueInternal(string key0, string key1, int rateValueIndexOneBased)
        {
            string[] lookupKeys = new string[GetNumKeys()];
            lookupKeys[0] = key0;
            lookupKeys[1] = key1;
            return FindRateValueInternalBase<T>(lookupKeys, rateValueIndexOneBased);
        }
        internal T FindRateValueInternal_ExactLeaf(string key0, string key1, int rateValueIndexOneBased)
        {
            string[] lookupKeys = new string[GetNumKeys()];
            lookupKeys[0] = key0;
            lookupKeys[1] = key1;
            return FindRateValueInternalBase_ExactLeaf<T>(lookupKeys, rateValueIndexOneBased);
        }
    }
    /// <summary>
    /// Two keys: the source zip group, then the destination. Both are ceiling-matched. The source
    /// is matched here against cachedSourceZipCeilingSortedArray_, and the destination is matched
    /// as the last key of FindRateValueInternal.
    /// </summary>
    public class FedExDomesticZoneChartTable : RateValueTableNativeJSONLookup_2D<int>
    {
        /// <summary>
        /// Cache looked up sort
        /// </summary>
        private readonly string[] cachedSourceZipCeilingSortedArray_;

        public FedExDomesticZoneChartTable(string jSONString)
            : base(RateTableIndicator.FedExDomesticZoneChart, jSONString)
        {
            // Sorted top-level keys, built after the base constructor has deserialized the table.
            // The 2-key base cache root only holds second-level arrays.
            cachedSourceZipCeilingSortedArray_ = BuildSort(nativeJSONObject_);
        }
        /// <summary>
        /// Find the zone from source zip to destination zip; the source zip is resolved by ceiling match
        /// </summary>
        public int FindRateValue(string sourceZip, // e.g. 80014
            string destinationZip, // e.g. 80203 zip
            int rateValueIndexOneBased) // e.g. 1
        {
            // Validated before cleansing, so a null or empty destination raises INVALID_TO_ZIPCODE
            // rather than becoming an empty key.
            ValidateDestUSZipForZoning(destinationZip);

            // A valid zip-like string test now
            sourceZip = CleanseToNumericZip(sourceZip);
            destinationZip = CleanseToNumericZip(destinationZip);

            // Do ceilind match on source zip
            string sourceZipCeiling = BinarySearchForCeiling(cachedSourceZipCeilingSortedArray_, sourceZip);

            // Example: with source groups "80099" and "81099", source "80014" resolves to "80099".
            // A source above the highest group throws NO_DATA_IN_RATESET.
            return FindRateValueInternal(sourceZipCeiling, destinationZip, rateValueIndexOneBased);
        }

        /// <summary>
        /// Builds a new table using this one as source, holding only the source zip groups which the given source zips resolve to
        /// through a ceiling match. All given source zips will resolve to the same group in the returned table as in this one.
        /// </summary>
        public FedExDomesticZoneChartTable ExtractFilteredZoneChartTable(int[] sourceZipCodes)
        {
            // Each kept group is the smallest key at or above its zip in the full table. The
            // subset still holds that key and nothing between, so the zip resolves to the same
            // group. Duplicate zips, or zips sharing a group, overwrite a single entry. A zip
            // above every group throws NO_DATA_IN_RATESET.
            Dictionary<string, Dictionary<string, Nullable<int>[]>> nativeJSONObjectTyped = (nativeJSONObject_ as Dictionary<string, Dictionary<string, Nullable<int>[]>>);
            Dictionary<string, Dictionary<string, Nullable<int>[]>> filteredNativeJSONObjectTyped = new Dictionary<string, Dictionary<string, Nullable<int>[]>>();
            foreach (int sourceZip in sourceZipCodes)
            {
                string id = sourceZip.ToString();
                string sourceZipCeiling = BinarySearchForCeiling(cachedSourceZipCeilingSortedArray_, id);
                filteredNativeJSONObjectTyped[sourceZipCeiling] = nativeJSONObjectTyped[sourceZipCeiling];
            }
            // Round-tripping through JSON gives the new table its own dictionaries and its own
            // sort cache.
            string filteredJSONString = JsonConvert.SerializeObject(filteredNativeJSONObjectTyped);
            return new FedExDomesticZoneChartTable(filteredJSONString);
        }
    }

    /// <summary>
    /// Builds off of 0D rate table JSON
    /// </summary>
    public class RateValueSetNativeJSONLookup_0D<T> : RateValueSetNativeJSONLookup
    {
        public RateValueSetNativeJSONLookup_0D(RateTableIndicator rateTableIndicator, string jSONString)
            : base(rateTableIndicator, jSONString)
        {
        }
        internal sealed override int GetNumKeys()
        {
            return 0;
        }
        internal sealed override object InitializeNativeJSONObject(string jSONString)
        {
            return JsonConvert.DeserializeObject<HashSet<T>>(jSONString);
        }

        /// <summary>
        /// With zero keys, the lookup is given an empty key array.
        /// </summary>
        internal bool ContainsInternal(T valueToFind)
        {
            string[] lookupKeys = new string[GetNumKeys()];
            return ContainsInternalBase<T>(lookupKeys, valueToFind);
        }
    }

    public class FedExDomesticRemoteAreaZipsRateValueSet : RateValueSetNativeJSONLookup_0D<string>
    {
        public FedExDomesticRemoteAreaZipsRateValueSet(string jSONString)
            : base(RateTableIndicator.FedExDomesticRemoteAreaZips, jSONString)
        {
        }
        /// <summary>
        /// int.TryParse and ToString normalize the zip, e.g. " 01234 " becomes "1234", so only
        /// entries stored without leading zeros can match. Text with a dash, such as "80014-1234",
        /// does not parse and returns false.
        /// </summary>
        public bool Contains(string zip)
        {
            if (string.IsNullOrEmpty(zip))
            {
                return false;
            }

            // Only numeric zips can be in the set
            int requestedZipCleansed;
            if (!Int32.TryParse(zip, out requestedZipCleansed))
            {
                return false;
            }

            return ContainsInternal(requestedZipCleansed.ToString());

        }
    }

    public class FedExIntlRateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public FedExIntlRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExIntl, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    public class FedExIntlAddOnRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public FedExIntlAddOnRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExIntlAddOn, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
    public class FedExIntlSurchargeRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public FedExIntlSurchargeRateValueTable(string jSONString)
            : base(RateTableIndicator.FedExIntlSurcharge, jSONString)
        {
        }
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int /* oneBased */ rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
    public class FedExIntlRemoteAreaCitiesRateValueSet : RateValueSetNativeJSONLookup_1D<string>
    {
        public FedExIntlRemoteAreaCitiesRateValueSet(string jSONString)
            : base(RateTableIndicator.FedExIntlRemoteAreaCities, jSONString)
        {
        }
        /// <summary>
        /// Both keys are upper-cased, so only upper-case entries in the set can match.
        /// </summary>
        public bool Contains(string countryCode, string city)
        {
            if (string.IsNullOrEmpty(countryCode))
            {
                return false;
            }
            if (string.IsNullOrEmpty(city))
            {
                return false;
            }
            return ContainsInternal(countryCode.ToUpper().ToString(), city.ToUpper().ToString());
        }
    }
    public class FedExIntlRemoteAreaZipsRateValueSet : RateValueSetNativeJSONLookup_1D<string>
    {
        public FedExIntlRemoteAreaZipsRateValueSet(string jSONString)
            : base(RateTableIndicator.FedExIntlRemoteAreaZips, jSONString)
        {
        }
        /// <summary>
        /// An integer postal code is first tried in normalized form, e.g. "01234" as "1234". On a
        /// miss, the upper-cased text with spaces and dashes removed is tried, e.g. "x0a c0b" as
        /// "X0AC0B".
        /// </summary>
        public bool Contains(string countryCode, string postalCode)
        {
            if (string.IsNullOrEmpty(countryCode))
            {
                return false;
            }
            if (string.IsNullOrEmpty(postalCode))
            {
                return false;
            }

            // 1) First try to convert the requested zip to an int. If it doesn't convert, don't do the fast path below and just test the raw string input
            int requestedZipCleansed;
            if (Int32.TryParse(postalCode, out requestedZipCleansed))
            {
                // 2) Since we were able to convert it to an int, lookup the key as if we already had one. If that hits, we're done.
                if (ContainsInternal(countryCode.ToUpper().ToString(), requestedZipCleansed.ToString()))
                {
                    return true;
                }
            }

            string postalCodeCleansed = postalCode.ToUpper().Replace(" ", ""); // Handle cases with spaces in postal code

            postalCodeCleansed = postalCodeCleansed.Replace("-", ""); // Handle case of dashes in postal code, e.g. X0A-C0B

            return ContainsInternal(countryCode.ToUpper().ToString(), postalCodeCleansed.ToString());
        }
    }
}
