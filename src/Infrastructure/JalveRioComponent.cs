/*
 * Registers this domain system with the host through IDomainSystemComponent. It supplies the
 * connection control, two localized names and a constant order key.
 */
using CloudStairsClientConfigUiCommon.Infrastructure.Model;
using System.Windows;
using System.Windows.Controls;
using CloudStairsDomainSystemsCommon.DynamicLoading.ApplicationServices;
using System.Windows.Input;
using CloudStairsEndPointConfig.ApplicationServices;
using JalveRio.Resources;

namespace JalveRio.Infrastructure
{
    class JalveRioComponent : IDomainSystemComponent
    {
        /// <summary>
        /// The command provider is ignored, and each call returns a new control with its own fresh
        /// view model.
        /// </summary>
        public ContentControl CreateUiELement(System.Func<ICommand> runEndPointCommandProvider)
        {
            return new JalveRio.Infrastructure.Wpf.JalveRioConnection();
        }

        public string DomainSystemDisplayName
        {
            get { return Strings.AppName; }
        }

        public string DisplayName
        {
            // Falls back to an empty string when the resource lookup yields null.
            get { return Strings.SelectedDomainConnection??""; }
        }

        public double OrderKey
        {
            get { return 0.5d; }
        }
    }
}
