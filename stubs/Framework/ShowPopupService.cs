// Stand-in for the host's framework library: the service that shows a registered view as a modal
// dialog over the current window for its view model.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalviZo.DesktopAppFW.FrameworkCore.ViewModels.Window;

namespace GalviZo.DesktopAppFW.FrameworkCore.Services.ShowPopup
{
    public interface IShowPopupService
    {
        /// <summary>Throws when a view is already registered for the view model type.</summary>
        void RegisterPopupView<TView, TViewModel>() where TViewModel : DialogViewModel;

        void ShowDialogOnCurrentWindow(DialogViewModel viewModel, Action<bool?> callback);
    }

    public class ShowPopupService : IShowPopupService
    {
        private readonly Dictionary<Type, Type> m_Views = new Dictionary<Type, Type>();

        public void RegisterPopupView<TView, TViewModel>() where TViewModel : DialogViewModel
        {
            this.m_Views.Add(typeof(TViewModel), typeof(TView));
        }

        public void ShowDialogOnCurrentWindow(DialogViewModel viewModel, Action<bool?> callback)
        {
            var view = (Window)Activator.CreateInstance(this.m_Views[viewModel.GetType()]);
            view.DataContext = viewModel;
            view.Owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
            viewModel.CloseDialog = result => view.DialogResult = result;
            callback(view.ShowDialog());
        }
    }
}
