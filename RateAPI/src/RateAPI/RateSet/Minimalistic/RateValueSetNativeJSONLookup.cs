using System;
using System.Collections;
using Newtonsoft.Json.Linq;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Base value record type. Derivations must set a valid table indicator through base constructor call.
    /// </summary>
    public abstract class IValueRecordBase
    {
        /// <summary>
        /// This member usually have to be set in the construction of the derived class using the base constructor.
        /// </summary>
        public abstract RateTableIndicator TableIndicator { get; set; }
    }

    /// <summary>
    /// Base class for allowing the existence check within a rate value set that was read from Json into objects.
    /// The passed-in type 'T' should be of enum type that's used to represent values in the set.
    /// </summary>
    public abstract class RateValueSetNativeJSONLookup: IValueRecordBase
    {
        #region Public Member Extension

        /// <summary>
        /// Returns the total number of keys that are expected as inputs into the Contains method.
        /// </summary>
        /// <returns></returns>
        internal abstract int GetNumKeys();

        /// <summary>
        /// Called in the constructor to initialize the native JObject member variable.
        /// </summary>
        /// <param name="jSONString"></param>
        /// <returns></returns>
        internal abstract object InitializeNativeJSONObject(string jSONString);

        #endregion Public Member Extenion

        /// <summary>
        /// The Table Indicator.
        /// </summary>
        public override RateTableIndicator TableIndicator
        {
            get { return tableIndicator_; }
            set { tableIndicator_ = value; }
        }

        /// <summary>
        /// Constructor that takes in a raw json string that represents the only difference
        /// in the various value types of the rate set you are trying to simulate.
        /// </summary>
        public RateValueSetNativeJSONLookup(RateTableIndicator tableIndicator, string jSONString)
        {
            this.tableIndicator_ = tableIndicator;
            this.nativeJSONObject_ = InitializeNativeJSONObject(jSONString);
        }

        internal bool ContainsInternalBase<T>(string[] lookupKeys, T valueToFind)
        {
            if (GetNumKeys() != lookupKeys.Length)
            {
                return false;
            }

            object currIKeyObject = this.nativeJSONObject_;
            
            for (int ii = 0; ii < GetNumKeys(); ii++)
            {
                string currIkey = lookupKeys[ii];
                
                var iDictCurrObj = (System.Collections.IDictionary)currIKeyObject;
                if (false == iDictCurrObj.Contains(currIkey))
                {
                    // This key search failed.
                    return false;
                }
                currIKeyObject = iDictCurrObj[currIkey];
            }

            // The keys lead to the set of values; the value must be in it.
            return ((System.Collections.Generic.ICollection<T>)currIKeyObject).Contains(valueToFind);
        }

        /// <summary>
        /// package as raw-json
        /// </summary>
        /// <returns></returns>
        public RawJSONStringValueRecord PackageAsRawJSONStringValueRecord()
        {
            string retln = Newtonsoft.Json.JsonConvert.SerializeObject(this.nativeJSONObject_);
            return new RawJSONStringValueRecord(retln, this.TableIndicator);
        }

        #region Private Member Variables

        /// <summary>
        /// Native implementation of the data contained in this object.
        /// </summary>
        internal readonly object nativeJSONObject_;

        /// <summary>
        /// The Table Indicator.
        /// </summary>
        private RateTableIndicator tableIndicator_ = RateTableIndicator.Unknown;
        
        #endregion Private Member Variables
    }

    /// <summary>
    /// Base class for allowing the existence check within a rate value set that was read from Json into objects.
    /// The passed-in type 'T' should be of enum type that's used to represent values in the set.
    /// </summary>
    public class RateValueSetNativeJSONLookup_1D<T> : RateValueSetNativeJSONLookup
    {
        /// <summary>
        /// Constructor that takes in a raw json string.
        /// </summary>
        public RateValueSetNativeJSONLookup_1D(RateTableIndicator rateTableIndicator, string jSONString)
            : base(rateTableIndicator, jSONString)
        {
        }

        internal sealed override int GetNumKeys()
        {
            return 1;
        }

        internal sealed override object InitializeNativeJSONObject(string jSONString)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<T>>>(jSONString);
        }

        /// <summary>
        /// Exists checker: the value is looked up in the set held under the key(s).
        /// When 'true' is returned the value exists. When 'false' is returned the value doesn't exists.
        /// </summary>
        /// <param name="key0"></param>
        /// <returns></returns>
        internal bool ContainsInternal(string key0, T valueToFind)
        {
            string[] lookupKeys = new string[this.GetNumKeys()];
            lookupKeys[0] = key0;
            return this.ContainsInternalBase<T>(lookupKeys, valueToFind);
        }
    }

    /// <summary>
    /// Wraps initialized native JSON object set of type: RateTable. Initializes itself from the passed-in string.
    /// </summary>
    public class DHLExpressRemoteAreaCitiesRateValueSet : RateValueSetNativeJSONLookup_1D<string>
    {
        /// <summary>
        /// Constructor that takes in a raw json string.
        /// </summary>
        public DHLExpressRemoteAreaCitiesRateValueSet(string jSONString)
            : base(RateTableIndicator.DHLExpressRemoteAreaCities, jSONString)
        {
        }

        /// <summary>
        /// Exists checker: the value is looked up in the set held under the key(s).
        /// When 'true' is returned the value exists. When 'false' is returned the value doesn't exists.
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public bool Contains(string countryCode, string city)
        {
            if (string.IsNullOrEmpty(countryCode))
            {
                return false;
            }
            if (String.IsNullOrEmpty(city))
            {
                return false;
            }

            return this.ContainsInternal(countryCode.ToUpper().ToString(), city.ToUpper().ToString());
        }
    }

    /// <summary>
    /// Wraps initialized native JSON object set of type: RateTable. Initializes itself from the passed-in string.
    /// </summary>
    public class DHLExpressRemoteAreaZipsRateValueSet : RateValueSetNativeJSONLookup_1D<string>
    {
        /// <summary>
        /// Constructor that takes in a raw json string.
        /// </summary>
        public DHLExpressRemoteAreaZipsRateValueSet(string jSONString)
            : base(RateTableIndicator.DHLExpressRemoteAreaZips, jSONString)
        {
        }

        /// <summary>
        /// Exists checker: the value is looked up in the set held under the key(s).
        /// When 'true' is returned the value exists. When 'false' is returned the value doesn't exists.
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="postalCode"></param>
        /// <returns></returns>
        public bool Contains(string countryCode, string postalCode)
        {
            if (String.IsNullOrEmpty(countryCode))
            {
                return false;
            }
            if (String.IsNullOrEmpty(postalCode))
            {
                return false;
            }

            Int32 zip = 0;
            if (Int32.TryParse(postalCode, out zip))
            {
                // If this was an int type zip code, see if we contain it now.
                if (this.ContainsInternal(countryCode.ToUpper().ToString(), zip.ToString()))
                {
                    return true;
                }
            }

            string postalCodeRemAlpha = postalCode.ToUpper().Replace(" ", "");
            postalCodeRemAlpha = postalCodeRemAlpha.Replace("-", "");
            return this.ContainsInternal(countryCode.ToUpper().ToString(), postalCodeRemAlpha.ToString());
        }

    }
}
