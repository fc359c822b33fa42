/*
 * Shared helpers for the data provider layer: a country list loaded once from SmuiOrig.SmuiApi, a
 * cleaner and placeholder filler for user-written SQL, a validation base class, and the abstract
 * DataProvider that concrete import sources extend. Countries fills its dictionary in the static
 * constructor, and Country.IsUsa reads Countries.Usa, so country checks depend on that load.
 * CustomQuery normalizes the raw SQL once at construction, then rewrites its text in place as each
 * Replace method runs. DataProvider builds on Validating for its IsValid check, and its
 * CreateDataProvider factories pick the concrete subclass from a ProviderType value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Web.WebView2.Core;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Security.Cryptography;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Web.UI;
using Newtonsoft.Json;
using DbApi;
using DataProviders = DbApi.DataProviders;
using Profiles = DbApi.Profiles;
using ShipStationOrder;

namespace DbApi
{
  /// <summary>
  /// Equality, inequality and hashing use only id, so two values with the same id but different
  /// names compare equal.
  /// </summary>
  internal struct Country
  {
    internal int id;
    internal string name;

    internal Country(int id, string name)
    {
      this.id = id;
      this.name = name;
    }

    public static bool operator ==(Country lhs, Country rhs)
    {
      return lhs.id == rhs.id;
    }

    public static bool operator !=(Country lhs, Country rhs)
    {
      return lhs.id != rhs.id;
    }

    public override bool Equals(object obj)
    {
      if (!(obj is Country))
      {
        return false;
      }
      Country rhs = (Country)obj;
      return (id == rhs.id);
    }

    public override int GetHashCode()
    {
      return id.GetHashCode();
    }

    public override string ToString()
    {
      return name.ToString();
    }

    internal bool IsUsa
    {
      get
      {
        return id == Countries.Usa.id;
      }
    }

    /// <summary>
    /// Fallback that Countries.Find returns for an unknown id. Its name is empty, so it prints as a
    /// blank string.
    /// </summary>
    internal static Country None = new Country(SmuiOrig.SmuiApi.GetCountryIdNone(), String.Empty);
  };

  // dictionary of country id as key to country
  internal static class Countries
  {
    /// <summary>
    /// Keyed by id and filled only in the static constructor. A later entry with the same id
    /// overwrites an earlier one.
    /// </summary>
    private static readonly SortedDictionary<int, Country> countries = new SortedDictionary<int, Country>();
    private static readonly Country usa;

    /// <summary>
    /// Runs once, on first use of Countries. It pulls each id by index and its name from
    /// SmuiOrig.SmuiApi, and leaves ids whose name is null or empty out of the dictionary.
    /// </summary>
    static Countries()
    {
      int usaId = SmuiOrig.SmuiApi.GetCountryIdUsa();
      int count = SmuiOrig.SmuiApi.GetCountryIdCount();

      for (int index = 0; index < count; ++index)
      {
        int id = SmuiOrig.SmuiApi.GetCountryId(index);
        string name = SmuiOrig.SmuiApi.GetCountryName(id);

        // skip blank stuff
        if (String.IsNullOrEmpty(name))
        {
          continue;
        }

        Country country = new Country(id, name);
        countries[id] = country;

        // usa is set only if the USA id has a non-blank name; otherwise it keeps the default
        // Country value.
        if (id == usaId)
        {
          usa = country;
        }
      }
    }

    /// <summary>
    /// Copies the values into a new list on each call, so callers may reorder the returned array
    /// without touching the shared dictionary.
    /// </summary>
    internal static Country[] GetSortedArray(CountrySortType type)
    {
      List<Country> list = new List<Country>(countries.Values);

      if (type == CountrySortType.NameUsaAtTop)
      {
        list.Sort(CompareNamesUsaAtTop);
      }
      else
      {
        list.Sort(CompareNames);
      }

      return list.ToArray();
    }

    internal static Country Usa
    {
      get
      {
        return usa;
      }
    }

    internal static bool IsCountryNameUsa(string name)
    {
      // Counts a null, empty or whitespace-only name as USA, as well as any name the native check
      // accepts, so a blank country field is treated as USA.
      return SmuiOrig.SmuiApi.IsCountryNameUsa(name) || String.IsNullOrEmpty(name) || (name.Trim().Length == 0);
    }

    private static int CompareNames(Country lhs, Country rhs)
    {
      // Case-insensitive comparison under the current culture.
      return String.Compare(lhs.name, rhs.name, true);
    }

    /// <summary>
    /// Puts the USA entry first and orders the rest by name. Same-id pairs return 0 first, so
    /// comparing USA with itself stays consistent for List.Sort.
    /// </summary>
    private static int CompareNamesUsaAtTop(Country lhs, Country rhs)
    {
      if (lhs.id == rhs.id)
      {
        return 0;
      }

      if (lhs.IsUsa)
      {
        return -1;
      }

      if (rhs.IsUsa)
      {
        return 1;
      }

      return CompareNames(lhs, rhs);
    }

    /// <summary>
    /// Returns Country.None instead of throwing when the id is absent or was skipped for having a
    /// blank name.
    /// </summary>
    internal static Country Find(int id)
    {
      Country c;
      if (countries.TryGetValue(id, out c))
      {
        return c;
      }
      return Country.None;
    }
  };

  public class CustomQuery
  {
    private string queryText = string.Empty;

    /// <summary>
    /// rawText must not be null, since ProcessSqlText calls Split on it directly.
    /// </summary>
    internal CustomQuery(string rawText)
    {
      this.queryText = ProcessSqlText(rawText);
    }

    internal string QueryText
    {
      get
      {
        return this.queryText;
      }
    }

    internal bool ReplaceOrderIdVariable(string orderId)
    {
      // Doubles each single quote so the id can sit inside a quoted SQL literal: ab'c becomes
      // ab''c. A null id blanks the placeholder.
      return this.ReplaceVariable("OrderId", (orderId == null) ? null : orderId.Replace("'", "''"));
    }

    internal bool ReplaceDateRangeVariables(DateTime? minDate, DateTime? maxDate)
    {
      bool replacedMinDate = this.ReplaceDateVariable("MinDate", minDate);
      bool replacedMaxDate = this.ReplaceDateVariable("MaxDate", maxDate);
      // Both replacements run before the or, so a query that uses only {MaxDate} still has it
      // filled.
      return (replacedMinDate || replacedMaxDate);
    }

    /// <summary>
    /// Fills four placeholders from one date: {Name}, {NameMonth}, {NameDay} and {NameYear}. The
    /// braces keep {MinDate} from matching inside {MinDateMonth}. Month and day are not
    /// zero-padded, so month 3 becomes "3", and the short date follows the current culture. A null
    /// date blanks all four.
    /// </summary>
    internal bool ReplaceDateVariable(string variableName, DateTime? date)
    {
      string shortDate = null;
      string month = null;
      string day = null;
      string year = null;

      if (date.HasValue)
      {
        shortDate = date.Value.ToShortDateString();
        month = date.Value.Month.ToString();
        day = date.Value.Day.ToString();
        year = date.Value.Year.ToString();
      }

      bool replacedVariable = this.ReplaceVariable(variableName, shortDate);
      bool replacedMonth = this.ReplaceVariable(variableName + "Month", month);
      bool replacedDay = this.ReplaceVariable(variableName + "Day", day);
      bool replacedYear = this.ReplaceVariable(variableName + "Year", year);

      return (replacedVariable || replacedMonth || replacedDay || replacedYear);
    }

    internal bool ReplaceDecimalVariable(string variableName, decimal? dv)
    {
      // A null value becomes "0.00". Otherwise ToString uses the current culture, so the decimal
      // separator may be a comma.
      string decimalText = "0.00";
      if (dv != null)
      {
        decimalText = dv.Value.ToString();
      }
      return this.ReplaceVariable(variableName, decimalText);
    }

    internal bool ReplaceDoubleVariable(string variableName, double? dv)
    {
      // Same rule as ReplaceDecimalVariable, with "0.0" standing in for null.
      string doubleText = "0.0";
      if (dv != null)
      {
        doubleText = dv.Value.ToString();
      }
      return this.ReplaceVariable(variableName, doubleText);
    }

    internal bool ReplaceVariable(string variableName, string replacement)
    {
      bool replaced = false;

      // A null or empty name replaces nothing and returns false.
      if (!String.IsNullOrEmpty(variableName))
      {
        replaced = this.ReplaceText("{" + variableName + "}", replacement);
      }

      return replaced;
    }

    internal bool ReplaceText(string text, string replacement)
    {
      bool replaced = false;

      if (!String.IsNullOrEmpty(text))
      {
        if (replacement == null)
        {
          replacement = String.Empty;
        }

        // Searches ignoring case under the current culture, so {orderid} written in the query
        // matches the OrderId variable. The return value tells callers whether the placeholder was
        // present at all.
        int offset = this.queryText.IndexOf(text, StringComparison.CurrentCultureIgnoreCase);
        if (offset != -1)
        {
          this.queryText = this.queryText.Replace(this.queryText.Substring(offset, text.Length), replacement);
          replaced = true;
        }
      }

      return replaced;
    }

    /// <summary>
    /// Flattens the SQL onto one line. Each line is trimmed, blank lines and lines starting with
    /// "--" are dropped, tabs become spaces, lines are joined by one space, and trailing semicolons
    /// are cut. A "--" after code on the same line is kept. For example, "SELECT a\r\n--
    /// note\r\nFROM t;" becomes "SELECT a FROM t".
    /// </summary>
    private static string ProcessSqlText(string rawText)
    {
      string[] lines = rawText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

      StringBuilder builder = new StringBuilder();

      foreach (string line in lines)
      {
        string processedLine = line.Trim();

        // skip blank lines and comment lines
        if ((processedLine.Length == 0) || processedLine.StartsWith("--"))
        {
          continue;
        }

        if (builder.Length > 0)
        {
          builder.Append(' ');
        }

        builder.Append(processedLine.Replace('\t', ' '));
      }

      return builder.ToString().TrimEnd(';');
    }
  }

  /// <summary>
  /// Base for objects that report their own validity. The static helpers let an IsValid override
  /// check several fields in one call.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(true)]
  public abstract class Validating
  {
    public abstract bool IsValid();

    protected static bool IsNotNull(object o)
    {
      return (o != null);
    }

    protected static bool IsValid(object o)
    {
      // False for null and for any object that is not a Validating.
      return (o is Validating) && ((o as Validating).IsValid());
    }

    protected static bool IsValidOrNull(object o)
    {
      return (o == null) || IsValid(o);
    }

    /// <summary>
    /// The object must be non-null, and if it is a Validating it must also be valid; plain objects
    /// pass on being non-null alone. AllValid applies this test to each argument.
    /// </summary>
    protected static bool IsValidOrNotNull(object o)
    {
      return ((o != null) && ((!(o is Validating)) || ((o as Validating).IsValid())));
    }

    public static bool AllNotNull(params object[] objects)
    {
      return Array.TrueForAll(objects, IsNotNull);
    }

    public static bool AllValidOrNull(params object[] objects)
    {
      return Array.TrueForAll(objects, IsValidOrNull);
    }

    public static bool AllValid(params object[] objects)
    {
      return Array.TrueForAll(objects, IsValidOrNotNull);
    }

    public static bool HasContent(string s)
    {
      return ((s != null) && (s.Trim().Length > 0));
    }

    /// <summary>
    /// Overload resolution picks the string, Array or List overload when the static type matches,
    /// so this one only checks for null.
    /// </summary>
    public static bool HasContent(object s)
    {
      return (s != null);
    }

    public static bool HasContent(Array a)
    {
      return ((a != null) && (a.Length > 0));
    }

    public static bool HasContent<T>(List<T> list)
    {
      return ((list != null) && (list.Count > 0));
    }

    /// <summary>
    /// Enum.IsDefined is false for any value that is not a declared member, including combined flag
    /// values, and e must not be null.
    /// </summary>
    public static bool IsValid(Enum e)
    {
      return Enum.IsDefined(e.GetType(), e);
    }

    /// <summary>
    /// Assigns rhs to lhs only when they differ, and reports whether it did. Nulls on both sides
    /// count as equal, one null side counts as a change, and otherwise Equals decides. For
    /// non-nullable value types the null checks are always false.
    /// </summary>
    public static bool UpdateIfDifferent<T>(ref T lhs, T rhs)
    {
      bool changed;

      if (lhs == null && rhs == null)
      {
        changed = false;
      }
      else if (lhs == null || rhs == null)
      {
        changed = true;
      }
      else
      {
        changed = !(lhs.Equals(rhs));
      }

      if (changed)
      {
        lhs = rhs;
      }

      return changed;
    }
  };
}

/// <summary>
/// XmlInclude registers each concrete subclass so XmlSerializer can write and read a DataProvider
/// field holding any of them.
/// </summary>
[XmlInclude(typeof(DataProviders.WebStores.WebStoreProvider))]
[XmlInclude(typeof(DataProviders.Xml.XmlProvider))]
[XmlInclude(typeof(DataProviders.Odbc.OdbcProvider))]
[XmlInclude(typeof(Profiles.ManualEntryProvider))]

[Serializable()]
public abstract class DataProvider: Validating, ICloneable
{
  [XmlElement()]
  public ProviderType ProviderType;

  public abstract string GetBridgeProfileType();
  public abstract LordezoDocument GetSingleScanOrder(Profiles.Profile profile, string orderId);
  internal abstract LordezoDocument GetBatchOrders(Profiles.Profile profile, DateTime? minDate, DateTime? maxDate,
    ProgressCallbacks callbacks, EventWaitHandle eventCancellationhandle, bool isSyncRequired = false);
  public abstract void PostbackSingleScanOrder(Profiles.Profile profile, string orderId, LordezoDocument printResult);
  public abstract void PostbackBatchOrders(Profiles.Profile profile, LordezoDocument printResults);
  public abstract string GetDisplayPrefix();
  public abstract ProfileStatus GetStatus();
  /// <summary>
  /// Default for providers without JSON import: an empty array, never null.
  /// </summary>
  internal virtual ShipStationOrder.JSONOrder[] GetBatchOrdersJSON(Profiles.Profile profile, DateTime? minDate, DateTime? maxDate, ProgressCallbacks callbacks)
  {
    ShipStationOrder.JSONOrder[] orders = new ShipStationOrder.JSONOrder[0];
    return orders;
  }
  public virtual void PostbackBatchShipments(Profiles.Profile profile, ShipStationOrder.ShipStationShipment shipment)
  {
  }
  public virtual void PostbackBatchFulFillments(Profiles.Profile profile, ShipStationOrder.ShipStationFulFillment fulfillment)
  {
  }
  public virtual string[] GetBatchHistoryOrderIdentities(Profiles.Profile profile, DateTime? minDate, DateTime? maxDate)
  {
    string[] ids = new string[0];
    return ids;
  }
  public virtual void EncryptData()
  {
    // Only sensitive provider types will do what's necessary to encrypt data.
  }
  public virtual void DecryptData()
  {
    // Only sensitive provider types will do what's necessary to decrypt data.
  }

  /// <summary>
  /// Valid only when ProviderType is a declared enum member other than None.
  /// </summary>
  public override bool IsValid()
  {
    return (Validating.IsValid(ProviderType) && (ProviderType != ProviderType.None));
  }

  public virtual void Remove()
  {
      // Some provider types will do what's necessary to clean up when they are removed.
  }

  protected virtual void DeepCopyFrom(DataProvider provider)
  {
    return;
  }

  /// <summary>
  /// MemberwiseClone is shallow, so reference fields stay shared between the copy and the source.
  /// </summary>
  public virtual Object Clone()
  {
    return this.MemberwiseClone();
  }

  /// <summary>
  /// Builds an empty provider for the given type and stamps ProviderType on it. For Odbc and Manual
  /// it also sets profile.ProfileType, so profile must be non-null for those. Any other type
  /// returns null and leaves the profile unchanged.
  /// </summary>
  public static DataProvider CreateDataProvider(Profiles.Profile profile, ProviderType type, DataProviders.WebStores.WebStoreTypeV2 info = null)
  {
    DataProvider provider = null;

    switch (type)
    {
      case ProviderType.Odbc:
        {
            provider = new DataProviders.Odbc.OdbcProvider();
            profile.ProfileType = ProfileType.Odbc;
        }
        break;
      case ProviderType.Xml:
        {
          provider = new DataProviders.Xml.XmlProvider();
        }
        break;
      case ProviderType.WebStore:
        {
          provider = new DataProviders.WebStores.WebStoreProvider();
        }
        break;
      case ProviderType.WebStoreV2:
        {
            provider = new DataProviders.WebStores.WebStoreProviderV2(info);
        }
        break;
      case ProviderType.Manual:
        {
          provider = new Profiles.ManualEntryProvider();
          profile.ProfileType = ProfileType.ManualEntry;
        }
        break;
    }

    if (provider != null)
    {
      provider.ProviderType = type;
    }

    return provider;
  }

  /// <summary>
  /// Makes the same choice as the other overload but keys it on targetProvider.ProviderType, so
  /// targetProvider must be non-null. For Odbc it also copies the unit, date-format and order-id
  /// settings from targetProvider, which must then be an OdbcProvider for the casts to work.
  /// </summary>
  public static DataProvider CreateDataProvider(Profiles.Profile profile, DataProvider targetProvider, DataProviders.WebStores.WebStoreTypeV2 info = null)
  {
      DataProvider provider = null;

      // Set a few attributes on the profile accordingly
      switch (targetProvider.ProviderType)
      {
          case ProviderType.Odbc:
              {
                  provider = new DataProviders.Odbc.OdbcProvider();
                  profile.ProfileType = ProfileType.Odbc;
                  (provider as DataProviders.Odbc.OdbcProvider).WeightUnit = (targetProvider as DataProviders.Odbc.OdbcProvider).WeightUnit;
                  (provider as DataProviders.Odbc.OdbcProvider).ItemWeightUnit = (targetProvider as DataProviders.Odbc.OdbcProvider).ItemWeightUnit;
                  (provider as DataProviders.Odbc.OdbcProvider).DimensionUnit = (targetProvider as DataProviders.Odbc.OdbcProvider).DimensionUnit;
                  (provider as DataProviders.Odbc.OdbcProvider).GiftUnit = (targetProvider as DataProviders.Odbc.OdbcProvider).GiftUnit;
                  (provider as DataProviders.Odbc.OdbcProvider).MailDateFormat = (targetProvider as DataProviders.Odbc.OdbcProvider).MailDateFormat;
                  (provider as DataProviders.Odbc.OdbcProvider).PrintDateFormat = (targetProvider as DataProviders.Odbc.OdbcProvider).PrintDateFormat;
                  (provider as DataProviders.Odbc.OdbcProvider).OrderIdOptions = (targetProvider as DataProviders.Odbc.OdbcProvider).OrderIdOptions;
              }
              break;
          case ProviderType.Xml:
              {
                  provider = new DataProviders.Xml.XmlProvider();
              }
              break;
          case ProviderType.WebStore:
              {
                  provider = new DataProviders.WebStores.WebStoreProvider();
              }
              break;
          case ProviderType.WebStoreV2:
              {
                  provider = new DataProviders.WebStores.WebStoreProviderV2(info);
              }
              break;
          case ProviderType.Manual:
              {
                  provider = new Profiles.ManualEntryProvider();
                  profile.ProfileType = ProfileType.ManualEntry;
              }
              break;
      }

      if (provider != null)
      {
          provider.ProviderType = targetProvider.ProviderType;
      }

      return provider;
  }

  /// <summary>
  /// Returns a new GUID string on each call, so by default two calls never give the same id.
  /// </summary>
  public virtual string GetProviderId()
  {
     return Guid.NewGuid().ToString();
  }

  public virtual bool UpdateFromServer()
  {
    return false;
  }

  /// <summary>
  /// Lets a provider manipulate the profile that owns it so it can do some post save actions for new profiles or updates
  /// </summary>
  /// <param name="owner"></param>
  /// <returns></returns>
  public virtual bool UpdateProfile(Profiles.Profile owner)
  {
    return false;
  }

  public virtual void UpdateBatchOrder(string shipmentId, OrderUpdateType type)
  { }

  public virtual string GetXmlImportFilePath()
  {
      return String.Empty;
  }

  // Only providers that properly implement the packing slip xml features will override this with a positive result
  // That is, wait until all changes are made to all relevant functions for packing slips before changing this to a positive value
  // Also, only WebStores understand this bit of information
  public virtual bool SupportsPackingSlips
  {
    get
    {
      return false;
    }
  }

  // Only some providers support this
  public virtual bool SupportsAutoCompleteCustomsForm
  {
    get
    {
      return false;
    }
  }

  // Most providers don't so only the odbc ones will override this.
  public virtual bool UsesCustomOdbcQueries
  {
    get
    {
      return false;
    }
  }

  public virtual bool SupportsShipMethods
  {
    get
    {
      return false;
    }
  }


  /// <summary>
  /// Reads the ProviderType element text into the field. An override that skips calling base leaves
  /// ProviderType unread from the XML. fileVersion is not used here.
  /// </summary>
  internal virtual void InitFromXml(XmlNode providerNode, int fileVersion)
  {
    XmlProcessing.GetEnumInt<ProviderType>(providerNode, "ProviderType/text()", ref this.ProviderType);
  }

  public virtual bool SupportsStoreType(string storeType)
  {
    return false;
  }

  /// <summary>
  /// Defaults to true, unlike the other capability flags here.
  /// </summary>
  internal virtual bool SupportsCustomsDefaults
  {
    get
    {
      return true;
    }
  }

  internal virtual bool IsAmazon
  {
    get
    {
      return false;
    }
  }

  internal virtual void AdjustAfterLoad()
  { }

  /// <summary>
  /// Import readiness defaults to true, so a provider that needs setup first must override it.
  /// </summary>
  internal virtual bool IsReadyForImport()
  {
    return true;
  }

  internal virtual bool IsReadyForPostback()
  {
    return true;
  }

  internal virtual bool IsReadyForEdit()
  {
    return true;
  }
};
