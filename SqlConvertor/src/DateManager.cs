/*
 * Converts local DateTimes to US-English UTC strings, and boxed UTC values back to nullable local
 * times.
 */
using System;
using System.Globalization;

namespace SqlConvertor
{
    public class DateManager
    {
        public static string ToUTCDate(DateTime Value)
        {
            IFormatProvider culture = new CultureInfo("en-US", false);
            return Value.ToUniversalTime().ToString(culture);
        }
        public static DateTime? ToLocalDate(object UTCTime)
        {
            // Input that is not a DateTime, including null, gives null instead of throwing.
            DateTime? localTime = UTCTime as DateTime?;
            if (localTime != null)
                localTime= localTime.Value.ToLocalTime();
            return localTime;
        }
    }
}
