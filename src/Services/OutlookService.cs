/*
 * Builds Outlook items for the active review through Outlook COM interop: a request mail that
 * lists issues by who must act on them next, and a meeting request for the review members. Each
 * public entry point first checks that the Outlook ProgID is registered. It then builds a subject
 * from the review name, picks To and Cc member names, turns them into mail addresses through a
 * JSON member address list, and fills the body. The item is shown unsent so the user can finish
 * it. SearchMember matches the current user to a member name so the sender can be kept out of Cc.
 */
using GalviZo.Lakewood.Extensions.OutlookIntegration.Models;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Properties;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Utilities;
using LightningReview.ExtensionFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Outlook;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Services
{
    /// <summary>
    /// Holds no state besides two constants; each method reads what it needs from the IApp passed
    /// in, mostly through app.ActiveReviewWindow.
    /// </summary>
    public class OutlookService
    {
        /// <summary>
        /// Handed to AppointmentItem.Duration, which Outlook counts in minutes, so each meeting
        /// request lasts one hour.
        /// </summary>
        private const int c_Duration = 60;
        /// <summary>
        /// Looked up with Type.GetTypeFromProgID. A null type means the Outlook COM class is not
        /// registered, so both public methods return ErrorNotInstalledOutlook0 before any COM
        /// object is created.
        /// </summary>
        private const string c_OutlookProgID = "Outlook.Application";

        /// <summary>
        /// The subject comes from the status of the issues, To from the issues, Cc from the
        /// remaining members, and the body is built before Outlook is started. A false body result
        /// therefore returns without opening Outlook.
        /// </summary>
        public (bool result, string message) CreateRequestMail(IApp app, IList<IIssue> allTargetIssues)
        {
            if (Type.GetTypeFromProgID(c_OutlookProgID) == null)
            {
                return (false, Resources.ErrorNotInstalledOutlook0);
            }

            string subject;
            var status = GetSelectedIssueStatus(allTargetIssues);

            // Unset comes back both when no issue still needs action and when the remaining issues
            // have mixed statuses, and both give the default subject; NotRevised and
            // CorrectionPolicyApproved share one subject.
            switch (status)
            {
                case OutlookIssueStatus.Unset:
                    subject = GetSubject(app, Resources.MailSubjectDefault0);
                    break;
                case OutlookIssueStatus.NotRevised:
                case OutlookIssueStatus.CorrectionPolicyApproved:
                    subject = GetSubject(app, Resources.MailSubjectNotRevised0);
                    break;
                case OutlookIssueStatus.Revised:
                    subject = GetSubject(app, Resources.MailSubjectRevised0);
                    break;
                case OutlookIssueStatus.CorrectionPolicyExamined:
                    subject = GetSubject(app, Resources.MailSubjectCorrectionPolicyExamined0);
                    break;
                default:
                    subject = GetSubject(app, Resources.MailSubjectDefault0);
                    break;
            }

            (List<string> to, List<string> cc) = GetToAndCcForMail(app, allTargetIssues);

            var userName = app.UserName;
            var path = app.ActiveReviewWindow.FilePath;
            var body = GetBodyForMail(allTargetIssues, userName, path);
            if (!body.result)
            {
                return (false, Resources.ErrorNotSaveIssues0);
            }

            // A new Outlook Application object is created on each call, and the null check skips
            // filling in the item if CreateItem gives nothing back.
            var outlookApplication = new Application();
            var mailItem = (MailItem)outlookApplication.CreateItem(OlItemType.olMailItem);
            if (mailItem != null)
            {
                mailItem.Subject = subject;
                foreach (var address in to)
                {
                    // Add returns the new Recipient, whose Type is set at once to file the address
                    // under To or Cc. ResolveAll then checks all added addresses against the
                    // address book. Its return value is ignored, so unresolved entries stay in the
                    // item for the user to see.
                    mailItem.Recipients.Add(address).Type = (int)OlMailRecipientType.olTo;
                }
                foreach (var address in cc)
                {
                    mailItem.Recipients.Add(address).Type = (int)OlMailRecipientType.olCC;
                }
                mailItem.Recipients.ResolveAll();
                mailItem.Body = body.message;
                // Display(false) opens the item non-modally and nothing is sent here; the user
                // edits and sends it from Outlook.
                mailItem.Display(false);
            }
            return (true, string.Empty);
        }

        public (bool result, string message) CreateAppointment(IApp app)
        {
            if (Type.GetTypeFromProgID(c_OutlookProgID) == null)
            {
                return (false, Resources.ErrorNotInstalledOutlook0);
            }

            var outlookApplication = new Application();
            // Unlike the mail, To here is every reviewer member and Cc every other member, and the
            // current user is left out of both.
            var item = (AppointmentItem)outlookApplication.CreateItem(OlItemType.olAppointmentItem);
            (List<string> to, List<string> cc) = GetToAndCcForAppointment(app);

            if (item != null)
            {
                // Setting olMeeting makes the appointment a meeting request, so the recipients
                // added below are invited.
                item.MeetingStatus = OlMeetingStatus.olMeeting;
                item.Subject = GetSubject(app, Resources.MailSubjectAppointment0);
                item.Body = GetBodyForAppointment(app);
                item.Start = GetStartTime();
                item.Duration = c_Duration;
                foreach (var address in to)
                {
                    item.Recipients.Add(address).Type = (int)OlMailRecipientType.olTo;
                }
                foreach (var address in cc)
                {
                    item.Recipients.Add(address).Type = (int)OlMailRecipientType.olCC;
                }
                item.Recipients.ResolveAll();
                item.Display(false);
            }
            return (true, string.Empty);
        }


        /// <summary>
        /// Works on a copy so that the original list can be iterated while entries are removed from
        /// the copy. Good points, issues that need no fix, and confirmed issues are dropped,
        /// matching the fixed sections of GetBodyForMail, so the status is judged only on issues
        /// still waiting for an action.
        /// </summary>
        private OutlookIssueStatus GetSelectedIssueStatus(IList<IIssue> allTargetIssue)
        {
            var issues = allTargetIssue.ToList();
            foreach (var issue in allTargetIssue)
            {
                // All checks compare strings against enum names: Type against GoodPoint, NeedToFix
                // against No, Status against Confirmed.
                if (issue.Type == OutlookIssueStatus.GoodPoint.ToString())
                {
                    issues.Remove(issue);
                    continue;
                }

                if (issue.NeedToFix == OutlookIssueStatus.No.ToString())
                {
                    issues.Remove(issue);
                    continue;
                }

                if (issue.Status == OutlookIssueStatus.Confirmed.ToString())
                {
                    issues.Remove(issue);
                }
            }

            if (!(issues.Any()))
            {
                return OutlookIssueStatus.Unset;
            }

            var currentIssueStatus = issues.First().Status;

            // Example: statuses Revised and Revised give Revised; Revised and NotRevised give
            // Unset. Enum.Parse throws if the shared status text is not an OutlookIssueStatus
            // name.
            if (issues.All(i => i.Status == currentIssueStatus))
            {
                return (OutlookIssueStatus)Enum.Parse(typeof(OutlookIssueStatus), currentIssueStatus);
            }

            return OutlookIssueStatus.Unset;
        }

        /// <summary>
        /// Example: a template "S" and review name "Design" give "S[Design]"; an empty review name
        /// leaves the template unchanged.
        /// </summary>
        private string GetSubject(IApp app, string templateSubject)
        {
            if (string.IsNullOrEmpty(GetReviewName(app)))
            {
                return templateSubject;
            }
            return templateSubject + "[" + GetReviewName(app) + "]";
        }

        /// <summary>
        /// To holds the people who must act next on the given issues. Cc holds every other review
        /// member except the current user. Both lists are returned as mail addresses.
        /// </summary>
        private (List<string> To, List<string> Cc) GetToAndCcForMail(IApp app, IEnumerable<IIssue> issues)
        {
            var member = app.ActiveReviewWindow.ReviewSetting.Members.ToList();
            var nameList = member.Select(m => m.Name).ToList();

            List<string> to = new List<string>();

            ///<summary>
            ///記録の担当者、再確認対象者、再確認は作業者が変更されていたらその人宛に送る
            /// </summary>
            foreach (var issue in issues)
            {
                string user;
                // Assignees act next for NotRevised, CorrectionPolicyApproved and Confirmed, and
                // checkers act next for Revised and CorrectionPolicyExamined. Other statuses add
                // no one. Empty names and repeats are skipped, so each person is in To at most
                // once.
                switch (issue.Status)
                {
                    case nameof(OutlookIssueStatus.NotRevised):
                    case nameof(OutlookIssueStatus.CorrectionPolicyApproved):
                    case nameof(OutlookIssueStatus.Confirmed):
                        user = issue.AssignedTo;
                        if (string.IsNullOrEmpty(user) || to.Contains(user))
                        {
                            continue;
                        }
                        to.Add(user);
                        // Taking the recipient out of nameList keeps them out of Cc; List.Remove
                        // drops only the first equal entry.
                        nameList.Remove(user);
                        continue;

                    case nameof(OutlookIssueStatus.Revised):
                    case nameof(OutlookIssueStatus.CorrectionPolicyExamined):
                        user = issue.ConfirmedBy;
                        if (string.IsNullOrEmpty(user) || to.Contains(user))
                        {
                            continue;
                        }
                        to.Add(user);
                        nameList.Remove(user);
                        continue;
                    default:
                        continue;
                }
            }

            ///Ccは作業者の名前を消去
            string userName = SearchMember(app.UserName, member);
            // SearchMember maps the login user name onto a member name, so the sender is removed
            // from Cc even when spacing or brackets differ from the member list.
            nameList.RemoveAll(r => r == userName);
            // Names become addresses only here. Names without an address disappear, so To or Cc
            // can end up shorter than their name lists.
            return (GetAddressList(to, app), GetAddressList(nameList, app));
        }

        private (List<string> To, List<string> Cc) GetToAndCcForAppointment(IApp app)
        {
            var member = app.ActiveReviewWindow.ReviewSetting.Members.ToList();
            // The user is matched to a member name first, because the login name may not equal any
            // member name exactly.
            var selfName = SearchMember(app.UserName, member);

            //作業者本人はメンバーに含まれているが、差出人扱いなのでCCから省く処理が入っている
            member.RemoveAll(r => r.Name == selfName);
            var nameList = new List<string>(member.Select(m => m.Name));

            List<string> to = new List<string>();
            foreach (var mem in member)
            {
                // Reviewer members move to To and leave nameList, and everyone else stays for Cc;
                // the Contains check keeps a repeated member name from being added twice.
                if (mem.Reviewer)
                {
                    if (!to.Contains(mem.Name))
                    {
                        to.Add(mem.Name);
                        nameList.Remove(mem.Name);
                        continue;
                    }
                }
            }
            return (GetAddressList(to, app), GetAddressList(nameList, app));
        }

        private List<string> GetAddressList(IEnumerable<string> nameList, IApp app)
        {
            // The address file is loaded on every call, so a single mail or meeting reads it
            // twice. A null result gives an empty list, which leaves the item with no recipients.
            var mailAddress = ExtensionSettingPersistenceUtility.LoadJsonFile<MemberMailAddressList>(OutlookConstants.c_JsonFileName, app);
            if (mailAddress == null)
            {
                return new List<string>();
            }

            List<string> addressList = new List<string>();
            foreach (var name in nameList)
            {
                var address = mailAddress.GetMailAddress(name);
                addressList.Add(address);
            }
            // Empty addresses are removed so that a name without a stored address adds no blank
            // recipient.
            addressList.RemoveAll(address => address == string.Empty);
            return addressList;
        }

        private string GetReviewName(IApp app)
        {
            // A review name equal to the ReviewName0 resource, or an empty one, is replaced by the
            // review file name without its extension; for example, a path ending in spec.xml gives
            // spec. An unsaved review with no path gets an empty name.
            if (app.ActiveReviewWindow.ReviewSetting.Name == Resources.ReviewName0 || string.IsNullOrEmpty(app.ActiveReviewWindow.ReviewSetting.Name))
            {
                var path = app.ActiveReviewWindow.FilePath;

                if (!string.IsNullOrEmpty(path))
                {
                    return System.IO.Path.GetFileNameWithoutExtension(path);
                }

                return string.Empty;
            }
            return app.ActiveReviewWindow.ReviewSetting.Name;
        }

        /// <summary>
        /// Gives 9:00 local time on the next day, or on the following Monday when today is Friday.
        /// For example, a Thursday gives Friday 9:00, and a Saturday gives Sunday 9:00, since only
        /// Friday is treated specially.
        /// </summary>
        private DateTime GetStartTime()
        {
            DateTime today = DateTime.Today;
            TimeSpan startTime = new TimeSpan(9, 0, 0);

            if (DateTime.Today.DayOfWeek == DayOfWeek.Friday)
            {
                DateTime nextMonday = today.AddDays(3);
                return nextMonday + startTime;
            }

            DateTime tomorrow = today.AddDays(1);
            return tomorrow + startTime;
        }



        /// <summary>
        /// Builds the invitation text from the sender line, the organize line with the review name,
        /// then goal, end condition, review file path and document paths, each added only when
        /// present, and a closing message.
        /// </summary>
        private string GetBodyForAppointment(IApp app)
        {
            var name = GetReviewName(app);
            var body =
                string.Format(Resources.MessageSender1, app.UserName) +
                Environment.NewLine;
            body +=
                Environment.NewLine +
                string.Format(Resources.MessageOrganizeReview1, name) +
                Environment.NewLine;

            var goal = app.ActiveReviewWindow.ReviewSetting.Goal;
            if (!string.IsNullOrEmpty(goal))
            {
                body +=
                    Environment.NewLine +
                    Resources.MessageReviewGoal0 +
                    Environment.NewLine +
                    goal;
            }
            var endCondition = app.ActiveReviewWindow.ReviewSetting.EndCondition;
            if (!string.IsNullOrEmpty(endCondition))
            {
                body +=
                    Environment.NewLine +
                    Resources.MessageReviewEndCondition0 +
                    Environment.NewLine +
                    endCondition;
            }
            var path = app.ActiveReviewWindow.FilePath;

            if (!string.IsNullOrEmpty(path))
            {
                // Paths are wrapped in c_FilePathPrefix and c_FilePathSuffix, both for the review
                // file here and for each document below.
                body +=
                    Environment.NewLine +
                    Resources.MessageReviewFilePath0 +
                    Environment.NewLine +
                    OutlookConstants.c_FilePathPrefix + path + OutlookConstants.c_FilePathSuffix;
            }

            var documents = app.ActiveReviewWindow.Documents;
            List<string> nameList = new List<string>();
            foreach (var doc in documents)
            {
                // Documents without an absolute path are skipped; if none are left, the document
                // heading is left out as well.
                if (!string.IsNullOrEmpty(doc.AbsolutePath))
                {
                    nameList.Add(doc.AbsolutePath);
                }
            }

            if (nameList.Any())
            {
                body +=
                    Environment.NewLine +
                    Resources.MessageReviewDocumentPath0;
                StringBuilder docStringBuilder = new StringBuilder();
                foreach (var aName in nameList)
                {
                    docStringBuilder.Append(Environment.NewLine);
                    docStringBuilder.Append(OutlookConstants.c_FilePathPrefix);
                    docStringBuilder.Append(aName);
                    docStringBuilder.Append(OutlookConstants.c_FilePathSuffix);
                }
                // Each path in the builder already starts with a newline, so only a trailing
                // newline is added.
                body += $"{docStringBuilder}{Environment.NewLine}";
            }


            body +=
                Environment.NewLine +
                Environment.NewLine +
                Resources.MessageEnd0;
            return body;
        }

        /// <summary>
        /// Static and independent of the active window: it needs only the issues, the sender name
        /// and the review file path. The result is always true.
        /// </summary>
        public static (bool result, string message) GetBodyForMail(IEnumerable<IIssue> allTargetIssues, string userName, string reviewDataPath)
        {
            HashSet<string> userNameList = new HashSet<string>();
            Dictionary<(string to, string status), List<string>> issueIdList = new Dictionary<(string to, string status), List<string>>();
            List<string> goodPointIdList = new List<string>();
            List<string> notNeedToFixIdList = new List<string>();
            List<string> confirmedIdList = new List<string>();

            foreach (var issue in allTargetIssues)
            {
                // Check order matters: a good point is listed only as a good point even if
                // NeedToFix is No, and an issue that needs no fix is not also listed as confirmed.
                if (issue.Type == OutlookIssueStatus.GoodPoint.ToString())
                {
                    goodPointIdList.Add(issue.Id);
                    continue;
                }

                if (issue.NeedToFix == OutlookIssueStatus.No.ToString())
                {
                    notNeedToFixIdList.Add(issue.Id);
                    continue;
                }

                if (issue.Status == OutlookIssueStatus.Confirmed.ToString())
                {
                    confirmedIdList.Add(issue.Id);
                    continue;
                }

                var id = issue.Id;
                var status = issue.Status;
                // The recipient is the assignee for NotRevised and CorrectionPolicyApproved and
                // the checker for every other status, matching the To choice in GetToAndCcForMail.
                string to = issue.ConfirmedBy;
                if (status == OutlookIssueStatus.NotRevised.ToString() || status == OutlookIssueStatus.CorrectionPolicyApproved.ToString())
                {
                    to = issue.AssignedTo;
                }
                userNameList.Add(to);

                // Groups ids by recipient and status. For example, issues 3 and 5, both NotRevised
                // and assigned to X, end up under the key (X, NotRevised) as [3, 5].
                if (issueIdList.ContainsKey((to, status)))
                {
                    issueIdList[(to, status)].Add(id);
                }
                else
                {
                    issueIdList.Add((to, status), new List<string> { id });
                }
            }

            var body =
               string.Format(Resources.MessageSender1, userName);
            body +=
               Environment.NewLine +
               Resources.MessageDealWithReviewFile0 +
               Environment.NewLine +
               OutlookConstants.c_FilePathPrefix + reviewDataPath + OutlookConstants.c_FilePathSuffix;

            // The fixed sections for good points, no-fix issues and confirmed issues are written
            // only when they have ids, each joined by StringHelper.GetCommaSeparatedString.
            if (goodPointIdList.Count > 0)
            {
                body +=
                    Environment.NewLine +
                    Environment.NewLine +
                    Resources.MessageGoodPoint0 +
                    Environment.NewLine +
                    OutlookConstants.c_IssueIdsPrefix + StringHelper.GetCommaSeparatedString(goodPointIdList);
            }

            if (notNeedToFixIdList.Count > 0)
            {
                body +=
                    Environment.NewLine +
                    Environment.NewLine +
                    Resources.MessageNotNeedToFix0 +
                    Environment.NewLine +
                    OutlookConstants.c_IssueIdsPrefix + StringHelper.GetCommaSeparatedString(notNeedToFixIdList);
            }

            if (confirmedIdList.Count > 0)
            {
                body +=
                    Environment.NewLine +
                    Environment.NewLine +
                    Resources.MessageConfirmed0 +
                    Environment.NewLine +
                    OutlookConstants.c_IssueIdsPrefix + StringHelper.GetCommaSeparatedString(confirmedIdList);
            }

            // Each recipient gets a heading followed by their ids for NotRevised,
            // CorrectionPolicyExamined, CorrectionPolicyApproved and Revised, in that order.
            // Statuses outside these four are grouped above but are not written here.
            foreach (var name in userNameList)
            {
                body +=
                    Environment.NewLine +
                    Environment.NewLine;
                body += string.Format(Resources.MessageUser1, name);

                (string, string) key = (name, OutlookIssueStatus.NotRevised.ToString());
                if (issueIdList.TryGetValue(key, out List<string> idList))
                {
                    body +=
                        Environment.NewLine +
                        Resources.MessageNotRevised0 +
                        Environment.NewLine +
                        OutlookConstants.c_IssueIdsPrefix + StringHelper.GetCommaSeparatedString(idList);
                }

                key = (name, OutlookIssueStatus.CorrectionPolicyExamined.ToString());
                if (issueIdList.TryGetValue(key, out idList))
                {
                    body +=
                        Environment.NewLine +
                        Resources.MessageCorrectionPolicyExamined0 +
                        Environment.NewLine +
                        OutlookConstants.c_IssueIdsPrefix + StringHelper.GetCommaSeparatedString(idList);
                }

                key = (name, OutlookIssueStatus.CorrectionPolicyApproved.ToString());
                if (issueIdList.TryGetValue(key, out idList))
                {
                    body +=
                        Environment.NewLine +
                        Resources.MessageCorrectionPolicyApproved0 +
                        Environment.NewLine +
                        OutlookConstants.c_IssueIdsPrefix + StringHelper.GetCommaSeparatedString(idList);
                }

                key = (name, OutlookIssueStatus.Revised.ToString());
                if (issueIdList.TryGetValue(key, out idList))
                {
                    body +=
                        Environment.NewLine +
                        Resources.MessageRevised0 +
                        Environment.NewLine +
                        OutlookConstants.c_IssueIdsPrefix + StringHelper.GetCommaSeparatedString(idList);
                }

            }
            body +=
                Environment.NewLine +
                Environment.NewLine +
                Resources.MessageEnd0 +
                Environment.NewLine;
            return (true, body);
        }

        /// <summary>
        /// オートコンプリートから、メンバー名を探す
        /// </summary>
        /// <param name="user"></param>
        /// <param name="members"></param>
        public string SearchMember(string user, IList<IReviewMember> members)
        {
            // An empty user name matches nobody, and an empty member list returns the user name
            // unchanged.
            if (string.IsNullOrEmpty(user))
            {
                return string.Empty;
            }

            //xmlファイルのreviewSettingに記載のあるメンバーが0の場合
            if (!(members.Any()))
            {
                return user;
            }

            //名前の半角スペースを削除
            var userName = TrimReplace(user);
            // The exact match compares normalized strings on both sides but returns the member's
            // name as stored.
            var matchMember = members.Select(m => new { m, name = TrimReplace(m.Name) }).Where(a => a.name == userName).Select(a => a.m).FirstOrDefault();

            if (matchMember != null)
            {
                return matchMember.Name;
            }

            //完全一致するメンバーがなければ、文字列が一番長くマッチし、見つかったの先頭にあった人を選ぶ
            int maxCompareLength = 0;
            int notEmptyResultMaxCompareLength = 0;
            // Tries each start position in the user name. The loop stops once the text left from
            // that position is shorter than the best match found, because no later start can beat
            // it.
            for (int substringPos = 0; userName.Length - substringPos >= maxCompareLength && userName.Length > substringPos; substringPos++)
            {
                IReviewMember notEmptyResult = null;
                // Tries the longest substring first. A hit raises notEmptyResultMaxCompareLength
                // to its length, which ends this loop, so notEmptyResult is the first member whose
                // normalized name contains the longest substring found here. Lengths below the
                // current best are never tried, but equal lengths are.
                for (int compareLength = userName.Length - substringPos; compareLength >= Math.Max(maxCompareLength, notEmptyResultMaxCompareLength) && compareLength > 0; compareLength--)
                {
                    var compareString = userName.Substring(substringPos, compareLength);
                    notEmptyResult = members.FirstOrDefault(member => TrimReplace(member.Name).Contains(compareString));
                    if (notEmptyResult != null)
                    {
                        notEmptyResultMaxCompareLength = compareLength;
                    }
                }

                if (notEmptyResult != null)
                {
                    // A longer match always wins, and on equal length the member earlier in the
                    // list wins. Example: user ABCD with members [XBCY, ABZ]: start 0 finds AB in
                    // ABZ; start 1 finds BC in XBCY at the same length 2, and XBCY wins because it
                    // comes first.
                    if (matchMember == null || notEmptyResultMaxCompareLength > maxCompareLength)
                    {
                        matchMember = notEmptyResult;
                        maxCompareLength = notEmptyResultMaxCompareLength;
                    }
                    else if (notEmptyResultMaxCompareLength == maxCompareLength)
                    {
                        if (members.IndexOf(matchMember) > members.IndexOf(notEmptyResult))
                        {
                            matchMember = notEmptyResult;
                        }
                    }
                }
                // Reset so that the next start position's inner loop can again go down to the
                // overall best length.
                notEmptyResultMaxCompareLength = 0;
            }

            if (matchMember == null)
            {
                return string.Empty;
            }

            return matchMember.Name;
        }

        private static string TrimReplace(string name)
        {
            // Trims the name and removes ASCII and full-width spaces, tabs, and ASCII and
            // full-width parentheses, so "Name (Team)" and "Name（Team）" both become "NameTeam".
            return name.Trim().Replace(" ", string.Empty).Replace("　", string.Empty).Replace("\t", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).Replace("（", string.Empty).Replace("）", string.Empty);
        }
    }
}
