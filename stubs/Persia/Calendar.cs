// Stand-in for the third-party Persia calendar library (not available here): only what
// Users/InsertSwift calls. .NET's PersianCalendar does the conversion.
using System;
using System.Globalization;

namespace Persia
{
    /// <summary>
    /// The calendar a year/month/day is given in.
    /// </summary>
    public enum DateType
    {
        Persian
    }

    public class Calendar
    {
        /// <summary>
        /// Converts a date of the given calendar to a Gregorian DateTime.
        /// </summary>
        public static DateTime ConvertToGregorian(int year, int month, int day, DateType dateType)
        {
            return new PersianCalendar().ToDateTime(year, month, day, 0, 0, 0, 0);
        }
    }
}
