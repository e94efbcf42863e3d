/*
 * Converts Unix-epoch seconds to and from DateTime, compares dates, takes whole-number
 * differences, writes an age as years, months and days, and counts weeks between two dates.
 * GetDateDiff takes its unit from the nested EnumDateDiff, and the other methods stand alone with
 * no shared state.
 */
using System;

namespace PushPlatform.Common.Util
{
    /// <summary>
    /// 日期公共类
    /// </summary>
    public static class DateUtil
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
        /// 将时间戳转换为当前时区的时间
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime GetDateTime(long timestamp)
        {
            DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10000000 to get ticks: 86400 becomes
            // 864000000000 ticks, one day. A minus sign survives the concatenation, and a result
            // too large for long makes long.Parse throw.
            long t = long.Parse(timestamp + "0000000");
            System.TimeSpan toNow = new System.TimeSpan(t);
            return time.Add(toNow);
        }
        /// <summary>
        /// 得到时间戳（格林威治时间1970年01月01日00时00分00秒起至现在的总秒数-格林威治时区-GMT）
        /// </summary>
        /// <returns></returns>
        public static long GetTimestamp()
        {
            System.DateTime time1 = new System.DateTime(1970, 1, 1);
            long t = (DateTime.UtcNow.Ticks - time1.Ticks) / 10000000;    //除10000000调整为10位
            return t;
        }
        /// <summary>
        /// 比较两个DateTime对象
        /// dt1大于dt2则返回true
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        public static bool CompareDate(DateTime dt1, DateTime dt2)
        {
            return DateTime.Compare(dt1, dt2) > 0;
        }
        /// <summary>
        /// 得到两个日期差
        /// </summary>
        /// <param name="dt1">起始日期</param>
        /// <param name="dt2">结束日期</param>
        /// <param name="dateDiff">日期比较类型（秒、分钟、小时、天）</param>
        /// <returns>返回差值</returns>
        public static int GetDateDiff(DateTime dt1, DateTime dt2, EnumDateDiff dateDiff)
        {
            int dateDiffValue = 0;
            TimeSpan ts1 = new TimeSpan(dt1.Ticks);
            TimeSpan ts2 = new TimeSpan(dt2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2);
            switch (dateDiff)
            {
                case EnumDateDiff.秒:
                    // Convert.ToInt32 rounds to nearest with ties to even, so 1.5 days gives 2 and
                    // 2.5 days also gives 2. A span of more than about 68 years in seconds exceeds
                    // int and throws OverflowException.
                    dateDiffValue = System.Convert.ToInt32(ts.TotalSeconds);
                    break;
                case EnumDateDiff.分钟:
                    dateDiffValue = System.Convert.ToInt32(ts.TotalMinutes);
                    break;
                case EnumDateDiff.小时:
                    dateDiffValue = System.Convert.ToInt32(ts.TotalHours);
                    break;
                case EnumDateDiff.天:
                    dateDiffValue = System.Convert.ToInt32(ts.TotalDays);
                    break;
            }
            // A unit outside the four members, including 0, leaves the result at 0.
            return dateDiffValue;
        }
        /// <summary>
        /// 根据时间获取年龄
        /// </summary>
        /// <param name="dtBirthday"></param>
        /// <param name="dtNow"></param>
        /// <returns></returns>
        public static string GetAge(DateTime dtBirthday, DateTime dtNow)
        {
            string age = string.Empty;
            int iYears = 0;
            int iMonths = 0;
            int iDays = 0;

            // Subtracts like columns with borrowing on a local copy of dtNow. Take birthday
            // 2020-03-31 and now 2021-03-15: days 15 - 31 = -16, plus 28 for February 2021, gives
            // 12. Months 2 - 3 = -1 becomes 11, with the year moved back to 2020. Years are 0, so
            // the result is 11月12日.
            iDays = dtNow.Day - dtBirthday.Day;
            if (iDays < 0)
            {
                dtNow = dtNow.AddMonths(-1);
                iDays = iDays + System.DateTime.DaysInMonth(dtNow.Year, dtNow.Month);
            }
            iMonths = dtNow.Month - dtBirthday.Month;
            if (iMonths < 0)
            {
                iMonths = iMonths + 12;
                dtNow = dtNow.AddYears(-1);
            }
            iYears = dtNow.Year - dtBirthday.Year;
            if (iYears >= 1)
            {
                age = iYears.ToString() + "岁";
            }
            // Years appear from one upward, months only when non-zero and at most five years, and
            // days only below one year.
            if (iMonths > 0 && iYears <= 5)
            {
                age = age + iMonths.ToString() + "月";
            }
            if (iDays >= 0 && iYears < 1)
            {
                // A zero day count is written only when nothing else was, so two equal dates give
                // 0日.
                if (age.Length == 0 || iDays > 0)
                {
                    age += iDays.ToString() + "日";
                }
            }
            return age;
        }
        /// <summary>
        /// 两者日期相差多少周
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static int GetWeekSpace(DateTime start, DateTime end)
        {
            // Reversed arguments give the negated count.
            if (start > end) return -GetWeekSpace(end, start);

            int weeks = 0;

            // Counts each Sunday from start up to but not including end, one day at a time.
            // Saturday to the following Monday returns 1, and equal dates return 0.
            for (var day = start; day < end; day = day.AddDays(1))
            {
                if (day.DayOfWeek == DayOfWeek.Sunday) weeks++;
            }
            return weeks;
        }

        /// <summary>
        /// 日期比较类型
        /// </summary>
        public enum EnumDateDiff
        {
            秒 = 1,
            分钟 = 2,
            小时 = 3,
            天 = 4
        }
    }
}
