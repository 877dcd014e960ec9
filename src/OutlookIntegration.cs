/*
 * Plugs into the host's extension framework: on activation it registers a popup dialog with its
 * view model and adds four menu entries wired to command classes. It also exposes the member
 * address list as a property backed by a JSON file beside the active review file. The property
 * reads and writes through ExtensionSettingPersistenceUtility on every access, so nothing is
 * cached and the value depends on which review window is active.
 */
using GalviZo.Common.DI;
using GalviZo.DesktopAppFW.FrameworkCore.Services.ShowPopup;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Commands;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Models;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Properties;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Utilities;
using GalviZo.Lakewood.Extensions.OutlookIntegration.ViewModels;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Views;
using LightningReview.ExtensionFramework;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration
{
    [ExtensionExport("GalviZo.OutlookIntegration", "Outlook連携", "OutlookIntegration", "")]
    public class OutlookIntegration : Extension
    {
        /// <summary>メニューの位置（メインメニュー）</summary>
        private const string c_LocationName = "ReviewWindow/MainMenu";
        /// <summary>パス名・チケット名を表示するリスト部分</summary>
        private const string c_TileViewLocationName = "ReviewWindow/IssueTileViewControl/IssueListViewContextMenu";

        public MemberMailAddressList MemberMailAddressList
        {
            get
            {
                // Each get deserializes the file again and returns null when the review has no
                // file path, the settings file is absent or empty, or the JSON cannot be read, so
                // callers must handle null.
                return ExtensionSettingPersistenceUtility.LoadJsonFile<MemberMailAddressList>(OutlookConstants.c_JsonFileName, App);
            }
            set
            {
                // A null assignment is ignored rather than clearing the stored list; a non-null
                // value is silently not saved when the review file has no path, because the save
                // result is discarded.
                if(value == null)
                {
                    return;
                }
                ExtensionSettingPersistenceUtility.SaveJsonFile(value, OutlookConstants.c_JsonFileName, App);
            }
        }
        
        protected override void OnActivate()
        {
            try
            {
                // Any exception from this registration is swallowed so that the menu registration
                // below still runs.
                IoC.Get<IShowPopupService>().RegisterPopupView<OutlookIntegrationSettingDialog, OutlookIntegrationSettingDialogViewModel>();
            }
            catch { }
            
            //メニューの構築
            //設計課に通知するためのメニュー
            this.RegisterMenu()
                .Location(c_LocationName)
                .Parent(Resources.MenuItem_Tool0)
                .Before(Resources.MenuItem_EditPropertyOrder0)
                .Command<CreateRequestMailCommand>()
                .Build();

            //「指摘事項をコピー」の上に作る
            this.RegisterMenu()
                .Location(c_TileViewLocationName)
                .Before(Resources.MenuItem_CopyIssuePath0).Command<CreateRequestMailCommand>().Build();

            //打ち合わせメンバーの会議室出席依頼作成
            //設計課に通知するためのメニュー
            this.RegisterMenu()
                .Location(c_LocationName)
                .Parent(Resources.MenuItem_Tool0)
                .Before(Resources.MenuItem_EditPropertyOrder0)
                .Command<CreateAppointmentCommand>()
                .Build();

            // メンバーのメールアドレスを設定する
            this.RegisterMenu()
                .Location(c_LocationName)
                .Parent(Resources.MenuItem_Tool0)
                .Before(Resources.MenuItem_EditPropertyOrder0)
                .Command<ShowOutlookIntegrationSettimgDialogCommand>()
                .WithSeparatorAfter()
                .Build();
        }
    }
}
