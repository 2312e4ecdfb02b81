using System.Text;

namespace VTSoft.Utility
{
    /// <summary>The pinyin initials of Chinese text (the goods' BG_GoodsSpell, which the autocomplete matches).</summary>
    public static class StrToPinyin
    {
        /// <summary>Where each initial's characters start in GB2312 (A to Z; I, U and V start none of their own).</summary>
        private static readonly int[] areaCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062,
            49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481, 55290 };

        /// <summary>The initials in capitals, "面料" gives "ML"; other characters stay as they are.</summary>
        public static string GetChineseSpell(string text)
        {
            StringBuilder sb = new StringBuilder();
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            foreach (char c in text ?? "")
            {
                byte[] bytes = gb2312.GetBytes(c.ToString());
                int code = bytes.Length == 2 ? bytes[0] * 256 + bytes[1] : 0;
                char spell = c;
                for (int i = 0; i < 26; i++)
                    if (code >= areaCodes[i] && code < areaCodes[i + 1])
                        spell = (char)('A' + i);
                sb.Append(spell);
            }
            return sb.ToString();
        }
    }
}
