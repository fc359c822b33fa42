// Start option `dbapi --server URL`: points DbApi's web-store calls at a batch server (the stand-in in
// stubs/BatchServer) by the registry values the desktop program's install set, under Mono's registry.
using System;
using DbApi;
using Microsoft.Win32;

namespace Start
{
    public static partial class Program
    {
        /// <summary>
        /// Writes BatchServerURL (URL + batchv3.asmx, SOAP), BatchServerV2URL (URL + v2, REST) and
        /// BatchServerTimeoutSeconds under DbApi's HKLM key (its resource HKLM_SOFTWARE_STAMPS_IPOSTAGE, as DbApi looks it up).
        /// </summary>
        static void SetBatchServer(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                throw new UsageException("bad batch server address (http://HOST:PORT/): " + url);
            string root = uri.AbsoluteUri.TrimEnd('/') + "/";
            string key = res.WLS("HKLM_SOFTWARE_STAMPS_IPOSTAGE");
            Registry.SetValue(key, "BatchServerURL", root + "batchv3.asmx");
            Registry.SetValue(key, "BatchServerV2URL", root + "v2");
            Registry.SetValue(key, "BatchServerTimeoutSeconds", 30, RegistryValueKind.DWord);
            // DbApi reads them when its server interface is made; a later run in the same process (the tests) reads them again.
            DbApi.DataProviders.WebStores.BatchServerInterface.Instance.RefreshUrlFromRegistry();
        }
    }
}
