/*
 * Provides lookup and validation helpers for address data. They detect characters in a fixed set
 * of Unicode ranges, convert between two-letter country codes, display names and numeric IDs,
 * decide whether country values point to the US or to the same country, and check Canadian and
 * Mexican province input. ISOMapper sends every table lookup to ISOCountryMappingCollection, whose
 * static constructor indexes a fixed array into a code map and an ID map before first use.
 * GetFromCode turns null or empty codes into "US", so every ISOMapper method that calls it
 * inherits that default. ForeignCharacters and IntlCountryStateMapper stand alone and use no
 * shared state with the country table.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CymeNo.Exceptions;

namespace CymeNo
{
    /// <summary>
    /// Answers whether a string holds at least one character from a fixed set of Unicode ranges;
    /// ASCII and Latin-1 letters such as é (U+00E9) lie below U+0100 and never count.
    /// </summary>
    public static class ForeignCharacters
    {
        /// <summary>
        /// Builds a single character class from six ranges. A match needs only one character from
        /// any range, so the lazy +? quantifier stops after one character and does not change the
        /// IsMatch result. U+2000 to U+2E7F (curly quotes, dashes) and U+3000 to U+303F fall in no
        /// range. Neither do the surrogate halves U+D800 to U+DFFF, so characters outside the Basic
        /// Multilingual Plane are never detected.
        /// </summary>
        private static readonly string FOREIGN_CHARS_PATTERN =
            @"["
            + @"\u0100-\u1FFF"   //    -    Includes Latin Extended A, IPA Extensions, Spacing Modifier Letters, Combining Diacritical Marks,
            // Greek and Coptic, Cyrillic, Cyrillic Supplement, Armenian, Hebrew, Arabic, Syriac, Thaana, N’Ko, Samaritan,
            // Mandaic, Devanagari, Bengali, Gurmukhi, Gujarati, Oriya, Tamil, Telugu, Kannada, Malayalam, Sinhala, Thai,
            // Lao, Tibetan, Myanmar, Georgian, Hangul Jamo, Ethiopic, Cherokee, Canadian, Ogham, Runic, Tagalog, Hanunoo,
            // Buhid, Tagbanwa, Khmer, Mongolian, Limbu, Tai Le, New Tai Lue, Khmer Symbols, Buginese, Tai Tham, Balinese,
            // Sundanese, Batak, Lepcha, Ol Chiki, Vedic Extensions, Phonetic Extensions, Phonetic Extensions Supplement,
            //Combining Diacritical Marks Supplement, Latin Extended Additional, and Greek Extended
            + @"\u2E80-\u2FDF"   //    -     CJK Radicals Supplement & Kangxi Radicals
            + @"\u3040-\u31FF"   //    -     Hiragana, Katakana, Bopomofo, Hangul Compatibility Jamo, Kanbun, Bopomofo Extended, CJK Strokes, Katakana Phonetic Extensions
            + @"\u4E00-\u9FFF"   //    -     CJK Unified Ideographs
            + @"\uAC00-\uD7AF"   //    -     Hangul Syllables
            + @"\uFB00-\uFB4F"   //    -     Alphabetic Presentation Forms
            + @"]+?";
        /// <summary>
        /// Built once when the class is initialized and shared by every call. RegexOptions.Compiled
        /// makes the first use slower in exchange for faster matching, and one Regex instance may
        /// be used for matching from several threads.
        /// </summary>
        private static readonly Regex FOREIGN_CHARS_REGEX =
            new Regex(FOREIGN_CHARS_PATTERN, RegexOptions.Compiled);

        /// <summary>
        /// Returns true as soon as any single character lies in a range: "Łódź" gives true because
        /// Ł is U+0141, while "Café" gives false.
        /// </summary>
        public static bool Contains(string str)
        {
            // Null and empty strings return false without reaching the regex, whose IsMatch would
            // throw ArgumentNullException on null.
            if (String.IsNullOrEmpty(str))
                return false;

            return FOREIGN_CHARS_REGEX.IsMatch(str);
        }
    }

    /// <summary>
    /// Handles the mapping of various attributes of ISO codes.
    /// </summary>
    public static class ISOMapper
    {
        /// <summary> Maps an ISO code to its corresponding country name. </summary>
        /// <param name="code"> The code to be mapped. </param>
        /// <returns> The name. </returns>
        public static string MapISOCodeToFullName(string code)
        {
            // GetFromCode substitutes "US" for null or empty input, so both null and "" return
            // "United States"; the lookup is case-sensitive, so "us" finds nothing.
            var country = ISOCountryMappingCollection.GetFromCode(code);
            if (country != null)
                return country.Name;

            // An unknown code yields null rather than an exception, so callers must check the
            // result before using it.
            return null;
        }

        /// <summary> Maps an ISO code to its corresponding ID. </summary>
        /// <param name="code"> The code to be mapped. </param>
        /// <returns> The ID. </returns>
        public static int MapISOCodeToID(string code)
        {
            // Same lookup as MapISOCodeToFullName; an empty code returns 203, the ID of the US
            // row.
            var country = ISOCountryMappingCollection.GetFromCode(code);
            if (country != null)
                return country.ID;

            // -1 marks an unknown code; no table row has a negative ID, so it cannot collide with
            // a real one, while 0 belongs to the "0 " row.
            return -1;
        }

        /// <summary> Maps an ID to its corresponding ISO code. </summary>
        /// <param name="id"> The ID to be mapped. </param>
        /// <returns> The ISO code. </returns>
        public static string MapIDToISOCode(int id)
        {
            // Several codes share an ID (78 is used by GB, GG, IM and JE), but the ID index keeps
            // only the first row in array order, so an input of 78 returns "GB".
            var country = ISOCountryMappingCollection.GetFromId(id);
            if (country != null)
                return country.ISO;

            // IDs not in the table, including the -1 that MapISOCodeToID returns for unknown
            // codes, map back to null.
            return null;
        }

        /// <summary> Determines if an ISO country code is valid. </summary>
        /// <param name="country"> The country ISO code to be examined. </param>
        /// <returns> True if valid, false otherwise. </returns>
        /// <remarks>
        /// The method expects 2 character codes (ISO Alpha2), Zero-Length strings (meaning US) and Null-Refs (meaning US)
        /// </remarks>
        public static bool CountryIsValid(string country)
        {
            // Case and whitespace must match a table key exactly, so "us", " US" and the
            // three-letter "USA" are invalid, while the "0 " row, with its trailing space, is
            // valid.
            return (null != ISOCountryMappingCollection.GetFromCode(country));
        }

        /// <summary>
        /// Determines if a country is domestic (US).
        /// </summary>
        /// <param name="country">The country to be examined.</param>
        /// <returns>True if domestic, false otherwise.</returns>
        public static bool CountryIsDomestic(string country)
        {
            // Null or empty counts as domestic, which agrees with the US default that GetFromCode
            // applies to empty codes.
            if (String.IsNullOrEmpty(country))
                return true;

            // Uppercasing makes the test ignore case, so "usa" and "United States" both return
            // true.
            var normalizedCountry = country.ToUpper();

            // Only these three spellings match after uppercasing; "U.S.", "United States of
            // America" or values with surrounding spaces return false, and the country table is
            // not consulted.
            return normalizedCountry == "UNITED STATES"
                || normalizedCountry == "US"
                || normalizedCountry == "USA";
        }

        /// <summary>
        /// Returns true when the two codes lead to the same table row, with an empty side standing
        /// for the US. Example: ("", "US") passes neither early check, then both lookups return the
        /// US row, so the result is true.
        /// </summary>
        public static bool CountryIsDomesticEx(string fromCountryCode, string toCountryCode)
        {
            // With both sides empty, both would default to the US, so the answer is known without
            // any lookup.
            if (String.IsNullOrEmpty(fromCountryCode) && String.IsNullOrEmpty(toCountryCode))
                return true;

            // Case-insensitive equality returns early before any lookup, so ("gb", "GB") is true
            // even though "gb" is not a table key.
            if (String.Compare(fromCountryCode, toCountryCode, true) == 0)
                return true;

            // == compares row object references, because ISOCountryMappingElement does not
            // override equality; ("GB", "GG") therefore returns false even though both rows carry
            // ID 78.
            return ISOCountryMappingCollection.GetFromCode(fromCountryCode) == ISOCountryMappingCollection.GetFromCode(toCountryCode);
        }
    }

    /// <summary>
    /// Holds one table row with no way to change it after construction; it does not override Equals
    /// or ==, so two instances are equal only when they are the same object.
    /// </summary>
    public class ISOCountryMappingElement
    {
        private string iso_;
        private string name_;
        private int id_;
        /// <summary>
        /// Stores the values as given without checks; a null or repeated code only fails later,
        /// when the collection's static constructor indexes the row.
        /// </summary>
        public ISOCountryMappingElement(string iso, string name, int id)
        {
            iso_ = iso;
            name_ = name;
            id_ = id;
        }
        /// <summary>
        /// Used as the dictionary key, so lookups by code must match this string exactly, including
        /// case and any trailing space.
        /// </summary>
        public string ISO
        {
            get
            {
                return iso_;
            }
        }
        public string Name
        {
            get
            {
                return name_;
            }
        }
        /// <summary>
        /// Not unique across the table; only the first row with a given ID is reachable through
        /// GetFromId.
        /// </summary>
        public int ID
        {
            get
            {
                return id_;
            }
        }
    }

    /// <summary>
    /// Holds the fixed country table and two indexes over it. The runtime runs the static
    /// constructor once before the first member access, so GetFromCode and GetFromId find both
    /// dictionaries already filled.
    /// </summary>
    public static class ISOCountryMappingCollection
    {
        /// <summary>
        /// The single source for both indexes. Codes must be unique because the static constructor
        /// adds each with Dictionary.Add. IDs may repeat (12 appears for AU, CC, CX and NF), and
        /// then row order decides which row GetFromId returns. Static field initializers run before
        /// the static constructor body, so this array exists when the indexing loop reads it.
        /// </summary>
        private static ISOCountryMappingElement[] isoMappings_ =
        {
            new ISOCountryMappingElement("0 ","No Country", 0),
            new ISOCountryMappingElement("AD","Andorra",                                 4),
            new ISOCountryMappingElement("AE","United Arab Emirates",                    202),
            new ISOCountryMappingElement("AF","Afghanistan",                             1),
            new ISOCountryMappingElement("AG","Antigua and Barbuda",                     7),
            new ISOCountryMappingElement("AI","Anguilla",                                6),
            new ISOCountryMappingElement("AL","Albania",                                 2),
            new ISOCountryMappingElement("AM","Armenia",                                 9),
            new ISOCountryMappingElement("AN","Netherlands Antilles",                    139),
            new ISOCountryMappingElement("AO","Angola",                                  5),
            new ISOCountryMappingElement("AR","Argentina",                               8),
            new ISOCountryMappingElement("AT","Austria",                                 13),
            new ISOCountryMappingElement("AU","Australia",                               12),
            new ISOCountryMappingElement("AW","Aruba",                                   10),
            new ISOCountryMappingElement("AZ","Azerbaijan",                              14),
            new ISOCountryMappingElement("BA","Bosnia-Herzegovina",                      26),
            new ISOCountryMappingElement("BB","Barbados",                                18),
            new ISOCountryMappingElement("BD","Bangladesh",                              17),
            new ISOCountryMappingElement("BE","Belgium",                                 20),
            new ISOCountryMappingElement("BF","Burkina Faso",                            32),
            new ISOCountryMappingElement("BG","Bulgaria",                                31),
            new ISOCountryMappingElement("BH","Bahrain",                                 16),
            new ISOCountryMappingElement("BI","Burundi",                                 34),
            new ISOCountryMappingElement("BJ","Benin",                                   22),
            new ISOCountryMappingElement("BM","Bermuda",                                 23),
            new ISOCountryMappingElement("BN","Brunei Darussalam",                       30),
            new ISOCountryMappingElement("BO","Bolivia",                                 25),
            new ISOCountryMappingElement("BQ","Bonaire, Sint Eustatius, and Saba",       222),
            new ISOCountryMappingElement("BR","Brazil",                                  28),
            new ISOCountryMappingElement("BS","Bahamas",                                 15),
            new ISOCountryMappingElement("BT","Bhutan",                                  24),
            new ISOCountryMappingElement("BW","Botswana",                                27),
            new ISOCountryMappingElement("BY","Belarus",                                 19),
            new ISOCountryMappingElement("BZ","Belize",                                  21),
            new ISOCountryMappingElement("CA","Canada",                                  37),
            new ISOCountryMappingElement("CD","Democratic Republic of the Congo",        46),
            new ISOCountryMappingElement("CF","Central African Republic",                40),
            new ISOCountryMappingElement("CG","Republic of the Congo",                   47),
            new ISOCountryMappingElement("CH","Switzerland",                             185),
            new ISOCountryMappingElement("CI","Cote d'Ivoire (Ivory Coast)",              49),
            new ISOCountryMappingElement("CL","Chile",                                   42),
            new ISOCountryMappingElement("CM","Cameroon",                                36),
            new ISOCountryMappingElement("CN","China",                                   43),
            new ISOCountryMappingElement("CO","Colombia",                                44),
            new ISOCountryMappingElement("CR","Costa Rica",                              48),
            new ISOCountryMappingElement("CS","Serbia-Montenegro",                       170),
            new ISOCountryMappingElement("CU","Cuba",                                    51),
            new ISOCountryMappingElement("CV","Cape Verde",                              38),
            new ISOCountryMappingElement("CW","Curacao",                                 220),
            new ISOCountryMappingElement("CY","Cyprus",                                  52),
            new ISOCountryMappingElement("CZ","Czech Republic",                          53),
            new ISOCountryMappingElement("DE","Germany",                                 75),
            new ISOCountryMappingElement("DJ","Djibouti",                                55),
            new ISOCountryMappingElement("DK","Denmark",                                 54),
            new ISOCountryMappingElement("DM","Dominica",                                56),
            new ISOCountryMappingElement("DO","Dominican Republic",                      57),
            new ISOCountryMappingElement("DZ","Algeria",                                 3),
            new ISOCountryMappingElement("EC","Ecuador",                                 58),
            new ISOCountryMappingElement("EE","Estonia",                                 63),
            new ISOCountryMappingElement("EG","Egypt",                                   59),
            new ISOCountryMappingElement("ER","Eritrea",                                 62),
            new ISOCountryMappingElement("ES","Spain",                                   179),
            new ISOCountryMappingElement("ET","Ethiopia",                                64),
            new ISOCountryMappingElement("FI","Finland",                                 68),
            new ISOCountryMappingElement("FJ","Fiji",                                    67),
            new ISOCountryMappingElement("FK","Falkland Islands",                        65),
            new ISOCountryMappingElement("FM","Micronesia",                              216),
            new ISOCountryMappingElement("FO","Faroe Islands",                           66),
            new ISOCountryMappingElement("FR","France",                                  69),
            new ISOCountryMappingElement("GA","Gabon",                                   72),
            new ISOCountryMappingElement("GB","United Kingdom",                          78),
            new ISOCountryMappingElement("GD","Grenada",                                 81),
            new ISOCountryMappingElement("GE","Georgia, Republic Of",                    74),
            new ISOCountryMappingElement("GF","French Guiana",                           70),
            new ISOCountryMappingElement("GH","Ghana",                                   76),
            new ISOCountryMappingElement("GI","Gibraltar",                               77),
            new ISOCountryMappingElement("GL","Greenland",                               80),
            new ISOCountryMappingElement("GM","Gambia",                                  73),
            new ISOCountryMappingElement("GN","Guinea",                                  84),
            new ISOCountryMappingElement("GP","Guadeloupe",                              82),
            new ISOCountryMappingElement("GQ","Equatorial Guinea",                       61),
            new ISOCountryMappingElement("GR","Greece",                                  79),
            new ISOCountryMappingElement("GT","Guatemala",                               83),
            new ISOCountryMappingElement("GW","Guinea-Bissau",                           85),
            new ISOCountryMappingElement("GY","Guyana",                                  86),
            new ISOCountryMappingElement("HK","Hong Kong",                               89),
            new ISOCountryMappingElement("HN","Honduras",                                88),
            new ISOCountryMappingElement("HR","Croatia",                                 50),
            new ISOCountryMappingElement("HT","Haiti",                                   87),
            new ISOCountryMappingElement("HU","Hungary",                                 90),
            new ISOCountryMappingElement("ID","Indonesia",                               93),
            new ISOCountryMappingElement("IE","Ireland",                                 96),
            new ISOCountryMappingElement("IL","Israel",                                  97),
            new ISOCountryMappingElement("IN","India",                                   92),
            new ISOCountryMappingElement("IQ","Iraq",                                    95),
            new ISOCountryMappingElement("IR","Iran",                                    94),
            new ISOCountryMappingElement("IS","Iceland",                                 91),
            new ISOCountryMappingElement("IT","Italy",                                   98),
            new ISOCountryMappingElement("JM","Jamaica",                                 99),
            new ISOCountryMappingElement("JO","Jordan",                                  101),
            new ISOCountryMappingElement("JP","Japan",                                   100),
            new ISOCountryMappingElement("KE","Kenya",                                   103),
            new ISOCountryMappingElement("KG","Kyrgyzstan",                              108),
            new ISOCountryMappingElement("KH","Cambodia",                                35),
            new ISOCountryMappingElement("KI","Kiribati",                                104),
            new ISOCountryMappingElement("KM","Comoros",                                 45),
            new ISOCountryMappingElement("KN","Saint Kitts and Nevis",                   161),
            new ISOCountryMappingElement("KP","North Korea",                             105),
            new ISOCountryMappingElement("KR","South Korea",                             106),
            new ISOCountryMappingElement("KW","Kuwait",                                  107),
            new ISOCountryMappingElement("KY","Cayman Islands",                          39),
            new ISOCountryMappingElement("KZ","Kazakhstan",                              102),
            new ISOCountryMappingElement("LA","Laos",                                    109),
            new ISOCountryMappingElement("LB","Lebanon",                                 111),
            new ISOCountryMappingElement("LC","Saint Lucia",                             163),
            new ISOCountryMappingElement("LI","Liechtenstein",                           115),
            new ISOCountryMappingElement("LK","Sri Lanka",                               180),
            new ISOCountryMappingElement("LR","Liberia",                                 113),
            new ISOCountryMappingElement("LS","Lesotho",                                 112),
            new ISOCountryMappingElement("LT","Lithuania",                               116),
            new ISOCountryMappingElement("LU","Luxembourg",                              117),
            new ISOCountryMappingElement("LV","Latvia",                                  110),
            new ISOCountryMappingElement("LY","Libya",                                   114),
            new ISOCountryMappingElement("MA","Morocco",                                 133),
            new ISOCountryMappingElement("MD","Moldova",                                 130),
            new ISOCountryMappingElement("ME","Montenegro, Republic of",                 218),
            new ISOCountryMappingElement("MG","Madagascar",                              120),
            new ISOCountryMappingElement("MH","Marshall Islands",                        215),
            new ISOCountryMappingElement("MK","North Macedonia, Republic of",            119),
            new ISOCountryMappingElement("ML","Mali",                                    124),
            new ISOCountryMappingElement("MM","Burma",                                   33),
            new ISOCountryMappingElement("MN","Mongolia",                                131),
            new ISOCountryMappingElement("MO","Macao",                                   118),
            new ISOCountryMappingElement("MQ","Martinique",                              126),
            new ISOCountryMappingElement("MR","Mauritania",                              127),
            new ISOCountryMappingElement("MS","Montserrat",                              132),
            new ISOCountryMappingElement("MT","Malta",                                   125),
            new ISOCountryMappingElement("MU","Mauritius",                               128),
            new ISOCountryMappingElement("MV","Maldives",                                123),
            new ISOCountryMappingElement("MW","Malawi",                                  121),
            new ISOCountryMappingElement("MX","Mexico",                                  129),
            new ISOCountryMappingElement("MY","Malaysia",                                122),
            new ISOCountryMappingElement("MZ","Mozambique",                              134),
            new ISOCountryMappingElement("NA","Namibia",                                 135),
            new ISOCountryMappingElement("NC","New Caledonia",                           140),
            new ISOCountryMappingElement("NE","Niger",                                   143),
            new ISOCountryMappingElement("NG","Nigeria",                                 144),
            new ISOCountryMappingElement("NI","Nicaragua",                               142),
            new ISOCountryMappingElement("NL","Netherlands",                             138),
            new ISOCountryMappingElement("NO","Norway",                                  145),
            new ISOCountryMappingElement("NP","Nepal",                                   137),
            new ISOCountryMappingElement("NR","Nauru",                                   136),
            new ISOCountryMappingElement("NZ","New Zealand",                             141),
            new ISOCountryMappingElement("OM","Oman",                                    146),
            new ISOCountryMappingElement("PA","Panama",                                  148),
            new ISOCountryMappingElement("PE","Peru",                                    151),
            new ISOCountryMappingElement("PF","French Polynesia",                        71),
            new ISOCountryMappingElement("PG","Papua New Guinea",                        149),
            new ISOCountryMappingElement("PH","Philippines",                             152),
            new ISOCountryMappingElement("PK","Pakistan",                                147),
            new ISOCountryMappingElement("PL","Poland",                                  154),
            new ISOCountryMappingElement("PM","Saint Pierre and Miquelon",               164),
            new ISOCountryMappingElement("PN","Pitcairn Island",                         153),
            new ISOCountryMappingElement("PT","Portugal",                                155),
            new ISOCountryMappingElement("PY","Paraguay",                                150),
            new ISOCountryMappingElement("QA","Qatar",                                   156),
            new ISOCountryMappingElement("RE","Reunion",                                 157),
            new ISOCountryMappingElement("RO","Romania",                                 158),
            new ISOCountryMappingElement("RS","Serbia, Republic of",                     217),
            new ISOCountryMappingElement("RU","Russia",                                  159),
            new ISOCountryMappingElement("RW","Rwanda",                                  160),
            new ISOCountryMappingElement("SA","Saudi Arabia",                            168),
            new ISOCountryMappingElement("SB","Solomon Islands",                         176),
            new ISOCountryMappingElement("SC","Seychelles",                              171),
            new ISOCountryMappingElement("SD","Sudan",                                   181),
            new ISOCountryMappingElement("SE","Sweden",                                  184),
            new ISOCountryMappingElement("SG","Singapore",                               173),
            new ISOCountryMappingElement("SH","Saint Helena",                            162),
            new ISOCountryMappingElement("SI","Slovenia",                                175),
            new ISOCountryMappingElement("SK","Slovak Republic",                         174),
            new ISOCountryMappingElement("SL","Sierra Leone",                            172),
            new ISOCountryMappingElement("SM","San Marino",                              166),
            new ISOCountryMappingElement("SN","Senegal",                                 169),
            new ISOCountryMappingElement("SO","Somalia",                                 177),
            new ISOCountryMappingElement("SR","Suriname",                                182),
            new ISOCountryMappingElement("ST","Sao Tome and Principe",                   167),
            new ISOCountryMappingElement("SV","El Salvador",                             60),
            new ISOCountryMappingElement("SY","Syrian Arab Republic",                    186),
            new ISOCountryMappingElement("SZ","Eswatini",                                183),
            new ISOCountryMappingElement("TC","Turks and Caicos Islands",                198),
            new ISOCountryMappingElement("TD","Chad",                                    41),
            new ISOCountryMappingElement("TG","Togo",                                    191),
            new ISOCountryMappingElement("TH","Thailand",                                190),
            new ISOCountryMappingElement("TJ","Tajikistan",                              188),
            new ISOCountryMappingElement("TM","Turkmenistan",                            197),
            new ISOCountryMappingElement("TN","Tunisia",                                 195),
            new ISOCountryMappingElement("TO","Tonga",                                   192),
            new ISOCountryMappingElement("TR","Turkey",                                  196),
            new ISOCountryMappingElement("TT","Trinidad and Tobago",                     193),
            new ISOCountryMappingElement("TV","Tuvalu",                                  199),
            new ISOCountryMappingElement("TW","Taiwan",                                  187),
            new ISOCountryMappingElement("TZ","Tanzania",                                189),
            new ISOCountryMappingElement("UA","Ukraine",                                 201),
            new ISOCountryMappingElement("UG","Uganda",                                  200),
            new ISOCountryMappingElement("US","United States",                           203),
            new ISOCountryMappingElement("UY","Uruguay",                                 204),
            new ISOCountryMappingElement("UZ","Uzbekistan",                              205),
            new ISOCountryMappingElement("VA","Vatican City",                            207),
            new ISOCountryMappingElement("VC","Saint Vincent and the Grenadines",        165),
            new ISOCountryMappingElement("VE","Venezuela",                               208),
            new ISOCountryMappingElement("VG","British Virgin Islands",                  29),
            new ISOCountryMappingElement("VN","Vietnam",                                 209),
            new ISOCountryMappingElement("VU","Vanuatu",                                 206),
            new ISOCountryMappingElement("WF","Wallis and Futuna",                       210),
            new ISOCountryMappingElement("WS","Western Samoa",                           211),
            new ISOCountryMappingElement("YE","Yemen",                                   212),
            new ISOCountryMappingElement("ZA","South Africa",                            178),
            new ISOCountryMappingElement("ZM","Zambia",                                  213),
            new ISOCountryMappingElement("ZW","Zimbabwe",                                214),
            new ISOCountryMappingElement("XK","Kosovo",                                  219),
            new ISOCountryMappingElement("SX","Sint Maarten",                            221),
            new ISOCountryMappingElement("AX","Aland Island",                            68),
            new ISOCountryMappingElement("BL","St. Barthelemy (Guadeloupe)",             82),
            new ISOCountryMappingElement("CC","Cocos Island ",                           12),
            new ISOCountryMappingElement("CK","Cook Islands",                            141),
            new ISOCountryMappingElement("CX","Christmas Island (Australia)",            12),
            new ISOCountryMappingElement("GG","Guernsey",                                78),
            new ISOCountryMappingElement("GS","South Georgia",                           65),
            new ISOCountryMappingElement("IM","Isle of Man",                             78),
            new ISOCountryMappingElement("JE","Jersey",                                  78),
            new ISOCountryMappingElement("MC","Monaco",                                  69),
            new ISOCountryMappingElement("MF","St. Martin (Guadeloupe)",                 82),
            new ISOCountryMappingElement("NF","Norfolk Island",                          12),
            new ISOCountryMappingElement("NU","Niue",                                    141),
            new ISOCountryMappingElement("SJ","Svalbard and Jan Mayen",                  145),
            new ISOCountryMappingElement("TK","Tokelau (New Zealand)",                   141),
            new ISOCountryMappingElement("TP","East Timor",                              93),
            new ISOCountryMappingElement("YT","Mayotte",                                 69),
            new ISOCountryMappingElement("TL","Timor Leste",                             93),
            new ISOCountryMappingElement("SS","South Sudan, Republic of",                223)
        };

        /// <summary>
        /// Maps a code to its row using the default ordinal, case-sensitive string comparer.
        /// </summary>
        private static Dictionary<string, ISOCountryMappingElement> isoMappingCodeMap_;
        /// <summary>
        /// Maps an ID to the first row in array order that carries it.
        /// </summary>
        private static Dictionary<int, ISOCountryMappingElement> isoMappingIdMap_;

        /// <summary>
        /// Retrieves the ISOCountryMappingElement for the ISO Code indicated.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static ISOCountryMappingElement GetFromCode(string code)
        {
            // Null or empty input falls back to the US row, so the "0 " row can be reached only by
            // passing that exact two-character key.
            if (code == null || code.Length == 0)
                code = "US";

            // ContainsKey followed by the indexer looks the key up twice; a missing key returns
            // null instead of letting the indexer throw KeyNotFoundException.
            if (!isoMappingCodeMap_.ContainsKey(code))
            {
                return null;
            }
            return isoMappingCodeMap_[code];
        }

        /// <summary>
        /// Retrieves the ISOCountryMappingElement for the ID indicated.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static ISOCountryMappingElement GetFromId(int id)
        {
            // Example: 68 returns the Finland row "FI", not "AX", because FI comes earlier in the
            // array and the later row was never added to this index.
            if (!isoMappingIdMap_.ContainsKey(id))
            {
                return null;
            }
            return isoMappingIdMap_[id];
        }

        /// <summary>
        /// Static constructor.
        /// Builds up static dictionaries (isoMappingCodeMap_, isoMappingIdMap_)
        /// to perform constant time lookups.
        /// </summary>
        static ISOCountryMappingCollection()
        {
            // Both dictionaries are created here, after the array initializer has run, and are
            // filled in a single pass.
            isoMappingCodeMap_ = new Dictionary<string, ISOCountryMappingElement>();
            isoMappingIdMap_ = new Dictionary<int, ISOCountryMappingElement>();

            // Walks the array in order, which is what makes the first row win when an ID repeats.
            foreach (var isoMapping in isoMappings_)
            {
                // Add throws ArgumentException on a repeated code and ArgumentNullException on a
                // null one. An exception here fails type initialization, after which every use of
                // the class throws TypeInitializationException.
                isoMappingCodeMap_.Add(isoMapping.ISO, isoMapping);
                // Later rows whose ID is already present are skipped silently: GG, IM and JE are
                // still found by code, but ID 78 always gives GB.
                if (!isoMappingIdMap_.ContainsKey(isoMapping.ID))
                {
                    isoMappingIdMap_.Add(isoMapping.ID, isoMapping);
                }
            }
        }

        /// <summary>
        /// The list of all ISO mappings.
        /// </summary>
        public static ISOCountryMappingElement[] IsoMappings
        {
            get
            {
                // Returns the backing array itself, not a copy. Replacing an element through it
                // does not change the dictionaries, which were filled once at type initialization.
                return isoMappings_;
            }
        }
    }

    /// <summary>
    /// Checks state or province input against built-in lists for Canada and Mexico, looked up by
    /// country name rather than by ISO code.
    /// </summary>
    public class IntlCountryStateMapper
    {
        /// <summary>
        /// Keys ignore case, so "Canada" and "CANADA" match but "CA" and "MX" do not. Each value is
        /// one pipe-delimited string of full names and two-letter abbreviations, name first for
        /// Canada and abbreviation first for Mexico. Callers only split on '|' and never pair names
        /// with abbreviations. The field is protected and not readonly, so subclasses can replace
        /// or change it at run time.
        /// </summary>
        protected static Dictionary<string, string> StateAbbreviationMappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "canada", "Alberta|AB|British Columbia|BC|Manitoba|MB|New Brunswick|NB|Newfoundland and Labrador|NL|Northwest Territories|NT|Nova Scotia|NS|Nunavut|NU|Ontario|ON|Prince Edward Island|PE|Quebec|QC|Saskatchewan|SK|Yukon|YT" },
            { "mexico", "AG|Aguascalientes|BC|Baja California Norte|BS|Baja California Sur|CM|Campeche|CS|Chiapas|CH|Chihuahua|CO|Coahuila|CL|Colima|DF|Distrito Federal|DG|Durango|MX|Estado de Mexico|GT|Guanajuato|GR|Guerrero|HG|Hidalgo|JA|jalisco|MI|Michoacan|MO|Morelos|NA|Nayarit|NL|Nuevo Leon|OA|Oaxaca|PU|Puebla|QT|Queretaro|QR|Quintana Roo|SL|San Luis Potosi|SI|Sinaloa|SO|Sonora|TB|Tabasco|TM|Tamaulipas|TL|Tlaxcala|VE|Veracruz|YU|Yucatan|ZA|Zacatecas" },
        };

        /// <summary>
        /// Maps the given international country to a sequence of
        /// pipe-delimited state, province, or territory abbreviations.
        /// </summary>
        /// <param name="country">The country to map.</param>
        /// <returns>A null object if a mapping does not exist
        /// or the list of abbreviations.
        /// </returns>
        public static string MapIntlCountryToState(string country)
        {
            // Null or empty returns null before the dictionary is touched, since its lookup would
            // throw on a null key.
            if (string.IsNullOrEmpty(country))
                return null;

            string abbreviations;
            // A country with no list leaves abbreviations null, and that null is returned as the
            // "no mapping" result; no exception is raised.
            StateAbbreviationMappings.TryGetValue(country, out abbreviations);
            return abbreviations;
        }

        /// <summary>
        /// Returns true when stateOrProvince equals, ignoring case, any single token of the
        /// country's list, so either the name or the abbreviation passes: ("Canada", "on") and
        /// ("Mexico", "Jalisco") both return true.
        /// </summary>
        public static bool ValidateInternationalProvinceState(string country, string stateOrProvince)
        {
            // Either argument missing fails validation outright; there is no default country here.
            if(string.IsNullOrEmpty(country) || string.IsNullOrEmpty(stateOrProvince))
                return false;
            
            var mappedProvinces = IntlCountryStateMapper.MapIntlCountryToState(country);

            // Countries without a list, such as "United States" or "US", fail at this point, so
            // this method cannot validate US states.
            if (string.IsNullOrEmpty(mappedProvinces))
                return false;

            // Splitting yields alternating names and abbreviations; the Canadian list gives 26
            // tokens for 13 provinces and territories.
            var splitValues = mappedProvinces.Split('|');
            
            foreach (var province in splitValues)
            {
                // Compares whole tokens: "New" does not match "New Brunswick", and "ON " with a
                // trailing space fails because nothing is trimmed.
                if (String.Compare(stateOrProvince, province, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }

            // Reached only when no token matched, because the loop returns on the first match.
            return false;
        }
    }

}
