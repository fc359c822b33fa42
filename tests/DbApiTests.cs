/*
 * Checks the DbApi assembly from outside: the name and version the batch object reports, an
 * XmlSerializer round trip of the batch-server schema classes, the encrypt and decrypt pair on an
 * ODBC provider's data-source secrets, the string tables and embedded resources, and two XSLT
 * stylesheets run in sequence. The last test sends a DAZzle document through one stylesheet into a
 * LordezoDocument. It then writes print results onto the item nodes and passes the serialized
 * document through the other stylesheet back to DAZzle packages. Transform loads each stylesheet
 * from a Transforms folder beside the test binaries, so those files must be copied to the output
 * directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using DbApi;
using DbApi.BatchShippingServer;
using DbApi.DataProviders.Odbc;
using Xunit;

namespace Tests
{
    /// <summary>008 DbApi as built: the batch object, and the classes, resources and transforms written for it.</summary>
    public class DbApiTests
    {
        [Fact]
        public void DbApiBatchReportsItsAssembly()
        {
            // The batch is held through the interface, so the members called here must be
            // reachable through IDbApiBatch and not only on the class.
            IDbApiBatch batch = new DbApiBatch();
            Assert.Equal("DbApi", batch.GetAssemblyName());

            // The version comes back as four out parameters. Rebuilding a Version from them and
            // comparing it with the assembly's own version checks that none is dropped or
            // reordered.
            batch.GetAssemblyVersion(out int major, out int minor, out int build, out int revision);
            Assert.Equal(typeof(DbApiBatch).Assembly.GetName().Version, new Version(major, minor, build, revision));
        }

        [Fact]
        public void BatchServerSchemaClassesSerialize()
        {
            // The SOAP proxy builds XmlSerializer mappings for every call, the schema classes included.
            Assert.NotNull(new BatchV3());

            // Item2 and Item3 are choice fields: each value is written under the element named by
            // its matching ElementName enum, so the postal code here must come out as a ZIP
            // element.
            var print = new Print
            {
                Item = new[]
                {
                    new PrintItemType
                    {
                        OrderID = "A-1",
                        Recipient = new RecipientAddressType
                        {
                            AddressFields = new AddressValueType { FullName = "Ann Lee", Item3 = "IL", Item3ElementName = Item3ChoiceType.State, Item2 = "62701", Item2ElementName = Item2ChoiceType.ZIP }
                        }
                    }
                }
            };
            var serializer = new XmlSerializer(typeof(Print));
            var text = new StringWriter();
            serializer.Serialize(text, print);
            Assert.Contains("<ZIP>62701</ZIP>", text.ToString());

            // Reading the text back checks the other direction: the element name alone must
            // restore both the string and the choice enum.
            var back = (Print)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.Equal(Item2ChoiceType.ZIP, back.Item[0].Recipient.AddressFields.Item2ElementName);
            Assert.Equal("IL", back.Item[0].Recipient.AddressFields.Item3);
        }

        [Fact]
        public void OdbcSecretsAreEncryptedForDiskAndDecryptedBack()
        {
            // Both secrets start as plain text. EncryptData must change them in place, and
            // DecryptData must restore the exact original strings on the same object.
            var provider = new OdbcProvider();
            provider.Import.DataSource.Password = "pw";
            provider.Import.DataSource.ConnectionString32 = "Driver=SQLite3;Database=orders.db";

            provider.EncryptData();
            Assert.NotEqual("pw", provider.Import.DataSource.Password);
            // Only the absence of the driver name is checked, not any particular ciphertext.
            Assert.DoesNotContain("SQLite3", provider.Import.DataSource.ConnectionString32);

            provider.DecryptData();
            Assert.Equal("pw", provider.Import.DataSource.Password);
            Assert.Equal("Driver=SQLite3;Database=orders.db", provider.Import.DataSource.ConnectionString32);
        }

        [Theory]
        [InlineData("DbApi.Resources.Stamps")]
        [InlineData("DbApi.Resources.Quatalix")]
        public void ResourcesLoad(string stringTable)
        {
            // Both string tables must hold the same keys with the same error text; the theory
            // checks this once for each table name.
            var strings = new ResourceManager(stringTable, typeof(DbApiBatch).Assembly);
            Assert.Equal("Batch has encountered an error.", strings.GetString("BATCH_HAS_ENCOUNTERED_AN_ERROR"));
            Assert.StartsWith("http://127.0.0.1/", strings.GetString("MISSING_ODBC_DRIVER_HELP_URL"));

            // Images are kept preserialized; they must come back as bitmaps under Mono.
            var resources = new ResourceManager("DbApi.Properties.Resources", typeof(DbApiBatch).Assembly);
            Assert.IsType<Bitmap>(resources.GetObject("help"));
            Assert.Contains("FROM [Orders]", resources.GetString("SAMPLE_BatchOrder"));
        }

        [Fact]
        public void DazzleFileTranslatesAndPrintResultsGoBack()
        {
            string dazzle =
                "<DAZzle Start='printing' OutputFile='out.xml'>" +
                "<Package ID='1'><ReferenceID>A-100</ReferenceID><WeightOz>12</WeightOz><ToName>Ann Lee</ToName>" +
                "<ToCity>Springfield</ToCity><ToState>IL</ToState><ToPostalCode>62701</ToPostalCode></Package>" +
                "<Package ID='2'><ToName>Bo Berg</ToName><ToCity>Oslo</ToCity><ToPostalCode>0150</ToPostalCode><ToCountry>Norway</ToCountry></Package>" +
                "</DAZzle>";
            // The stylesheet output gets an XML declaration before parsing. Package 1 has a
            // ReferenceID and package 2 does not, so the expected IDs A-100 and 2 show the second
            // falling back to its ID attribute. The domestic code lands under ZIP, the foreign one
            // under PostalCode, and OutputFile becomes Configuration/ResultFile.
            LordezoDocument print = LordezoDocument.CreateFromString("<?xml version='1.0'?>\r\n" + Transform("dazzle-to-daltedor.xslt", dazzle));

            XmlNode[] items = print.GetItemNodes();
            Assert.Equal(new[] { "A-100", "2" }, Array.ConvertAll(items, print.GetOrderId));
            Assert.Equal("62701", print.GetChildString(items[0], "Recipient/AddressFields/ZIP"));
            Assert.Equal("0150", print.GetChildString(items[1], "Recipient/AddressFields/PostalCode"));
            Assert.Equal("out.xml", print.GetChildString(print.PrintElement, "Configuration/ResultFile"));

            // The host's print results for those items go back as DAZzle packages.
            print.SetChildValue(items[0], "TrackingNumber", "9400100000000000000001");
            print.SetChildValue(items[1], "PrintResult", "failed to print");
            var result = new XmlDocument();
            result.LoadXml(Transform("daltedor-to-dazzle.xslt", print.XmlDocument.OuterXml));
            XmlNodeList packages = result.SelectNodes("/DAZzle/Package");
            Assert.Equal(2, packages.Count);
            Assert.Equal("A-100", packages[0]["ReferenceID"].InnerText);
            Assert.Equal("Success", packages[0]["Status"].InnerText);
            Assert.Equal("9400100000000000000001", packages[0]["PIC"].InnerText);
            Assert.Equal("failed to print", packages[1]["Status"].InnerText);
        }

        /// <summary>
        /// Runs one stylesheet over an XML string and returns the output as text. The stylesheet is
        /// compiled again on every call, and Load throws if the file is absent from the Transforms
        /// folder.
        /// </summary>
        private static string Transform(string stylesheet, string xml)
        {
            var transform = new XslCompiledTransform();
            transform.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Transforms", stylesheet));
            var output = new StringWriter();
            transform.Transform(new XmlTextReader(new StringReader(xml)), new XmlTextWriter(output));
            return output.ToString();
        }
    }
}
