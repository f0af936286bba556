using System;

namespace POSRestWebPlateform.Utils
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Converts a server time into the given time zone (a system id such as "Asia/Karachi").
        /// </summary>
        public static DateTime TimezoneDateConversion(this DateTime date, string timeZone)
        {
            return TimeZoneInfo.ConvertTime(date, TimeZoneInfo.FindSystemTimeZoneById(timeZone));
        }
    }
}
