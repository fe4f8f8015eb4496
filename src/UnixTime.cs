using System;

class UnixTime
{
    public static DateTime ConvertIntDateTime(int d)
    {
        DateTime time = DateTime.MinValue;
        // The epoch is taken as UTC and shifted to local time, so d is plain Unix seconds. At
        // UTC+8 the epoch reads 8 hours later.
        time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(d);
        return time;
    }
    public static int ConvertDateTimeInt(System.DateTime time)
    {
        double intResult = 0;
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        intResult = (time - startTime).TotalSeconds;
        // Convert.ToInt32 rounds to the nearest second and throws OverflowException once the
        // seconds leave int range.
        return Convert.ToInt32(intResult);
    }
    // 获取现在时间
    public static int getNowTimeInt()
    {
        return ConvertDateTimeInt(DateTime.Now);
    }
}
