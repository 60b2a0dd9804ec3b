/*
 * Static helpers that cut substrings out of text, either between or around delimiters found by
 * case-insensitive ordinal search, or by clamped position; they share no state.
 */
using System;

namespace HWWirelessOptimizationTools
{
    public class JQ_String
    {
        /// <summary>
        /// 返回两字符串中间的内容
        /// </summary>
        /// <param name="ss">字符串</param>
        /// <param name="c1">字符1</param>
        /// <param name="c2">字符2</param>
        /// <returns></returns>
        public static string StrBetween(string ss, string c1, string c2)
        {
            // c2 is searched only after the end of c1, and its position is then shifted back into
            // ss: ss "a[b]c", c1 "[", c2 "]" gives index 1, index1 1+2=3, result "b".
            int index = ss.IndexOf(c1, StringComparison.OrdinalIgnoreCase);
            string ss1 = ss.Substring(index + c1.Length, ss.Length - (index + c1.Length));
            int index1 = ss1.IndexOf(c2, StringComparison.OrdinalIgnoreCase) + (index + c1.Length);
            // A missing c2 makes IndexOf return -1, which leaves index1 one below the start, so ""
            // is returned.
            if (index >= 0 && index1 >= index + c1.Length)
            {
                return ss.Substring(index + c1.Length, index1 - c1.Length - index);
            }
            else
            {
                return "";
            }

        }
        /// <summary>
        /// Same extraction as StrBetween, but a missing c2 returns ss unchanged instead of "".
        /// </summary>
        public static string StrBetween1(string ss, string c1, string c2)
        {
            int index = ss.IndexOf(c1, StringComparison.OrdinalIgnoreCase);
            string ss1 = ss.Substring(index + c1.Length, ss.Length - (index + c1.Length));
            int index1 = ss1.IndexOf(c2, StringComparison.OrdinalIgnoreCase) + (index + c1.Length);
            if (index >= 0 && index1 >= index + c1.Length)
            {
                return ss.Substring(index + c1.Length, index1 - c1.Length - index);
            }
            else
            {
                return ss;
            }

        }
        /// <summary>
        /// 返回字符串头部
        /// </summary>
        /// <param name="ss">字符串</param>
        /// <param name="c"> 字符</param>
        /// <returns></returns>
        public static string StrHead(string ss, string c)
        {
            int index = ss.IndexOf(c, StringComparison.OrdinalIgnoreCase);
            // A match at position 0 counts as no match, since there is no head text, and gives the
            // placeholder text.
            if (index > 0)
            {
                return ss.Substring(0, index);
            }
            else
            {
                return "无数据";
            }

        }
        public static string StrHead2(string ss, string c)
        {
            int index = ss.IndexOf(c, StringComparison.OrdinalIgnoreCase);
            if (index > 0)
            {
                // Skips just one character at the match: "k=v" with "=" gives "v"; for a longer c
                // its remaining characters stay in the result.
                return ss.Substring(index + 1, ss.Length - index - 1);
            }
            else
            {
                return ss;
            }

        }
        public static string Mid(string sSource, int iStart, int iLength)
        {
            int iStartR = iStart > sSource.Length ? sSource.Length : iStart;

            // Start and length are clamped to the string: Mid("abcdef", 4, 5) gives "ef", and a
            // start of 10 gives "".
            return sSource.Substring(iStartR, iStartR + iLength > sSource.Length ? sSource.Length - iStartR : iLength);
        }
    }
}
