/*
 * Wraps the single connection-test step in a compound command. It passes a localized success
 * message string and one TestErpConnectionCommand built from the same basic arguments.
 */
using CloudStairsClientConfigUi.Commands;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;
using JalveRio.Domain;
using JalveRio.Infrastructure.Wpf;
using JalveRio.Resources;

namespace JalveRio.Infrastructure.Commands
{
    class TestErpConnectionProcessCommand : CompoundCommand<JalveRioConnectionViewModel>
    {
        public TestErpConnectionProcessCommand(CommandBasicArgs<JalveRioConnectionViewModel> basicArgs)
            : base(basicArgs, Strings.XLSuccesConnection,
                null, new TestErpConnectionCommand(basicArgs))
        {
        }
    }
}
