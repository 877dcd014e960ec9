/*
 * Backs the settings dialog with an editable text form of a MemberMailAddressList, taken from the
 * model's ToCSV output and exposed for binding with change notification.
 */
using GalviZo.DesktopAppFW.FrameworkCore.ViewModels.Window;
using GalviZo.Lakewood.Common.Diagnostics;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Models;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.ViewModels
{
    public class OutlookIntegrationSettingDialogViewModel : DialogViewModel
    {
        private string m_MemberMailAddressListText;

        public OutlookIntegrationSettingDialogViewModel(MemberMailAddressList model) : base(model)
        {
            LakewoodDebug.CheckNotNull(model, nameof(model));

            // The text is a snapshot taken once here; later changes to the model are not reflected
            // in it.
            this.m_MemberMailAddressListText = model.ToCSV();
        }

        private MemberMailAddressList MemberMailAddressListModel
        {
            get
            {
                return (MemberMailAddressList)Model;
            }
        }

        /// <summary>メールアドレスリスト更新時のPropertyText</summary>
        public string MemberMailAddressListText
        {
            get
            {
                return this.m_MemberMailAddressListText;
            }
            set
            {
                // Assigning the current value returns early, so no PropertyChanged is raised and
                // binding loops stop.
                if(this.m_MemberMailAddressListText == value)
                {
                    return;
                }
                m_MemberMailAddressListText = value;
                RaisePropertyChanged(nameof(MemberMailAddressListText));
            }
        }
    }
}
