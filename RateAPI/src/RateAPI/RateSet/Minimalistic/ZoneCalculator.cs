using System;

using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Zones between ZIP codes, from the zone data that RateManager loads: the ZIP3 zone chart, the
    /// ZIP5 zone exceptions, the local ZIP5 pairs, and for international mail the zone chart and the
    /// region chart from US ZIP3 to the destination's postal prefix.
    /// </summary>
    public static class ZoneCalculator
    {
        private static ZoneChartTable zoneData_;
        private static RateValueTableTwoDimensional<int, ValueRange, ValueRange, MultipleValues> zoneExceptionData_;
        private static RateValueTable<int, MultipleValues, MultipleValues> localZoneData_;
        private static ZoneChartTable intlZoneData_;
        private static ZoneChartTable intlRegionData_;

        /// <summary>
        /// A null argument leaves that table as it was, so the tables can be given one per call.
        /// </summary>
        public static void InitializeData(
            ZoneChartTable zoneData,
            RateValueTableTwoDimensional<int, ValueRange, ValueRange, MultipleValues> zoneExceptionData,
            RateValueTable<int, MultipleValues, MultipleValues> localZoneData)
        {
            if (zoneData != null)
                zoneData_ = zoneData;
            if (zoneExceptionData != null)
                zoneExceptionData_ = zoneExceptionData;
            if (localZoneData != null)
                localZoneData_ = localZoneData;
        }

        public static void InitializeInternationalData(ZoneChartTable intlZoneData, ZoneChartTable intlRegionData)
        {
            intlZoneData_ = intlZoneData;
            intlRegionData_ = intlRegionData;
        }

        /// <summary>
        /// The first digits of a ZIP code such as "12345" or "12345-6789"; null when it does not
        /// start with that many digits.
        /// </summary>
        private static string ZipDigits(string zip, int count)
        {
            if (zip == null)
                return null;
            zip = zip.Trim();
            if (zip.Length < count)
                return null;
            for (int i = 0; i < count; i++)
            {
                if (!char.IsDigit(zip[i]))
                    return null;
            }
            return zip.Substring(0, count);
        }

        /// <summary>
        /// The first three characters of a postal code, upper case, without spaces or dashes
        /// ("k1a 0b1" gives "K1A"); null when shorter.
        /// </summary>
        private static string PostalPrefix(string postalCode)
        {
            if (postalCode == null)
                return null;
            string cleansed = postalCode.Trim().ToUpper().Replace(" ", "").Replace("-", "");
            return (cleansed.Length < 3) ? null : cleansed.Substring(0, 3);
        }

        /// <summary>
        /// A ZIP code is valid when the zone chart has a row for its three-digit prefix.
        /// </summary>
        public static bool IsZipPrefixValid(string zip, DateTime shipDate)
        {
            return zoneData_ != null && zoneData_.ContainsOrigin(ZipDigits(zip, 3));
        }

        /// <summary>
        /// The zone from one ZIP code to another: a ZIP5 exception wins over the ZIP3 chart. 0 when
        /// a ZIP code is not valid or no chart covers the pair. isLocal is set when the pair is in
        /// the local ZIP5 table, which applies only before the January 2018 rule.
        /// </summary>
        public static int GetZone(string fromZip, string toZip, DateTime shipDate, MailClass mailClass, PackageType packageType, bool isJanuary2018RuleInEffect, ref bool isLocal)
        {
            string from5 = ZipDigits(fromZip, 5);
            string to5 = ZipDigits(toZip, 5);
            if (from5 == null || to5 == null)
                return 0;

            int zone = 0;
            if (zoneExceptionData_ != null)
            {
                zone = zoneExceptionData_.GetValue(int.Parse(from5), int.Parse(to5), 0);
            }
            if (zone == 0 && zoneData_ != null)
            {
                zone = zoneData_.FindRateValue(from5.Substring(0, 3), to5.Substring(0, 3));
            }

            if (!isJanuary2018RuleInEffect && localZoneData_ != null)
            {
                TableRecord<int, MultipleValues> localRow = localZoneData_.FindRow(int.Parse(from5));
                if (localRow != null)
                {
                    for (int i = 0; i < localRow.Count; i++)
                    {
                        if (localRow.GetValue(i) == int.Parse(to5))
                            isLocal = true;
                    }
                }
            }
            return zone;
        }

        /// <summary>
        /// The zone from a US ZIP code to a postal code abroad, and in regionId the region (cost
        /// structure) of the pair; both 0 when the charts do not cover them.
        /// </summary>
        public static int GetInternationalZone(string fromZip, string toPostalCode, int countryId, DateTime shipDate, out int regionId)
        {
            regionId = 0;
            if (intlZoneData_ == null || intlRegionData_ == null)
                return 0;

            string from3 = ZipDigits(fromZip, 3);
            string toPrefix = PostalPrefix(toPostalCode);
            regionId = intlRegionData_.FindRateValue(from3, toPrefix);
            return intlZoneData_.FindRateValue(from3, toPrefix);
        }

        /// <summary>
        /// A postal code abroad is valid when the international zone chart gives its prefix a zone.
        /// </summary>
        public static bool IsPostalCodeValid(string postalCode, int countryId, DateTime shipDate)
        {
            string prefix = PostalPrefix(postalCode);
            return intlZoneData_ != null && prefix != null && intlZoneData_.IsDestinationValid(prefix);
        }
    }
}
