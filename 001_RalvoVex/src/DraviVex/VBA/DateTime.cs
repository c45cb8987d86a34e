/*
 * VB-style date and time helpers, mostly thin wrappers over Microsoft.VisualBasic.DateAndTime.
 * Date and Time both read the clock through Now. DateDiff and DatePart fix the week settings to
 * Sunday as first day and the week containing January 1 as week 1. Because this class is named
 * DateTime, members spell out System.DateTime to reach the framework type.
 */
using A;
using DraviVex.VB;
using System;

namespace DraviVex.VBA
{
    public class DateTime
    {
		#region Date
        public static Valor Date()
        {
            // The time part is zeroed, so all calls made on the same day return equal values.
            return new Valor(Now().Date);
        }
        #endregion

        #region Time

        public static Valor Time()
        {
            // The long time format follows the current culture; the string becomes a Valor through
            // its implicit conversion.
            return Now().ToLongTimeString();
        }
        #endregion

        #region Now
        public static System.DateTime Now()
        {
            return System.DateTime.Now;
        }
        #endregion


        #region Year
        public static int Year(System.DateTime date)
        {
            return date.Year;
        }
        #endregion

        #region Month
        public static int Month(System.DateTime date)
        {
            return date.Month;
        }
        #endregion

        #region Day
        public static int Day(System.DateTime date)
        {
            return date.Day;
        }
        #endregion

        #region Hour
        public static int Hour(System.DateTime date)
        {
            return date.Hour;
        }
        #endregion

        #region Minute
        public static int Minute(System.DateTime date)
        {
            return date.Minute;
        }
        #endregion

        #region Second
        public static int Second(System.DateTime date)
        {
            return date.Second;
        }
        #endregion

        #region DateAdd
        public static System.DateTime DateAdd(string Interval, decimal Number, System.DateTime DateValue)
        {
            // The decimal count is converted to double for the VB call.
            return Microsoft.VisualBasic.DateAndTime.DateAdd(Interval, (double)Number, DateValue);
        }
        #endregion

        #region DateDiff
        public static int DateDiff(string Interval, System.DateTime Date1, System.DateTime Date2)
        {
            // Week intervals count from Sunday with week 1 holding January 1; the long result is
            // narrowed to int.
            return (int)Microsoft.VisualBasic.DateAndTime.DateDiff(Interval,
                Date1,
                Date2,
                Microsoft.VisualBasic.FirstDayOfWeek.Sunday,
                Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
        }
        #endregion

        #region DateSerial
        public static System.DateTime DateSerial(int Year, int Month, int Day)
        {
            // Out-of-range parts roll over, so month 13 of a year becomes January of the next;
            // WeekdayName and MonthName in Strings depend on this.
            return Microsoft.VisualBasic.DateAndTime.DateSerial(Year, Month, Day);
        }
        #endregion

        #region DatePart
        public static int DatePart(string interval, System.DateTime dateValue)
        {
            // Uses the same fixed week settings as DateDiff, so week numbers from the two agree.
            return Microsoft.VisualBasic.DateAndTime.DatePart
                (interval,
                dateValue,
                Microsoft.VisualBasic.FirstDayOfWeek.Sunday,
                Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
        }
        #endregion

        #region Weekday
        public static int Weekday(System.DateTime DateValue, VbDayOfWeek DayOfWeek = VbDayOfWeek.vbSunday)
        {
            // The cast works only while VbDayOfWeek numbers match FirstDayOfWeek; with the Sunday
            // default, a Sunday date gives 1.
            Microsoft.VisualBasic.FirstDayOfWeek dow = (Microsoft.VisualBasic.FirstDayOfWeek)DayOfWeek;
            return Microsoft.VisualBasic.DateAndTime.Weekday(DateValue, dow);
        }
        #endregion

        #region Timer

        public static decimal Timer()
        {
            // Seconds since midnight, with the fraction, as decimal.
            return (decimal)Microsoft.VisualBasic.DateAndTime.Timer;
        }
        #endregion

        #region TimeSerial

        public static System.DateTime TimeSerial(int hour, int minute, int second)
        {
            return Microsoft.VisualBasic.DateAndTime.TimeSerial(hour, minute, second);
        }
        #endregion

        #region DateValue

        public static System.DateTime DateValue(string value)
        {
            return Microsoft.VisualBasic.DateAndTime.DateValue(value);
        }
        #endregion
    }
}
