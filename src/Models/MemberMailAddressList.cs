/*
 * Holds a list of member name and mail address pairs parsed from comma- or tab-separated text. The
 * list is serialized to JSON through a private "list" property, can be written back out as
 * comma-separated text, and resolves a member name to an address. Parsing and lookup both strip
 * half-width and full-width spaces from names, so "Alice Smith" and "AliceSmith" are treated as
 * the same name. Lookup tries an exact match first and then a case-insensitive substring match in
 * either direction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GalviZo.Common.Types;
using Newtonsoft.Json;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Models
{
    public class MemberMailAddressList : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Either separator may split a line, so comma-separated and tab-separated text can be
        /// pasted alike.
        /// </summary>
        private static readonly char[] XSV_SEPARATOR = new char[] { XSVReader.CSV_SEPARATOR, XSVReader.TSV_SEPARATOR };

        private const string TSV_SEPARATOR = "\t";
        /// <summary>
        /// The space after the comma is harmless on re-parse, because addresses are trimmed and
        /// names lose all spaces, so "Alice, a@x" reads back as "Alice" and "a@x".
        /// </summary>
        private const string CSV_SEPARATOR = ", ";

        private readonly string NEWLINE = Environment.NewLine;

        /// <summary>
        /// The JsonProperty attribute lets the private list be serialized and deserialized even
        /// though it is not public.
        /// </summary>
        [JsonProperty("list")]
        private IReadOnlyCollection<MemberMailAddress> List { get; set; }

        public MemberMailAddressList(string text)
        {
            this.List = this.ConvertToListFromXSV(XSV_SEPARATOR, text);
        }

        public MemberMailAddressList()
        {
            this.List = new List<MemberMailAddress>();
        }

        public string ToCSV()
        {
            // An empty list yields an empty string rather than a blank line.
            if (this.List.Any())
            {
                var builder = new StringBuilder();

                foreach (var li in this.List)
                {
                    builder.Append(li.MemberName);
                    builder.Append(CSV_SEPARATOR);
                    builder.Append(li.MailAddress);
                    builder.Append(this.NEWLINE);
                }

                return builder.ToString();
            }

            return string.Empty;
        }

        public string GetMailAddress(string settingMemberName)
        {
            // A null or empty name returns an empty string rather than throwing.
            if (string.IsNullOrEmpty(settingMemberName))
            {
                return string.Empty;
            }

            // 半角,全角スペースを外して比較を行う
            settingMemberName = settingMemberName.Replace(" ", "").Replace("　", "");

            // 3. 文字列連携設定のメンバー名と一致するメンバー名が見つかればそのメールアドレスを返す
            var member = this.List.FirstOrDefault(l => l.MemberName == settingMemberName);
            // The exact match is case-sensitive, and with duplicate names the first entry wins.
            if (member != null)
            {
                return member.MailAddress;
            }

            // 4. 部分一致するメールアドレスが見つかれば、そのメールアドレスを返す
            var matchMember = this.List.FirstOrDefault(l => this.IsPartMatch(settingMemberName, l.MemberName));
            if (matchMember != null)
            {
                return matchMember.MailAddress;
            }

            // 5. メールアドレスが見つからなかった場合、空文字を返す
            return string.Empty;
        }

        /// <summary>
        /// Each line yields one entry from its first two fields, and any fields after the second
        /// are ignored.
        /// </summary>
        private List<MemberMailAddress> ConvertToListFromXSV(char[] separator, string text)
        {
            var list = new List<MemberMailAddress>();

            using (var sr = new StringReader(text))
            {
                var xsvReader = new XSVReader(sr, separator);

                while (true)
                {
                    var line = xsvReader.ReadLine();

                    // A null line marks the end of the text.
                    if (line == null)
                    {
                        break;
                    }

                    try
                    {
                        // Names lose every half-width and full-width space, so they line up with
                        // the stripped query in GetMailAddress; addresses are only trimmed at the
                        // ends.
                        var newMemberAddress = new MemberMailAddress()
                        {
                            MemberName = line[0].Replace(" ", "").Replace("　", ""),
                            MailAddress = line[1].Trim()
                        };

                        list.Add(newMemberAddress);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // A line whose field access throws ArgumentOutOfRangeException is skipped,
                        // so it adds no entry.
                        continue;
                    }
                }
            }

            return list;
        }

        // 部分一致する単語か確認
        private bool IsPartMatch(
                        string settingMemberName,
                        string memberName)
        {
            // The result is true when either name contains the other, ignoring case.
            return settingMemberName.IndexOf(
                                    memberName,
                                    StringComparison.OrdinalIgnoreCase)
                                        >= 0
                    || memberName.IndexOf(
                                    settingMemberName,
                                    StringComparison.OrdinalIgnoreCase)
                                        >= 0;
        }
    }
}
