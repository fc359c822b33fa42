/*
 * Maps a US ZIP code to a state, territory or military state code. MapZipCodeToStateCode trims the
 * text and parses its first five digits. It then asks Find for a code, first in the ZIP5 exception
 * table and, when that gives null, in the ZIP3 table with the number divided by 100. Both tables
 * are rows of two bounds and a code, searched linearly.
 */
using System;

namespace Address_Knowledge
{
    /// <summary>
    /// Maps a US ZIP code to its state code by the first three digits (ZIP 969xx and 96799 by
    /// five). Returns null for an unknown or malformed ZIP code.
    /// </summary>
    public static class ZipCodeToStateCodeMapper
    {
        // First and last ZIP3 of each range, and its state.
        private static readonly object[,] zip3Ranges =
        {
            { 5, 5, "NY" }, { 6, 7, "PR" }, { 8, 8, "VI" }, { 9, 9, "PR" }, { 10, 27, "MA" }, { 28, 29, "RI" },
            { 30, 38, "NH" }, { 39, 49, "ME" }, { 50, 54, "VT" }, { 55, 55, "MA" }, { 56, 59, "VT" },
            { 60, 69, "CT" }, { 70, 89, "NJ" }, { 90, 99, "AE" }, { 100, 149, "NY" }, { 150, 196, "PA" },
            { 197, 199, "DE" }, { 200, 200, "DC" }, { 201, 201, "VA" }, { 202, 205, "DC" }, { 206, 219, "MD" },
            { 220, 246, "VA" }, { 247, 268, "WV" }, { 270, 289, "NC" }, { 290, 299, "SC" }, { 300, 319, "GA" },
            { 320, 339, "FL" }, { 340, 340, "AA" }, { 341, 349, "FL" }, { 350, 369, "AL" }, { 370, 385, "TN" },
            { 386, 397, "MS" }, { 398, 399, "GA" }, { 400, 427, "KY" }, { 430, 459, "OH" }, { 460, 479, "IN" },
            { 480, 499, "MI" }, { 500, 528, "IA" }, { 530, 549, "WI" }, { 550, 567, "MN" }, { 569, 569, "DC" },
            { 570, 577, "SD" }, { 580, 588, "ND" }, { 590, 599, "MT" }, { 600, 629, "IL" }, { 630, 658, "MO" },
            { 660, 679, "KS" }, { 680, 693, "NE" }, { 700, 714, "LA" }, { 716, 729, "AR" }, { 730, 732, "OK" },
            { 733, 733, "TX" }, { 734, 749, "OK" }, { 750, 799, "TX" }, { 800, 816, "CO" }, { 820, 831, "WY" },
            { 832, 838, "ID" }, { 840, 847, "UT" }, { 850, 865, "AZ" }, { 870, 884, "NM" }, { 885, 885, "TX" },
            { 889, 898, "NV" }, { 900, 961, "CA" }, { 962, 966, "AP" }, { 967, 968, "HI" }, { 969, 969, "GU" },
            { 970, 979, "OR" }, { 980, 994, "WA" }, { 995, 999, "AK" }
        };

        // ZIP5 ranges inside 967/969 that belong to another state than their ZIP3.
        private static readonly object[,] zip5Ranges =
        {
            { 96799, 96799, "AS" }, { 96939, 96940, "PW" }, { 96941, 96944, "FM" }, { 96950, 96952, "MP" },
            { 96960, 96960, "MH" }, { 96970, 96970, "MH" }
        };

        public static string MapZipCodeToStateCode(string zipCode)
        {
            if (string.IsNullOrEmpty(zipCode))
            {
                return null;
            }
            string zip = zipCode.Trim();
            int zip5;
            // Substring(0, 5) would throw on shorter text, so a length under five gives null.
            // Characters past the fifth, such as a ZIP+4 suffix, are ignored.
            if (zip.Length < 5 || !int.TryParse(zip.Substring(0, 5), out zip5))
            {
                return null;
            }
            // The exceptions are checked first because their ranges sit inside ZIP3s 967 and 969.
            // For example, 96799 gives AS rather than HI, and 96941 gives FM rather than GU.
            string state = Find(zip5Ranges, zip5);
            // Integer division keeps the first three digits: 02134 parses as 2134, giving 21,
            // which falls in 10-27 (MA). A ZIP3 in no row, such as 269, gives null.
            return state ?? Find(zip3Ranges, zip5 / 100);
        }

        private static string Find(object[,] ranges, int value)
        {
            // Rows are checked in order, and the first whose bounds hold the value wins; both
            // bounds are inclusive.
            for (int i = 0; i < ranges.GetLength(0); i++)
            {
                if (value >= (int)ranges[i, 0] && value <= (int)ranges[i, 1])
                {
                    return (string)ranges[i, 2];
                }
            }
            return null;
        }
    }
}
