namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Slot of a holiday record within a year: 0 holds the weekday-only records, 1 to 12 the months.
    /// </summary>
    public enum TimeOfOccurance
    {
        EveryWeek = 0,
        January = 1,
        February = 2,
        March = 3,
        April = 4,
        May = 5,
        June = 6,
        July = 7,
        August = 8,
        September = 9,
        October = 10,
        November = 11,
        December = 12,
    }
}
