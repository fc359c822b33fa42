/*
 * Runs DbApi's batch calls through the start program's dbapi command and checks what they print
 * and what they write into the copied example data: XML files, and the SQLite orders.db read back
 * over ODBC. Each test gets a fresh copy in its own temp folder, made in the constructor and
 * removed in Dispose, so one test's postbacks cannot reach another. Most tests go through Dbapi as
 * a child process. ErrorDetailsNameTheFailedCall calls DbApiBatch in-process, and
 * DbapiMistakesAreReported uses StartRunner for usage errors.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DbApi;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 008 DbApi's batch import jobs through the start's `dbapi` command, on the README's example data
    /// (tests/data/dbapi, copied for each test, its /tmp/dbapi paths pointed at the copy). DbApi needs a screen,
    /// so the start runs as its own process under xvfb-run, as the README runs it.
    /// </summary>
    public class DbApiJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, and "N" gives 32 hex digits with no hyphens,
        /// so every test has its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dbapi-jobs-" + Guid.NewGuid().ToString("N"));

        public DbApiJobsTests()
        {
            DbApiExample.CopyTo(dir);
        }

        public void Dispose()
        {
            // The recursive delete also takes the result files and database changes the postbacks
            // made.
            Directory.Delete(dir, true);
        }

        /// <summary>Runs `dbapi --appdata DIR ARGS...` under xvfb-run in the data folder; returns its output.</summary>
        private string Dbapi(int expectedExitCode, params string[] args)
        {
            // xvfb-run's -a picks a free display number, so parallel runs don't clash. --appdata
            // points DbApi at the copy.
            var arguments = new List<string> { "-a", "mono", typeof(Start.Program).Assembly.Location, "dbapi", "--appdata", dir };
            arguments.AddRange(args);
            // Each argument is wrapped in single quotes so that it stays one argument, including
            // the empty one that the single-scan postback passes.
            var info = new ProcessStartInfo("xvfb-run", string.Join(" ", arguments.Select(a => "'" + a + "'")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            using (Process p = Process.Start(info))
            {
                // The output is read to the end before WaitForExit, so a full pipe cannot block
                // the child and the wait together.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // The failure message carries the printed output, so a wrong exit code shows what
                // the job said.
                Assert.True(p.ExitCode == expectedExitCode, "exit code " + p.ExitCode + ": " + output);
                return output;
            }
        }

        /// <summary>
        /// Returns one string per Shipments row, ordered by OrderID, with the chosen columns joined
        /// by spaces, e.g. "1001 9400100000000000000011 9.45".
        /// </summary>
        private string[] Shipments(string columns = "OrderID, TrackingNumber, Postage")
        {
            var rows = new List<string>();
            using (var connection = new OdbcConnection("Driver=SQLite3;Database=" + Path.Combine(dir, "orders.db")))
            {
                connection.Open();
                using (var cmd = new OdbcCommand("SELECT " + columns + " FROM Shipments ORDER BY OrderID", connection))
                using (OdbcDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        rows.Add(string.Join(" ", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i))));
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Each expected string only has to appear somewhere in the output. Exit code 1 marks a
        /// failed call, as against 2 for a usage mistake. 1899-12-30 00:00:00 equals OLE Automation
        /// date 0.
        /// </summary>
        [Theory]
        [InlineData("GetBatchProfileIds", 0, "5 item(s)", "sqlite-orders", "sqlite-custom", "xml-orders", "dazzle-orders")]
        [InlineData("GetSingleScanProfileIds", 0, "4 item(s)", "sqlite-orders")]
        [InlineData("GetProfileDisplayName sqlite-custom", 0, "SQLite Custom")]
        [InlineData("IsProfileReadyForImport sqlite-orders", 0, "True")]
        [InlineData("GetDefaultReturnAddress xml-orders", 0, "Pat Sender", "Springfield, IL 62701")]
        [InlineData("GetLastRefreshTime sqlite-orders", 0, "1899-12-30 00:00:00")]
        [InlineData("IsValidProfileID no-such", 1, "False", "GetErrorMessage: Profile not found")]
        [InlineData("GetPourType no-such", 1, "failed: ProfileNotFoundException", "GetErrorDetails: GetPourType: Profile not found")]
        public void ProfilesJob(string command, int exitCode, params string[] expected)
        {
            // Splitting on spaces makes the first word the method and the rest its arguments, e.g.
            // GetProfileDisplayName with sqlite-custom.
            string output = Dbapi(exitCode, command.Split(' '));
            foreach (string text in expected)
                Assert.Contains(text, output);
        }

        [Fact]
        public void ManagedHostGetsNoManualEntryProfile()
        {
            // --managed gives 4 batch profiles, one fewer than the 5 listed without it.
            string output = Dbapi(0, "--managed", "GetBatchProfileIds");
            Assert.Contains("4 item(s)", output);
        }

        [Fact]
        public void XmlJob()
        {
            // The arguments follow the usage OWNERHANDLE PROFILEID MINDATELOCALTIME
            // MAXDATELOCALTIME, with handle and both dates given as 0.
            string orders = Dbapi(0, "GetBatchOrders", "0", "xml-orders", "0", "0");
            Assert.Contains("<OrderID>A-2</OrderID>", orders);
            Assert.Contains("<Sender><FullName>Pat Sender</FullName>", orders);
            Assert.Contains("orderCount = 2", orders);

            string dazzle = Dbapi(0, "GetBatchOrders", "0", "dazzle-orders", "0", "0");
            Assert.Contains("<OrderID>D-100</OrderID>", dazzle);
            Assert.Contains("<Country>Sweden</Country>", dazzle);

            // The results go beside each input file, the DAZzle ones back through the stylesheet.
            Dbapi(0, "PostbackBatchOrders", "@results.xml");
            Assert.Contains("<TrackingNumber>9400100000000000000028</TrackingNumber>", File.ReadAllText(Path.Combine(dir, "orders-result.xml")));
            Assert.Contains("<PIC>9400100000000000000035</PIC>", File.ReadAllText(Path.Combine(dir, "dazzle-result.xml")));
        }

        [Fact]
        public void OdbcJob()
        {
            // This is the ODBC profile over orders.db; it returns three orders, including the flat
            // rate box order 1001.
            string orders = Dbapi(0, "GetBatchOrders", "0", "sqlite-orders", "0", "0");
            Assert.Contains("<OrderID>1001</OrderID><MailClass>priority</MailClass><Mailpiece>flat rate box</Mailpiece>", orders);
            Assert.Contains("<GlobalMailService>priority</GlobalMailService>", orders);
            Assert.Contains("orderCount = 3", orders);

            // The first postback inserts the order's row, the next updates it.
            Dbapi(0, "PostbackBatchOrders", "@results.xml");
            // After the first postback, only 1001 and 1003 have rows.
            Assert.Equal(new[] { "1001 9400100000000000000011 9.45", "1003 9400100000000000000066 0.73" }, Shipments());
            // Changing 9.45 to 9.6 in results.xml makes the second postback's effect visible. The
            // Where below checks that 1001 then has exactly one row with the new postage, not a
            // second inserted row.
            File.WriteAllText(Path.Combine(dir, "results.xml"), File.ReadAllText(Path.Combine(dir, "results.xml")).Replace("9.45", "9.6"));
            Dbapi(0, "PostbackBatchOrders", "@results.xml");
            Assert.Equal(new[] { "1001 9400100000000000000011 9.6" }, Shipments().Where(r => r.StartsWith("1001 ")));
        }

        [Fact]
        public void OdbcJsonItemsTakeTheirOwnRows()
        {
            string output = Dbapi(0, "GetBatchOrdersJSON", "0", "sqlite-orders", "0", "0");
            // The JSON array is followed by other printed text, so the output is cut after its
            // last ']' before parsing.
            var orders = JArray.Parse(output.Substring(0, output.LastIndexOf(']') + 1));
            // Single also requires that exactly one order has number 1001.
            var items = orders.Single(o => (string)o["orderNumber"] == "1001")["items"];
            Assert.Equal(new[] { "MUG-1", "TEA-9" }, items.Select(i => (string)i["sku"]));
            Assert.Equal(new[] { "Blue mug", "Green tea" }, items.Select(i => (string)i["name"]));
            Assert.Equal(new[] { 0.7m, 0.35m }, items.Select(i => (decimal)i["taxAmount"]));
            Assert.Equal(new[] { 3.0m, 1.0m }, items.Select(i => (decimal)i["shippingAmount"]));
        }

        [Fact]
        public void OdbcAsyncJob()
        {
            // The last argument, 77, is printed back as the async owner.
            string output = Dbapi(0, "GetBatchOrdersAsync", "5", "sqlite-orders", "0", "0", "import-done", "import-cancel", "77");
            Assert.Contains("async orderCount = 3", output);
            Assert.Contains("async owner = 77", output);
            Assert.Contains("<OrderID>1003</OrderID>", output);
        }

        [Fact]
        public void OdbcSingleScanJob()
        {
            string favorite = Dbapi(0, "GetSingleScanOrder", "sqlite-orders", "1001");
            Assert.Contains("<Favorite type=\"PSLD\">", favorite);
            Assert.Contains("<OrderID>1001</OrderID>", favorite);

            // The empty argument sits between the order ID 1002 and the result file. Afterwards,
            // 1002 is the only row in Shipments.
            Dbapi(0, "PostbackSingleScanOrder", "sqlite-orders", "1002", "", "@single-result.xml");
            Assert.Equal(new[] { "1002 9400100000000000000042 31.5" }, Shipments());
        }

        [Fact]
        public void OdbcSingleScanFindsOnlyOrdersOfTheLast90Days()
        {
            // The batch job lists order 1003, yet the single-scan lookup fails on it with exit
            // code 1.
            string output = Dbapi(1, "GetSingleScanOrder", "sqlite-orders", "1003");
            Assert.Contains("failed: OrderIdNotFoundException", output);
        }

        [Fact]
        public void OdbcShipmentsAndFulfillmentsJob()
        {
            // Shipments are posted before fulfillments; afterwards, 1002 carries the LX number and
            // 1003 carries its 9400 number with postage 0.73.
            Dbapi(0, "PostbackBatchShipments", "sqlite-orders", "@shipment.json");
            Dbapi(0, "PostbackBatchFulFillments", "sqlite-orders", "@fulfillment.json");
            Assert.Equal(new[] { "1002 LX123456789NO 31.5", "1003 9400100000000000000059 0.73" }, Shipments());
            // a date-time column takes the ship time on the 24-hour clock
            Assert.Equal("1003 06/11/2024 15:45:00", Shipments("OrderID, CAST(ShipDate AS TEXT)")[1]);
        }

        [Fact]
        public void OdbcCustomQueryJob()
        {
            Assert.Contains("orderCount = 3", Dbapi(0, "GetBatchOrders", "0", "sqlite-custom", "0", "0"));
            // PostBack.sql records 1003's shipment (the other profile 1001's); BatchOrder.sql leaves shipped orders out.
            Dbapi(0, "PostbackBatchOrders", "@results.xml");
            Assert.Contains("1003 9400100000000000000066 0.73", Shipments());
            // A second read after the postback finds the count down from 3 to 1, leaving only
            // 1002.
            string orders = Dbapi(0, "GetBatchOrders", "0", "sqlite-custom", "0", "0");
            Assert.Contains("orderCount = 1", orders);
            Assert.Contains("<OrderID>1002</OrderID>", orders);
        }

        [Fact]
        public void ShipMethodsJob()
        {
            // The fresh copy starts with no ship methods.
            Assert.Contains("ship methods: 0", Dbapi(0, "GetShipMethodData", "sqlite-orders"));
            Assert.Contains("ship method Ground:", Dbapi(0, "AddShipMethod", "sqlite-orders", "Ground"));
            // The method is saved in the (encrypted) profile and read back by the next session.
            string data = Dbapi(0, "GetShipMethodData", "sqlite-orders");
            Assert.Contains("ship methods: 1", data);
            Assert.Contains("ship method Ground:", data);
            // A batch import still returns all three orders after the profile has been rewritten
            // with the new method.
            Assert.Contains("orderCount = 3", Dbapi(0, "GetBatchOrders", "0", "sqlite-orders", "0", "0"));
        }

        [Theory]
        [InlineData("GetProfileTypeName")]
        [InlineData("GetShipMethodData")]
        [InlineData("PostbackBatchFulFillments")]
        public void ErrorDetailsNameTheFailedCall(string method)
        {
            // (in this process: DbApi makes its profiles folder under the application-data folder)
            string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Mono places the application-data folder under XDG_CONFIG_HOME, so the in-process
            // DbApi makes its profiles folder inside the copy.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            IDbApiBatch batch = new DbApiBatch();
            var info = typeof(IDbApiBatch).GetMethod(method);
            // Every string parameter gets the unknown profile ID, and every other parameter gets
            // null, which Invoke turns into a value type's default.
            object[] args = info.GetParameters().Select(p => p.ParameterType == typeof(string) ? (object)"no-such-profile" : null).ToArray();
            // Invoke wraps the call's exception in a TargetInvocationException, hence ThrowsAny.
            Assert.ThrowsAny<Exception>(() => info.Invoke(batch, args));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            // The error details must begin with the name of the call that failed.
            Assert.StartsWith(method + ": Profile not found", batch.GetErrorDetails());
        }

        [Theory]
        [InlineData("NoSuchCall", "unknown DbApi method: NoSuchCall")]
        [InlineData("GetBatchOrders 0 sqlite-orders", "GetBatchOrders takes 4 argument(s): OWNERHANDLE PROFILEID MINDATELOCALTIME MAXDATELOCALTIME")]
        [InlineData("GetBatchOrders 0 sqlite-orders May 0", "bad MINDATELOCALTIME (DateTime): May")]
        [InlineData("PostbackBatchOrders @no-such.xml", "no such file for PRINTRESULTXML: no-such.xml")]
        [InlineData("--verbose GetBatchProfileIds", "unknown dbapi option: --verbose")]
        public void DbapiMistakesAreReported(string command, string message)
        {
            int exitCode;
            // Usage mistakes are caught before any DbApi call, so StartRunner runs them without a
            // screen, and each one exits with 2. For example, "May" fails as MINDATELOCALTIME.
            string output = StartRunner.Run(out exitCode, new[] { "dbapi" }.Concat(command.Split(' ')).ToArray());
            Assert.Equal(2, exitCode);
            Assert.Contains(message, output);
        }
    }
}
