namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Kind of a holiday date record. The weekdays keep System.DayOfWeek's numbers (Sunday = 0),
    /// because PostalHolidayCalculator compares them with it; Actual means a fixed day of the month.
    /// </summary>
    public enum TypeOfDay
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        Actual = 7,
        Unknown = 8,
    }
}
