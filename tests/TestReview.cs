using System;
using System.IO;
using System.Reflection;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Models;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Services;
using LightningReview.ExtensionFramework;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Tests
{
    /// <summary>
    /// A saved stand-in review in a temporary folder, and calls into OutlookService's private steps.
    /// </summary>
    internal static class TestReview
    {
        public static App Create(string userName = "Suzuki")
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return new App { UserName = userName, ActiveReviewWindow = new ReviewWindow { FilePath = Path.Combine(folder, "design.lrx") } };
        }

        /// <summary>Stores the address table as the settings dialog's callback does.</summary>
        public static void SaveAddresses(App app, string text)
        {
            new OutlookIntegration { App = app }.MemberMailAddressList = new MemberMailAddressList(text);
        }

        public static object Call(string method, params object[] args)
        {
            return typeof(OutlookService).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new OutlookService(), args);
        }
    }
}
