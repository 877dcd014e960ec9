/*
 * Static string utilities that split free text on several separators, interleave a string between
 * characters, turn null into empty and join values with commas. The methods hold no state and
 * don't call one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration
{
    /// <summary>Stringに対しての拡張メソッド郡</summary>
    public class StringHelper
    {
        /// <summary>改行文字</summary>
        public const char SEPARATE_CHAR = '\n';
        /// <summary>改行文字(Stringで使えるやつ)</summary>
        public static readonly string SEPARATE_STRING = string.Format("{0}", SEPARATE_CHAR);
        /// <summary>"\n"にして欲しい文字列の並び</summary>
        private static readonly string[] SEPARATE_STRINGS = new string[]
        {
            Environment.NewLine, "\n", ",", "，", "、", "; ", ";", "；"
        };
        /// <summary>
        /// 一斉に改行文字列"\n"に変換して一つずつに分割する
        /// "," , "，" , "、" , "; " , ";" , "；" , "\r\n" , "\n"を変換対象とする
        /// </summary>
        /// <param name="input">変換したい文字列</param>
        /// <returns>文字列リスト</returns>
        public static string[] StringToken(string input)
        {
            // Order matters here. Environment.NewLine is replaced before "\n", and "; " before
            // ";", so "a; b、c" becomes "a\nb\nc" and splits to ["a","b","c"] with no leading
            // space. Adjacent separators yield empty entries, e.g. "a,,b" gives ["a","","b"].
            foreach (var s in SEPARATE_STRINGS)
            {
                input = input.Replace(s, SEPARATE_STRING);
            }
            return input.Split(SEPARATE_CHAR);
        }

        /// <summary>
        /// 文字列baseStringの文字の間に文字列insertStringを入れる
        /// 例） InsertStringInString("文字列","->") があったら、"文->字->列" になる
        /// </summary>
        /// <param name="baseString">取得したい文字列</param>
        /// <param name="insertString">文字列の間に入る文字列</param>
        /// <returns>文字列</returns>
        public static string InsertStringInString(string baseString, string insertString)
        {
            if (baseString.Length == 0)
            {
                return string.Empty;
            }
            // Each char is prefixed with insertString and the first prefix is then removed: "abc"
            // with "->" builds "->a->b->c" and returns "a->b->c". It works per UTF-16 char, so a
            // surrogate pair is split.
            return baseString.ToCharArray().Aggregate("", (tempStr, c) => $"{tempStr}{insertString}{c}").Remove(0, insertString.Length);
        }

        /// <summary>
        /// nullだったら空文字にして返却する
        /// </summary>
        /// <returns>null回避された文字列</returns>
        public static object GetAsNotNull(string s)
        {
            return s ?? string.Empty;
        }

        /// <summary>
        /// 文字列リストを、カンマ付き単一文字列に変換する
        /// </summary>
        /// <param name="values"></param>
        /// <returns>カンマ付き単一文字列</returns>
        public static string GetCommaSeparatedString(IEnumerable<string> values)
        {
            string wholeString = string.Empty;
            foreach (string value in values)
            {
                // The separator is added only once something has been written, so leading empty
                // values vanish while later ones stay: ["", "a", "", "b"] gives "a, , b".
                if (!string.IsNullOrEmpty(wholeString))
                {
                    wholeString += ", ";
                }
                wholeString += value;
            }
            return wholeString;
        }
    }
}
