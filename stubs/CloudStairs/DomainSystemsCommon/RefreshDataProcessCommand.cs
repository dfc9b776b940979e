// Stand-in for the host program's library (CloudStairsDomainSystemsCommon): the members that JalveRio calls.
using CloudStairsClientConfigUi.Commands;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;

namespace CloudStairsDomainSystemsCommon.Infrastructure.CompoundCommands
{
    /// <summary>
    /// Refresh as the host runs it: the one refresh step, which sets the status itself.
    /// </summary>
    public class RefreshDataProcessCommand<T> : CompoundCommand<T> where T : DomainSystemConnectionViewModel
    {
        public RefreshDataProcessCommand(CommandBasicArgs<T> basicArgs, CommandBase<T> refreshCommand)
            : base(basicArgs, null, null, refreshCommand)
        {
        }
    }
}
