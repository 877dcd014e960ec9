// Stand-in for the host review program's extension framework: the interfaces through which an
// extension reads the open review, and plain data classes implementing them, as the host hands in.
using System.Collections.Generic;

namespace LightningReview.ExtensionFramework
{
    public interface IApp
    {
        /// <summary>Name of the user running the host</summary>
        string UserName { get; }

        IReviewWindow ActiveReviewWindow { get; }
    }

    public interface IReviewWindow
    {
        /// <summary>Review file path; empty while the review is not saved</summary>
        string FilePath { get; }

        IReviewSetting ReviewSetting { get; }

        IEnumerable<IDocument> Documents { get; }

        IEnumerable<IIssue> GetSelectedIssues();

        IEnumerable<IIssue> GetAllIssues();
    }

    public interface IReviewSetting
    {
        string Name { get; }

        string Goal { get; }

        string EndCondition { get; }

        IEnumerable<IReviewMember> Members { get; }
    }

    public interface IReviewMember
    {
        string Name { get; }

        bool Reviewer { get; }
    }

    public interface IIssue
    {
        string Id { get; }

        string Status { get; }

        string Type { get; }

        string NeedToFix { get; }

        string AssignedTo { get; }

        string ConfirmedBy { get; }
    }

    public interface IDocument
    {
        string AbsolutePath { get; }
    }

    public class App : IApp
    {
        public string UserName { get; set; }

        public ReviewWindow ActiveReviewWindow { get; set; } = new ReviewWindow();

        IReviewWindow IApp.ActiveReviewWindow => this.ActiveReviewWindow;
    }

    public class ReviewWindow : IReviewWindow
    {
        public string FilePath { get; set; } = string.Empty;

        public ReviewSetting ReviewSetting { get; set; } = new ReviewSetting();

        IReviewSetting IReviewWindow.ReviewSetting => this.ReviewSetting;

        public List<IDocument> Documents { get; } = new List<IDocument>();

        IEnumerable<IDocument> IReviewWindow.Documents => this.Documents;

        /// <summary>Every issue of the review</summary>
        public List<IIssue> Issues { get; } = new List<IIssue>();

        /// <summary>Issues selected in the issue list</summary>
        public List<IIssue> SelectedIssues { get; } = new List<IIssue>();

        public IEnumerable<IIssue> GetSelectedIssues()
        {
            return this.SelectedIssues;
        }

        public IEnumerable<IIssue> GetAllIssues()
        {
            return this.Issues;
        }
    }

    public class ReviewSetting : IReviewSetting
    {
        public string Name { get; set; }

        public string Goal { get; set; }

        public string EndCondition { get; set; }

        public List<IReviewMember> Members { get; } = new List<IReviewMember>();

        IEnumerable<IReviewMember> IReviewSetting.Members => this.Members;
    }

    public class ReviewMember : IReviewMember
    {
        public string Name { get; set; }

        public bool Reviewer { get; set; }
    }

    public class Issue : IIssue
    {
        public string Id { get; set; }

        public string Status { get; set; }

        public string Type { get; set; }

        public string NeedToFix { get; set; }

        public string AssignedTo { get; set; }

        public string ConfirmedBy { get; set; }
    }

    public class Document : IDocument
    {
        public string AbsolutePath { get; set; }
    }
}
