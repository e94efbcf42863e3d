/*
 * Pins the date helpers to one fixed moment. It covers string formats, birth dates read from
 * 18-digit ID numbers, age text, differences by unit, signed week spans, the next visit date and
 * Unix timestamps.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using PushPlatform.Common.Util;
    using Xunit;

    public class DateTests
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 5, 14, 7, 9);

        [Fact]
        public void DateStringsUseTheFixedFormats()
        {
            Assert.Equal("2024-03-05", DateTimeHelper.ToDateString(Day));
            Assert.Equal("2024-03-05 14:07:09", DateUtil.ToDateTimeString(Day));
            Assert.Equal("14:07:09", DateTimeHelper.ToTimeString(Day));
            // String input is parsed and then reformatted, while text that does not parse comes
            // back unchanged.
            Assert.Equal("2024-03-05", DateTimeHelper.ToDateString("2024/3/5 8:00"));
            Assert.Equal("not a date", DateTimeHelper.ToDateString("not a date"));
        }

        [Fact]
        public void BirthdayComesFromTheIdCard()
        {
            // Characters 7 to 14 of the ID read as yyyyMMdd, here 19850723. In the second ID the
            // month is 13, so the result is null.
            Assert.Equal(new DateTime(1985, 7, 23), DateTimeHelper.GetBirthDayById_Card("110105198507230014"));
            Assert.Null(DateTimeHelper.GetBirthDayById_Card("110105198513230014"));
        }

        [Fact]
        public void AgeIsInYearsMonthsOrDays()
        {
            // Age text changes unit with the span: exactly 40 years gives 40岁, over three years
            // gives years and months, and under a year gives months and days (1 month 4 days
            // here).
            Assert.Equal("40岁", DateUtil.GetAge(new DateTime(1984, 3, 5), Day));
            Assert.Equal("3岁2月", DateUtil.GetAge(new DateTime(2020, 12, 20), Day));
            Assert.Equal("1月4日", DateUtil.GetAge(new DateTime(2024, 1, 30), Day));
        }

        [Fact]
        public void DateDifferencesAndWeekSpan()
        {
            var later = Day.AddDays(14).AddHours(6);
            // The later moment is 14 days 6 hours on: 14*24+6 = 342 hours, 14 whole days, 14.25
            // fractional days and 2 weeks.
            Assert.Equal(342, DateUtil.GetDateDiff(later, Day, DateUtil.EnumDateDiff.小时));
            Assert.Equal(14, DateUtil.GetDateDiff(later, Day, DateUtil.EnumDateDiff.天));
            Assert.Equal(14.25, DateTimeHelper.GetDateTimeDiff(later, Day, DateTimeHelper.EnumDateTimeDiff.Days));
            Assert.Equal(2, DateTimeHelper.GetDateTimeDiff(later, Day, DateTimeHelper.EnumDateTimeDiff.Weeks));
            // Compare is true when its first argument is later, so CompareDate with the order
            // swapped is false.
            Assert.True(DateTimeHelper.Compare(later, Day));
            Assert.False(DateUtil.CompareDate(Day, later));
            // The week span is signed: with the earlier date first it is +2, and reversed it is
            // -2.
            Assert.Equal(2, DateUtil.GetWeekSpace(Day, later));
            Assert.Equal(-2, DateUtil.GetWeekSpace(later, Day));
            // For visit type v1 the next visit falls six months after the given date.
            Assert.Equal(new DateTime(2024, 9, 5), DateTimeHelper.GetNextVisitTime("v1", new DateTime(2024, 3, 5)));
        }

        [Fact]
        public void TimestampsCountSecondsSince1970()
        {
            // One day after the epoch is 86400 seconds. GetDateTime turns the seconds back into
            // local time, hence ToLocalTime in the expected value.
            Assert.Equal(86400, DateTimeHelper.GetTimestamp(new DateTime(1970, 1, 2)));
            long now = DateUtil.GetTimestamp();
            // The two current-timestamp calls can straddle a second boundary, hence the one-second
            // tolerance.
            Assert.InRange(now - DateTimeHelper.GetCurrentTimestamp(), -1, 1);
            Assert.Equal(new DateTime(1970, 1, 2).ToLocalTime(), DateUtil.GetDateTime(86400));
        }
    }
}
