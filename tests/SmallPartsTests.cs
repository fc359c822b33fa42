/*
 * Runs the start's commands in this process through StartRunner and checks their printed text and
 * exit codes, then calls the library helpers directly and compares their results with fixed
 * values. The helpers cover topic-code packing, coded exception messages, padding styles, code
 * dumps, four-digit rate categories and their descriptions, and the country, APO/FPO and province
 * helpers. Every command test except the mistake cases goes through the overload that requires
 * exit code 0, so a failing command shows its exit code and whole output in the assertion message.
 * No state is shared between tests.
 */
using System;
using System.IO;
using CymeNo;
using CymeNo.Exceptions;
using daltedor.common.dotnetex.exceptions;
using daltedor.common.dotnetex.exceptions.message_manipulators;
using daltedor.common.ontology;
using Daltedor.Common.RateCategory;
using Xunit;
using Style = daltedor.common.dotnetex.exceptions.message_manipulators.common_padding_techniques.style_flags;

namespace Tests
{
    /// <summary>The jobs of 002, 004, 007 and 011 through the start, and the rules of 004, 005, 011 and 012.</summary>
    public class SmallPartsTests
    {
        // --- the jobs, through the start ---

        [Fact]
        public void ErrorTextJob()
        {
            // The code is given as a hexadecimal string. The output must carry the code with its
            // description, and a caller-correctable flag.
            string output = StartRunner.Run("error-text", "0x004F0101");
            Assert.Contains("0x004F0101: Invalid Rate", output);
            Assert.Contains("caller-correctable: True", output);
        }

        [Fact]
        public void AppCapsJob()
        {
            // The value 5 is read as a set of flags, and the job prints the names of the flags it
            // holds on the "set:" line. It then prints True or False for each queried capability.
            // AreAppCapsSet is False while AreAnyAppCapsSet is True because only one of the two
            // queried capabilities is in the set.
            string output = StartRunner.Run("appcaps", "AppCaps5", "5", "ac5CanPurchaseUSPSInsurance", "ac5CanPrintCanadaPost");
            Assert.Contains("set: ac5DisplayDXByDefault ac5CanPurchaseUSPSInsurance", output);
            Assert.Contains("CanPurchaseUSPSInsurance: True", output);
            Assert.Contains("CanPrintCanadaPost: False", output);
            Assert.Contains("AreAppCapsSet: False", output);
            Assert.Contains("AreAnyAppCapsSet: True", output);
        }

        [Fact]
        public void CategoryJob()
        {
            // Asking for CommercialPlus with specialRatingRule=6 gives code 1231, described as
            // CommercialBase. This is the same result as the rule-6 First Class row of
            // FourDigitCategories.
            string output = StartRunner.Run("category", "FirstClass", "Package", "CommercialPlus", "specialRatingRule=6");
            Assert.Contains("code: 1231", output);
            Assert.Contains("Mail Class: First Class", output);
            Assert.Contains("price category: CommercialBase", output);
            // The "bytes" form prints labels with lower-case second words ("Mail class", not "Mail
            // Class"). Contains is case-sensitive, so each assertion must match the wording of its
            // own form.
            output = StartRunner.Run("category", "bytes", "0x11140000");
            Assert.Contains("Mail class: First Class", output);
            Assert.Contains("Piece shape: Postcard", output);
            Assert.Contains("Price category: Retail", output);
        }

        [Fact]
        public void EdtJob()
        {
            // The data folder sits beside the test binaries. The edt job reads its table from the
            // directory it is given, which is why the /nonexistent row below fails with "no
            // OSM_EDT.json".
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Assert.Contains("EDT 95050 -> 60654: 3 days", StartRunner.Run("edt", data, "95050", "60654"));
        }

        /// <summary>
        /// Each row's first value is the expected message and the rest become the command's
        /// arguments through params. User mistakes must end with exit code 2 and a message, not
        /// with an exception.
        /// </summary>
        [Theory]
        [InlineData("unknown command", "nope")]
        [InlineData("unknown error code 0x00123456", "error-text", "0x00123456")]
        [InlineData("not a number", "error-text", "12z")]
        [InlineData("unknown capability word", "appcaps", "AppCaps9", "1")]
        [InlineData("unknown capability", "appcaps", "AppCaps", "1", "acNoSuchCap")]
        [InlineData("unknown mailService", "category", "Airship", "Package", "Retail")]
        [InlineData("unknown option", "category", "FirstClass", "Package", "Retail", "colour=red")]
        [InlineData("unknown mail class 9", "category", "bytes", "0x91000000")]
        [InlineData("missing argument", "edt")]
        [InlineData("no OSM_EDT.json", "edt", "/nonexistent", "95050", "60654")]
        public void HarmlessMistakesExitWith2(string message, params string[] args)
        {
            int rc;
            // This overload does not check the exit code, so the test can inspect a non-zero one.
            string output = StartRunner.Run(out rc, args);
            Assert.Equal(2, rc);
            Assert.Contains(message, output);
        }

        // --- 004: topic codes ---

        [Theory]
        [InlineData(79u, 1u, 1u, 0x004F0101u)]
        [InlineData(101u, 1u, 2u, 0x00650102u)]
        [InlineData(0x7FFFu, 0xFEu, 0xFFu, 0x7FFFFEFFu)]
        public void StampsTopicLayout(uint module, uint category, uint item, uint code)
        {
            // The code packs the module above bit 16, the category in bits 8 to 15 and the item in
            // the low byte. For example, 79 = 0x4F, so module 79, category 1 and item 1 give
            // 0x004F0101. The last row checks the widest values: module 0x7FFF, category 0xFE and
            // item 0xFF give 0x7FFFFEFF, with the top bit still clear.
            Assert.Equal(code, new stamps_topic(module, category, item).as_integer);
            // This is the reverse direction: building a topic from the integer must split it back
            // into the same three parts.
            var topic = new stamps_topic(code);
            Assert.Equal(new[] { module, category, item }, new[] { topic.parts.module, topic.parts.category, topic.parts.item });
        }

        [Fact]
        public void TopicCodesOf012FindTheirTextIn004()
        {
            // 012's error_code constants are plain topic codes, so 004's ErrorDetail can look them
            // up. 0x00650102 is module 101, category 1, item 2. The stored description is compared
            // exactly as written.
            Assert.Equal(0x00650102u, CymeNo.Service.error_code.InvalidAddress);
            Assert.Equal("Invalidaddress", ErrorDetail.GetDescription(CymeNo.Service.error_code.InvalidAddress));
            Assert.True(ErrorDetail.IsCallerCorrectable(CymeNo.Service.error_code.InvalidAddress));
        }

        // --- 005: coded exceptions and their messages ---

        [Fact]
        public void CountryExceptionsDecorateTheirMessages()
        {
            // 0x00650106 is module 101, category 1, item 6. Message is the given text followed by
            // a suffix built from the code. DiagnosticMessage adds the type name ALTALIXException
            // between the two. A parameterless ALTALIXException carries 0x00650101 and only the
            // suffix.
            var e = new UnrecognizedCountry("Narnia");
            Assert.Equal(0x00650106u, e.code);
            Assert.Equal(new[] { 101u, 1u, 6u }, new[] { e.module, e.category, e.item });
            Assert.Equal("Unrecognized country: Narnia Exception with code 0x00650106; module 101, category 1, item 6", e.Message);
            Assert.Equal("Unrecognized country: Narnia ALTALIXException Exception with code 0x00650106; module 101, category 1, item 6", e.DiagnosticMessage);
            Assert.Equal("Exception with code 0x00650101; module 101, category 1, item 1", new ALTALIXException().Message);
        }

        /// <summary>
        /// The rows record each style's joining. tailing_blank puts a space after each non-empty
        /// part but the last ("a b ", "a "). space_pad puts a space only between non-empty parts.
        /// wrap puts a line break between non-empty parts. With wrap, an empty middle part drops
        /// the break too, so "a", "", "c" gives "ac".
        /// </summary>
        [Theory]
        [InlineData(Style.tailing_blank, "a", "", null, "a ")]
        [InlineData(Style.space_pad, "a", "", null, "a")]
        [InlineData(Style.tailing_blank | Style.parenthesize_second, "a", "b", "c", "a (b) c")]
        [InlineData(Style.tailing_blank, "a", "b", "", "a b ")]
        [InlineData(Style.wrap, "a", "b", null, "a\nb")]
        [InlineData(Style.wrap, "a", "", null, "a")]
        [InlineData(Style.wrap, "a", "b", "c", "a\nb\nc")]
        [InlineData(Style.wrap, "a", "", "c", "ac")]
        public void PaddingStyles(Style style, string s1, string s2, string s3, string expected)
        {
            // exec has a two-part and a three-part form. A null s3 selects the two-part call,
            // while "" tests the three-part call with an empty third part.
            string result = s3 == null ? common_padding_techniques.exec(style, s1, s2) : common_padding_techniques.exec(style, s1, s2, s3);
            // Expected strings are written with \n and converted to the platform's line break,
            // because exec uses Environment.NewLine.
            Assert.Equal(expected.Replace("\n", Environment.NewLine), result);
        }

        [Fact]
        public void ThreeArgumentPrependKeepsDescriptionAndLabelApart()
        {
            // With wrap, the description, the label and exec's argument each get their own line.
            // With only a description and an empty argument, no line break is added.
            Assert.Equal("Bad rate" + Environment.NewLine + "Rates" + Environment.NewLine + "code 1",
                new prepend_string("Bad rate", "Rates", Style.wrap).exec("code 1"));
            Assert.Equal("Bad rate", new prepend_string("Bad rate", Style.wrap).exec(""));
        }

        /// <summary>
        /// Codes with the top bit set are printed as HRESULTs with their facility and code, and
        /// facility 4 also shows a source. Other codes print as module, category and item. The
        /// hexadecimal digits are lower-case whatever case the input used.
        /// </summary>
        [Theory]
        [InlineData(0x80070005u, "HRESULT 0x80070005; facility 7, code 5")]
        [InlineData(0x80040C05u, "HRESULT 0x80040c05; facility 4, source 3, code 5")]
        [InlineData(0x004F0101u, "code 0x004f0101; module 79, category 1, item 1")]
        public void DumpTheCode(uint code, string expected)
        {
            Assert.Equal(expected, exception_t.dump_the_code(code));
        }

        // --- 011: four-digit rate categories ---

        static int Category(MailService service, FormFactor form, PriceCategory price, int rule, bool dimWeight)
        {
            // Every option except service, form, price, dim weight and the special rating rule is
            // fixed at false, zero or TierNone. This lets a row vary only the inputs under test.
            return RateCategory.GetFourDigitMailCategory(service, form, price, false, false, false, CubicTier.TierNone,
                false, false, 0, false, false, false, false, dimWeight, rule, false, false, 0);
        }

        /// <summary>
        /// Each row gives the expected code and a fragment of its description. These fragments keep
        /// \n as written, unlike LongDescriptions below. The last row's empty fragment always
        /// matches, so that row checks the code 2011 only.
        /// </summary>
        [Theory]
        // Global Express Guaranteed: its own codes; 4 is Commercial Plus and 3 Contract, as in the other international branches.
        [InlineData(MailService.IntlGxg, FormFactor.Package, PriceCategory.CommercialBase, 19, false, 8001, "Global Express Guaranteed\nPrice Category: Commercial Base")]
        [InlineData(MailService.IntlGxg, FormFactor.Package, PriceCategory.Contract, 19, false, 8201, "Global Express Guaranteed\nPrice Category: Commercial Plus")]
        [InlineData(MailService.IntlGxg, FormFactor.Package, PriceCategory.CommercialPlus, 19, false, 8400, "Global Express Guaranteed\nPrice Category: Contract")]
        [InlineData(MailService.IntlGxg, FormFactor.Package, PriceCategory.Retail, 19, false, 8101, "Global Express Guaranteed\nPrice Category: Retail")]
        // Michigan2013 is the January 2013 rule (6).
        [InlineData(MailService.FirstClass, FormFactor.Package, PriceCategory.CommercialPlus, 5, false, 1232, "First Class\nPrice Category: Commercial Plus")]
        [InlineData(MailService.FirstClass, FormFactor.Package, PriceCategory.CommercialPlus, 6, false, 1231, "First Class\nPrice Category: Commercial Base")]
        // The 2018-08-16 rule is the January 2019 one (14).
        [InlineData(MailService.RetailGround, FormFactor.Package, PriceCategory.Retail, 13, true, 4120, "Retail Ground")]
        [InlineData(MailService.RetailGround, FormFactor.Package, PriceCategory.Retail, 14, true, 4124, "Dim Weight")]
        [InlineData(MailService.Priority, FormFactor.ffOther, PriceCategory.Retail, 19, false, 2011, "")]
        public void FourDigitCategories(MailService service, FormFactor form, PriceCategory price, int rule, bool dimWeight, int code, string description)
        {
            Assert.Equal(code, Category(service, form, price, rule, dimWeight));
            Assert.Contains(description, RateCategory.GetFourDigitMailCategoryDiscription(code));
        }

        /// <summary>
        /// The same code can map to different price categories under different rules. 7480 is
        /// CommercialBase under rule 19 but Retail under rule 18. 8400 maps back to Contract,
        /// matching the GXG row above where CommercialPlus gives 8400.
        /// </summary>
        [Theory]
        [InlineData(7480, 19, PriceCategory.CommercialBase)]
        [InlineData(7480, 18, PriceCategory.Retail)]
        [InlineData(8400, 0, PriceCategory.Contract)]
        [InlineData(4124, 0, PriceCategory.Retail)]
        [InlineData(1236, 0, PriceCategory.CommercialBase)]
        public void PriceCategories(int code, int rule, PriceCategory expected)
        {
            Assert.Equal(expected, RateCategory.GetPriceCategory(code, rule));
        }

        [Theory]
        [InlineData(0x40000000u, "Mail class: Periodicals\nPiece shape: Periodical\n")]
        [InlineData(0x76000000u, "Price category: Contract")]
        [InlineData(0x78000000u, "Price category: CommercialPlus")]
        [InlineData(0x35FFF800u, "Price category: Commercial Base\nFlat rate: Flat Rate\nZone: 15\nCubic tier: 15")]
        public void LongDescriptions(uint code, string expected)
        {
            // BitConverter.GetBytes produces the bytes in the machine's order, which is low byte
            // first on little-endian machines. The top hexadecimal digit is the mail class, as the
            // "unknown mail class 9" row of HarmlessMistakesExitWith2 shows for 0x91000000. The
            // trailing line break in the first row shows that each line of the description ends
            // with one.
            Assert.Contains(expected.Replace("\n", Environment.NewLine), new RateCategory(BitConverter.GetBytes(code)).GetLongDescription());
        }

        [Fact]
        public void DescriptionsReadTheAttributeWhicheverAliasIsNamed()
        {
            // Enum members that share a number must give the same description, whichever name is
            // used. A number with no member gives its digits, here "9".
            Assert.Equal("Price Group 1", ((PriceGroup)1).GetDescription());
            Assert.Equal("Price Group 1", PriceGroup.Zone1.GetDescription());
            Assert.Equal("None", CubicTier.TierNone.GetDescription());
            Assert.Equal("9", ((Daltedor.Common.RateCategory.MailClass)9).GetDescription());
        }

        // --- 012: country and APO/FPO helpers ---

        [Fact]
        public void CountryMapping()
        {
            Assert.Equal("Canada", ISOMapper.MapISOCodeToFullName("CA"));
            // Lookups by code are case-sensitive. The empty code maps to 203, but "ca" has no ID
            // (-1) although "CA" resolves. A null country counts as valid, and "usa" counts as
            // domestic.
            Assert.Equal(203, ISOMapper.MapISOCodeToID(""));
            Assert.Equal(-1, ISOMapper.MapISOCodeToID("ca"));
            Assert.Equal("GB", ISOMapper.MapIDToISOCode(78));
            Assert.True(ISOMapper.CountryIsValid(null));
            Assert.True(ISOMapper.CountryIsDomestic("usa"));
            // An empty first country is treated as domestic when the second is "US". "GB" with
            // "GG" is not domestic.
            Assert.True(ISOMapper.CountryIsDomesticEx("", "US"));
            Assert.False(ISOMapper.CountryIsDomesticEx("GB", "GG"));
            // "Ł" counts as a foreign character but "é" does not.
            Assert.True(ForeignCharacters.Contains("Łódź"));
            Assert.False(ForeignCharacters.Contains("José"));
        }

        /// <summary>
        /// A lower-case state "ae" with any ZIP counts. For NY, the ZIPs starting 090, 966 and 340
        /// count, a ZIP starting 099 does not, and a four-digit ZIP never does. Null state and ZIP
        /// give false.
        /// </summary>
        [Theory]
        [InlineData("ae", "10001", true)]
        [InlineData("NY", "09012", true)]
        [InlineData("NY", "96601-1234", true)]
        [InlineData("NY", "34001", true)]
        [InlineData("NY", "09901", false)]
        [InlineData("NY", "0901", false)]
        [InlineData(null, null, false)]
        public void ApoFpoAddresses(string state, string zip, bool expected)
        {
            Assert.Equal(expected, APOFPO.IsAPOFPOAddress(state, zip));
            // IsDpoAddress agrees with IsAPOFPOAddress when the city is "DPO", and is false for
            // any other city.
            Assert.Equal(expected, APOFPO.IsDpoAddress("DPO", state, zip));
            Assert.False(APOFPO.IsDpoAddress("New York", state, zip));
        }

        [Theory]
        [InlineData("Canada", "on", true)]
        [InlineData("canada", "Quebec", true)]
        [InlineData("MEXICO", "JALISCO", true)]
        [InlineData("CA", "ON", false)]
        [InlineData("Canada", "Ont", false)]
        [InlineData("Canada", "", false)]
        public void Provinces(string country, string province, bool expected)
        {
            // The country must be a full name, in any case; the ISO code "CA" is rejected. The
            // province may be a code or a full name in any case, but "Ont" and "" are rejected.
            Assert.Equal(expected, IntlCountryStateMapper.ValidateInternationalProvinceState(country, province));
        }
    }
}
