/*
 * Adds a menu command that asks OutlookService to create an appointment for the active review. It
 * is enabled only while the active review window has a file path, and a failure reported by the
 * service is shown in an error box.
 */
using System.Windows;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Properties;
using GalviZo.Lakewood.Extensions.OutlookIntegration.Services;
using LightningReview.ExtensionFramework;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Commands
{
    public class CreateAppointmentCommand : ExtensionCommand
    {
        public CreateAppointmentCommand() : base()
        {
            this.Title = Resources.MenuItem_CreateAppointment0;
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
            var outlookService = new OutlookService();

            var result = outlookService.CreateAppointment(this.App);

            // Item1 is the success flag and Item2 is the message shown when it is false; on
            // success nothing further happens here.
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
