// Stand-in for the host's framework library: the base of a dialog's view model, whose OK and
// Cancel commands close the dialog with true and false.
using System;
using System.Windows.Input;
using GalviZo.Common.Types;

namespace GalviZo.DesktopAppFW.FrameworkCore.ViewModels.Window
{
    public abstract class DialogViewModel : NotifyPropertyChangedBase
    {
        protected DialogViewModel(object model)
        {
            this.Model = model;
            this.OKCommand = new CloseCommand(this, true);
            this.CancelCommand = new CloseCommand(this, false);
        }

        public object Model { get; }

        public ICommand OKCommand { get; }

        public ICommand CancelCommand { get; }

        /// <summary>Set by the popup service while the dialog is shown.</summary>
        internal Action<bool> CloseDialog { get; set; }

        private class CloseCommand : ICommand
        {
            private readonly DialogViewModel m_Owner;
            private readonly bool m_Result;

            public CloseCommand(DialogViewModel owner, bool result)
            {
                this.m_Owner = owner;
                this.m_Result = result;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                this.m_Owner.CloseDialog?.Invoke(this.m_Result);
            }
        }
    }
}
