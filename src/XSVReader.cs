/*
 * Parses delimiter-separated text (CSV, TSV or any given separator chars) from a file or
 * TextReader into string fields, one character at a time. ReadField scans a single field and
 * reports whether it ended the record, FetchNextLine collects one record's fields into m_Splitted,
 * and the public ReadLine and Read consume that buffer either whole or one field at a time. Quoted
 * fields may hold separators, quotes and line breaks. The reader closes itself on reaching the end
 * of input, and Dispose closes it too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GalviZo.Lakewood.Common.Diagnostics;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration
{
    /// <summary>
    /// 一行ずつCSVListを取得するクラス
    /// </summary>
    public class XSVReader : IDisposable
    {
        /// <summary>CSVデータの区分読用</summary>
        public const char CSV_SEPARATOR = ',';
        /// <summary>TSV(TAB)データの区分読用</summary>
        public const char TSV_SEPARATOR = '\t';

        /// <summary>ダブルクォート</summary>
        private const char DOUBLE_QUOTATION = '"';
        /// <summary>ダブルクォートの文字列版</summary>
        private const string DOUBLE_QUOTATION_STRING = "\"";
        /// <summary>文字列に含まれるダブルクォート(エスケープしてある文字)</summary>
        private const string DOUBLE_DOUBLE_QUOTATION = "\"\"";

        /// <summary>Dispose状態</summary>
        private bool m_Disposed = false;
        /// <summary>区切り文字</summary>
        private char[] m_Separator;
        /// <summary>TextReaderインスタンス</summary>
        private TextReader m_TextReader;

        /// <summary>1行分の値リスト</summary>
        private List<String> m_Splitted;
        /// <summary>読み込んだ行数</summary>
        private int m_LineNumber;

        /// <summary>
        /// CSVファイルパス一行読みクラス作成
        /// </summary>
        /// <param name="filename">CSVファイルパス</param>
        /// <param name="encoding">エンコード</param>
        /// <param name="separator">区切り文字</param>
        public XSVReader(string filename, Encoding encoding, char[] separator)
        {
            Separator = separator;
            // The StreamReader opened here is owned by this instance and closed by it.
            m_TextReader = new StreamReader(filename, encoding);
            m_LineNumber = 0;
        }

        /// <summary>
        /// 区切文字指定してXSVファイル一行読みクラス作成
        /// </summary>
        /// <param name="reader">TextReaderインスタンス</param>
        /// <param name="separator">区切り文字</param>
        public XSVReader(TextReader reader, char[] separator)
        {
            PreCondition.CheckNotNull(reader);
            Separator = separator;
            // The given reader is held by reference, and Close calls its Close, so disposing this
            // object also closes the caller's reader.
            m_TextReader = reader;
            m_LineNumber = 0;
        }

        #region Implements IDisposable

        /// <summary>インスタンスの破棄</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// インスタンスの破棄
        /// </summary>
        /// <param name="disposing">終了しているかどうか</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Dispose any managed resource.
                    Close();
                }

                m_Disposed = true;
            }
        }

        /// <summary>
        /// ファイナライズ
        /// </summary>
        ~XSVReader()
        {
            // The finalizer passes false, so it never closes the reader; the underlying stream is
            // left to its own finalization.
            Dispose(false);
        }

        #endregion

        #region Implementations [ReadProperty]

        /// <summary>TextReaderを読み込む</summary>
        private TextReader BaseReader
        {
            get
            {
                LakewoodDebug.CheckTrue(IsOpened);
                return m_TextReader;
            }
        }
        /// <summary>TextReaderがNullかどうか</summary>
        private bool IsOpened
        {
            get { return (m_TextReader != null); }
        }
        /// <summary>1行の値リストが空かどうか</summary>
        private bool IsFetched
        {
            get { return m_Splitted != null && m_Splitted.Count > 0; }
        }

        #endregion
        #region Implements [ReadWriteProperty]

        /// <summary>区切り文字</summary>
        public char[] Separator
        {
            get { return m_Separator; }
            set { m_Separator = value; }
        }

        #endregion
        #region Implements [ReadProperty]

        /// <summary>行数</summary>
        public int LineNumber
        {
            get { return m_LineNumber; }
        }
        /// <summary>終了してるかどうか</summary>
        public bool IsFinished
        {
            // True once the input has been read to its end, which closes the reader, and no
            // fetched fields remain unread.
            get { return !IsFetched && !IsOpened; }
        }

        #endregion

        /// <summary>
        /// 1行ずつ読み込む
        /// </summary>
        /// <returns>値のリスト</returns>
        public List<String> ReadLine()
        {
            List<String> splitted = null;

            bool hasRealValue = false;

            do
            {
                if (!FetchNextLine())
                {
                    return splitted;
                }
                // Records whose fields are all empty, such as a blank line or ",,", are skipped
                // but still counted in LineNumber.
                hasRealValue = m_Splitted.Any(val => val != string.Empty);
            }
            while (!hasRealValue);

            if (IsFetched)
            {
                splitted = new List<string>();
                // A copy is returned and the buffer cleared, so the next call fetches a new
                // record; any fields left unread by Read are discarded when FetchNextLine starts a
                // new record.
                splitted.AddRange(m_Splitted);
                m_Splitted = null;
            }

            return splitted;
        }

        /// <summary>
        /// 値リストの中身を取り出す
        /// </summary>
        /// <returns>読み込んだリストの中身</returns>
        public string Read()
        {
            string value = null;
            // A new record is fetched only when the current one is used up; a blank line yields
            // one empty string, and null means the end of input.
            if (!IsFetched)
            {
                FetchNextLine();
            }
            if (IsFetched)
            {
                value = m_Splitted[0];
                m_Splitted.RemoveAt(0);
            }
            return value;
        }

        /// <summary>
        /// CSVデータ全ての読み込みを終了する
        /// </summary>
        private void Close()
        {
            if (m_TextReader != null)
            {
                m_TextReader.Close();
                m_TextReader = null;
            }
        }

        /// <summary>
        /// 次の行に入る
        /// </summary>
        /// <returns>入れたかどうか</returns>
        private bool FetchNextLine()
        {
            if (!IsOpened)
            {
                return false;
            }

            // Fields that end at a separator are added inside the loop; the field that ended the
            // record is added after it.
            m_Splitted = new List<string>();

            string value;

            while (!ReadField(out value))
            {
                m_Splitted.Add(value);
            }
            if (value != null)
            {
                m_Splitted.Add(value);
            }

            // Input ending with a line break leaves an empty trailing read at EOF, which is
            // dropped rather than reported. So "a,b\n" gives one record ["a","b"], and "a,b"
            // without the break gives the same record.
            if (!IsOpened && m_Splitted.Count == 1 && m_Splitted[0] == string.Empty)
            {
                m_Splitted = null;
                return false;
            }

            // This counts records, not physical lines: a quoted field spanning two lines adds only
            // one.
            ++m_LineNumber;

            return true;
        }

        /// <summary>
        /// 1文字ずつ読んで、区切る条件に達したら1行を区切る
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>1行が終わったか</returns>
        private bool ReadField(out string value)
        {
            bool OnQuotation = false;
            bool endOfLine = false;

            StringBuilder builder = new StringBuilder();

            int next = -1;
            while ((next = BaseReader.Read()) != -1)
            {
                //dobuleQuateがある時に急に区切りあったら、区切り文字列として受け入れる
                if (!OnQuotation && next == Separator.FirstOrDefault(s => s == next))
                {
                    break;
                }

                if (!OnQuotation)
                {
                    if (next == '\r')
                    {
                        // The paired LF after CR, or CR after LF, is consumed so that "\r\n" and
                        // "\n\r" each count as one break, while "\n\n" still gives a blank record.
                        if (BaseReader.Peek() == '\n')
                        {
                            BaseReader.Read();
                        }
                        endOfLine = true;
                        break;
                    }
                    else if (next == '\n')
                    {
                        if (BaseReader.Peek() == '\r')
                        {
                            BaseReader.Read();
                        }
                        endOfLine = true;
                        break;
                    }
                }

                if (next == '"')
                {
                    // The quote char is kept in the field and only toggles the state, so an
                    // escaped "" toggles twice and leaves quoting unchanged. An unclosed quote
                    // runs to EOF as one field.
                    OnQuotation = !OnQuotation;
                }
                builder.Append((char)next);
            }

            if (next == -1)
            {
                endOfLine = true;
                // Reaching EOF closes the reader at once, which makes IsOpened false for
                // FetchNextLine's trailing-record check and for every later read.
                Close();
            }

            string str = builder.ToString();

            value = DenormalizeString(str);

            return endOfLine;
        }

        /// <summary>
        /// 余計なダブルクォートを取り除く
        /// </summary>
        /// <param name="str">余計な文字を消した文字列</param>
        /// <returns></returns>
        private string DenormalizeString(string str)
        {
            // Only a fully quoted field is stripped: "\"a\"\"b\"" becomes a"b. A field with quotes
            // only inside, or a lone quote, is kept as read.
            if (str.Length > 1 && str.StartsWith(DOUBLE_QUOTATION_STRING) && str.EndsWith(DOUBLE_QUOTATION_STRING))
            {
                str = str.Substring(1, str.Length - 2);
                str = str.Replace(DOUBLE_DOUBLE_QUOTATION, DOUBLE_QUOTATION_STRING);
            }
            // Surrounding whitespace prevents stripping, so a space followed by "a" is returned
            // with both quotes and the space.
            return str;
        }
    }
}
