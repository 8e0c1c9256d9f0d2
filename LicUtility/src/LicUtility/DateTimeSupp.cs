/*
 * Builds a DateTime that keeps the calendar date of a given value and replaces its time of day
 * with the given hour, minute and second.
 */
using System;

namespace LicUtility
{
    public class DateTimeSupp
    {
        public static DateTime ConvertDate(DateTime cTime, int nHour, int nMin, int nSec)
        {
            try
            {
                int year = cTime.Year,
                    month = cTime.Month,
                    day = cTime.Day;

                // An hour outside 0-23, or a minute or second outside 0-59, makes the constructor
                // throw ArgumentOutOfRangeException.
                return new DateTime(year, month, day, nHour, nMin, nSec);
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        public DateTimeSupp()
        {
        }
    }
}
