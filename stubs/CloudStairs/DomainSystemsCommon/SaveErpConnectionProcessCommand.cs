// Stand-in for the host program's library (CloudStairsDomainSystemsCommon): the members that JalveRio calls.
using CloudStairsClientConfigUi.Commands;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;

namespace CloudStairsDomainSystemsCommon.Infrastructure.CompoundCommands
{
    /// <summary>
    /// Save: persists the panel's fields, then refreshes, which reads back what was saved and
    /// re-tests it. Refresh sets the status itself, so there is no success message.
    /// </summary>
    public class SaveErpConnectionProcessCommand<T> : CompoundCommand<T> where T : DomainSystemConnectionViewModel
    {
        private readonly string _domainSystemDisplayName;

        public SaveErpConnectionProcessCommand(CommandBasicArgs<T> basicArgs, string domainSystemDisplayName,
            CommandBase<T> refreshCommand, CommandBase<T> persistCommand)
            : base(basicArgs, null, null, persistCommand, refreshCommand)
        {
            _domainSystemDisplayName = domainSystemDisplayName;
        }

        public override void Execute(object parameter)
        {
            UpdateProgress(_domainSystemDisplayName);
            base.Execute(parameter);
        }
    }
}
