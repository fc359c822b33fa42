/*
 * Builds small RateSet objects from JSON test data and checks the prices, zones, postal-code
 * checks and holidays the rating classes compute from them. Json walks up from the test binaries'
 * folder to find each data file, Read turns its text into the requested type through
 * JsonDataSerializer, and Load feeds current and next tables into a RateSet, then optionally an
 * international table. ZoneCalculator and PostalHolidayCalculator are filled through static calls,
 * so each test reloads the tables it needs. The class also sits in the RatingEngine collection,
 * which keeps xUnit from running it alongside the other classes that share those statics.
 */
using System;
using System.IO;
using daltedor.altalix.rates.protocol;
using RateAPI.Data;
using RateAPI.RateSet.Minimalistic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 003 RateAPI: a small rate set (tests/data/rateapi, in the shapes of the shipped rating data)
    /// read through JsonDataSerializer, and the prices, zones and holidays RateSet and its helpers
    /// give from it.
    /// ZoneCalculator and PostalHolidayCalculator hold static tables, as the engine's do.
    /// </summary>
    [Collection("RatingEngine")]
    public class RateApiTests
    {
        /// <summary>
        /// A fixed ship date makes every lookup pick the same current table, so expected values
        /// don't change with the clock.
        /// </summary>
        static readonly DateTime ShipDate = new DateTime(2025, 6, 2);

        static string Json(string file)
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "tests", "data", "rateapi", file);
                if (File.Exists(candidate))
                    return File.ReadAllText(candidate);
            }
            throw new FileNotFoundException("tests/data/rateapi/" + file);
        }

        static T Read<T>(string json)
        {
            // Each JSON record names its record type in a t field, as the inline arrays below
            // show, so one array can hold mixed record kinds read as IValueRecordBase.
            return (T)JsonDataSerializer.DeSerializeDataFromJson(json, typeof(T), true);
        }

        /// <summary>A rate set as RateManager builds one: current and next tables, domestic then international.</summary>
        static RateSet Load(string current, string next, string intl = null)
        {
            // The international table goes in through a second InitializeData call with an empty
            // next array. The international prices tested below can only come out of Postal() if
            // this second load keeps the domestic tables in place.
            RateSet rateSet = new RateSet(0);
            rateSet.InitializeData(Read<IValueRecordBase[]>(Json(current)), Read<IValueRecordBase[]>(Json(next)));
            if (intl != null)
                rateSet.InitializeData(Read<IValueRecordBase[]>(Json(intl)), new IValueRecordBase[0]);
            return rateSet;
        }

        static RateSet Postal()
        {
            return Load("domestic-rates.json", "domestic-rates-next.json", "international-rates.json");
        }

        static void LoadZones()
        {
            // Each call fills one of three slots and passes null for the others: the ZIP3 chart,
            // then the local-zone table, then the ZIP5 exceptions. The Zone tests need all three
            // at once, so a null must leave an earlier table in place.
            ZoneCalculator.InitializeData(Read<ZoneChartTable>(Json("zones.json")), null, null);
            ZoneCalculator.InitializeData(null, null, Read<RateValueTable<int, MultipleValues, MultipleValues>>(Json("local-zones.json")));
            ZoneCalculator.InitializeData(null, Read<RateValueTableTwoDimensional<int, ValueRange, ValueRange, MultipleValues>>(Json("zones-exception.json")), null);
            ZoneChartTable[] intl = Read<ZoneChartTable[]>(Json("international-zones.json"));
            // The international zone file holds two charts in one array, passed in file order as
            // the two arguments.
            ZoneCalculator.InitializeInternationalData(intl[0], intl[1]);
        }

        [Theory]
        [InlineData(16.0, 1, PackageType.Package, 9.85)]          // a row's cutoff is inclusive
        [InlineData(16.1, 1, PackageType.Package, 10.95)]
        [InlineData(17.0, 8, PackageType.Package, 24.15)]         // column zone - 1
        [InlineData(40.0, 5, PackageType.FlatRateEnvelope, 10.40)] // flat rate: one price for any weight and zone
        public void PriorityMailPrice(double weight, int zone, PackageType packageType, double expected)
        {
            bool isNsa;
            // Postal() rebuilds the rate set from disk for every row, so no state carries over
            // from one case to the next.
            decimal price = Postal().GetPriorityMailRate((decimal)weight, zone, packageType, ShipDate, true, false, false, false, false, out isNsa);
            Assert.Equal((decimal)expected, price);
        }

        [Fact]
        public void TheNextRateSetAppliesFromItsEffectiveDate()
        {
            bool isNsa;
            // A ship date far past the next table's effective date switches pricing to that table,
            // whose price for this weight and zone is 99.00, unlike anything in the current
            // table's rows above.
            Assert.Equal(99.00m, Postal().GetPriorityMailRate(10m, 1, PackageType.Package, new DateTime(2099, 1, 1), true, false, false, false, false, out isNsa));
        }

        [Theory]
        [InlineData(1.0, PackageType.Letter, false, 0.73)]
        [InlineData(1.0, PackageType.Letter, true, 1.22)]  // non-machinable surcharge added
        [InlineData(4.0, PackageType.Letter, false, 2.34)] // over the letter table's cutoff: priced as a flat
        [InlineData(13.0, PackageType.Flat, false, 4.86)]
        public void FirstClassPrice(double weight, PackageType packageType, bool nonMachinable, double expected)
        {
            bool isNsa;
            decimal surcharge;
            // isRetail is passed by ref, so the method may change it; only the price is checked
            // here.
            bool isRetail = true;
            // With nonMachinable set, the returned price for a one-ounce letter rises from 0.73 to
            // 1.22, a difference of 0.49. The surcharge also comes back through its own out
            // parameter.
            decimal price = Postal().GetFirstClassMailRate((decimal)weight, 1, packageType, ShipDate, nonMachinable, true, false, out isNsa, out surcharge, ref isRetail, true);
            Assert.Equal((decimal)expected, price);
        }

        [Theory]
        [InlineData(100, 1.65)]
        [InlineData(300, 3.87)] // tabular 0: incremental 2.75 + 1 x 1.125, cut to whole cents
        [InlineData(5001, 0)]   // above both ranges
        public void InsurancePrice(int insuredAmount, double expected)
        {
            // Insurance is read from its own current and next files, with no international table.
            RateSet insurance = Load("domestic-insurance-rates.json", "domestic-insurance-rates-next.json");
            Assert.Equal((decimal)expected, insurance.GetDomesticDaltedorInsuranceRate(insuredAmount, ShipDate));
            // The maximum insurable amount of 5000 comes from the same table, which is why the
            // 5001 row prices at 0.
            Assert.Equal(5000m, insurance.GetDomesticDaltedorInsuranceMaxAmount(ShipDate));
        }

        [Theory]
        [InlineData(20.0, PackageType.Parcel, false, 55.25)]          // country's Priority price group 2
        [InlineData(1100.0, PackageType.Parcel, false, 0)]            // over the country's max weight
        [InlineData(20.0, PackageType.FlatRateEnvelope, false, 35.20)]
        [InlineData(20.0, PackageType.Parcel, true, 44.60)]           // zone and region from the postal codes
        public void InternationalPriorityPrice(double weight, PackageType packageType, bool zoneBased, double expected)
        {
            LoadZones();
            int region = 0, zone = 0;
            if (zoneBased)
                zone = ZoneCalculator.GetInternationalZone("10001", "K1A 0B1", 37, ShipDate, out region);
            bool isNsa;
            decimal price = Postal().GetInternationalServiceRate(37, region, zone, (decimal)weight, MailClass.Priority, packageType, Carrier.USPS,
                RatingDataType.Live, false, ShipDate, true, out isNsa, "10001", "K1A 0B1", ContentType.Gift, false);
            // The over-weight row expects 0 rather than an exception, so a zero price marks a
            // piece that can't be sent.
            Assert.Equal((decimal)expected, price);
        }

        [Theory]
        [InlineData("10001", "90210", 8)]
        [InlineData("90210-1234", "10001", 8)]
        [InlineData("10001", "11301", 1)]
        [InlineData("10001", "11201", 2)] // a ZIP5 exception wins over the ZIP3 chart
        [InlineData("1000", "90210", 0)]  // not a ZIP code
        public void Zone(string fromZip, string toZip, int expected)
        {
            LoadZones();
            bool isLocal = false;
            // A ZIP+4 origin must give the same zone as its five digits, and a four-digit code
            // gives 0 rather than throwing. isLocal is ignored here and checked in LocalZone.
            Assert.Equal(expected, ZoneCalculator.GetZone(fromZip, toZip, ShipDate, MailClass.Priority, PackageType.Package, true, ref isLocal));
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)] // no local zone from the January 2018 rule on
        public void LocalZone(bool january2018Rule, bool expected)
        {
            LoadZones();
            bool isLocal = false;
            // Both rows expect zone 1 for this pair; only the isLocal flag changes with the rule
            // switch passed as the sixth argument.
            Assert.Equal(1, ZoneCalculator.GetZone("10001", "10002", ShipDate, MailClass.Priority, PackageType.Package, january2018Rule, ref isLocal));
            Assert.Equal(expected, isLocal);
        }

        [Theory]
        [InlineData("10001", true)]
        [InlineData("00100", false)]
        [InlineData("ABCDE", false)]
        public void ZipPrefixValid(string zip, bool expected)
        {
            LoadZones();
            // Validity comes from the loaded chart as of ShipDate: 00100 has five digits yet
            // fails, so the format alone does not decide it.
            Assert.Equal(expected, ZoneCalculator.IsZipPrefixValid(zip, ShipDate));
        }

        [Theory]
        [InlineData("k1a 0b1", true)]
        [InlineData("D1A 1A1", false)] // a prefix range marked 0 in the chart
        [InlineData("K1", false)]
        public void PostalCodeValid(string postalCode, bool expected)
        {
            LoadZones();
            // The lower-case code passes, so case does not matter to the lookup; the two-character
            // code fails.
            Assert.Equal(expected, ZoneCalculator.IsPostalCodeValid(postalCode, 37, ShipDate));
        }

        [Theory]
        [InlineData(2025, 1, 1, true)]   // fixed day
        [InlineData(2025, 1, 20, true)]  // third Monday
        [InlineData(2025, 1, 13, false)]
        [InlineData(2025, 5, 26, false)] // a month without a record
        [InlineData(2026, 1, 19, true)]  // later years follow the last year's rules
        public void Holiday(int year, int month, int day, bool expected)
        {
            // AddHolidays runs again for each row, and each row expects the same answer it would
            // get from a single load.
            PostalHolidayCalculator.AddHolidays(Read<TableRecord<TableRecord<PostalHolidayRecord, int>, int>>(Json("holidays.json")), Carrier.USPS);
            // In 2025 the 13th is the second Monday of January, so a third-Monday rule must not
            // match it; in 2026 the third Monday is the 19th.
            Assert.Equal(expected, PostalHolidayCalculator.IsPostalHoliday(new DateTime(year, month, day), Carrier.USPS));
        }

        [Fact]
        public void UpsExpressBoxDefaultSizeGivesTheDimWeight()
        {
            // 13 x 11 x 2 in. default box: 286 * 16 / 139 = 32.9, rounded up to 33 oz.
            RateSet ups = new RateSet(0);
            // The current table is built inline from the box's default length, width and height, a
            // zero dim threshold and a divisor of 139. The next table comes from the usual
            // domestic next-rates file.
            ups.InitializeData(Read<IValueRecordBase[]>(@"[
                {""t"":""SingleRateValueDecimalUpperCutoff"",""i"":""UPSExpressSmallBoxDefaultLength"",""v"":13,""r"":{""t"":""ValueUpperCutoff"",""v"":0}},
                {""t"":""SingleRateValueDecimalUpperCutoff"",""i"":""UPSExpressSmallBoxDefaultWidth"",""v"":11,""r"":{""t"":""ValueUpperCutoff"",""v"":0}},
                {""t"":""SingleRateValueDecimalUpperCutoff"",""i"":""UPSExpressSmallBoxDefaultHeight"",""v"":2,""r"":{""t"":""ValueUpperCutoff"",""v"":0}},
                {""t"":""SingleRateValueIntUpperCutoff"",""i"":""UPSGroundDimThreshold"",""v"":0,""r"":{""t"":""ValueUpperCutoff"",""v"":0}},
                {""t"":""SingleRateValueIntUpperCutoff"",""i"":""UPSGroundDimDivisor"",""v"":139,""r"":{""t"":""ValueUpperCutoff"",""v"":0}}]"),
                Read<IValueRecordBase[]>(Json("domestic-rates-next.json")));
            // The result is a double in ounces compared with exactly 33.0, so the rounding up must
            // land on a whole number.
            Assert.Equal(33.0, ups.GetUPSDimWeightInOunces(Carrier.UPS, MailClass.UPSGround, PackageType.ExpressBox, ShipDate, 0, 0, 0));
        }

        [Theory]
        [InlineData("GB", "ab10 1aa", true)]
        [InlineData("GB", "AB11 1AA", false)]
        [InlineData("FR", "AB10 1AA", false)]
        public void DhlRemoteArea(string country, string postalCode, bool expected)
        {
            RateSet dhl = new RateSet(0);
            // The remote-area table is a single raw JSON string that maps a country code to
            // postal-code entries written without spaces.
            dhl.InitializeConsolidatorRemoteAreaData(Read<IValueRecordBase[]>(
                @"[{""t"":""RawJSONString"",""i"":""DHLExpressRemoteAreaZips"",""v"":""{\""GB\"":[\""AB101AA\"",\""ZE1\""]}""}]"));
            // The lower-case code with a space must match AB101AA, so case and spacing are
            // ignored. AB11 1AA has no entry in the GB list, and FR has no list at all.
            Assert.Equal(expected, dhl.IsIntlRemoteArea(RateTableIndicator.DHLExpressRemoteAreaZips, country, postalCode));
        }
    }
}
