/*
 * Converts between whole-second counts and DateTime, measuring from the Unix epoch after passing
 * it through the current time zone's ToLocalTime.
 */
using System;

class UnixTime
{
    public static DateTime ConvertIntDateTime(int d)
    {
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(d);
    }
    public static int ConvertDateTimeInt(System.DateTime time)
    {
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        double seconds = (time - startTime).TotalSeconds;
        // Convert.ToInt32 rounds fractional seconds to the nearest even whole number and throws
        // OverflowException outside the Int32 range.
        return Convert.ToInt32(seconds);
    }
    // 获取现在时间
    public static int getNowTimeInt()
    {
        return ConvertDateTimeInt(DateTime.Now);
    }
}
