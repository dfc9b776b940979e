// Stand-in for the host program's library (CloudStairsClientConfigUi): the members that JalveRio calls.
using System;

namespace CloudStairsClientConfigUi.Commands
{
    /// <summary>
    /// What every step of a panel's commands shares: the view model and the progress reporter.
    /// </summary>
    public class CommandBasicArgs<T>
    {
        public CommandBasicArgs(T viewModel, Action<string> updateProgress)
        {
            ViewModel = viewModel;
            UpdateProgress = updateProgress;
        }

        public T ViewModel { get; private set; }

        public Action<string> UpdateProgress { get; private set; }
    }
}
