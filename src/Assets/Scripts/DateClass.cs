/*
 * Supplies the game clock, which is UTC moved back a fixed five hours with no daylight-saving
 * change. Helpers split second counts into units and find day, hour and week boundaries on that
 * clock. Every boundary helper starts from Now and writes the shared tmpTime_ field.
 */
using System;

public static class DateClass
{
    public static  DateTime Now
    {
        get
        {
            return DateTime.UtcNow.AddHours(-5.0);
        }
    }

    private static  DateTime        startUnixTime           = new DateTime(1970, 01, 01, 0, 0, 0, DateTimeKind.Utc);
    private static  DateTime        tmpTime_                = DateTime.MinValue;
    private static  TimeSpan        tmpTimeSpan_;

    /// <summary>
    /// Whole seconds from _from to _to, negative when _to is earlier.
    /// </summary>
    public static long GetRemainTimeSecond(DateTime _from, DateTime _to)
    {
        tmpTimeSpan_ = (_to - _from);
        return (long)(tmpTimeSpan_.Ticks / (float)TimeSpan.TicksPerSecond);
    }

    /// <summary>
    /// With ToHour, ToMinute and ToSecond this splits a duration: 90061 seconds gives 1 day, 1
    /// hour, 1 minute and 1 second.
    /// </summary>
    public static int ToDay(float _time)
    {
        return (int)(_time / 86400.0f);
    }
    public static int ToHour(float _time)
    {
        return (int)(_time / 3600.0f % 24.0f);
    }
    public static int ToMinute(float _time)
    {
        return (int)(_time / 60.0f % 60.0f);
    }
    public static int ToSecond(float _time)
    {
        return (int)(_time % 60.0f);
    }

    /// <summary>
    /// Unix seconds are read as UTC, then shifted by the same five hours as Now.
    /// </summary>
    public static DateTime ToDateTime(long _unixTime)
    {
        return startUnixTime.AddSeconds(_unixTime).AddHours(-5.0);
    }

    /// <summary>
    /// Walks back a day at a time, today included, to the matching weekday and returns its
    /// midnight; GetNextEndDateTime walks forward and returns 23:59:59.
    /// </summary>
    public static DateTime GetLastStartDateTime(DayOfWeek _day)
    {
        tmpTime_ = Now;

        while (tmpTime_.DayOfWeek != _day)
        {
            tmpTime_ = tmpTime_.AddDays(-1);
        }

        tmpTime_ = new DateTime(tmpTime_.Year, tmpTime_.Month, tmpTime_.Day, 0, 0, 0);
        return tmpTime_;
    }

    public static DateTime GetNextEndDateTime(DayOfWeek _day)
    {
        tmpTime_ = Now;

        while (tmpTime_.DayOfWeek != _day)
        {
            tmpTime_ = tmpTime_.AddDays(1);
        }

        tmpTime_ = new DateTime(tmpTime_.Year, tmpTime_.Month, tmpTime_.Day, 23, 59, 59);
        return tmpTime_;
    }

    /// <summary>
    /// Moves Now by _hour hours (negative goes back) and cuts to the start of that hour.
    /// </summary>
    public static DateTime GetLastHourStartDateTime(int _hour)
    {
        tmpTime_ = Now;

        tmpTime_ = tmpTime_.AddHours(_hour);
        tmpTime_ = new DateTime(tmpTime_.Year, tmpTime_.Month, tmpTime_.Day, tmpTime_.Hour, 0, 0);
        return tmpTime_;
    }

    public static DateTime GetNextHourEndDateTime(int _hour)
    {
        tmpTime_ = Now;

        tmpTime_ = tmpTime_.AddHours(_hour);
        tmpTime_ = new DateTime(tmpTime_.Year, tmpTime_.Month, tmpTime_.Day, tmpTime_.Hour, 59, 59);
        return tmpTime_;
    }

    /// <summary>
    /// True only when cTime's calendar date is earlier than today's; time of day is ignored.
    /// </summary>
    public  static bool IsAfterDay(DateTime cTime)
    {
        DateTime now    = Now;
        DateTime _hour  = new DateTime(now.Year, now.Month, now.Day);
        DateTime _hour2 = new DateTime(cTime.Year, cTime.Month, cTime.Day);

        if (DateTime.Compare(_hour2, _hour) < 0)
        {
            return true;
        }

        return false;
    }

    public static float GetSecUntilTodaysEnd()
    {
        DateTime now = Now;
        float sec   = now.Hour * 60 * 60 + now.Minute * 60 + now.Second;

        return (24 * 60 * 60) - sec;
    }

    /// <summary>
    /// Full days left until Sunday ends plus seconds left today: Friday at 23:00 gives 2 × 86400 +
    /// 3600 = 176400.
    /// </summary>
    public static float GetSecUntilSeasonsEnd()
    {
        int _day = 7;

        switch (Now.DayOfWeek)
        {
            case DayOfWeek.Tuesday:     _day = 5; break;
            case DayOfWeek.Wednesday:   _day = 4; break;
            case DayOfWeek.Thursday:    _day = 3; break;
            case DayOfWeek.Friday:      _day = 2; break;
            case DayOfWeek.Saturday:    _day = 1; break;
            case DayOfWeek.Sunday:      _day = 0; break;
            case DayOfWeek.Monday:      _day = 6; break;
        }


        return (_day * 24 * 60 * 60) + GetSecUntilTodaysEnd();
    }
}
