// Stand-in for the host program's library (CloudStairsClientConfigUiCommon): the members that JalveRio calls.
using System.Windows.Input;
using CloudStairsClientConfigUi.Wpf;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;

namespace CloudStairsClientConfigUiCommon.Infrastructure.Commands
{
    /// <summary>
    /// The panel's Save command: a background process named after the domain system.
    /// </summary>
    public class SaveErpCommand : BackroundProcessingCommand
    {
        public SaveErpCommand(DomainSystemConnectionViewModel viewModel, string domainSystemDisplayName, ICommand process)
            : base(viewModel, domainSystemDisplayName, process)
        {
        }
    }
}
