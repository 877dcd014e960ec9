/*
 * Acts as the host for the Outlook add-in. It registers the popup service, then builds an
 * in-memory review with a file path in a temporary folder, three members, three issues and one
 * document. It hands that App to the extension and activates it. It then prints every menu entry
 * the activation registered and runs each command whose CanExecute returns true, passing null both
 * times.
 */
using System;
using System.IO;
using GalviZo.Common.DI;
using GalviZo.DesktopAppFW.FrameworkCore.Services.ShowPopup;
using LightningReview.ExtensionFramework;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Example
{
    /// <summary>
    /// Does the host's part: hands the add-in a saved review, activates it, lists its menu entries
    /// and runs their commands.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // This is registered before activation so that anything reading IShowPopupService from
            // IoC finds it, because IoC.Get indexes its dictionary and throws on a missing type.
            IoC.Register<IShowPopupService>(new ShowPopupService());

            var folder = Path.Combine(Path.GetTempPath(), "outlook-integration-example");
            // CreateDirectory does nothing when the folder already exists, so repeated runs reuse
            // it.
            Directory.CreateDirectory(folder);
            var app = new App { UserName = "Suzuki Ichiro" };
            var window = app.ActiveReviewWindow;
            // A non-empty FilePath is what the tests expect to enable both commands; with the
            // default empty path, nothing would run below.
            window.FilePath = Path.Combine(folder, "design.lrx");
            window.ReviewSetting.Name = "Design01";
            window.ReviewSetting.Goal = "Find defects in the design";
            window.ReviewSetting.Members.Add(new ReviewMember { Name = "Sato Taro", Reviewer = true });
            window.ReviewSetting.Members.Add(new ReviewMember { Name = "Suzuki Ichiro" });
            window.ReviewSetting.Members.Add(new ReviewMember { Name = "Tanaka Jiro" });
            window.Issues.Add(new Issue { Id = "1", Status = "NotRevised", AssignedTo = "Tanaka Jiro", ConfirmedBy = "Sato Taro" });
            window.Issues.Add(new Issue { Id = "2", Status = "Revised", AssignedTo = "Suzuki Ichiro", ConfirmedBy = "Sato Taro" });
            window.Issues.Add(new Issue { Id = "3", Status = "Confirmed", AssignedTo = "Tanaka Jiro", ConfirmedBy = "Sato Taro" });
            window.Documents.Add(new Document { AbsolutePath = Path.Combine(folder, "design.docx") });

            // App must be set before Activate, because MenuBuilder.Build copies the extension's
            // App into each command it creates.
            var extension = new OutlookIntegration { App = app };
            extension.Activate();

            foreach (var menu in extension.Menus)
            {
                Console.WriteLine($"{menu.Location} / {menu.Parent}: {menu.Command.Title}");
            }
            // This is a second pass, so the whole menu is printed before any command writes its
            // own output.
            foreach (var menu in extension.Menus)
            {
                if (menu.Command.CanExecute(null))
                {
                    menu.Command.Execute(null);
                }
            }
        }
    }
}
