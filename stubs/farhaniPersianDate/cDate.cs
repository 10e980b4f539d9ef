// Stand-in for the third-party farhaniPersianDate library (not available here): only the members
// PRIVOMEX.Helpers calls. .NET's PersianCalendar does the conversion.
using System;
using System.Globalization;
using System.Text;

namespace farhaniPersianDate
{
    public class cDate
    {
        private static readonly string[] MonthNames =
        {
            "فروردین", "اردیبهشت", "خرداد", "تیر", "مرداد", "شهریور",
            "مهر", "آبان", "آذر", "دی", "بهمن", "اسفند"
        };

        // Indexed by DayOfWeek (Sunday first).
        private static readonly string[] DayNames =
        {
            "یکشنبه", "دوشنبه", "سه شنبه", "چهارشنبه", "پنجشنبه", "جمعه", "شنبه"
        };

        private readonly PersianCalendar calendar = new PersianCalendar();

        /// <summary>
        /// A ';'-separated list of tokens rendered in order: YY or yy the year, mm the month number,
        /// MM the month name, dd the day, dn the weekday name; any other token is written as it is.
        /// </summary>
        public string displyFormat { get; set; } = "YY;/;mm;/;dd";

        /// <summary>
        /// The Persian (Solar Hijri) date of the argument in displyFormat. Words are separated by a
        /// space; a one-character separator such as '/' is written without spaces around it.
        /// </summary>
        public string getPersianDate(DateTime date)
        {
            StringBuilder result = new StringBuilder();
            string previous = null;
            foreach (string token in displyFormat.Split(';'))
            {
                string text;
                switch (token)
                {
                    case "YY":
                    case "yy": text = calendar.GetYear(date).ToString(); break;
                    case "mm": text = calendar.GetMonth(date).ToString(); break;
                    case "MM": text = MonthNames[calendar.GetMonth(date) - 1]; break;
                    case "dd": text = calendar.GetDayOfMonth(date).ToString(); break;
                    case "dn": text = DayNames[(int)calendar.GetDayOfWeek(date)]; break;
                    default: text = token; break;
                }
                if (previous != null && previous.Length > 1 && token.Length > 1)
                    result.Append(' ');
                result.Append(text);
                previous = token;
            }
            return result.ToString();
        }

        /// <summary>
        /// Turns a y/m/d date into its full form: a four-digit year, a two-digit month and day.
        /// </summary>
        public string fulDate(string date)
        {
            string[] parts = date.Split('/');
            return int.Parse(parts[0]).ToString("0000") + "/" +
                   int.Parse(parts[1]).ToString("00") + "/" +
                   int.Parse(parts[2]).ToString("00");
        }
    }
}
