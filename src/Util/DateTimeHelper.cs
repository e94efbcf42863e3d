/*
 * Formats DateTime values as fixed strings, turns them into Unix-epoch seconds, measures signed
 * differences in a chosen unit and reads a birth date out of an identity-number string.
 * GetDateTimeDiff takes its unit from the nested EnumDateTimeDiff, whose members start at 1, and
 * no method keeps state between calls.
 */
using System;
using System.Collections.Generic;

namespace PushPlatform.Common.Util
{
    /// <summary>
    /// 日 期辅助类
    /// </summary>
    public static class DateTimeHelper
    {
        public static string ToDateString(this DateTime time)
        {
            return time.ToString("yyyy-MM-dd");
        }
        public static string ToDateTimeString(this DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }
        public static string ToTimeString(this DateTime time)
        {
            return time.ToString("HH:mm:ss");
        }
        /// <summary>
        /// 将时间字符串转换为yyyy-MM-dd格式字符串
        /// </summary>
        /// <param name="timestr"></param>
        /// <returns></returns>
        public static string ToDateString(string timestr)
        {
            // The initial value is always overwritten by TryParse; when parsing fails, null
            // included, the input string is returned unchanged.
            DateTime time = DateTime.Now;
            if (DateTime.TryParse(timestr, out time))
            {
                return time.ToString("yyyy-MM-dd");
            }
            else
            {
                return timestr;
            }
        }

        /// <summary>
        /// 得到时间戳（格林威治时间1970年01月01日00时00分00秒起至现在的总秒数-格林威治时区-GMT）
        /// </summary>
        /// <returns></returns>
        public static long GetTimestamp(this DateTime datetime)
        {
            // The Kind of datetime is not consulted, so a UTC value matches GetCurrentTimestamp.
            // Integer division drops the sub-second part: 1970-01-02 00:00:00.9 is 864009000000
            // ticks, / 10000000 = 86400.
            System.DateTime time1 = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            long t = (datetime.Ticks - time1.Ticks) / 10000000;    //除10000000调整为10位
            return t;
        }
        public static long GetCurrentTimestamp()
        {
            return (DateTime.UtcNow.Ticks - new System.DateTime(1970, 1, 1, 0, 0, 0, 0).Ticks) / 10000000;
        }
        /// <summary>
        /// 比较当前DateTime参数对象是否大于一个DateTime对象
        /// </summary>
        /// <returns></returns>
        public static bool Compare(this DateTime datetime1, DateTime datetime2)
        {
            // True only when datetime1 is strictly later; equal values give false.
            return DateTime.Compare(datetime1, datetime2) > 0;
        }
        /// <summary>
        /// 得到两个日期差
        /// </summary>
        /// <param name="datetime1">起始日期</param>
        /// <param name="datetime2">结束日期</param>
        /// <param name="diffType">日期比较类型（秒、分钟、小时、天、星期、月、年）</param>
        /// <returns>返回差值</returns>
        public static double GetDateTimeDiff(this DateTime datetime1, DateTime datetime2, EnumDateTimeDiff diffType)
        {
            TimeSpan ts1 = new TimeSpan(datetime1.Ticks);
            TimeSpan ts2 = new TimeSpan(datetime2.Ticks);
            // The result is datetime1 minus datetime2, so it is positive when datetime1 is later.
            TimeSpan ts = ts1.Subtract(ts2);
            switch (diffType)
            {
                case EnumDateTimeDiff.Seconds:
                    return ts.TotalSeconds;
                case EnumDateTimeDiff.Minutes:
                    return ts.TotalMinutes;
                case EnumDateTimeDiff.Hours:
                    return ts.TotalHours;
                case EnumDateTimeDiff.Days:
                    return ts.TotalDays;
                case EnumDateTimeDiff.Weeks:
                    // Weeks, months and years use fixed 7, 30 and 365 day lengths and Math.Round's
                    // default to-even rule: 45 days is 1.5 months, rounded to 2, and 75 days is
                    // 2.5, also rounded to 2.
                    return Math.Round(ts.TotalDays / 7, 0);
                case EnumDateTimeDiff.Months:
                    return Math.Round(ts.TotalDays / 30, 0);
                case EnumDateTimeDiff.Years:
                    return Math.Round(ts.TotalDays / 365, 0);
                // Any value outside the seven members, including the default 0, yields 0.
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 根据身份证得到生日(时间)
        /// </summary>
        /// <param name="id_card"></param>
        /// <returns></returns>
        public static DateTime? GetBirthDayById_Card(string id_card)
        {
            // A 15-character number takes six digits from index 6 behind a "19" prefix, and any
            // other length takes eight. Dashes inserted at 4 and 7 give yyyy-MM-dd, so 20000131
            // becomes 2000-01-31. Null or a too-short string throws in Substring.
            var result = (id_card.Length == 15 ? "19" + id_card.Substring(6, 6) : id_card.Substring(6, 8)).Insert(4, "-").Insert(7, "-");
            DateTime time = new DateTime();
            // A digit run that is not a real date, such as month 13, fails the parse and yields
            // null.
            if (DateTime.TryParse(result,out time))
                return time;
            return null;
        }
        /// <summary>
        /// 得到下次复诊时间（上次复诊时间后6个月）
        /// </summary>
        /// <param name="configId">上次复诊类型</param>
        /// <param name="recentVisitTime"></param>
        /// <returns></returns>
        public static DateTime GetNextVisitTime(string configId, DateTime? recentVisitTime)
        {
            // A null visit time becomes DateTime.MinValue, giving 0001-07-01. AddMonths clamps to
            // the month's last day, so 2023-08-31 gives 2024-02-29.
            return recentVisitTime.GetValueOrDefault().AddMonths(6);
        }
        /// <summary>
        /// 日期比较（年、月、星期、天、时、分、秒）
        /// </summary>
        public enum EnumDateTimeDiff
        {
            /// <summary>
            /// 秒
            /// </summary>
            Seconds = 1,
            /// <summary>
            /// 分钟
            /// </summary>
            Minutes,
            /// <summary>
            /// 小时
            /// </summary>
            Hours,
            /// <summary>
            /// 天
            /// </summary>
            Days,
            /// <summary>
            /// 星期
            /// </summary>
            Weeks,
            /// <summary>
            /// 月
            /// </summary>
            Months,
            /// <summary>
            /// 年
            /// </summary>
            Years
        }
    }
}
