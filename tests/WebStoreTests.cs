/*
 * Checks the dbapi command of the start against a batch server built into the test run, loaded
 * from XML store files, and reads both what the command printed and what the server logged. Most
 * tests start the start as a separate mono process for each command, giving it the server's Url
 * and an appdata directory that belongs to the test. Those commands share only what the profiles
 * in that directory and the server hold. Each test's constructor reloads stores.xml and clears the
 * log, and most tests run SynchronizeProfiles first to create the profiles the later commands use.
 * The dialog tests run dbapi in this process through User.Run, acting as the user from a callback.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The web-store jobs of 008 DbApi through the start (`dbapi --server URL ...`, each run in its own process as
    /// the desktop program's host was) against the batch server stand-in, which the test starts on 127.0.0.1 at a
    /// free port with tests/data/webstore/stores.xml.
    /// </summary>
    public class WebStoreTests : IClassFixture<WebStoreTests.Fixture>, IDisposable
    {
        public class Fixture
        {
            /// <summary>
            /// Every test of the class uses the same lazily created server, so its state carries
            /// between tests unless the constructor reloads it.
            /// </summary>
            public readonly BatchServer.Server Server = InProcessServer.Value;
            public readonly StringWriter Log = new StringWriter();
            public readonly string Display = Screen.Value;

            public Fixture()
            {
                // The synchronized wrapper serializes writes from any server thread into Log,
                // which the tests read through ServerLog.
                Server.Log = TextWriter.Synchronized(Log);
            }
        }

        /// <summary>
        /// The server of every test that runs the start in this process: DbApi keeps the first V2 server address it
        /// is given for the rest of the process (BatchServerInterfaceV2.GetBatchV2).
        /// </summary>
        internal static readonly Lazy<BatchServer.Server> InProcessServer = new Lazy<BatchServer.Server>(() => new BatchServer.Server(Data("stores.xml"), 0));

        /// <summary>
        /// DbApi sets the wait cursor when it saves a profile, so it needs a screen: DISPLAY's, or else an Xvfb
        /// started here for the rest of this process (the dialogs shown in this process stay connected to it).
        /// </summary>
        private static readonly Lazy<string> Screen = new Lazy<string>(() =>
        {
            // An existing DISPLAY is used as it is.
            string display = Environment.GetEnvironmentVariable("DISPLAY");
            if (!string.IsNullOrEmpty(display))
                return display;
            // Looks for the first display number from 90 to 189 without an X lock file. First
            // throws if every number in the range is taken.
            int n = Enumerable.Range(90, 100).First(i => !File.Exists("/tmp/.X" + i + "-lock"));
            Process xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + n + " -screen 0 1024x768x24 -nolisten tcp") { UseShellExecute = false });
            // Xvfb is killed when this process exits, so it does not outlive the test run.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => xvfb.Kill();
            // Waits up to 100 × 50 ms = 5 s for the display's socket, then goes on even if the
            // socket never appears.
            for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + n); i++)
                Thread.Sleep(50);
            // The display is set in this process's environment for the in-process dialogs, and
            // child processes get it through their own environment.
            Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
            return ":" + n;
        });

        private readonly Fixture fixture;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own unique profile
        /// directory, which Dispose deletes.
        /// </summary>
        private readonly string appData = Path.Combine(Path.GetTempPath(), "webstore-" + Guid.NewGuid().ToString("N"));
        // the LANG the dbapi process runs with (null: this process's)
        private string lang;

        public WebStoreTests(Fixture fixture)
        {
            this.fixture = fixture;
            // Tests load empty.xml or rename and deactivate stores, so every test starts again
            // from stores.xml. Clearing the log here leaves only this test's calls in ServerLog.
            fixture.Server.Load(Data("stores.xml"));
            fixture.Log.GetStringBuilder().Clear();
        }

        public void Dispose()
        {
            if (Directory.Exists(appData))
                Directory.Delete(appData, true);
        }

        internal static string Data(string file)
        {
            // Walks up from the binaries' directory until it finds tests/data/webstore/file.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "tests", "data", "webstore", file);
                if (File.Exists(candidate))
                    return candidate;
            }
            throw new FileNotFoundException("tests/data/webstore/" + file);
        }

        /// <summary>Runs `Start.exe dbapi --server URL --appdata DIR ARGS...` (branding Stamps: V1 stores too).</summary>
        private string Dbapi(out int exitCode, params string[] args)
        {
            string errors;
            return Dbapi(out exitCode, out errors, args);
        }

        /// <summary>Returns what the command printed to standard output; errors gets standard error.</summary>
        private string Dbapi(out int exitCode, out string errors, params string[] args)
        {
            // The start runs under mono --debug, with the fixed server and appdata options before
            // the test's own arguments.
            string start = typeof(Start.Program).Assembly.Location;
            var all = new[] { "--debug", start, "dbapi", "--server", fixture.Server.Url, "--appdata", appData }.Concat(args);
            var info = new ProcessStartInfo("mono", string.Join(" ", all.Select(Quote)))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            info.EnvironmentVariables["DISPLAY"] = fixture.Display;
            // LANG is only overridden once a test sets lang. Otherwise the child inherits this
            // process's LANG.
            if (lang != null)
                info.EnvironmentVariables["LANG"] = lang;
            info.EnvironmentVariables["SMUI_BRANDING"] = "1";
            using (Process process = Process.Start(info))
            {
                // Standard error is read asynchronously while standard output is read to the end.
                // Reading one stream fully before the other could block if the child filled the
                // other pipe first.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                // The process must have exited before ExitCode is read. The standard error read
                // finishes once the pipe closes.
                process.WaitForExit();
                exitCode = process.ExitCode;
                errors = error.Result;
                return output;
            }
        }

        private string Dbapi(params string[] args)
        {
            int exitCode;
            string errors;
            string output = Dbapi(out exitCode, out errors, args);
            // The failure message carries both streams, so the child's error text is visible.
            Assert.True(exitCode == 0, "exit code " + exitCode + ": " + output + errors);
            return output;
        }

        private static string Quote(string arg)
        {
            // Wraps the argument in double quotes and puts a backslash before each ", \, $ and `.
            // For example, 12"x'Q' becomes "12\"x'Q'", and its single quotes pass unchanged.
            var sb = new StringBuilder("\"");
            foreach (char c in arg)
                sb.Append("\\\"$`".IndexOf(c) >= 0 ? "\\" + c : c.ToString());
            return sb.Append('"').ToString();
        }

        private string ServerLog
        {
            // Holds everything the server logged since the constructor or the test last cleared
            // the log.
            get { return fixture.Log.ToString(); }
        }

        [Fact]
        public void SynchronizeProfilesBringsTheServersStoresInAsProfiles()
        {
            Dbapi("SynchronizeProfiles");
            string ids = Dbapi("GetBatchProfileIds");
            // V1 stores WS-1 and WS-2, the active V2 store 501; not the inactive V2 store 502
            Assert.Contains("WS-1\n", ids);
            Assert.Contains("WS-2\n", ids);
            Assert.Contains("501\n", ids);
            Assert.DoesNotContain("502", ids);
            Assert.Equal("WebStoreV2\n", Dbapi("GetProviderType", "501"));
            Assert.Equal("Gift Shop\n", Dbapi("GetProfileDisplayName", "501"));
        }

        [Fact]
        public void GetBatchOrdersImportsAV1StoresPendingOrdersOverSoap()
        {
            Dbapi("SynchronizeProfiles");
            string orders = Dbapi("GetBatchOrders", "0", "WS-1", "0", "0");
            Assert.Contains("orderCount = 4", orders);
            Assert.Contains("<OrderID>A-1001</OrderID>", orders);
            Assert.Contains("<OrderID>O'Neil-3</OrderID>", orders);
            Assert.DoesNotContain("A-0990", orders); // shipped: history
            Assert.DoesNotContain("Unknown", orders); // the state "Unknown" is emptied
            // The V1 store's pending orders take two calls: one for the IDs, then one for the
            // shipments.
            Assert.Contains("GetShipments: 4 Pending ids of store WS-1", ServerLog);
            Assert.Contains("GetShipments: 4 Pending shipments of store WS-1", ServerLog);
        }

        [Fact]
        public void GetBatchOrdersImportsAV2StoresOrdersPageByPageOverRest()
        {
            Dbapi("SynchronizeProfiles");
            // a managed host reads the profile the native sync saved
            string orders = Dbapi("--managed", "GetBatchOrders", "0", "501", "0", "0");
            Assert.Contains("orderCount = 3", orders);
            foreach (string id in new[] { "B-7001", "B-7002", "B-7003" })
                Assert.Contains("<OrderID>" + id + "</OrderID>", orders);
            Assert.DoesNotContain("B-6990", orders); // shipped
            Assert.DoesNotContain("B-7004", orders); // not synced from the marketplace yet
            // The server log shows the V2 orders coming back in pages of two.
            Assert.Contains("page 1 of 2: B-7001,B-7002", ServerLog);
            Assert.Contains("page 2 of 2: B-7003", ServerLog);
        }

        [Theory]
        [InlineData("WS-1", "A-1001")]
        [InlineData("WS-1", "O'Neil-3")] // an apostrophe: the XPath literal goes in double quotes
        [InlineData("WS-1", "12\"x'Q'")] // both quotes: the XPath literal is a concat()
        [InlineData("501", "B-7002")]
        public void GetSingleScanOrderFindsTheScannedOrder(string profileId, string orderId)
        {
            Dbapi("SynchronizeProfiles");
            string favorite = Dbapi("GetSingleScanOrder", profileId, orderId);
            Assert.Contains("<ProfileID>" + profileId + "</ProfileID>", favorite);
            Assert.Contains("<OrderID>" + orderId + "</OrderID>", favorite);
        }

        [Fact]
        public void PostbackBatchOrdersMarksTheOrdersShippedOnTheServer()
        {
            Dbapi("SynchronizeProfiles");
            // on a machine whose numbers take a decimal comma the postage cost still reads as 8.70
            lang = "de_DE.UTF-8";
            Dbapi("PostbackBatchOrders", "@" + Data("printed.xml"));
            // "8.7" with a period shows that the cost reached the server in invariant form despite
            // the decimal-comma locale.
            Assert.Contains("UpdateShipment: shipment 1001 shipped, tracking 9405511899223197428490, postage 8.7", ServerLog);
            Assert.Contains("POST /v2/Orders -> 200 order B-7001 shipped, tracking 9405511899223197428506, carrier 1", ServerLog);
            // After the postback, V1 shipment 1001 appears in the history and V2 order B-7001
            // leaves the pending list.
            Assert.Contains("1001\n", Dbapi("GetBatchHistoryOrderIdentities", "WS-1", "0", "0"));
            Assert.DoesNotContain("B-7001", Dbapi("GetBatchOrders", "0", "501", "0", "0"));
        }

        [Theory]
        [InlineData("Printed", "shipment 1002 shipped")]
        [InlineData("Canceled", "shipment 1002 not shipped, deleted")]
        public void UpdateBatchOrderUpdatesTheShipment(string type, string logged)
        {
            Dbapi("SynchronizeProfiles");
            Dbapi("UpdateBatchOrder", "WS-1", "1002", type);
            Assert.Contains("UpdateShipment: " + logged, ServerLog);
            // Whether the shipment is marked Printed or Canceled, order A-1002 leaves the pending
            // list.
            Assert.DoesNotContain("A-1002", Dbapi("GetBatchOrders", "0", "WS-1", "0", "0"));
        }

        [Fact]
        public void GetBatchHistoryOrderIdentitiesListsTheShippedOrders()
        {
            Dbapi("SynchronizeProfiles");
            // The output starts with a count line, then lists each shipped shipment's ID; only 990
            // was shipped in stores.xml.
            Assert.Equal("1 item(s)\n990\n", Dbapi("GetBatchHistoryOrderIdentities", "WS-1", "0", "0"));
        }

        [Fact]
        public void StartSyncWebStoresBringsTheMarketplacesNewOrders()
        {
            Dbapi("SynchronizeProfiles");
            Dbapi("StartSyncWebStores");
            // The sync adds one new order, B-7004, to store 501, so the pending count goes from 3
            // to 4.
            Assert.Contains("stores/Sync/501 -> 200 store 501 syncing, 1 new orders", ServerLog);
            string orders = Dbapi("GetBatchOrders", "0", "501", "0", "0");
            Assert.Contains("orderCount = 4", orders);
            Assert.Contains("<OrderID>B-7004</OrderID>", orders);
        }

        [Fact]
        public void UpdateStoreRenamesTheStoreAndSetsItsStateOnTheServer()
        {
            // UpdateStore needs no synced profiles. It prints True when the server knows the store
            // and False for an unknown one such as 999.
            Assert.Equal("True\n", Dbapi("UpdateStore", "501", "Gift Corner", "false"));
            Assert.Contains("store 501 renamed Gift Corner", ServerLog);
            Assert.Contains("store 501 deactivated", ServerLog);
            Assert.Equal("True\n", Dbapi("UpdateStore", "502", "Second", "true"));
            Assert.Contains("store 502 activated", ServerLog);
            Assert.Equal("False\n", Dbapi("UpdateStore", "999", "Nowhere", "true"));
        }

        [Theory]
        // a SOAP fault: its code, the server's text and the help URL reach GetError*
        [InlineData("UpdateBatchOrder WS-1 9999 Printed", "GetErrorCode: 0x004B0102",
            "GetErrorHelpURL: http://127.0.0.1/help/batch-error?errorcode=0x004B0102&errortext=Shipment+9999+does+not+exist")]
        // a store the server reports in error
        [InlineData("GetBatchOrders 0 WS-2 0 0", "failed: WebStoreException: The eBay token of this store has expired",
            "GetErrorMessage: The eBay token of this store has expired")]
        // signed out: no call reaches the server
        [InlineData("--signed-out GetBatchOrders 0 WS-1 0 0", "failed: LoginRequiredException",
            "GetErrorMessage: Login is required for this operation")]
        public void FailuresReachTheHostThroughGetError(string command, string expected1, string expected2)
        {
            Dbapi("SynchronizeProfiles");
            // Clearing the log after the sync means an empty ServerLog in the signed-out row
            // proves the failing command made no server call.
            fixture.Log.GetStringBuilder().Clear();
            int exitCode;
            // The command is split on spaces, so no argument in these rows may contain a space.
            string output = Dbapi(out exitCode, command.Split(' '));
            // A failure reported through GetError* ends the process with exit code 1.
            Assert.Equal(1, exitCode);
            Assert.Contains(expected1, output);
            Assert.Contains(expected2, output);
            if (command.StartsWith("--signed-out"))
                Assert.Equal("", ServerLog);
        }
        // ---- the store dialogs: run in this process on the test's screen, the test acting as the user ----

        /// <summary>Runs a start command in this process (its dialogs on their own thread) while `user` works them.</summary>
        private string DbapiWithUser(Action<User> user, params string[] args)
        {
            string branding = Environment.GetEnvironmentVariable("SMUI_BRANDING");
            // The in-process run reads this process's environment, so the variable is set here.
            // The old value is restored afterwards, and a null value removes the variable again.
            Environment.SetEnvironmentVariable("SMUI_BRANDING", "1");
            try
            {
                return User.Run(user, new[] { "dbapi", "--server", fixture.Server.Url, "--appdata", appData }.Concat(args).ToArray());
            }
            finally
            {
                Environment.SetEnvironmentVariable("SMUI_BRANDING", branding);
            }
        }

        [Theory]
        [InlineData("eBay", "&storeName=New+Shop", "Store connected: New Shop (store 501, marketplace 1)")] // a V2 store type: connected
        [InlineData("Volusion", "", "CreateWebStore: created")] // a V1 store type: created over SOAP, set up on the site
        public void ANewStoreIsSetUpOnTheSiteAndBecomesAProfile(string storeType, string page, string logged)
        {
            // With empty.xml loaded, the new store becomes the only store, and the later profile
            // list shows two entries.
            fixture.Server.Load(Data("empty.xml")); // no stores yet: one profile, within the unpaid plan
            DbapiWithUser(user =>
            {
                Form source = user.WaitFor("ChooseStoreSource");
                user.Set(source, "treeViewProfileTypes", storeType);
                user.Click(source, "button1");
                Form browser = user.WaitFor("ModalBrowser");
                // Fetching the browser's address, plus the page's query, plays the part of the
                // page the user completes. The wizard opens only after the browser window is
                // closed.
                user.Visit(user.Text(browser, "textBoxAddress") + page); // the user sets the store up
                user.Close(browser);
                Form wizard = user.WaitFor("WizardFrame");
                user.Click(wizard, "buttonDone");
                // Waiting for the wizard to go keeps the next WaitFor from picking a window that
                // is closing.
                user.WaitGone(wizard);
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoNewProfile", "0");
            Assert.Contains(logged, ServerLog);
            // Only the first output line, the count, is compared.
            Assert.Equal("2 item(s)", Dbapi("GetBatchProfileIds").Split('\n')[0]);
        }

        [Fact]
        public void EditingAV2StoreBringsInTheNameGivenOnItsSettingsPage()
        {
            Dbapi("SynchronizeProfiles");
            DbapiWithUser(user =>
            {
                Form browser = user.WaitFor("ModalBrowser");
                string address = user.Text(browser, "textBoxAddress");
                Assert.Contains("/site/settings/501?TransferAuthenticator=transfer-standin-token&client=winclient&settings=true&isPostalEnabled=false", address);
                user.Visit(address + "&storeName=Gift+Corner"); // the user renames the store on its settings page
                user.Close(browser);
                Form wizard = user.WaitFor("WizardFrame");
                // The name given on the settings page must reach the wizard's name box before Done
                // saves it.
                Assert.Equal("Gift Corner", user.Text(wizard, "textboxProfileName"));
                user.Click(wizard, "buttonDone");
                user.WaitGone(wizard);
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoEditProfile", "501", "0");
            Assert.Contains("PUT /v2/stores/name/501/Gift%20Corner -> 200 store 501 renamed Gift Corner", ServerLog);
            Assert.Equal("Gift Corner\n", Dbapi("GetProfileDisplayName", "501"));
        }

        [Fact]
        public void EditingAV1StoreConnectsItAgainAsAV2Store()
        {
            Dbapi("SynchronizeProfiles");
            DbapiWithUser(user =>
            {
                Form browser = user.WaitFor("ModalBrowser");
                string address = user.Text(browser, "textBoxAddress");
                Assert.Contains("/site/connect/1?TransferAuthenticator=transfer-standin-token&client=winclient&legacyId=WS-2&storeName=Attic Finds", address);
                user.Visit(address);
                user.Close(browser);
                Form wizard = user.WaitFor("WizardFrame");
                user.Click(wizard, "buttonDone");
                user.WaitGone(wizard);
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoEditProfile", "WS-2", "0");
            // The V1 store WS-2 is deleted over SOAP and replaced by V2 store 503, which keeps its
            // old name.
            Assert.Contains("DeleteWebStore: deleted WS-2", ServerLog);
            string ids = Dbapi("GetBatchProfileIds");
            Assert.Contains("503\n", ids);
            Assert.DoesNotContain("WS-2", ids);
            Assert.Equal("Attic Finds\n", Dbapi("GetProfileDisplayName", "503"));
        }

        [Theory]
        [InlineData("501", "store 501 deactivated")] // a V2 store is deactivated
        [InlineData("WS-1", "DeleteWebStore: deleted WS-1")] // a V1 store is deleted
        public void RemovingAStoreProfileRemovesTheStore(string profileId, string logged)
        {
            Dbapi("SynchronizeProfiles");
            DbapiWithUser(user =>
            {
                user.Click(user.WaitFor("RemoveConfirmation"), "buttonRemove");
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoRemoveProfile", profileId, "0");
            Assert.Contains(logged, ServerLog);
            // The ID is checked with its line break so that only a whole line matches.
            Assert.DoesNotContain(profileId + "\n", Dbapi("GetBatchProfileIds"));
        }

        [Fact]
        public void AServerFaultIsShownInTheErrorDialog()
        {
            Dbapi("SynchronizeProfiles");
            // Loading empty.xml after the sync leaves the profile for WS-1 in place while the
            // server no longer has the store.
            fixture.Server.Load(Data("empty.xml")); // the store was deleted elsewhere
            DbapiWithUser(user =>
            {
                user.Click(user.WaitFor("RemoveConfirmation"), "buttonRemove");
                Form dialog = user.WaitFor("BatchServerErrorDialog");
                Assert.Equal("Error Code: 0x00500201", user.Text(dialog, "labelErrorCode"));
                Assert.Equal("Error deleting Web Store: Web store WS-1 does not exist", user.Text(dialog, "textBoxErrorMessage"));
                user.Click(dialog, "btnOk");
                user.WaitGone(dialog);
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoRemoveProfile", "WS-1", "0");
            // Because the server refused the delete, the profile stays.
            Assert.Contains("WS-1\n", Dbapi("GetBatchProfileIds"));
        }
    }
}
