/*
 * Parses strings to int or DateTime with a fallback chosen by the caller, and checks whether a
 * string is made only of ASCII digits.
 */
using System;

namespace Jalronia.Common
{
    /// <summary>
    /// 数据校验与转换
    /// </summary>
    public static class Validator
    {
        #region 转换
        public static int StrToInt(string str, int defValue)
        {
            int _n;
            // TryParse fails on null, empty, non-numeric or overflowing text, so "abc" or
            // "99999999999" both give defValue.
            return int.TryParse(str, out _n) ? _n : defValue;
        }
        public static DateTime StrToDate(string str, DateTime defValue)
        {
            DateTime _d;
            return DateTime.TryParse(str, out _d) ? _d : defValue;
        }
        #endregion

        #region 校验
        /// <summary>
        /// 是否为非空的数字串
        /// </summary>
        public static bool IsNumeric(string str)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            foreach (char c in str)
            {
                // Only '0' to '9' pass, so "-5", "1.5" and " 7" are rejected. There is no length
                // limit, so a true result does not mean StrToInt can parse the string.
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }
        #endregion
    }
}
