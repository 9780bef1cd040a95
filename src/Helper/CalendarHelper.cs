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
                // The last tick before the next midnight, so an inclusive range holds the whole day.
                return DateTime.Today.AddDays(1).AddTicks(-1);
            }
        }

        public DateTime BeginOfThisMonth
        {
            get
            {
                return new DateTime(Today.Year,Today.Month,1);
            }
        }

        public DateTime EndOfThisMonth
        {
            get
            {
                // The last tick of the month, e.g. for March, March 31 23:59:59.9999999.
                return BeginOfThisMonth.AddMonths(1).AddTicks(-1);
            }
        }
    }
}
