using ShipStationOrder;

namespace DbApi.Services
{
    /// <summary>
    /// What a managed host hands to DbApiBatch(IServiceManager) in place of the native Smui.dll:
    /// its settings, its log, its help and its store list (SmuiAlias.SmuiApi calls through it).
    /// </summary>
    public interface IServiceManager
    {
        IConfigUtility ConfigUtility { get; }

        ILogUtility LogUtility { get; }

        void LaunchHelp(HelpId helpId);

        /// <summary>
        /// Stores a renamed store in the host; false leaves the profile's old name in place.
        /// </summary>
        bool UpdateStore(string storeId, ShipStationStore store);
    }

    public interface IConfigUtility
    {
        /// <summary>
        /// True when the host runs DbApi as the native program would (web-store sync, the Manual
        /// Entry profile, profile wording).
        /// </summary>
        bool IsNativeContext();

        string GetUserName();

        /// <summary>
        /// The host's folder name under the application-data folder.
        /// </summary>
        string GetAppName();

        int GetMarketPlaceId();
    }

    public interface ILogUtility
    {
        void LogInfo(string message);

        void LogWarn(string message);

        void LogError(string message);
    }
}
