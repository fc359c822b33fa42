/*
 * Drives the rating commands end to end through StartRunner: each test passes command-line style
 * arguments and checks the printed text and, where asked for, the exit code. Data walks up from
 * the test binaries to the daltedor/ratingdata folder, so every command reads the same shipped
 * rating data. The tests cover rate-set loading, domestic and international pricing with add-ons,
 * engine rejections versus argument mistakes, service listings, postal-code checks, delivery-day
 * text, gzip unpacking and client start-up. The class is in the RatingEngine collection because
 * the engine's tables are static and shared with the other rating tests.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using daltedor.altalix.rates.protocol;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rating jobs through the start and 013 (the desktop program's wrapper), over the rating-data folder that
    /// ships with 006. The engine's tables are static, so these share the rating-engine collection.
    /// </summary>
    [Collection("RatingEngine")]
    public class RatingCommandsTests
    {
        /// <summary>
        /// Returns the first daltedor/ratingdata directory found from the base directory upward
        /// without reading it; if none is found it throws DirectoryNotFoundException.
        /// </summary>
        static string Data()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "daltedor", "ratingdata");
                if (Directory.Exists(candidate))
                    return candidate;
            }
            throw new DirectoryNotFoundException("daltedor/ratingdata");
        }

        [Theory]
        [InlineData("base", "100", "True")]
        [InlineData("plus", "123", "False")]
        public void RateSetLoadsAndAnswers(string set, string zip, string valid)
        {
            // Each row loads a different set, and the last checked line reports whether the given
            // ZIP prefix is valid in it, printed as True or False.
            string output = StartRunner.Run("rateset", Data(), set, zip);
            Assert.Matches("files hash: [0-9A-F]{40}", output);
            Assert.Contains("rate change date: 2099-01-01", output);
            Assert.Contains("rate fold version: July 12, 2026", output);
            Assert.Contains("ZIP prefix " + zip + " valid: " + valid, output);
        }

        [Fact]
        public void RatesADomesticPieceWithAddOns()
        {
            // 10001 -> 90210 is zone 8; a 10 oz package pays the commercial 16 oz price of that zone.
            string output = StartRunner.Run("rate", Data(), "10001", "90210", "10", "Priority", "Package", "CertifiedMI", "RestrictedDestinationEntryRatesPerPiece");
            Assert.Contains("postage: 11.90", output);
            Assert.Contains("nsa: False", output);
            // Each add-on named on the command line gets its own line with its fee.
            Assert.Contains("add-on CertifiedMI: 4.85", output);
            Assert.Contains("add-on RestrictedDestinationEntryRatesPerPiece: 3.65", output);
            Assert.Contains("delivery days: 1-3 Days", output);
        }

        [Fact]
        public void RatesDomesticExpress()
        {
            // Express to a US ZIP is domestic and in the engine's domestic list: zone 8, commercial 16 oz price,
            // and the engine's own estimate, not Priority's.
            string output = StartRunner.Run("rate", Data(), "10001", "90210", "10", "Express");
            Assert.Contains("postage: 37.95", output);
            Assert.Contains("delivery days: 1-2 Days", output);
        }

        [Theory]
        [InlineData("GB", "63.40")]        // price group 3
        [InlineData("CA:K1A0B1", "46.85")] // Canada with a postal code: zone 2 of region 1 from ZIP 100
        [InlineData("CA:12345", "49.10")]  // not a Canadian postal code: price group 1
        public void RatesAnInternationalPiece(string destination, string postage)
        {
            // A destination is either a bare country code or a country code and postal code joined
            // by a colon.
            string output = StartRunner.Run("rate", Data(), "10001", destination, "20", "PriorityMailInternational");
            Assert.Contains("postage: " + postage, output);
            Assert.Contains("delivery days: 6-10 Days", output);
        }

        [Fact]
        public void GlobalPostPrintFlagReachesTheEngine()
        {
            // The overload with an out exit code is used only to reach the output text; the code
            // itself is not checked here.
            int rc;
            string[] piece = { "rate", Data(), "10001", "GB", "10", "GPBrokeredDMIDirect", "Package" };
            Assert.Contains("not in the allowed list of mail classes", StartRunner.Run(out rc, piece));
            // The same piece with --gp and a comma-separated triple appended gets past the
            // mail-class check, which shows the flag reaches the engine's allowed-list rule.
            Assert.DoesNotContain("not in the allowed list", StartRunner.Run(out rc, piece.Concat(new[] { "--gp", "1,0,0" }).ToArray()));
        }

        [Theory]
        [InlineData("CertifiedMIRatesPerPiece", "7.45")]
        [InlineData("CertifiedMI CertifiedMIRatesPerPiece", "6.10")]
        public void RestrictedDeliveryIsCheaperWithCertifiedMail(string addons, string fee)
        {
            // The argument array is built by splitting one string on spaces. With certified mail
            // also requested, the restricted-delivery fee drops from 7.45 to 6.10, a difference of
            // 1.35.
            string[] args = ("rate " + Data() + " 10001 90210 10 Priority Package " + addons).Split(' ');
            Assert.Contains("add-on CertifiedMIRatesPerPiece: " + fee, StartRunner.Run(args));
        }

        [Theory]
        [InlineData("over maximum weight", "1200", "Priority")]
        [InlineData("is not in the future", "10", "Priority", "Package", "--date", "2020-01-06")]
        public void APieceThatBreaksARuleGetsTheEnginesError(string reason, params string[] piece)
        {
            int rc;
            string[] args = new[] { "rate", Data(), "10001", "90210" };
            // The row's values are appended after the fixed origin and destination, so each row
            // supplies the weight, the class and any optional flags.
            string output = StartRunner.Run(out rc, args.Concat(piece).ToArray());
            // Exit code 1 marks a piece the engine rejects, apart from the code 2 that argument
            // mistakes get below.
            Assert.Equal(1, rc);
            Assert.Contains("error 0x004F0101: Invalid Rate", output);
            Assert.Contains(reason, output);
            // FillRateResponse writes the invalid sentinel (times 10000) into every postage variant.
            Assert.Contains("response postage nsa: 99998.00, flat rate box nsa: 99998.00, nsa: 99998.00", output);
        }

        [Theory]
        [InlineData("rate {none} 10001 90210 10 Priority", "folder not found")]
        [InlineData("rate {data} 10001 90210 10 Prio", "unknown mail class: Prio")]
        [InlineData("rate {data} 10001 XX 10 Priority", "unknown country: XX")]
        [InlineData("rateset {temp}", "not a rating-data folder")]
        public void HarmlessMistakesGetAMessage(string command, string message)
        {
            int rc;
            // The braces are replaced with the real data folder, the temp folder (which exists but
            // holds no rating data), and a path under temp that is expected not to exist.
            string[] args = command.Replace("{data}", Data()).Replace("{temp}", Path.GetTempPath())
                .Replace("{none}", Path.Combine(Path.GetTempPath(), "no-such-rating-data")).Split(' ');
            string output = StartRunner.Run(out rc, args);
            // Exit code 2 marks input that the runner turns down with a message.
            Assert.Equal(2, rc);
            Assert.Contains(message, output);
        }

        [Fact]
        public void InternationalServicesAndCountryRules()
        {
            string output = StartRunner.Run("intl", Data(), "GB");
            // The desktop program's alternate ids 97 and 112 both stand for Priority Mail International.
            Assert.Contains("service ipss_priority (2, also 97/112 -> 2): Priority Mail International; max Varies by country; 6-10", output);
            // The GB listing leaves out ipss_gxg, so the listing holds only services offered to
            // that country.
            Assert.DoesNotContain("ipss_gxg", output);
            Assert.Contains("restrictions: Coins and banknotes only by Registered Mail.", output);
            Assert.Contains("prohibitions: Aerosols; lottery tickets; perishable foods.", output);
            Assert.Contains("first-class delivery confirmation: False", output);
        }

        [Theory]
        [InlineData("K1A0B1", "True")]
        [InlineData("12345", "False")]
        public void CanadianPostalCodes(string postal_code, string valid)
        {
            // The postal code is printed back as given, together with whether it is valid for
            // Canada.
            Assert.Contains("postal code " + postal_code + " valid: " + valid, StartRunner.Run("intl", Data(), "CA", postal_code));
        }

        [Fact]
        public void PlusRateSetWorksWithoutTheBaseSet()
        {
            // The consolidator map of a plus calculator comes from the plus manager.
            c.AltalixRateBase.UnInitialize();
            c.AltalixRatePlus.UnInitialize();
            // Initialize takes reloaded by ref; its value after the call is not checked.
            bool reloaded = false;
            Assert.True(c.AltalixRatePlus.Initialize(Data(), false, ref reloaded));
            // The protocol's mail class is cast to the engine's own enum. The rate-change date
            // comes back as an OLE Automation date and is turned into a DateTime with FromOADate.
            double date = ALTALIXRateCalcWrapper.GetRateChangeDateOA(false, (postage_information_engine.mail_class)MailClass.Priority);
            Assert.Equal(new DateTime(2099, 1, 1), DateTime.FromOADate(date));
        }

        [Theory]
        [InlineData("2-3", "2-3 Days")]
        [InlineData("1-999", "Varies")]
        [InlineData("1", "1 Day")]
        [InlineData(" 4 ", "4 Days")]
        [InlineData("", "")]
        public void DeliveryDaysText(string days, string text)
        {
            // A range gets Days, a lone 1 gets Day, surrounding spaces are trimmed, an empty
            // string stays empty, and a range ending at 999 becomes Varies.
            Assert.Equal(text, ALTALIXRateCalcWrapper.FormatEtaString(days));
        }

        [Fact]
        public void UnpacksAGzipRateFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "unpack-" + Guid.NewGuid().ToString("N"));
            // A GUID in the folder name keeps separate runs apart; the folder is deleted only if
            // the assertions before it pass.
            Directory.CreateDirectory(dir);
            string gz = Path.Combine(dir, "zones.json.gz"), output = Path.Combine(dir, "zones.json");
            // The JSON text is 8 ASCII bytes, which is the count the runner must report after
            // unpacking.
            byte[] text = Encoding.ASCII.GetBytes("{\"z\":{}}");
            // The using blocks dispose the GZipStream before the file, which writes the gzip
            // trailer so the archive is complete before unpack reads it.
            using (var file = File.Create(gz))
            using (var zip = new GZipStream(file, CompressionMode.Compress))
                zip.Write(text, 0, text.Length);

            Assert.Contains("unpacked 8 bytes", StartRunner.Run("unpack", gz, output));
            Assert.Equal(text, File.ReadAllBytes(output));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StartsAndShutsDownTheRatesClient()
        {
            string output = StartRunner.Run("getrates", Path.GetTempPath());
            Assert.Contains("initialized: True", output);
            // 99999 is the rate-not-available value, one above the 99998 sentinel seen in the
            // engine-error test.
            Assert.Contains("rate not available value: 99999", output);
            Assert.Contains("shut down: True", output);
        }
    }
}
