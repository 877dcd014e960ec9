/*
 * Checks the two private OutlookService steps that fill a meeting invitation, calling them by
 * reflection through TestReview.Call. The recipient test expects reviewers in To and the other
 * members in Cc, each in member order, with the running user left out even as a reviewer. The body
 * test expects a sender line and the review name, then only the sections that have a value, with
 * file links only for documents that have a non-empty path.
 */
using System;
using System.Collections.Generic;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Properties;
using LightningReview.ExtensionFramework;
using Xunit;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Tests
{
    public class AppointmentTests
    {
        [Fact]
        public void InvitationGoesToTheReviewersAndCopiesTheOthersButNotTheUser()
        {
            var app = TestReview.Create("Suzuki");
            var setting = app.ActiveReviewWindow.ReviewSetting;
            setting.Members.Add(new ReviewMember { Name = "Sato", Reviewer = true });
            // Suzuki is both the user and a reviewer, yet is expected in neither list.
            setting.Members.Add(new ReviewMember { Name = "Suzuki", Reviewer = true });
            setting.Members.Add(new ReviewMember { Name = "Ito" });
            setting.Members.Add(new ReviewMember { Name = "Tanaka", Reviewer = true });
            TestReview.SaveAddresses(app, "Sato, sato@example.com\nSuzuki, suzuki@example.com\nIto, ito@example.com\nTanaka, tanaka@example.com");

            // Call returns object, so the private method's result is cast to the tuple of two
            // string lists it returns.
            var (to, cc) = ((List<string>, List<string>))TestReview.Call("GetToAndCcForAppointment", app);

            Assert.Equal(new[] { "sato@example.com", "tanaka@example.com" }, to);
            Assert.Equal(new[] { "ito@example.com" }, cc);
        }

        [Fact]
        public void BodyHasOnlyTheSetSectionsAndDocumentsWithAPath()
        {
            var nl = Environment.NewLine;
            // EndCondition is left null, and the expected body has no section for it.
            var window = new ReviewWindow { FilePath = "/reviews/design.lrx", ReviewSetting = new ReviewSetting { Name = "Design01", Goal = "Find defects" } };
            window.Documents.Add(new Document { AbsolutePath = "/docs/spec.docx" });
            // A document with an empty path is expected to be left out of the document links.
            window.Documents.Add(new Document { AbsolutePath = string.Empty });
            var app = new App { UserName = "Suzuki", ActiveReviewWindow = window };

            Assert.Equal(
                string.Format(Resources.MessageSender1, "Suzuki") + nl +
                nl + string.Format(Resources.MessageOrganizeReview1, "Design01") + nl +
                nl + Resources.MessageReviewGoal0 + nl + "Find defects" +
                nl + Resources.MessageReviewFilePath0 + nl + "<file:/reviews/design.lrx>" +
                nl + Resources.MessageReviewDocumentPath0 + nl + "<file:/docs/spec.docx>" + nl +
                nl + nl + Resources.MessageEnd0,
                TestReview.Call("GetBodyForAppointment", app));
        }
    }
}
