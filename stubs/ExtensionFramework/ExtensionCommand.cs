// Stand-in for the host review program's extension framework: the base class of a menu command.
using System;
using System.Windows.Input;

namespace LightningReview.ExtensionFramework
{
    /// <summary>
    /// A menu command; the host hands it the App and its extension and runs it through ICommand.
    /// </summary>
    public abstract class ExtensionCommand : ICommand
    {
        public event EventHandler CanExecuteChanged { add { } remove { } }

        /// <summary>Menu caption</summary>
        public string Title { get; protected set; }

        public IApp App { get; set; }

        public Extension Extension { get; set; }

        public bool CanExecute(object parameter)
        {
            return this.OnCanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            this.OnExecute(parameter);
        }

        protected virtual bool OnCanExecute(object parameter)
        {
            return true;
        }

        protected abstract void OnExecute(object parameter = null);
    }
}
