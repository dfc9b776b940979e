// Stand-in for the host program's library (CloudStairsClientConfigUiCommon): the members that JalveRio calls.
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace CloudStairsClientConfigUiCommon.Infrastructure.Model
{
    /// <summary>
    /// A plug-in's entry point: the host lists it by its names and order, and shows its panel.
    /// </summary>
    public interface IDomainSystemComponent
    {
        ContentControl CreateUiELement(Func<ICommand> runEndPointCommandProvider);

        string DomainSystemDisplayName { get; }

        string DisplayName { get; }

        double OrderKey { get; }
    }
}
