/*
 * Adds a menu command that sends issues from the active review to OutlookService to build a
 * request mail. It uses the selected issues if there are any; otherwise it uses every issue whose
 * status is not Confirmed. Before calling the service, it stops with an error if any chosen issue
 * has not been saved yet. The service reports a failure as a flag and a message, and that message
 * is shown in an error box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Models;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Properties;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Services;
using LightningReview.ExtensionFramework;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Commands
{
    public class CreateRequestMailCommand : ExtensionCommand
    {
        public CreateRequestMailCommand() : base()
        {
            this.Title = Resources.MenuItem_CreateRequestMail0;
        }

        protected override bool OnCanExecute(object parameter)
        {
            if (string.IsNullOrEmpty(this.App.ActiveReviewWindow.FilePath))
            {
                return false;
            }

            return true;
        }

        protected override void OnExecute(object parameter = null)
        {
            // 指摘を取得
            var issues = new List<IIssue>();
            // A selection takes priority and is used as is, so selected issues are not filtered by
            // status.
            var selectedIssues = this.App.ActiveReviewWindow.GetSelectedIssues();
            if (selectedIssues.Any())
            {
                // 選択された指摘
                issues.AddRange(selectedIssues);
            }
            else
            {
                // すべての指摘
                foreach (var issue in this.App.ActiveReviewWindow.GetAllIssues())
                {
                    // 外部システム要対応の指摘は除く
                    if (issue.Status != OutlookIssueStatus.Confirmed.ToString())
                    {
                        // Issues left out here are the ones already marked Confirmed, so a mail
                        // built from all issues skips them.
                        issues.Add(issue);
                    }
                }
            }

            // 指摘が未保存。IDが0になっている
            const string notSavedIssueID = "0";
            // A single unsaved issue blocks the whole command rather than being skipped, so no
            // mail is built from a partly saved list.
            if (issues.Any(issue => issue.Id == notSavedIssueID))
            {
                MessageBox.Show(
                    Resources.ErrorNotSaveIssues0,
                    Resources.ApplicationName0,
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);

                return;
            }

            var outlookService = new OutlookService();

            // The service returns a pair: Item1 is the success flag and Item2 is the error text
            // shown below.
            var result = outlookService.CreateRequestMail(
                                            this.App,
                                            issues);

            if (!result.Item1)
            {
                MessageBox.Show(
                    result.Item2,
                    Resources.ApplicationName0,
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);

                return;
            }
        }
    }
}
