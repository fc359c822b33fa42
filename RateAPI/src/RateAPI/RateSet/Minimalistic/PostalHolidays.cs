/*
 * Decides whether a date is a postal holiday for a carrier, and lists each carrier's holidays as
 * concrete dates. It works from rules held in one static dictionary keyed by carrier. Each carrier
 * maps to a table of per-year tables, and each year table holds PostalHolidayRecord entries. Their
 * date records name either a fixed day of the month (TypeOfDay.Actual), or a weekday, compared by
 * its integer value with DayOfWeek, plus which occurrence of it. The dictionary must be filled
 * through AddHolidays, AddHolidaysDict or the HolidayList setter before the lookups find anything;
 * the Update methods only replace carriers already present.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// One holiday rule. With DayType Actual, DayOfOccurance is the day of the month; with any
    /// other DayType, DayType is read as a weekday number and DayOfOccurance as which occurrence of
    /// that weekday in the month, where 5 selects the last one. Serialized opt-in under one-letter
    /// keys.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PostalHolidayDateRecord
    {
        /// <summary>
        /// Serialized under key t; there is no setter, so only the initializer and deserialization
        /// assign it.
        /// </summary>
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.PostalHolidayDateRecord;

        [JsonProperty("d")]
        private int dayOfOccurance_;
        [JsonProperty("o")]
        private TypeOfDay dayType_;

        /// <summary>
        /// No range check is made here, so an invalid day only surfaces when GetPostalHolidayList
        /// builds a DateTime from it.
        /// </summary>
        public PostalHolidayDateRecord(int dayOfOccurance, TypeOfDay dayType)
        {
            dayOfOccurance_ = dayOfOccurance;
            dayType_ = dayType;
        }

        public DataTypeIndicator _TypeIndentifier
        {
            get { return _typeIndentifier; }
        }

        public int DayOfOccurance { get { return dayOfOccurance_; } set { dayOfOccurance_ = value; } }
        public TypeOfDay DayType { get { return dayType_; } set { dayType_ = value; } }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public static class PostalHolidayCalculator
    {
        /// <summary>
        /// The outer TableRecord lists year tables, each tagged by an ApplicableRange holding the
        /// year. IsPostalHoliday indexes a year table by position: position 0 is the weekly entry
        /// and positions 1 to 12 are months.
        /// </summary>
        static private Dictionary<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>> holidayList_ = new Dictionary<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>>();

        /// <summary>
        /// The setter swaps the whole dictionary, dropping carriers registered earlier.
        /// </summary>
        static public Dictionary<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>> HolidayList { get { return holidayList_; } set { holidayList_ = value; } }
    
        /// <summary>
        /// True when searchDate's weekday matches a weekly rule, or when its month's entry has a
        /// fixed-day or nth-weekday rule matching the date. An unregistered carrier or a null table
        /// gives false.
        /// </summary>
        static public bool IsPostalHoliday(DateTime searchDate, daltedor.altalix.rates.protocol.Carrier carrier = daltedor.altalix.rates.protocol.Carrier.USPS)
        {
            // If the carrier is not in the system, return a false.
            if (!holidayList_.ContainsKey(carrier))
            {
                return false;
            }

            TableRecord<TableRecord<PostalHolidayRecord, int>, int> carrierHolidays = holidayList_[carrier];
            bool isPostalHoliday = false;
            if (carrierHolidays != null)
            {
                int year = searchDate.Year;
                TableRecord<PostalHolidayRecord, int> holidaysByYear = null;
                // A search year after the outer ApplicableRange uses the year table for
                // ApplicableRange itself. An earlier or equal year is looked up exactly, and falls
                // back to the ApplicableRange table when no table for that year exists.
                if (carrierHolidays.ApplicableRange < year)
                {
                    holidaysByYear = GetHolidayRecordsByYear(carrierHolidays.ApplicableRange, carrierHolidays);
                }
                else
                {
                    holidaysByYear = GetHolidayRecordsByYear(year, carrierHolidays);
                    if (holidaysByYear == null)
                    {
                        holidaysByYear = GetHolidayRecordsByYear(carrierHolidays.ApplicableRange, carrierHolidays);
                    }
                }

                // Weekly rules compare only DayType, ignoring DayOfOccurance, so a rule here makes
                // every such weekday of the year a holiday.
                if (holidaysByYear[0] != null)
                {
                    PostalHolidayRecord dayRecord = holidaysByYear[0];
                    if (dayRecord.PostalHolidaysDateRecords != null && dayRecord.PostalHolidaysDateRecords.Count > 0)
                    {
                        for (int i = 0; i < dayRecord.PostalHolidaysDateRecords.Count; ++i)
                        {
                            // We should return if the holiday falls on a given matching day of week
                            // <Searchdate.Dayofweek> == <Holiday.dayOfWeek>
                            if ((int)searchDate.DayOfWeek == (int)dayRecord.PostalHolidaysDateRecords[i].DayType)
                            {
                                return true;
                            }
                        }
                    }
                }

                // The month number indexes the year table directly, so a month's entry must sit at
                // that position.
                if (holidaysByYear[searchDate.Month] != null)
                {
                    PostalHolidayRecord dayRecord = holidaysByYear[searchDate.Month];
                    if (dayRecord.PostalHolidaysDateRecords != null && dayRecord.PostalHolidaysDateRecords.Count > 0)
                    {
                        for (int i = 0; i < dayRecord.PostalHolidaysDateRecords.Count; ++i)
                        {
                            // First, we will check an actual day such as Dec 25
                            if (dayRecord.PostalHolidaysDateRecords[i].DayType == TypeOfDay.Actual && dayRecord.PostalHolidaysDateRecords[i].DayOfOccurance == searchDate.Day)
                            {
                                return true;
                            }

                            // Weekday rules go through NthDayOfMonth; e.g. DayType with value 1
                            // (DayOfWeek.Monday) and DayOfOccurance 3 matches only the Monday
                            // falling on day 15 to 21.
                            if (dayRecord.PostalHolidaysDateRecords[i].DayType != TypeOfDay.Actual && NthDayOfMonth(searchDate, (int)dayRecord.PostalHolidaysDateRecords[i].DayType, dayRecord.PostalHolidaysDateRecords[i].DayOfOccurance) == true)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else
            {
                return  isPostalHoliday;
            }

            // Reached when nothing matched; isPostalHoliday is never set to true, so this is
            // always false.
            return isPostalHoliday;
        }

        /// <summary>
        /// Expands every registered rule into dates, one list per carrier, using each year table's
        /// ApplicableRange as the year. Entries with TimeOfOccurance 0 and rules with DayType
        /// Unknown produce no dates; a carrier with no usable rules still gets an empty list.
        /// </summary>
        static public Dictionary<daltedor.altalix.rates.protocol.Carrier, List<DateTime>> GetPostalHolidayList()
        {
            Dictionary<daltedor.altalix.rates.protocol.Carrier, List<DateTime>> listHolidays = new Dictionary<daltedor.altalix.rates.protocol.Carrier, List<DateTime>>();

            // Return a list of all the Carriers
            List<daltedor.altalix.rates.protocol.Carrier> listCarriers = new List<daltedor.altalix.rates.protocol.Carrier>(0);
            listCarriers = new List<daltedor.altalix.rates.protocol.Carrier>(holidayList_.Keys);


            TableRecord<TableRecord<PostalHolidayRecord, int>, int> carrierHoliday;
            for (int carrierNumber = 0; carrierNumber < listCarriers.Count; ++carrierNumber)
            {
                daltedor.altalix.rates.protocol.Carrier carrier = listCarriers[carrierNumber];
                carrierHoliday = HolidayList[carrier];
                List<DateTime> listHoliday = new List<DateTime>(0);

                for (int yearEntry = 0; yearEntry < carrierHoliday.Count; ++yearEntry)
                {
                    TableRecord<PostalHolidayRecord, int> yearlyHoliday = carrierHoliday[yearEntry];
                    int applicableRange = yearlyHoliday.ApplicableRange;
                    for (int monthEntry = 0; monthEntry < yearlyHoliday.Count; ++monthEntry)
                    {
                        PostalHolidayRecord monthlyHoliday = yearlyHoliday[monthEntry];
                        if (monthlyHoliday == null || monthlyHoliday.PostalHolidaysDateRecords == null)
                        {
                            continue;
                        }
                        // Here TimeOfOccurance, not the entry's position, supplies the month; 0
                        // names no month, so such entries are skipped.
                        int monthListIndex = (int)monthlyHoliday.TimeOfOccurance;
                        if ((int)monthlyHoliday.TimeOfOccurance != 0)
                        {
                            for (int dayEntry = 0; dayEntry < monthlyHoliday.PostalHolidaysDateRecords.Count; ++dayEntry)
                            {
                                if (monthlyHoliday.PostalHolidaysDateRecords[dayEntry].DayType == TypeOfDay.Actual)
                                {
                                    int dateNumber = monthlyHoliday.PostalHolidaysDateRecords[dayEntry].DayOfOccurance;
                                    // DateTime throws ArgumentOutOfRangeException if
                                    // DayOfOccurance is not a valid day of that month, e.g. 31 in
                                    // a 30-day month.
                                    DateTime holidayDate = new DateTime(applicableRange, monthListIndex, dateNumber);
                                    listHoliday.Add(holidayDate);
                                }
                                else if (monthlyHoliday.PostalHolidaysDateRecords[dayEntry].DayType != TypeOfDay.Unknown)
                                {
                                    int dayOfWeek = (int)monthlyHoliday.PostalHolidaysDateRecords[dayEntry].DayType;
                                    // Occurrence 5 or more resolves to the month's last such
                                    // weekday.
                                    int dateNumber = GetNthDayOfMonth(applicableRange, monthListIndex, dayOfWeek, monthlyHoliday.PostalHolidaysDateRecords[dayEntry].DayOfOccurance);
                                    DateTime holidayDate = new DateTime(applicableRange, monthListIndex, dateNumber);
                                    listHoliday.Add(holidayDate);
                                }
                            }
                        }
                    }
                }

                listHolidays.Add(carrier, listHoliday);
            }

            return listHolidays;
        }

        /// <summary>
        /// Tests whether date is the nth occurrence of weekday dow in its month. (day - 1) / 7 is
        /// the zero-based occurrence: day 15 gives 14 / 7 = 2, the third. n = 5 also accepts a
        /// fourth occurrence when the same weekday a week later is in the next month, so it matches
        /// the last occurrence whether fourth or fifth. For example, day 25 of a 30-day month gives
        /// 24 / 7 = 3 and day 32 does not exist, so n = 5 matches. Values of n above 5 never match.
        /// </summary>
        static private bool NthDayOfMonth(DateTime date, int dow, int n)
        {
            int day = date.Day;

            if ((int)date.DayOfWeek == dow)
            {
                // Check for the nth x day of month
                if ((day - 1) / 7 == n - 1)
                {
                    return true;
                }

                // Commits a fallacy for counting 5x occurences for months which do 4x occur
                if (n == 5)
                {
                    if (date.AddDays(7.0).Month != date.Month)
                    {
                        n--;
                        if ((day - 1) / 7 == n - 1)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Linear scan for the first year table whose ApplicableRange equals range; null when
        /// holidayData is null or no year matches.
        /// </summary>
        static public TableRecord<PostalHolidayRecord, int> GetHolidayRecordsByYear(int range, TableRecord<TableRecord<PostalHolidayRecord, int>, int> holidayData)
        {
            if (holidayData == null)
            {
                return null;
            }

            for (int i = 0; i < holidayData.Count; ++i)
            {
                if (holidayData[i].ApplicableRange == range)
                {
                    return holidayData[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the day of the occurrence-th dow in the month, where 5 or more means the last
        /// one. iLimit is the latest day that occurrence can fall on: 7 × occurrence, or the
        /// month's last day. The weekday number of day iLimit - dow equals how many days iLimit
        /// lies past the wanted weekday, so subtracting it lands on that weekday. Example:
        /// occurrence 2, dow 1, with day 13 a Wednesday (3), gives iLimit 14 and result 14 - 3 =
        /// 11. Occurrence 0 gives iLimit 0, and DateTime rejects that day.
        /// </summary>
        static private int GetNthDayOfMonth(int year, int month, int dow, int occurance)
        {
            int iLimit;
            if (occurance < 5)
            {
                iLimit = 7 * occurance;
            }
            else
            {
                // Take the first day of the month, add on the month, and move back one day.
                DateTime date1 = new DateTime(year, month, 1);
                // AddMonths rolls December into the next year, so the first of the next month
                // minus one day is always this month's last day.
                DateTime date2 = date1.AddMonths(1);
                DateTime dateLast = date2.AddDays(-1.0);
                iLimit = dateLast.Day;
            }

            int dateLimit = iLimit - dow;
            int dowLimit = (int)new DateTime(year, month, dateLimit).DayOfWeek;

            return iLimit - dowLimit;
        }

        /// <summary>
        /// Registers the carrier's holidays, replacing any it had.
        /// </summary>
        static public void AddHolidays(TableRecord<TableRecord<PostalHolidayRecord, int>, int> holidayData, daltedor.altalix.rates.protocol.Carrier carrier)
        {
            holidayList_[carrier] = holidayData;
        }

        /// <summary>
        /// Replaces the table only for a carrier already registered; otherwise the call does
        /// nothing, unlike AddHolidays.
        /// </summary>
        static public void UpdateHolidays(TableRecord<TableRecord<PostalHolidayRecord, int>, int> holidayData, daltedor.altalix.rates.protocol.Carrier carrier)
        {
            if (holidayList_.ContainsKey(carrier))
            {
                holidayList_[carrier] = holidayData;
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a carrier already present; entries added
        /// before that point stay.
        /// </summary>
        static public void AddHolidaysDict(Dictionary<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>> holidayDataDict)
        {
            foreach(KeyValuePair<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>> holiday in holidayDataDict)
            {
                holidayList_.Add( holiday.Key, holiday.Value );
            }
        }

        /// <summary>
        /// Carriers not yet registered are ignored.
        /// </summary>
        static public void UpdateHolidaysDict(Dictionary<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>> holidayDataDict)
        {
            foreach (KeyValuePair<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>> holiday in holidayDataDict)
            {
                if (holidayList_.ContainsKey(holiday.Key))
                {       
                    holidayList_[holiday.Key] = holiday.Value;
                }
            }
        }
    }

    /// <summary>
    /// One entry of a year table: TimeOfOccurance gives its month (0 naming none), and the list
    /// holds its rules. Serialized opt-in under keys t, m and l.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PostalHolidayRecord
    {
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.PostalHolidayRecord;
        [JsonProperty("m")]
        private TimeOfOccurance timeOfOccurance_;
        [JsonProperty("l")]
        private List<PostalHolidayDateRecord> postalHolidaysDateRecords_;
        /// <summary>
        /// The list is stored as given, not copied, so the caller's later changes to it show up in
        /// the record.
        /// </summary>
        public static PostalHolidayRecord createPostalHolidayRecord(TimeOfOccurance timeOfOccurane, List<PostalHolidayDateRecord> postalHolidayDateRecords)
        {
            PostalHolidayRecord newPostalHolidayRecord = new PostalHolidayRecord();

            newPostalHolidayRecord.timeOfOccurance_ = timeOfOccurane;
            newPostalHolidayRecord.postalHolidaysDateRecords_ = postalHolidayDateRecords;
            return newPostalHolidayRecord;
        }
        public DataTypeIndicator _TypeIndentifier
        {
            get { return _typeIndentifier; }
        }

        public TimeOfOccurance TimeOfOccurance
        {
            get { return timeOfOccurance_; }
            set { timeOfOccurance_ = value; }
        }

        public List<PostalHolidayDateRecord> PostalHolidaysDateRecords
        {
            get { return postalHolidaysDateRecords_; }
            set { postalHolidaysDateRecords_ = value; }
        }

    }

}
