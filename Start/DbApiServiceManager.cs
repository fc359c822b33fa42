// The start's IServiceManager: what a managed host hands to DbApiBatch(IServiceManager) (`dbapi --managed`).
using System;
using System.Collections.Generic;
using DbApi;
using DbApi.Services;
using ShipStationOrder;

namespace Start
{
    /// <summary>
    /// A managed host: not the native program (no web-store sync, no automatic Manual Entry profile), its
    /// folder name under the application-data folder is the one DbApi uses, its log and help requests go to
    /// standard error, and it keeps the stores DbApi renames.
    /// </summary>
    public class DbApiServiceManager : IServiceManager, IConfigUtility, ILogUtility
    {
        /// <summary>The stores DbApi told the host about, by store id.</summary>
        public readonly Dictionary<string, ShipStationStore> Stores = new Dictionary<string, ShipStationStore>();

        public IConfigUtility ConfigUtility => this;

        public ILogUtility LogUtility => this;

        public void LaunchHelp(HelpId helpId) => Console.Error.WriteLine("help: " + helpId);

        public bool UpdateStore(string storeId, ShipStationStore store)
        {
            Console.Error.WriteLine("store " + storeId + " is now \"" + store.storeName + "\"");
            Stores[storeId] = store;
            return true;
        }

        public bool IsNativeContext() => false;

        public string GetUserName() => Environment.UserName;

        public string GetAppName() => "IPostage";

        /// <summary>The host's own marketplace.</summary>
        public int GetMarketPlaceId() => 0;

        public void LogInfo(string message) => Console.Error.WriteLine("info: " + message);

        public void LogWarn(string message) => Console.Error.WriteLine("warning: " + message);

        public void LogError(string message) => Console.Error.WriteLine("error: " + message);
    }
}
