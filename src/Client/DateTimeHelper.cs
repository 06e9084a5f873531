/*
 * Extension helpers that rebuild a DateTime as midnight of its calendar date plus a TimeSpan, used
 * to set, shift, clamp or trim the time of day. Because every result is built from year, month and
 * day, the Kind of the input is not kept.
 */
using System;

namespace GUI.Client
{
    public static class DateTimeHelper
    {
        public static DateTime NewDate(this DateTime date, TimeSpan newTime)
        {
            return new DateTime(date.Year, date.Month, date.Day).Add(newTime);
        }


        public static DateTime DateAddTime(this DateTime date, TimeSpan newTime)
        {
            // Adds newTime to the current time of day, and a sum past 24 hours rolls into the next
            // day: 22:00 plus 3 hours gives 01:00 on the following day.
            return date.NewDate(date.TimeOfDay.Add(newTime));
        }


        public static DateTime DayStartDate(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day).Add(TimeStartDay);
        }


        public static DateTime DayEndDate(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day).Add(TimeEndDay);
        }


        /// <summary>
        /// A date on a later day is cut back to the end of currentDate's day; day 6 08:00 against
        /// day 5 10:00 gives day 5 23:59:59.999.
        /// </summary>
        public static DateTime CheckDayEndDate(this DateTime date, DateTime currentDate)
        {
            // A date on the same day as currentDate, or on an earlier day, is returned unchanged
            // even if its time is later.
            if (date <= currentDate || date.Date <= currentDate.Date)
                return date;

            return new DateTime(currentDate.Year, currentDate.Month, currentDate.Day).Add(TimeEndDay);
        }


        public static DateTime DayClearMilliseconds(this DateTime date)
        {
            return date.NewDate(date.TimeOfDay.TimeClearMilliseconds());
        }


        public static TimeSpan TimeClearMilliseconds(this TimeSpan time)
        {
            // Days and sub-second parts are dropped, so 1.02:03:04.5 becomes 02:03:04; a time of
            // day is always under one day, so DayClearMilliseconds loses only the fraction.
            return new TimeSpan(time.Hours, time.Minutes, time.Seconds);
        }


        public static TimeSpan TimeStartDay
        {
            get { return new TimeSpan(); }
        }


        public static TimeSpan TimeEndDay
        {
            // This is the last whole millisecond of the day, 23:59:59.999.
            get { return new TimeSpan(0, 23, 59, 59, 999); }
        }
    }
}
