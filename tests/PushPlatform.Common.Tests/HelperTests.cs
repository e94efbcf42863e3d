/*
 * Exercises the remaining helpers with one test each: the async runner and its callbacks, the
 * block-urn randomiser, and scientific-notation strings. It also covers the two expression
 * evaluators, the property-based equality comparer, and casts between the send-config and
 * push-style enums.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using PushPlatform.Common.Enumerate;
    using PushPlatform.Common.Util;
    using Xunit;

    public class HelperTests
    {
        /// <summary>
        /// If a callback never completes, the 10-second timeout turns the hang into a failure.
        /// </summary>
        [Fact(Timeout = 10000)]
        public async Task AsyncHelperReachesBothCallbacks()
        {
            int ran = 0, seen = 0, result = 0;
            // seen copies ran, so seen equals 1 only if the callback runs after the action.
            await AsyncHelper.RunAsync(() => { ran = 1; }, () => seen = ran);
            await AsyncHelper.RunAsync(() => 6 * 7, r => result = r);
            Assert.Equal(1, seen);
            Assert.Equal(42, result);
            // The action's exception surfaces through the awaited task, and a null callback is
            // accepted.
            await Assert.ThrowsAsync<InvalidOperationException>(() => AsyncHelper.RunAsync(() => { throw new InvalidOperationException(); }, null));
        }

        [Fact]
        public void BlockUrnGivesTheChanceOfTheUnderfilledArm()
        {
            var urn = new BlockUrnHelper(4);
            double rndNum;
            // A block of 4 holds 2 per arm. With nothing assigned the chance is 2/4 = 0.5. With
            // one already in the first arm, that arm has 1 of the 3 remaining slots, 0.333; with
            // one in the second, it has 2 of 3, 0.667.
            Assert.Equal(0.5, urn.GetRandomResult(1, 0, 0, out rndNum));
            // The drawn number comes back through rndNum and stays within 0.001 to 0.999.
            Assert.InRange(rndNum, 0.001, 0.999);
            Assert.Equal(0.333, urn.GetRandomResult(2, 1, 0, out rndNum));
            Assert.Equal(0.667, urn.GetRandomResult(2, 0, 1, out rndNum));
        }

        [Fact]
        public void CalcUtilWritesScientificNotation()
        {
            // The base is multiplied by ten to the index while a leading comparison sign is kept.
            // An empty or non-numeric base gives "0".
            Assert.Equal(">1500", CalcUtil.CalcScientifiWithSymbol(">1.5", "3"));
            Assert.Equal("250", CalcUtil.CalcScientifiWithSymbol("2.5", "2"));
            Assert.Equal("0", CalcUtil.CalcScientifiWithSymbol("", "2"));
            Assert.Equal("0", CalcUtil.CalcScientifiWithSymbol("abc", "2"));
            // Splitting ">1500" gives base ">1.5" and index "3", the inverse of the first call
            // above.
            Assert.Equal(">1.5", CalcUtil.GetScientifiBaseWithSymbol(">1500"));
            Assert.Equal("3", CalcUtil.GetScientifiIndexWithSymbol(">1500"));
        }

        [Fact]
        public void ExpressionHelperCalculatesAndJudges()
        {
            Assert.Equal(7, new ExpressionHelper<double>("1+2*3").Calculate());
            Assert.True(new ExpressionHelper<bool>("3 > 2").Judge());
            // A malformed formula fails in the constructor, and the message quotes the generated
            // statement "return 1+*;".
            var error = Assert.Throws<Exception>(() => new ExpressionHelper<double>("1+*"));
            Assert.Contains("return 1+*;", error.Message);
        }

        [Fact]
        public void CalculateFormulaHelperReturnsValueJudgeAndUnit()
        {
            Assert.Equal(2.5, new CalculateFormulaHelper<double>("5/2.0").Calculate());
            Assert.False(new CalculateFormulaHelper<bool>("1 > 2").Judge());
            string unit = null;
            // The formula may assign colUnit before returning, and Calculate(ref unit) hands that
            // value back.
            Assert.Equal(70, new CalculateFormulaHelper<int>("colUnit = \"kg\"; return 70;").Calculate(ref unit));
            Assert.Equal("kg", unit);
        }

        [Fact]
        public void ComparintUtilDistinctsByTheNamedFields()
        {
            var a = new Patient { Name = "Li", Age = 40 };
            var list = new[] { a, new Patient { Name = "Li", Age = 41 }, new Patient { Name = "Wang", Age = 40 } };
            // Only the named properties count. By Name the two Li entries match, giving 2; by Age
            // and Name all three differ.
            Assert.Equal(2, list.Distinct(new ComparintUtil<Patient>("Name")).Count());
            Assert.Equal(3, list.Distinct(new ComparintUtil<Patient>("Age", "Name")).Count());
            // With no property names, only the same instance counts as equal, so a, a and an equal
            // copy give 2.
            Assert.Equal(2, new[] { a, a, new Patient { Name = "Li", Age = 40 } }.Distinct(new ComparintUtil<Patient>()).Count());
            // Two patients whose Name is null compare equal on Name and collapse to one.
            Assert.Equal(2, new[] { a, new Patient { Age = 1 }, new Patient { Age = 2 } }.Distinct(new ComparintUtil<Patient>("Name")).Count());
        }

        [Fact]
        public void SendCfgTypeCastKeepsThePushStyleChannel()
        {
            // These casts keep the channel because the two enums share numeric values for these
            // members.
            Assert.Equal(PushStyle.短信, (PushStyle)SendCfgType.短信);
            Assert.Equal(PushStyle.微信, (PushStyle)SendCfgType.微信);
            Assert.Equal(SendCfgType.APP, (SendCfgType)PushStyle.APP);
            Assert.Equal(5, (int)PushStyle.站内推送);
        }
    }
}
