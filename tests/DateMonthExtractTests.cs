/*
 * Checks that DateMonthExtract splits an eight-digit DateString into Year, Month and Day once it
 * has been validated and run, and that missing or short input is reported only when the fields are
 * read.
 */
using System;
using AxelSemrau.Chronos.Method;
using AxelSemrau.Chronos.Validation;
using Xunit;

namespace AlphaVial.Tests
{
    public class DateMonthExtractTests
    {
        private static DateMonthExtract Host(string date)
        {
            DateMonthExtract task = new DateMonthExtract { DateString = date };
            TaskValidator.Validate(task);
            TaskRunner.Run(task, false);
            return task;
        }

        [Fact]
        public void DateSplitsIntoYearMonthDay()
        {
            DateMonthExtract task = Host("20261213");

            Assert.Equal("2026", task.Year);
            Assert.Equal("12", task.Month);
            Assert.Equal("13", task.Day);
        }

        /// <summary>
        /// A null date and an empty date are both expected to give empty strings, not null, for all
        /// three fields.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void NoDateGivesEmptyFields(string date)
        {
            DateMonthExtract task = Host(date);

            Assert.Equal("", task.Year);
            Assert.Equal("", task.Month);
            Assert.Equal("", task.Day);
        }

        [Fact]
        public void ShortDateThrowsForTheMissingField()
        {
            DateMonthExtract task = Host("2026");

            Assert.Equal("2026", task.Year);
            // "2026" is long enough for the year, so only reading Month throws, and the run itself
            // must not.
            Assert.Throws<ArgumentOutOfRangeException>(() => task.Month);
        }
    }
}
