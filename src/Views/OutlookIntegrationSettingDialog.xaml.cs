/*
 * Code-behind of the settings dialog window: it loads the XAML-defined content and then applies
 * theme colors to the window through ThemeHelper.
 */
using System.Windows;
using LightningReview.ExtensionFramework;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Views
{
    /// <summary>
    /// OutlookIntegrationSettingDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class OutlookIntegrationSettingDialog : Window
    {
        public OutlookIntegrationSettingDialog()
        {
            InitializeComponent();

            ThemeHelper.SetThemeColor(this);
        }
    }
}
