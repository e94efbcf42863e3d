/*
 * Converts between plain numbers and mantissa/exponent pairs, keeping a leading ">" or "<" as a
 * prefix.
 */
namespace PushPlatform.Common.Util
{
    using System;

    public class CalcUtil
    {
        public static string ToScientific(double basenum, double indexnum)
        {
            double basenum10 = Math.Pow(10, indexnum);
            double unit = basenum * basenum10;
            // Casting to decimal makes the string print without exponent notation, e.g. (1.5, 3)
            // becomes "1500". Values beyond decimal's range throw OverflowException.
            return ((decimal)unit).ToString();
        }

        public static double GetScientificBaseNum(long number)
        {
            // The "E" format has six decimals: 12345 gives "1.234500E+004", so the mantissa is
            // 1.2345 and the exponent "+004" parses to 4.
            string scientific = number.ToString("E");
            string baseNumStr = scientific.Substring(0, scientific.IndexOf("E"));
            return Convert.ToDouble(baseNumStr);
        }

        public static int GetScientificIndexNum(long number)
        {
            string scientific = number.ToString("E");
            string indexNumStr = scientific.Substring(scientific.IndexOf("E") + 1);
            return Convert.ToInt32(indexNumStr);
        }

        public static string CalcScientifiWithSymbol(string basenum, string indexnum)
        {
            // If either string is null or empty, the result is "0", as it is when either string
            // fails to parse.
            if (StringUtil.IsNullOrEmpty(basenum) || StringUtil.IsNullOrEmpty(indexnum)) return "0";

            double dbasenum = 0;
            int indexnuminteger = 0;
            string symbol = "";

            // Only one leading symbol is removed, so (">1.5", "3") gives ">1500".
            if (basenum.StartsWith(">") || basenum.StartsWith("<"))
            {
                symbol = basenum.Substring(0, 1);
                basenum = basenum.Substring(1);
            }

            if (double.TryParse(basenum, out dbasenum) && int.TryParse(indexnum, out indexnuminteger))
                return symbol + ToScientific(dbasenum, indexnuminteger);
            else return "0";
        }

        public static string GetScientifiBaseWithSymbol(string Scientifi)
        {
            string symbol = "";
            if (Scientifi.StartsWith(">") || Scientifi.StartsWith("<"))
            {
                symbol = Scientifi.Substring(0, 1);
                Scientifi = Scientifi.Substring(1);
            }
            // The rest of the string must be an integer, or Convert.ToInt64 throws; ">12345" gives
            // ">1.2345". A null argument throws at StartsWith.
            return symbol + GetScientificBaseNum(Convert.ToInt64(Scientifi));
        }

        public static string GetScientifiIndexWithSymbol(string Scientifi)
        {
            if (Scientifi.StartsWith(">") || Scientifi.StartsWith("<"))
            {
                Scientifi = Scientifi.Substring(1);
            }
            // Unlike the mantissa version, this drops the symbol, so "<12345" gives "4".
            return GetScientificIndexNum(Convert.ToInt64(Scientifi)).ToString();
        }
    }
}
