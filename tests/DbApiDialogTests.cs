/*
 * Drives the batch-import dialogs end to end. Each test calls Dbapi, or SignedIn, which first
 * loads an empty account into the shared in-process batch server and passes its URL. User.Run runs
 * the command line with the program's windows on their own thread, while the test's script waits
 * for forms by name, sets controls and clicks buttons. The constructor gives every test a fresh
 * folder holding the example data, an odbc.ini that names the Orders data source, and a log path,
 * all set through process-wide environment variables; Dispose clears them. Tests then check the
 * profile files, the log, the registry, or the output of a follow-up command.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 008 DbApi's batch-import dialogs and wizards, opened by the start's `dbapi` command in this process (on the
    /// screen of DISPLAY, which .ci/run's xvfb-run gives) while the test, as the user, fills them in and clicks
    /// their buttons. Data: the README's example profiles and SQLite orders (tests/data/dbapi, copied for each test).
    /// </summary>
    public class DbApiDialogTests : IDisposable
    {
        // A short folder: the SQLite ODBC driver writes a database path of 50 characters or more past the end of
        // the buffer Mono's OdbcConnection.DataSource gives it (the data-source panes read it).
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dbapi-ui-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        /// <summary>
        /// Environment variables are process-wide, so ODBCINI and SMUI_LOG point at this test's
        /// folder only while the test runs; the program started by Dbapi in the same process reads
        /// them from there.
        /// </summary>
        public DbApiDialogTests()
        {
            // Each test works on its own copy, so deleting or rewriting profiles in one test
            // leaves the next test's data as it was.
            DbApiExample.CopyTo(dir);
            // the user's ODBC data source names (unixODBC reads them from $ODBCINI)
            File.WriteAllText(Path.Combine(dir, "odbc.ini"), "[Orders]\nDriver=SQLite3\nDatabase=" + Path.Combine(dir, "orders.db") + "\n");
            // Must be set before any Dbapi call, so that the ODBC data-source combo lists Orders
            // and an import through that name can open the copied orders.db.
            Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(dir, "odbc.ini"));
            // Where the program writes its log; SmuiLog reads it back and gives an empty string
            // when nothing was written.
            Environment.SetEnvironmentVariable("SMUI_LOG", Path.Combine(dir, "smui.log"));
        }

        /// <summary>
        /// The variables are cleared before the folder is deleted, so that nothing run later in the
        /// process is sent to an odbc.ini or a log that no longer exists.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SMUI_LOG", null);
            Environment.SetEnvironmentVariable("ODBCINI", null);
            // The recursive delete removes the copied database, the profiles, odbc.ini and the log
            // together.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The folder with one XML file per profile, named after the profile's display name (SQLite
        /// Orders.xml, for example); tests delete, rewrite and read files here to see what the
        /// dialogs saved.
        /// </summary>
        private string Profiles => Path.Combine(dir, "IPostage", "Profiles", "versioned", "1001");

        /// <summary>Runs a dbapi command signed in, against the batch server stand-in (an account with no web stores).</summary>
        private string SignedIn(Action<User> user, params string[] args)
        {
            // One server object is shared by the whole process and loaded with empty.xml before
            // each signed-in command.
            BatchServer.Server server = WebStoreTests.InProcessServer.Value;
            server.Load(WebStoreTests.Data("empty.xml"));
            // The --server option and its URL go before the caller's arguments, and Dbapi then
            // puts dbapi --appdata dir in front of them all.
            return Dbapi(user, new[] { "--server", server.Url }.Concat(args).ToArray());
        }

        private string SmuiLog => File.Exists(Path.Combine(dir, "smui.log")) ? File.ReadAllText(Path.Combine(dir, "smui.log")) : "";

        private string[] Items(User user, Form form, string listName)
        {
            // Waits until the control exists, then reads its items inside user.Do, on the form's
            // own thread, because WinForms controls must be touched from the thread that created
            // them. CheckedListBox derives from ListBox and takes the first branch; any other
            // ListControl fails the cast to ComboBox.
            var list = (ListControl)user.Wait(form, listName);
            return user.Do(form, () => (list is ListBox ? (System.Collections.IList)((ListBox)list).Items : ((ComboBox)list).Items).Cast<object>().Select(i => i.ToString()).ToArray());
        }

        /// <summary>Runs `dbapi --appdata DIR ARGS...` in this process (its windows on their own thread) while `user` works them.</summary>
        private string Dbapi(Action<User> user, params string[] args)
        {
            // The string User.Run returns is the command's output, which tests check for results
            // such as True, USPS or orderCount = 3.
            return User.Run(user, new[] { "dbapi", "--appdata", dir }.Concat(args).ToArray());
        }

        private string Dbapi(params string[] args)
        {
            // An empty script, for commands that open no window, such as GetBatchOrders,
            // GetPourType and AddShipMethod.
            return Dbapi(user => { }, args);
        }

        // ---- 1. the profile manager ----

        [Fact]
        public void TheManagerListsTheProfilesAndRemovesOne()
        {
            Dbapi(user =>
            {
                Form manager = user.WaitFor("ManageProfiles");
                Assert.Equal(new[] { "Manual Entry", "ODBC: SQLite Custom", "ODBC: SQLite Orders", "XML: DAZzle Orders", "XML: XML Orders" }, Items(user, manager, "listBoxProfiles"));
                user.Set(manager, "listBoxProfiles", "XML: XML Orders");
                // Remove only asks first: the profile stays until the confirmation's own
                // buttonRemove is clicked.
                user.Click(manager, "buttonRemove");
                Form confirm = user.WaitFor("RemoveConfirmation");
                Assert.Equal("Are you sure you want to remove the profile \"XML Orders\"?  This action cannot be undone.", user.Text(confirm, "labelMessage"));
                user.Click(confirm, "buttonRemove");
                // The list is read again only after the confirmation has closed, so that the
                // assertion sees it after the removal.
                user.WaitGone(confirm);
                Assert.DoesNotContain("XML: XML Orders", Items(user, manager, "listBoxProfiles"));
                user.Click(manager, "buttonDone");
            }, "LaunchBatchProfileManager", "0");
            // The removal reaches the disk: once the command returns, the file named after the
            // profile is gone.
            Assert.False(File.Exists(Path.Combine(Profiles, "XML Orders.xml")));
        }

        [Fact]
        public void AnUnpaidPlanWithTwoProfilesIsOfferedTheUpgrade()
        {
            // With the example profiles still in place, BatchAutoNewProfile shows the
            // plan-limitation box instead of the store chooser.
            SignedIn(user =>
            {
                Form box = user.WaitFor("MessageBoxForm");
                Assert.Equal("Plan Limitation", user.Do(box, () => box.Text));
                Assert.StartsWith("Your current plan is limited to importing orders from a single profile.", user.Message(box));
                user.Click(box, "OK");
                // the manager closes on its own
            }, "BatchAutoNewProfile", "0");
            // The only evidence that OK led to the upgrade page is the entry written to the log
            // file set up in the constructor.
            Assert.Contains("upgrade page", SmuiLog);
        }

        // ---- 2. a new ODBC store, end to end ----

        [Fact]
        public void ANewOdbcStoreImportsItsOrders()
        {
            // Every profile is deleted first, so that creating a new one does not run into the
            // plan-limitation box of the test above.
            foreach (string file in Directory.GetFiles(Profiles, "*.xml"))
                File.Delete(file);
            // Filled in by the script with whatever entry the dialog lists last, so that the saved
            // MailDateFormat can be checked against it afterwards.
            string dateFormat = null;
            SignedIn(user =>
            {
                Form source = user.WaitFor("ChooseStoreSource");
                // ODBC is chosen in the type tree, and button1 moves on to the wizard.
                user.Set(source, "treeViewProfileTypes", "ODBC");
                user.Click(source, "button1");
                Form wizard = user.WaitFor("WizardFrame");
                user.Set(wizard, "textBoxProfileName", "Shop Orders");
                user.Click(wizard, "buttonNext");
                // Orders is the data source name the constructor wrote into odbc.ini.
                user.Set(wizard, "comboBoxOdbcDataSource", "Orders");
                user.Click(wizard, "buttonNext");
                user.Set(wizard, "comboBoxDbTables", "Orders");
                // Auto-match maps the Orders table's columns to fields. Its confirmation has to be
                // dismissed and gone before the wizard takes more input.
                user.Click(wizard, "buttonAutoMatch");
                Form matched = user.WaitFor("AutoMatchingDone");
                user.Click(matched, "buttonOK");
                user.WaitGone(matched);
                user.Click(wizard, "buttonWeight");
                // The weight unit has its own dialog; ounces are chosen, and the dialog must close
                // before the wizard is used again.
                Form weight = user.WaitFor("DefineWeightUnit");
                user.Set(weight, "radioButtonOz", "true");
                user.Click(weight, "buttonSave");
                user.WaitGone(weight);
                // Full name and mail class are mapped to the ShipTo and Service columns
                // explicitly.
                user.Set(wizard, "comboBoxFullName", "ShipTo");
                user.Set(wizard, "comboBoxMailClass", "Service");
                user.Click(wizard, "buttonNext");
                // Results are posted back through the same data source, and the next pane maps the
                // Shipments table's columns for them.
                user.Set(wizard, "radioButtonSameDataSource", "true");
                user.Click(wizard, "buttonNext");
                user.Set(wizard, "comboBoxDbTables", "Shipments");
                user.Set(wizard, "comboBoxOrderId", "OrderID");
                user.Set(wizard, "comboBoxTrackingNumber", "TrackingNumber");
                user.Set(wizard, "comboBoxShippingAmount", "Postage");
                user.Set(wizard, "comboBoxMailDate", "ShipDate");
                user.Click(wizard, "buttonMailDate");
                Form format = user.WaitFor("DateTimeFormat");
                // The last format offered is taken, whatever it is, and kept for the assertion on
                // the saved file.
                dateFormat = Items(user, format, "comboBoxFormat").Last();
                user.Set(format, "comboBoxFormat", dateFormat);
                user.Click(format, "buttonSave");
                user.WaitGone(format);
                user.Click(wizard, "buttonOrderId");
                Form orderId = user.WaitFor("OrderIdOptions");
                user.Set(orderId, "checkBoxTrimLeading", "true");
                user.Click(orderId, "buttonSave");
                user.WaitGone(orderId);
                // Done saves the profile and closes the wizard. The manager then comes back and
                // has to be closed before the command can end.
                user.Click(wizard, "buttonDone");
                user.WaitGone(wizard);
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoNewProfile", "0");
            // The saved profile has to carry the tracking column, the DSN, the chosen date format
            // and the trim option, all of which the assertions below read as XML text.
            var saved = System.Xml.Linq.XElement.Load(Path.Combine(Profiles, "Shop Orders.xml"));
            Assert.Contains("<Item Key=\"TrackingNumber\" Value=\"TrackingNumber\" />", saved.ToString());
            Assert.Contains("<Dsn>Orders</Dsn>", saved.ToString());
            Assert.Contains("<MailDateFormat>" + dateFormat + "</MailDateFormat>", saved.ToString());
            Assert.Contains("<TrimLeadingWhitespace>true</TrimLeadingWhitespace>", saved.ToString());
            // A separate command imports through the new profile by its ID, showing that the saved
            // file alone is enough to read the three example orders.
            string orders = Dbapi("GetBatchOrders", "0", saved.Attribute("ID").Value, "0", "0");
            Assert.Contains("<OrderID>1001</OrderID><Recipient><AddressFields><Address1>12 Oak St</Address1>", orders);
            Assert.Contains("orderCount = 3", orders);
        }
            /// <summary>
            /// With --managed, the source tree offers only ODBC, and choosing no postback makes
            /// Next on that pane save the store and end the wizard.
            /// </summary>
            [Fact]
        public void AManagedHostCreatesAStoreThatPostsNothingBack()
        {
            foreach (string file in Directory.GetFiles(Profiles, "*.xml"))
                File.Delete(file);
            try
            {
                SignedIn(user =>
                {
                    Form source = user.WaitFor("ChooseStoreSource");
                    // The tree's node texts are read on the UI thread through user.Do.
                    Assert.Equal(new[] { "ODBC" }, user.Do(source, () => ((TreeView)user.Find(source, "treeViewProfileTypes")).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                    user.Click(source, "button1");
                    Form wizard = user.WaitFor("WizardFrame");
                    user.Set(wizard, "textBoxProfileName", "Web Orders");
                    user.Click(wizard, "buttonNext");
                    user.Set(wizard, "comboBoxOdbcDataSource", "Orders");
                    user.Click(wizard, "buttonNext");
                    user.Set(wizard, "comboBoxDbTables", "Orders");
                    user.Click(wizard, "buttonAutoMatch");
                    // The confirmation is not waited away here; the Set on the next line waits for
                    // its own control.
                    user.Click(user.WaitFor("AutoMatchingDone"), "buttonOK");
                    user.Set(wizard, "comboBoxFullName", "ShipTo");
                    user.Click(wizard, "buttonNext");
                    user.Set(wizard, "radioButtonNoPostback", "true");
                    // no postback: Next ends the wizard and saves the store
                    user.Click(wizard, "buttonNext");
                    user.WaitGone(wizard);
                    user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
                }, "--managed", "BatchAutoNewProfile", "0");
            }
            finally
            {
                // the managed host's DbApiBatch set these statics for the process: back to the desktop program's
                FieldInfo native = typeof(DbApi.DbApiBatch).GetField("isNativeContext", BindingFlags.NonPublic | BindingFlags.Static);
                // This runs in finally so that a failed script still puts back the desktop values.
                // Both fields are non-public statics, hence reflection.
                native.SetValue(null, true);
                typeof(DbApi.DbApiBatch).GetField("ServiceContainerObj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            // Read as text for the PostbackEnabled check, then parsed to get the ID that the
            // import uses.
            string saved = File.ReadAllText(Path.Combine(Profiles, "Web Orders.xml"));
            Assert.Contains("<PostbackEnabled>false</PostbackEnabled>", saved);
            Assert.Contains("orderCount = 3", Dbapi("GetBatchOrders", "0", System.Xml.Linq.XElement.Parse(saved).Attribute("ID").Value, "0", "0"));
        }

        /// <summary>
        /// The new-store panes over an Excel, CSV or Access file (which ChooseStoreSource does not offer, so built here
        /// as its wizard would): the located file's connection string reaches the profile.
        /// </summary>
        [Fact]
        public void ALocatedFileGivesTheStoreItsConnectionString()
        {
            // An empty file: the assertions below only check that its path appears in the
            // connection strings.
            string workbook = Path.Combine(dir, "orders.xlsx");
            File.WriteAllText(workbook, "");
            // ActiveConnectionString is a non-public instance property, so it is read through
            // reflection on each data source.
            PropertyInfo active = typeof(DbApi.DataProviders.Odbc.OdbcDataSource).GetProperty("ActiveConnectionString", BindingFlags.NonPublic | BindingFlags.Instance);
            Exception failure = null;
            // The panes are built on a new STA thread, as WinForms needs. Exceptions are caught
            // there and rethrown below, since an exception on another thread would not show up as
            // this test's failure.
            var thread = new Thread(() =>
            {
                try
                {
                    // the confirmation dialog fills in the connection string, and keeps it
                    var profile = new DbApi.Profiles.Profile(DbApi.ProviderType.Odbc);
                    // The data source type and file are set on the profile before the confirmation
                    // pane is created, because the pane's constructor builds its string from them.
                    var import = ((DbApi.DataProviders.Odbc.OdbcProvider)profile.Provider).Import.DataSource;
                    import.DataSourceType = DbApi.DataProviders.Odbc.OdbcDataSourceType.MsExcel;
                    import.DataSourceFile = workbook;
                    var confirm = new DbApi.UI.ConfirmOdbcConnectionSS(DbApi.UI.WizardPaneId.OdbcConfirmConnectionSS, profile, DbApi.UI.WizardOperation.OdbcNewStore);
                    // The pane keeps the built string as origConnectionString and also stores it
                    // on the data source.
                    Assert.Contains(workbook, confirm.origConnectionString);
                    Assert.Equal(confirm.origConnectionString, active.GetValue(import));

                    // the locate pane builds it from the file chosen, not from none
                    profile = new DbApi.Profiles.Profile(DbApi.ProviderType.Odbc);
                    var locate = new DbApi.UI.WizardPanes.LocateDataSourceSS(DbApi.UI.WizardPaneId.OdbcLocateDataSourceSS, profile, DbApi.UI.WizardOperation.ExcelEditStore);
                    // No window is shown, so the pane's panel is searched directly and its
                    // location box set on this thread.
                    new User().Find(locate.MainPanel, "textBoxLocation").Text = workbook;
                    DbApi.UI.WizardOperation next;
                    // Leaving the locate pane must lead to field mapping and must put the typed
                    // workbook path into the new profile's connection string.
                    Assert.Equal(DbApi.UI.WizardPaneId.OdbcMapFieldsSS, locate.GetNextForm(out next));
                    Assert.Contains(workbook, (string)active.GetValue(((DbApi.DataProviders.Odbc.OdbcProvider)profile.Provider).Import.DataSource));
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            // The apartment state has to be set before Start; it cannot be changed afterwards.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // The exception is thrown again on the test thread, wrapped so that the original and
            // its stack trace stay as InnerException.
            if (failure != null)
                throw new Exception("failed", failure);
        }

        // ---- 3. editing a profile ----

        [Fact]
        public void EditingAnOdbcProfileRenamesItAndKeepsItsMapping()
        {
            Dbapi(user =>
            {
                Form wizard = user.WaitFor("WizardFrame");
                // The hub pane shows the example sqlite-orders profile's mapping count.
                Assert.Equal("19 fields mapped", user.Text(wizard, "linkLabelDataOriginMapping"));
                user.Click(wizard, "linkLabelProfileName");
                user.Set(wizard, "textBoxProfileName", "Corner Shop");
                user.Click(wizard, "buttonSave");
                // After Save, the link label shows the new name.
                Assert.Equal("Corner Shop", user.Text(wizard, "linkLabelProfileName"));
                // to the profile options and Back: the hub's next edit drops that pane
                user.Click(wizard, "buttonNext");
                // The sender phone box shows that the options pane is really displayed before Back
                // is clicked.
                user.Wait(wizard, "textBoxSenderPhone");
                user.Click(wizard, "buttonBack");
                // the data source again, as a new one over the same file
                user.Click(wizard, "linkLabelDataOriginOdbc");
                // A new data source is created over the copied SQLite file, going through the
                // Access type so that the built string can be checked.
                user.Set(wizard, "radioButtonCreateNew", "true");
                user.Click(wizard, "buttonNext");
                user.Set(wizard, "radioButtonAccess", "true");
                user.Click(wizard, "buttonNext");
                user.Set(wizard, "textBoxLocation", Path.Combine(dir, "orders.db"));
                user.Click(wizard, "buttonNext");
                // the string built for the chosen type and file; this machine has no Access driver, so the user types the SQLite one
                Assert.Contains("Access Driver (*.mdb, *.accdb)};dbq=" + Path.Combine(dir, "orders.db"), user.Text(wizard, "textBoxConnectionString"));
                // Swapped for a SQLite driver string, so that the GetBatchOrders import at the end
                // can still connect.
                user.Set(wizard, "textBoxConnectionString", "Driver={SQLite3};database=" + Path.Combine(dir, "orders.db"));
                user.Click(wizard, "buttonDone");
                // The mapping is edited after the data source change; ShipMethod set here must be
                // in the saved file.
                user.Click(wizard, "linkLabelDataOriginMapping");
                user.Set(wizard, "comboBoxShipMethod", "Service");
                user.Click(wizard, "buttonSave");
                user.Click(wizard, "buttonNext");
                user.Set(wizard, "textBoxSenderPhone", "2175550100");
                user.Click(wizard, "buttonDone");
                // back on the first pane: Done there closes the wizard
                user.Wait(wizard, "linkLabelProfileName");
                user.Click(wizard, "buttonDone");
                user.WaitGone(wizard);
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoEditProfile", "sqlite-orders", "0");
            // Renaming writes Corner Shop.xml but keeps the ID sqlite-orders, so the import by
            // that ID still finds the profile and its three orders.
            string saved = File.ReadAllText(Path.Combine(Profiles, "Corner Shop.xml"));
            Assert.Contains("Name=\"Corner Shop\" ID=\"sqlite-orders\"", saved);
            Assert.Contains("<Item Key=\"ShipMethod\" Value=\"Service\" />", saved);
            Assert.Contains("orderCount = 3", Dbapi("GetBatchOrders", "0", "sqlite-orders", "0", "0"));
        }

        [Fact]
        public void EditingAnXmlProfileRefusesATypedFileThatIsNotThere()
        {
            Dbapi(user =>
            {
                Form wizard = user.WaitFor("WizardFrame");
                // A typed path to a file that does not exist: Next has to stay on the pane and
                // show the warning instead of moving on.
                user.Set(wizard, "textBoxFile", Path.Combine(dir, "missing.xml"));
                user.Click(wizard, "buttonNext");
                Assert.Equal("The XML import file cannot be located", user.Text(wizard, "textBoxWarning"));
                // Cancel leaves the profile unchanged and closes the wizard, after which the
                // manager still has to be closed.
                user.Click(wizard, "buttonCancel");
                user.WaitGone(wizard);
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoEditProfile", "xml-orders", "0");
        }

        [Fact]
        public void TheReturnGraphicIsSavedWithTheProfileOptionsNotBeforeThem()
        {
            // A blank 85 by 92 bitmap saved as PNG, which the profile only refers to by path.
            string picture = Path.Combine(dir, "logo.png");
            using (var bitmap = new System.Drawing.Bitmap(85, 92))
                bitmap.Save(picture);
            string file = Path.Combine(Profiles, "SQLite Orders.xml");
            // The graphic path is inserted just before the Provider element, so that the dialog
            // opens with a graphic already set for the profile.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<Provider ", "<ReturnAddressGraphicPath>" + picture + "</ReturnAddressGraphicPath><Provider "));
            Dbapi(user =>
            {
                Form wizard = user.WaitFor("WizardFrame");
                user.Click(wizard, "buttonGraphicSelect");
                Form graphic = user.WaitFor("ReturnAddressGraphic");
                user.Set(graphic, "checkBoxIncludeGraphic", "true");
                user.Click(graphic, "buttonOK");
                user.WaitGone(graphic);
                // nothing is saved until the options are
                Assert.DoesNotContain("<UseReturnAddressGraphic>true", File.ReadAllText(file));
                user.Set(wizard, "textBoxSenderPhone", "2175550100");
                // Done on the options pane saves the profile, the graphic flag included.
                user.Click(wizard, "buttonDone");
                user.WaitGone(wizard);
                user.Click(user.WaitFor("ManageProfiles"), "buttonDone");
            }, "BatchAutoShipMethodsProfile", "sqlite-orders", "0");
            Assert.Contains("<UseReturnAddressGraphic>true", File.ReadAllText(file));
        }

        [Theory]
        [InlineData("OdbcNewStore", true)]
        [InlineData("ExcelEditStore", true)] // a new store over a file (Excel, Access, CSV): its code and unit dialogs must not save a half-made profile
        [InlineData("OdbcEditProfile_DataOriginMapping", false)]
        public void OnlyNewProfilesWaitForTheWizardToSave(string operation, bool isNew)
        {
            // The private static OperationIsOdbcNewProfile is called on each enum value. New
            // stores, including the file-based ExcelEditStore, give true, and the mapping edit
            // gives false.
            var op = Enum.Parse(typeof(DbApi.UI.WizardOperation), operation);
            MethodInfo method = typeof(DbApi.UI.WizardPane).GetMethod("OperationIsOdbcNewProfile", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(isNew, (bool)method.Invoke(null, new[] { op }));
        }

        // ---- 4. activating an ODBC profile, ship methods ----

        [Fact]
        public void ActivatingAnOdbcProfileSavesItsMapping()
        {
            string output = Dbapi(user =>
            {
                Form wizard = user.WaitFor("WizardFrame");
                // The pane opens on the table the profile already has saved.
                Assert.Equal("Orders", user.Text(wizard, "comboBoxDbTables"));
                user.Set(wizard, "comboBoxShipMethod", "Service");
                // the mail-class codes of the Service column
                user.Click(wizard, "buttonMailClass");
                Form codes = user.WaitFor("ServiceCodeMappingValuesForm");
                // A code EXP is added that maps to a carrier and one of its services, and the code
                // dialog is saved and closed before the wizard's own Save.
                user.Set(codes, "textBoxNewCode", "EXP");
                user.Set(codes, "comboBoxMapsTo1", "USPS");
                user.Set(codes, "comboBoxMapsTo2", "Priority Mail Express");
                user.Click(codes, "buttonAdd");
                user.Click(codes, "buttonSave");
                user.WaitGone(codes);
                user.Click(wizard, "buttonSave");
            }, "ActivateOdbcProfile", "0", "sqlite-orders");
            // Once Save has been clicked, the command's output starts with True.
            Assert.StartsWith("True", output);
            string saved = File.ReadAllText(Path.Combine(Profiles, "SQLite Orders.xml"));
            Assert.Contains("<Item Key=\"ShipMethod\" Value=\"Service\" />", saved);
            // an import code: the table's value first, the service it stands for second
            Assert.Matches(@"<Key>\s*<string>EXP</string>\s*</Key>\s*<Value>\s*<string>Priority Mail Express</string>", saved);
        }

        [Fact]
        public void AShipMethodIsAddedAndItsRulesEdited()
        {
            // AddShipMethod creates Overnight with the Default domestic rule, and its output shows
            // this; the dialog then changes the rule.
            Assert.Contains("ship method Overnight: domestic Default", Dbapi("AddShipMethod", "sqlite-orders", "Overnight"));
            string output = Dbapi(user =>
            {
                Form form = user.WaitFor("SimpleEditShipMethodForm");
                user.Set(form, "comboDomesticRule", "Use least expensive service");
                user.Click(form, "buttonSave");
            }, "SimpleEditShipMethod", "sqlite-orders", "Overnight");
            Assert.Contains("ship method Overnight: domestic LeastExpensive", output);
            // The changed rule is saved into the profile file as the Domestic element with the
            // attributes asserted.
            Assert.Contains("<Domestic Days=\"1\" Type=\"EnumBegin\"", File.ReadAllText(Path.Combine(Profiles, "SQLite Orders.xml")));
        }

        // ---- 5. pay-on-use returns ----

        [Fact]
        public void PayOnUseReturnsAreEnabledOnTheChosenProfiles()
        {
            Dbapi(user =>
            {
                // Enable on the intro opens the settings, which list every profile checked.
                Form intro = user.WaitFor("PayOnUseReturn");
                user.Click(intro, "enableNow");
                Form settings = user.WaitFor("PayOnUseReturnSettings");
                var list = (CheckedListBox)user.Wait(settings, "profileListBox1");
                Assert.Equal(new[] { "Manual Entry", "DAZzle Orders", "XML Orders", "SQLite Custom", "SQLite Orders" }, Items(user, settings, "profileListBox1"));
                // Index 2 is XML Orders in the list just asserted. It is unchecked on the UI
                // thread, and the 0 is returned only because Do expects a result.
                user.Do(settings, () => { list.SetItemChecked(2, false); return 0; }); // not for XML Orders
                user.Click(settings, "enableNow");
            }, "PayOnUseReturnMain", "0");
            // Checked profiles get the USPS return type and the unchecked one keeps None; each
            // output ends with a newline.
            Assert.Equal("USPS\n", Dbapi("GetPourType", "sqlite-orders"));
            Assert.Equal("None\n", Dbapi("GetPourType", "xml-orders"));
        }

        [Fact]
        public void TheReturnLabelTextIsKeptInTheRegistry()
        {
            // The current user's value is read first, so that finally can put it back.
            const string key = @"HKEY_CURRENT_USER\Software\ShipVendor.example\IPostage\UI\Return Label";
            object before = Microsoft.Win32.Registry.GetValue(key, "PourPrintedMessage", null);
            try
            {
                Dbapi(user =>
                {
                    Form form = user.WaitFor("CustomizeReturnLabel");
                    user.Set(form, "printedMessage", "Thanks! ");
                    user.Click(form, "button1"); // Add Order #
                    user.Click(form, "enableNow");
                }, "CustomizeReturnLabel", "0");
                // The typed text followed by the [Order #] placeholder that button1 inserted.
                Assert.Equal("Thanks! [Order #]", Microsoft.Win32.Registry.GetValue(key, "PourPrintedMessage", null));
                // A second run shows the message saved by the first, so the text is read back from
                // the registry; button3 then ends the dialog.
                Dbapi(user =>
                {
                    Form form = user.WaitFor("CustomizeReturnLabel");
                    Assert.Equal("Thanks! [Order #]", user.Text(form, "printedMessage"));
                    user.Click(form, "button3");
                }, "CustomizeReturnLabel", "0");
            }
            finally
            {
                // Restores the earlier value, or removes the one the test wrote. The subkey path
                // is the key without its hive name, which ends at the first backslash, and
                // DeleteValue with false does not throw when the value is missing.
                if (before != null)
                    Microsoft.Win32.Registry.SetValue(key, "PourPrintedMessage", before);
                else
                    using (var returnLabel = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.Substring(key.IndexOf('\\') + 1), true))
                        returnLabel.DeleteValue("PourPrintedMessage", false);
            }
        }

        [Theory]
        [InlineData("PayOnUseReturnNonOrders", "PayOnUseReturnNonOrders")]
        [InlineData("PayOnUseReturnPostPrint", "PayOnUseReturnPostPrint")]
        public void ThePayOnUseReturnNoticesShowAndClose(string method, string form)
        {
            // Each notice is closed with its enableNow button, and both commands' output then
            // starts with 1.
            string output = Dbapi(user =>
            {
                Form notice = user.WaitFor(form);
                user.Click(notice, "enableNow");
            }, method, "0");
            Assert.StartsWith("1", output);
        }

        // ---- 6. error dialogs and the browser ----

        [Fact]
        public void TheBatchServerErrorDialogShowsTheErrorAndItsDetails()
        {
            Dbapi(user =>
            {
                Form dialog = user.WaitFor("BatchServerErrorDialog");
                // The error code and the message come from the command's first two arguments.
                Assert.Equal("Error Code: 0x00500201", user.Text(dialog, "labelErrorCode"));
                Assert.Equal("The store was not found", user.Text(dialog, "textBoxErrorMessage"));
                user.Click(dialog, "error_details_btn");
                // The third argument shows up in the details only after error_details_btn has been
                // clicked.
                Assert.Contains("GetStore 42", user.Text(dialog, "error_detail"));
                Control details = user.Find(dialog, "error_detail");
                // The details box's bounds must fit inside the form's client area once it is
                // shown.
                Assert.True(user.Do(dialog, () => dialog.ClientRectangle.Contains(details.Bounds)), "the details box is outside the window");
                user.Click(dialog, "btnOk");
            }, "DisplayBatchServerErrorDialog", "0x00500201", "The store was not found", "GetStore 42", "http://127.0.0.1/help", "0");
        }

        [Fact]
        public void AnErrorWithNoMessageSaysBatchHasEncounteredAnError()
        {
            Dbapi(user =>
            {
                Form dialog = user.WaitFor("BatchServerErrorDialog");
                // With no message given, the dialog shows this fallback text and code.
                Assert.Equal("Batch has encountered an error.", user.Text(dialog, "textBoxErrorMessage"));
                Assert.Equal("Error Code: 0x8004FC10", user.Text(dialog, "labelErrorCode"));
                user.Click(dialog, "btnOk");
            }, "DisplayCurrentCustomQueryErrorDialog");
        }

        [Fact]
        public void TheBrowserShowsThePageUntilItClosesItself()
        {
            string output = Dbapi(user =>
            {
                // The window title and the address come from the command's arguments.
                Form browser = user.WaitFor("ModalBrowser");
                Assert.Equal("Order help", user.Do(browser, () => browser.Text));
                Assert.Equal("http://127.0.0.1/help/orders", user.Text(browser, "textBoxAddress"));
                user.Click(browser, "linkLabelClose");
            }, "CsBrowser", "0", "http://127.0.0.1/help/orders", "Order help", "640", "480");
            Assert.StartsWith("2", output); // closed by the page: Cancel
        }
    }
}
