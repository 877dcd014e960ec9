/*
 * Checks the request mail and appointment commands and the OutlookService steps behind the request
 * mail. These cover when the commands are enabled, how the body groups issues, how the subject is
 * chosen, who receives the mail, and how a display name is matched to a member. Private steps are
 * reached by reflection through TestReview.Call, while GetBodyForMail and SearchMember are called
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Commands;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Properties;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Services;
using LightningReview.ExtensionFramework;
using Xunit;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Tests
{
    public class RequestMailTests
    {
        private static readonly string NL = Environment.NewLine;

        [Fact]
        public void CommandsAreEnabledOnceTheReviewHasAFilePath()
        {
            var window = new ReviewWindow();
            var app = new App { ActiveReviewWindow = window };
            var mail = new CreateRequestMailCommand { App = app };
            var appointment = new CreateAppointmentCommand { App = app };
            // A new ReviewWindow has an empty FilePath, so both commands are expected to be
            // disabled until a path is set on the same window the App hands out.
            Assert.False(mail.CanExecute(null));
            Assert.False(appointment.CanExecute(null));

            window.FilePath = "/reviews/design.lrx";
            Assert.True(mail.CanExecute(null));
            Assert.True(appointment.CanExecute(null));
        }

        [Fact]
        public void BodyListsExcludedIssuesFirstThenEachPersonsIssuesInStatusOrder()
        {
            // Issues 1 to 3 fill the leading sections: GoodPoint type, then NeedToFix "No", then
            // Confirmed. Each open issue goes under whoever acts next: the assignee for NotRevised
            // and CorrectionPolicyApproved (6, 5), and the confirmer for CorrectionPolicyExamined
            // and Revised (7, 4, 8). So all five fall to Sato, and Tanaka gets no section.
            var issues = new List<IIssue>
            {
                new Issue { Id = "1", Type = "GoodPoint", NeedToFix = "No", Status = "Confirmed" },
                new Issue { Id = "2", NeedToFix = "No", Status = "Confirmed" },
                new Issue { Id = "3", Status = "Confirmed", AssignedTo = "Sato" },
                new Issue { Id = "4", Status = "Revised", AssignedTo = "Tanaka", ConfirmedBy = "Sato" },
                new Issue { Id = "5", Status = "CorrectionPolicyApproved", AssignedTo = "Sato", ConfirmedBy = "Tanaka" },
                new Issue { Id = "6", Status = "NotRevised", AssignedTo = "Sato", ConfirmedBy = "Tanaka" },
                new Issue { Id = "7", Status = "CorrectionPolicyExamined", AssignedTo = "Tanaka", ConfirmedBy = "Sato" },
                new Issue { Id = "8", Status = "Revised", AssignedTo = "Tanaka", ConfirmedBy = "Sato" },
            };

            var body = OutlookService.GetBodyForMail(issues, "Suzuki", "/reviews/design.lrx");

            Assert.True(body.result);
            // Within a person, sections are expected in status order, ids sharing a status are
            // joined with ", " as in 4, 8, and the text ends with a newline after the end line.
            Assert.Equal(
                string.Format(Resources.MessageSender1, "Suzuki") + NL + Resources.MessageDealWithReviewFile0 + NL + "<file:/reviews/design.lrx>" +
                NL + NL + Resources.MessageGoodPoint0 + NL + "ID=1" +
                NL + NL + Resources.MessageNotNeedToFix0 + NL + "ID=2" +
                NL + NL + Resources.MessageConfirmed0 + NL + "ID=3" +
                NL + NL + string.Format(Resources.MessageUser1, "Sato") +
                NL + Resources.MessageNotRevised0 + NL + "ID=6" +
                NL + Resources.MessageCorrectionPolicyExamined0 + NL + "ID=7" +
                NL + Resources.MessageCorrectionPolicyApproved0 + NL + "ID=5" +
                NL + Resources.MessageRevised0 + NL + "ID=4, 8" +
                NL + NL + Resources.MessageEnd0 + NL,
                body.message);
        }

        [Fact]
        public void SubjectFollowsTheOneSharedOpenStatusAndTheReviewName()
        {
            var app = new App { ActiveReviewWindow = new ReviewWindow { FilePath = "/reviews/design.lrx" } };
            var revised = new List<IIssue>
            {
                new Issue { Id = "1", Status = "Revised" },
                new Issue { Id = "2", Status = "NotRevised", Type = "GoodPoint" },
                new Issue { Id = "3", Status = "Revised" },
            };
            var mixed = new List<IIssue> { revised[0], new Issue { Id = "4", Status = "NotRevised" } };

            // Issue 2 is a GoodPoint, and the expected Revised shows it does not break the shared
            // status of issues 1 and 3; Revised mixed with NotRevised is expected to give Unset.
            Assert.Equal("Revised", TestReview.Call("GetSelectedIssueStatus", revised).ToString());
            Assert.Equal("Unset", TestReview.Call("GetSelectedIssueStatus", mixed).ToString());

            app.ActiveReviewWindow.ReviewSetting.Name = "Design01";
            // The subject is expected to be the given prefix followed by the review name in square
            // brackets.
            Assert.Equal(Resources.MailSubjectRevised0 + "[Design01]", TestReview.Call("GetSubject", app, Resources.MailSubjectRevised0));
            // When the review name equals the ReviewName0 resource, the bracket is expected to
            // hold the file name without extension, design from /reviews/design.lrx.
            app.ActiveReviewWindow.ReviewSetting.Name = Resources.ReviewName0;
            Assert.Equal(Resources.MailSubjectDefault0 + "[design]", TestReview.Call("GetSubject", app, Resources.MailSubjectDefault0));
        }

        [Fact]
        public void MailGoesToTheNextActorsAndCopiesTheOtherMembersButTheUser()
        {
            // The user name carries a suffix, yet the member Suzuki is expected in neither list,
            // so the user must be matched to that member without an exact name match.
            var app = TestReview.Create("Suzuki (Dev)");
            app.ActiveReviewWindow.ReviewSetting.Members.AddRange(new[] { "Sato", "Tanaka", "Suzuki", "Ito", "Kato" }.Select(name => new ReviewMember { Name = name }));
            // Kato has no address, so Kato, the assignee of issue 3, is expected in neither list.
            TestReview.SaveAddresses(app, "Sato, sato@example.com\nTanaka, tanaka@example.com\nSuzuki, suzuki@example.com\nIto, ito@example.com");
            var issues = new List<IIssue>
            {
                new Issue { Id = "1", Status = "NotRevised", AssignedTo = "Tanaka", ConfirmedBy = "Ito" },
                new Issue { Id = "2", Status = "Revised", AssignedTo = "Ito", ConfirmedBy = "Sato" },
                new Issue { Id = "3", Status = "NotRevised", AssignedTo = "Kato" },
            };

            var (to, cc) = ((List<string>, List<string>))TestReview.Call("GetToAndCcForMail", app, issues);

            // To follows each issue's next actor in issue order: Tanaka revises issue 1, and Sato
            // confirms the revised issue 2. Ito, a member with an address who acts on nothing
            // open, goes to Cc.
            Assert.Equal(new[] { "tanaka@example.com", "sato@example.com" }, to);
            Assert.Equal(new[] { "ito@example.com" }, cc);
        }

        [Fact]
        public void SearchMemberPrefersExactNameThenTheLongestMatchingPart()
        {
            var service = new OutlookService();
            var members = new List<IReviewMember> { new ReviewMember { Name = "Sato Taro" }, new ReviewMember { Name = "Sato" }, new ReviewMember { Name = "Ichi" }, new ReviewMember { Name = "Tanaka" } };

            // The full-width parentheses are expected not to stop the exact match with the member
            // Sato, which wins over Sato Taro.
            Assert.Equal("Sato", service.SearchMember("（Sato）", members));
            // No member equals "Ichiro Tanaka", so the longer contained name Tanaka is expected to
            // win over Ichi.
            Assert.Equal("Tanaka", service.SearchMember("Ichiro Tanaka", members));
            // An empty name is expected to give an empty string rather than any member.
            Assert.Equal(string.Empty, service.SearchMember(string.Empty, members));
        }
    }
}
