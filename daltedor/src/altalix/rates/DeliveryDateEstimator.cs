/*
 * Estimates a delivery date for a rate by adding its whole number of delivery days to the ship
 * date, then moving that date one day later for each Sunday or postal holiday on the way. A
 * missing or unusable day count gives DateTime.MinValue instead of a date.
 */
using System;

namespace daltedor.altalix.rates
{
    internal class DeliveryDateEstimator
    {
        readonly protocol.Rate rate;

        public DeliveryDateEstimator(protocol.Rate rate)
        {
            this.rate = rate;
        }

        /// <summary>
        /// True only for a one-character string from "0" to "9"; null and longer strings give
        /// false.
        /// </summary>
        private bool IsDigit(string symbol)
        {
            bool result = false;
            result = (symbol == "0" ||
                      symbol == "1" ||
                      symbol == "2" ||
                      symbol == "3" ||
                      symbol == "4" ||
                      symbol == "5" ||
                      symbol == "6" ||
                      symbol == "7" ||
                      symbol == "8" ||
                      symbol == "9");
            return result;
        }

        public DateTime GetEstimatedDeliveryDate()
        {
            if (string.IsNullOrEmpty(rate.DeliverDays) || rate.DeliverDays.IndexOf("-") != -1)
                return DateTime.MinValue;
            // a range such as 4-6 days is not a valid estimated delivery date

            if (!IsDigit(rate.DeliverDays.Substring(0, 1)))
                return DateTime.MinValue;

            // a range written with a space, such as "1 4", is not a number of days either
            int days;
            // int.TryParse alone would accept a leading sign or space, so the first-character
            // check above is what keeps those out.
            if (!int.TryParse(rate.DeliverDays, out days))
                return DateTime.MinValue;

            DateTime to = rate.ShipDate.AddDays(days);

            // Only Express Mail carrying the Sunday and holiday add-on skips the extension; every
            // other service gets it.
            switch (rate.ServiceType)
            {
                case protocol.MailClass.MailClassExpressMail:
                    bool sundayAndHolidayDelivery = rate.ContainsAddonType(protocol.AddOnType.AddOnTypeSundayHolidayDelivery);
                    return EstimatedDeliveryDate(rate.ShipDate, to, sundayAndHolidayDelivery);
                default:
                    return EstimatedDeliveryDate(rate.ShipDate, to, false);
            }
        }

        private static DateTime EstimatedDeliveryDate(DateTime from, DateTime to, bool sundayAndHolidayDelivery)
        {
            // The bound is re-read on each pass, so each added day is checked too. For example,
            // shipping on Saturday with 2 days gives Monday; the Sunday moves it to Tuesday, which
            // is returned if no holiday falls in between. The ship date itself is checked as well.
            while(from <= to)
            {
                if (from.DayOfWeek == DayOfWeek.Sunday || RateAPI.RateSet.Minimalistic.PostalHolidayCalculator.IsPostalHoliday(from, protocol.Carrier.CLit_PrividedByUSPS))
                    if (!sundayAndHolidayDelivery)
                        to = to.AddDays(1);

                from = from.AddDays(1);
            }
            return to;
        }
    }
}
