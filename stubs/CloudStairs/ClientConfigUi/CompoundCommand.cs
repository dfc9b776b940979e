// Stand-in for the host program's library (CloudStairsClientConfigUi): the members that JalveRio calls.
using System;
using System.Linq;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;

namespace CloudStairsClientConfigUi.Commands
{
    /// <summary>
    /// Runs its steps in order and reports the outcome in the view model's status line. The first
    /// step that throws ends the run.
    /// </summary>
    public class CompoundCommand<T> : CommandBase<T> where T : DomainSystemConnectionViewModel
    {
        private readonly string _successMessage;
        private readonly string _failureMessage;
        private readonly CommandBase<T>[] _commands;

        public CompoundCommand(CommandBasicArgs<T> basicArgs, string successMessage, string failureMessage,
            params CommandBase<T>[] commands)
            : base(basicArgs)
        {
            _successMessage = successMessage;
            _failureMessage = failureMessage;
            _commands = commands;
        }

        public override bool CanExecute(object parameter)
        {
            return _commands.All(c => c.CanExecute(parameter));
        }

        public override void Execute(object parameter)
        {
            try
            {
                foreach (var command in _commands)
                {
                    command.Execute(parameter);
                }
            }
            catch (Exception exc)
            {
                ViewModel.ScreenStatusText = _failureMessage ?? exc.Message;
                ViewModel.IsScreenWarningStatus = true;
                return;
            }

            if (_successMessage != null)
            {
                ViewModel.ScreenStatusText = _successMessage;
                ViewModel.IsScreenWarningStatus = false;
            }
        }
    }
}
