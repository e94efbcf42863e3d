namespace PushPlatform.Common.Tests
{
    using PushPlatform.Common.Util;
    using Xunit;

    public class CalcTests
    {
        [Fact]
        public void ScientificNotationKeepsTheSign()
        {
            Assert.Equal(">1500", CalcUtil.CalcScientifiWithSymbol(">1.5", "3"));
            Assert.Equal("250", CalcUtil.CalcScientifiWithSymbol("2.5", "2"));
        }
    }
}
