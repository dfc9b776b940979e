// Stand-in for the host program's library (CloudStairsClientConfigUi): the members that JalveRio calls.
// A plain stand-in: the process runs on the calling thread.
using System;
using System.Windows.Input;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;

namespace CloudStairsClientConfigUi.Wpf
{
    /// <summary>
    /// Runs a process while the view model shows the operation as in progress.
    /// </summary>
    public class BackroundProcessingCommand : ICommand
    {
        private readonly DomainSystemConnectionViewModel _viewModel;
        private readonly string _operationName;
        private readonly ICommand _process;

        public BackroundProcessingCommand(DomainSystemConnectionViewModel viewModel, string operationName, ICommand process)
        {
            _viewModel = viewModel;
            _operationName = operationName;
            _process = process;
        }

        public bool CanExecute(object parameter)
        {
            return !_viewModel.IsOperationInProgress && _process.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _viewModel.IsOperationInProgress = true;
            try
            {
                _viewModel.ScreenActionText = _operationName;
                _process.Execute(parameter);
            }
            finally
            {
                _viewModel.IsOperationInProgress = false;
            }
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
