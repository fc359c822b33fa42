/*
 * Exercises the rating engine through its public calls. The constructor installs a configuration
 * with empty URLs and no preloaded rate sets, initializes a RateManager from the tests/data/engine
 * folder without downloading, and keeps the calculator returned for rate set 0. PriorityPackage
 * builds the common domestic request. The tests then compare zones, prices, add-on fees, weight
 * limits, delivery dates and error codes with the figures in the data files.
 */
using System;
using System.IO;
using daltedor.altalix.rates;
using daltedor.altalix.rates.protocol;
using daltedor.rates;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rating engine (006) as a host drives it: Config set, RateManager.Initialize over a rate-set folder with
    /// download off, then a RateCalculator from GetCreateCalculator. The engine's tables are static, so every test
    /// that loads rating data belongs to this one collection.
    /// </summary>
    [Collection("RatingEngine")]
    public class RatingEngineTests
    {
        /// <summary>
        /// Every setting is empty, zero, null or false, so the engine works only from the local
        /// files.
        /// </summary>
        class EngineConfig : IRateCalcConfiguration
        {
            public string ManifestAndRatingRatingURL => "";
            public string ManifestAndRatingAshxRatingURL => "";
            public string RateTableVersion => "";
            public decimal ResellerMeterFundingFactor => 0m;
            public DateTime? RateChangeDate => null;
            public int[] PreloadedPostalRateSetIDList => new int[0];
            public bool UseNewGlobalPostRateStructure => false;
            public bool UseS3Implementation => false;
        }

        /// <summary>
        /// Set by the constructor, which xUnit runs again for each test.
        /// </summary>
        readonly RateCalculator calc;

        public RatingEngineTests()
        {
            RateManager.Config = new EngineConfig();
            var manager = new RateManager();
            manager.Initialize(DataFolder() + Path.DirectorySeparatorChar, download: false, reload: true, ratesetid_hint: 0);
            calc = manager.GetCreateCalculator(0, 0, false);
        }

        /// <summary>
        /// Walks up from the test binary's folder to the first ancestor that contains
        /// tests/data/engine, so the tests find the data from any build output depth; it throws if
        /// no ancestor has it.
        /// </summary>
        static string DataFolder()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "tests", "data", "engine");
                if (Directory.Exists(candidate))
                    return candidate;
            }
            throw new DirectoryNotFoundException("tests/data/engine");
        }

        /// <summary>
        /// Pounds and ounces are separate fields: PriorityPackage(0, 10) is a 10 oz package, and
        /// PriorityPackage(71, 0) goes past the 70 lb limit.
        /// </summary>
        static Rate PriorityPackage(double pounds, double ounces)
        {
            return new Rate
            {
                FromZIPCode = "10001", ToZIPCode = "90210", ToCountry = "US",
                ServiceType = MailClass.Priority, PackageType = PackageType.Package,
                WeightLb = pounds, WeightOz = ounces, ShipDate = DateTime.Today
            };
        }

        [Fact]
        public void DomesticRate()
        {
            Rate[] rates;
            calc.GetRates(PriorityPackage(0, 10), out rates);

            // A request for one service and one package type yields exactly one rate.
            Rate rate = Assert.Single(rates);
            Assert.Equal(8, rate.Zone);                 // 100xx -> 902xx
            Assert.Equal(11.95m, rate.Amount);          // PriorityCommercial, up to 16 oz, zone 8
            Assert.Contains(rate.AddOns, a => a.AddOnType == AddOnType.CertifiedMail && a.Amount == 4.85m);
        }

        [Fact]
        public void ReloadingTheSameManagerReadsTheFilesAgain()
        {
            // A private copy of the data, so that a price can be edited without touching the
            // shared folder.
            string folder = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(DataFolder()))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            try
            {
                var manager = new RateManager();
                manager.Initialize(folder + Path.DirectorySeparatorChar, download: false, reload: true, ratesetid_hint: 0);
                string prices = Path.Combine(folder, "domestic-rates.json");
                // The 11.95 price in the copy becomes 12.95. The second Initialize on the same
                // manager has to reread the files, so the same 10 oz package then costs 12.95.
                File.WriteAllText(prices, File.ReadAllText(prices).Replace("11.95", "12.95"));
                manager.Initialize(folder + Path.DirectorySeparatorChar, download: false, reload: true, ratesetid_hint: 0);

                Rate[] rates;
                manager.GetCreateCalculator(0, 0, false).GetRates(PriorityPackage(0, 10), out rates);
                Assert.Equal(12.95m, Assert.Single(rates).Amount);
                // the zip-to-consolidator table is packaged for a client after the reload too
                Assert.NotNull(manager.GetLocalRateData(new[] { 0 }, -1, -1, null, new int[0], false, false, false, false).ZipToConsolidatorInfo);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InternationalRate()
        {
            var request = new Rate
            {
                FromZIPCode = "10001", ToZIPCode = "M5V 2T6", ToCountry = "CA",
                ServiceType = MailClass.PriorityMailInternational, PackageType = PackageType.Package,
                WeightOz = 10, ShipDate = DateTime.Today
            };
            Rate[] rates;
            calc.GetRates(request, out rates);

            Rate rate = Assert.Single(rates);
            Assert.Equal(1, rate.Zone);                 // Canada is priced by zone and region: M5V from 100xx
            Assert.Equal("1", rate.Region);
            Assert.Equal(44.60m, rate.Amount);          // PriorityIntlZoneBasedRegion1, up to 32 oz, zone 1
            Assert.Equal("6 - 10", rate.DeliverDays);
        }

        [Fact]
        public void AddOnFeesAndInsuranceDiscount()
        {
            Rate rate = PriorityPackage(0, 10);
            rate.InsuredValue = 150m;
            // The add-ons start at 0, and CalculateAmounts fills in their fees.
            rate.AddOns = new[] { new AddOn(AddOnType.CertifiedMail, 0m), new AddOn(AddOnType.INSURANCE, 0m) };

            calc.CalculateAmounts(rate);

            Assert.Equal(11.95m, rate.Amount);
            Assert.Equal(4.85m, rate.GetAddon(AddOnType.CertifiedMail).Amount);
            // PriorityInsurance up to $200 is 4.60; the domestic (DC) discount of 0.50 applies to it.
            Assert.Equal(4.10m, rate.GetAddon(AddOnType.INSURANCE).Amount);
        }

        [Fact]
        public void PieceOverTheWeightLimitIsRefused()
        {
            Rate[] rates;
            // At 71 lb, GetRates throws invalid_rate instead of returning rates.
            var e = Assert.Throws<invalid_rate>(() => calc.GetRates(PriorityPackage(71, 0), out rates));
            Assert.Equal(error_code.invalid_rate, e.code);
            Assert.Contains("over maximum weight of 70 lb", e.Message);
        }

        [Theory]
        [InlineData(150, 27500)]    // DaltedorInsurance up to $200: 2.75
        [InlineData(50, 16500)]     // up to $100: 1.65
        public void DaltedorInsuranceRateIsScaledBeforeTruncation(int insuredValue, long expected)
        {
            // The result is a long scaled by 10,000, so 2.75 becomes 27500 and 1.65 becomes 16500,
            // and the cents survive the truncation to an integer.
            Assert.Equal(expected, calc.GetDaltedorUspsInsuranceRate(MailClass.Priority, insuredValue, DateTime.Today, Utils.US_ISO_ID));
        }

        [Fact]
        public void CanadaPostFromOutsideCanadaGivesItsOwnError()
        {
            var rate = new Rate
            {
                ServiceType = MailClass.CP_INTERNATIONAL_PARCEL_AIR, CanPrintCanadaPost = true,
                FromAddress = new Address { Country = "US" }, ToCountry = "GB"
            };

            // With false as the first argument, the check returns the error code; with true, it
            // throws the matching exception carrying the same code.
            Assert.Equal(error_code.CanadaPostOnlyAllowedFromCanada, Utils.VerifyConsolidatorCapability(false, false, rate));
            var e = Assert.Throws<CanadaPostOnlyAllowedFromCanada>(() => Utils.VerifyConsolidatorCapability(true, false, rate));
            Assert.Equal(error_code.CanadaPostOnlyAllowedFromCanada, e.code);
        }

        [Theory]
        [InlineData("3", "2025-12-30")]     // Friday + 3 days, the Sunday in between does not count
        [InlineData("1 4", null)]           // a range, written with a space
        [InlineData("1-2", null)]
        public void EstimatedDeliveryDate(string deliverDays, string expected)
        {
            // Only a single day count yields a date; both ways of writing a range leave
            // DeliveryDate at DateTime.MinValue.
            var rate = new Rate { ServiceType = MailClass.Priority, ShipDate = new DateTime(2025, 12, 26), DeliverDays = deliverDays };

            RateCalculator.CalculateDeliveryDate(rate);

            Assert.Equal(expected == null ? DateTime.MinValue : DateTime.Parse(expected), rate.DeliveryDate);
        }

        [Fact]
        public void InternationalRateOfACarrierWithoutRateSetIsZero()
        {
            bool isNsa;
            double dimWeight = 0;
            // A carrier with no rate set in the data gives an amount of 0 instead of an exception.
            decimal amount = calc.InternationalRates.GetInternationalServiceRate(37, 0, 0, 10m, MailClass.FedExInternationalPriority,
                PackageType.Package, Carrier.FedEx, RatingDataType.International, false, DateTime.Today, true, out isNsa,
                "10001", "M5V2T6", ContentType.Unknown, ref dimWeight, 10, 8, 4, false);

            Assert.Equal(0m, amount);
        }
    }
}
