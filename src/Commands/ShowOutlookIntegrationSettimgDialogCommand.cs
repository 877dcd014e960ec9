/*
 * Opens a dialog for editing the mapping from member names to mail addresses that the owning
 * OutlookIntegration extension holds. The command does nothing but warn when no review file is
 * open. The extension's current list, or an empty list if none is set, seeds the dialog's view
 * model. Only when the dialog is confirmed is its text parsed into a new list, which replaces the
 * extension's list; cancelling leaves the existing mapping untouched.
 */
using GalviZo.Common.DI;
using GalviZo.DesktopAppFW.FrameworkCore.Services.ShowPopup;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Models;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Properties;
using GalviZo.Lakewood.Extensions.OutlookIntegration.ViewModels;
using LightningReview.ExtensionFramework;
using System.Windows;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Commands
{
    /// <summary>
    /// チーム名、担当者のメールアドレスの割り当てダイアログ表示コマンドクラス
    /// </summary>
    public class ShowOutlookIntegrationSettimgDialogCommand : ExtensionCommand
    {
        /// <summary>ターゲットエクステンションを取得</summary>
        public OutlookIntegration TargetExtension => (OutlookIntegration)this.Extension;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShowOutlookIntegrationSettimgDialogCommand() : base()
        {
            // The menu caption comes from resources.
            this.Title = Resources.MenuItem_OutlookIntegrationSetting0;
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="parameter">パラメータ</param>
        protected override void OnExecute(object parameter = null)
        {
            // The open-file check runs at execution time and shows a warning instead of silently
            // doing nothing.
            if (string.IsNullOrEmpty(this.App.ActiveReviewWindow.FilePath))
            {
                MessageBox.Show(
                    Resources.Message_WarningReviewFileOpen0,
                    Resources.ApplicationName0,
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);

                return;
            }

            // The fallback keeps the view model from receiving null when the extension has no list
            // yet.
            var memberMailAddressList = this.TargetExtension.MemberMailAddressList ?? new MemberMailAddressList();

            // ViewModel作成
            var vm = new OutlookIntegrationSettingDialogViewModel(memberMailAddressList);

            // ダイアログを表示する
            var popupService = IoC.Get<IShowPopupService>();
            popupService.ShowDialogOnCurrentWindow(
                                                vm,
                                                (result) =>
                                                {
                                                    // A null result and a false result both count as
                                                    // cancel, so the stored list stays as it was.
                                                    if (result.HasValue == false || result.Value == false)
                                                    {
                                                        return;
                                                    }

                                                    // The edited text is parsed from scratch, so lines
                                                    // without two fields are dropped and the whole
                                                    // mapping is rebuilt rather than merged.
                                                    var mappingMember = new MemberMailAddressList(vm.MemberMailAddressListText);

                                                    // The new list replaces the old one in a single
                                                    // assignment on the extension.
                                                    this.TargetExtension.MemberMailAddressList = mappingMember;
                                                });
        }
    }
}
