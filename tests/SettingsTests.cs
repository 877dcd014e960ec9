/*
 * Checks how the member e-mail address table is parsed, stored and read back. Setting
 * MemberMailAddressList on the extension writes OutlookIntegrationSetting.json into a .LR folder
 * beside the review file, and reading the property loads it again. Names are expected to lose
 * their spaces, commas and tabs both separate the columns, and a line without an address is
 * dropped. Without a review file path, or with an unreadable file, nothing is saved and the
 * property reads null.
 */
using System.IO;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Models;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Utilities;
using GalviZo.Lakewood.Extensions.OutlookIntegration.ViewModels;
using LightningReview.ExtensionFramework;
using Xunit;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void PastedTableIsStoredBesideTheReviewAndReadBack()
        {
            var app = TestReview.Create();
            var extension = new OutlookIntegration { App = app };

            extension.MemberMailAddressList = new MemberMailAddressList("Sato Taro, sato@example.com\nSuzuki\tsuzuki@example.com\n");

            var folder = Path.GetDirectoryName(app.ActiveReviewWindow.FilePath);
            Assert.True(File.Exists(Path.Combine(folder, ".LR", "OutlookIntegrationSetting.json")));
            var stored = extension.MemberMailAddressList;
            // The name was pasted as "Sato Taro" but is looked up as SatoTaro, which matches the
            // spaces being removed when stored.
            Assert.Equal("sato@example.com", stored.GetMailAddress("SatoTaro"));
            Assert.Equal("suzuki@example.com", stored.GetMailAddress("Suzuki"));
        }

        [Fact]
        public void DialogTextEditedIsStoredAndReadAgain()
        {
            var extension = new OutlookIntegration { App = TestReview.Create() };
            var vm = new OutlookIntegrationSettingDialogViewModel(new MemberMailAddressList("Sato, sato@example.com"));

            // The appended text has a full-width space inside the name, a tab plus padding before
            // the address, and a name-only line.
            vm.MemberMailAddressListText += "Ito　Jiro\t ito@example.com \nKato\n";
            extension.MemberMailAddressList = new MemberMailAddressList(vm.MemberMailAddressListText);

            // ToCSV is expected to write ItoJiro without spaces, drop the Kato line, separate with
            // ", " and end every line with Environment.NewLine.
            var expected = "Sato, sato@example.com\nItoJiro, ito@example.com\n".Replace("\n", System.Environment.NewLine);
            Assert.Equal(expected, extension.MemberMailAddressList.ToCSV());
        }

        [Fact]
        public void MailAddressPrefersExactNameOverPartial()
        {
            var list = new MemberMailAddressList("Sato, s@example.com\nSatoTaro, st@example.com");

            // SatoTaro's address is expected even though Sato also matches part of "Sato Taro";
            // Taro matches only SatoTaro.
            Assert.Equal("st@example.com", list.GetMailAddress("Sato Taro"));
            Assert.Equal("st@example.com", list.GetMailAddress("Taro"));
            Assert.Equal(string.Empty, list.GetMailAddress(string.Empty));
        }

        [Fact]
        public void NothingIsSavedOrReadWithoutAReviewFileOrFromBrokenJson()
        {
            var unsaved = new App { ActiveReviewWindow = new ReviewWindow() };
            // A new ReviewWindow has an empty FilePath, so there is no folder to save beside, and
            // SaveJsonFile is expected to return false.
            Assert.False(ExtensionSettingPersistenceUtility.SaveJsonFile(new MemberMailAddressList(), OutlookConstants.c_JsonFileName, unsaved));
            Assert.Null(new OutlookIntegration { App = unsaved }.MemberMailAddressList);

            var app = TestReview.Create();
            TestReview.SaveAddresses(app, "Sato, sato@example.com");
            var folder = Path.GetDirectoryName(app.ActiveReviewWindow.FilePath);
            // This overwrites the stored file with JSON cut off mid-array, which is expected to
            // read back as null rather than throw.
            File.WriteAllText(Path.Combine(folder, ".LR", OutlookConstants.c_JsonFileName), "{\"list\": [");
            Assert.Null(new OutlookIntegration { App = app }.MemberMailAddressList);
        }
    }
}
