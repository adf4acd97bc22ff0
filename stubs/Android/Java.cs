// Stand-in for the Java types of the Android host (Java.Lang, Java.IO, Java.Util) that the app calls,
// on System.DateTime, System.Math and System.IO.
using System;

namespace Java.Lang
{
    /// <summary>The base of every host object.</summary>
    public class Object : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public interface ICharSequence
    {
    }

    public static class Math
    {
        public const double Pi = System.Math.PI;

        public static double ToRadians(double degrees)
        {
            return degrees * System.Math.PI / 180.0;
        }

        public static double ToDegrees(double radians)
        {
            return radians * 180.0 / System.Math.PI;
        }

        public static int Min(int a, int b)
        {
            return System.Math.Min(a, b);
        }

        public static double Atan2(double y, double x)
        {
            return System.Math.Atan2(y, x);
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            AbsolutePath = System.IO.Path.GetFullPath(pathname);
        }

        public string AbsolutePath { get; }
    }
}

namespace Java.Net
{
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public static Locale Default { get; } = new Locale();
    }

    public enum CalendarField
    {
        DayOfWeek,
        HourOfDay,
        Minute,
        Second,
        Millisecond
    }

    /// <summary>The local time, on System.DateTime; days of the week run from Sunday as 1.</summary>
    public class Calendar : Java.Lang.Object
    {
        DateTime Time = DateTime.Now;

        public static Calendar GetInstance(Locale locale)
        {
            return new Calendar();
        }

        public int Get(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.DayOfWeek: return (int)Time.DayOfWeek + 1;
                case CalendarField.HourOfDay: return Time.Hour;
                case CalendarField.Minute: return Time.Minute;
                case CalendarField.Second: return Time.Second;
                default: return Time.Millisecond;
            }
        }

        public void Set(CalendarField field, int value)
        {
            // DayOfWeek is ignored here, while Java's Calendar moves the date to that day of the
            // week.
            switch (field)
            {
                case CalendarField.Second: Time = Time.AddSeconds(value - Time.Second); break;
                case CalendarField.Millisecond: Time = Time.AddMilliseconds(value - Time.Millisecond); break;
                case CalendarField.Minute: Time = Time.AddMinutes(value - Time.Minute); break;
                case CalendarField.HourOfDay: Time = Time.AddHours(value - Time.Hour); break;
            }
        }

        public long TimeInMillis => new DateTimeOffset(Time).ToUnixTimeMilliseconds();
    }

    public class BitSet : Java.Lang.Object
    {
        public System.Collections.Generic.HashSet<int> Bits = new System.Collections.Generic.HashSet<int>();

        public void Set(int index)
        {
            Bits.Add(index);
        }
    }
}

namespace Java.Util.Concurrent
{
    public class TimeUnit
    {
        readonly long Millis;

        TimeUnit(long millis)
        {
            Millis = millis;
        }

        public static readonly TimeUnit Days = new TimeUnit(86400000L);
        public static readonly TimeUnit Hours = new TimeUnit(3600000L);
        public static readonly TimeUnit Minutes = new TimeUnit(60000L);

        public long ToMillis(long duration)
        {
            return duration * Millis;
        }
    }
}
