// Stand-in for the host program's library (CloudStairsClientConfigUi): the members that JalveRio calls.
using System;
using System.Windows.Input;

namespace CloudStairsClientConfigUi.Commands
{
    /// <summary>
    /// A command step working on a view model of type T.
    /// </summary>
    public abstract class CommandBase<T> : ICommand
    {
        protected CommandBasicArgs<T> _basicArgs;

        protected CommandBase(CommandBasicArgs<T> basicArgs)
        {
            _basicArgs = basicArgs;
        }

        public T ViewModel
        {
            get { return _basicArgs.ViewModel; }
        }

        protected void UpdateProgress(string text)
        {
            _basicArgs.UpdateProgress(text);
        }

        public abstract void Execute(object parameter);

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        // WPF buttons re-query CanExecute whenever the command manager suggests it.
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
