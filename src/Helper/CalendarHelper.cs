using System;

namespace BrazilFootballGameDomainModel.Helper
{
    /// <summary>
    /// Period bounds use local time from DateTime.Today.
    /// </summary>
    public class CalendarHelper
    {
        public DateTime Today
        {
            get
            {
                return DateTime.Today;
            }
        }

        public DateTime EndOfToday
        {
            get
            {
                // One second before the next midnight, e.g. 23:59:59; values with fractional
                // seconds after that are outside the range.
                return DateTime.Today.AddDays(1).AddSeconds(-1);
            }
        }

        public DateTime BeginOfThisMonth
        {
            get
            {
                var dateTime = new DateTime(Today.Year,Today.Month,1);
                return dateTime;
            }
        }

        public DateTime EndOfThisMonth
        {
            get
            {
                // Last second of the month, e.g. for March, March 31 23:59:59.
                return BeginOfThisMonth.AddMonths(1).AddSeconds(-1);
            }
        }
    }
}
