using System;
using System.Text;

namespace VTSoft.Utility
{
    /// <summary>Amounts of money written in Chinese capitals, as on a bill.</summary>
    public static class StrToDaxie
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private const string Units = "分角元拾佰仟万拾佰仟亿拾佰仟万";

        /// <summary>The amount (rounded to fen) in capitals: 1234.5 gives 壹仟贰佰叁拾肆元伍角整, 0 gives 零元整; a negative amount starts with 负.</summary>
        public static string ConvertToCn(decimal money)
        {
            long fen = (long)Math.Round(Math.Abs(money) * 100, MidpointRounding.AwayFromZero);
            if (fen == 0) return "零元整";
            string digits = fen.ToString();
            StringBuilder sb = new StringBuilder();
            bool zero = false;
            for (int i = 0; i < digits.Length; i++)
            {
                int pos = digits.Length - 1 - i;
                int d = digits[i] - '0';
                if (d != 0)
                {
                    if (zero) sb.Append('零');
                    sb.Append(Digits[d]).Append(Units[pos]);
                    zero = false;
                }
                else
                {
                    zero = true;
                    // 元, 万 and 亿 stand even when their digit is 0 (万 only when its group holds a digit).
                    if (pos == 2 || pos == 10 || (pos == 6 && sb.Length > 0 && sb[sb.Length - 1] != '亿'))
                    {
                        sb.Append(Units[pos]);
                        zero = false;
                    }
                }
            }
            string result = sb.ToString();
            if (!result.EndsWith("分")) result += "整";
            return (money < 0 ? "负" : "") + result;
        }
    }
}
