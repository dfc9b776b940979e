/*
 * Writes the view model's connection settings into the endpoint configuration as a VBScript
 * environment and saves it. Execute reuses the first stored config of that type or creates a new
 * one. It then stamps the config with a fixed Id and name, copies the view model into its Data and
 * saves. RefreshErpDataCommand later reads the config back by the same type and Id.
 */
using CloudStairsClientConfigUi.Commands;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;
using JalveRio.Domain;
using JalveRio.Infrastructure.Wpf;
using JalveRio.Properties;
using JalveRio.Resources;
using System.Linq;
using CloudStairsEndPointConfig.ApplicationServices;

namespace JalveRio.Infrastructure.Commands
{
    class PersistErpConnectionDataCommand : CommandBase<JalveRioConnectionViewModel>
    {
        public PersistErpConnectionDataCommand(CommandBasicArgs<JalveRioConnectionViewModel> basicArgs)
            : base(basicArgs)
        {
        }

        public override void Execute(object parameter)
        {

            var endPointConfig = new EndPointConfig();
            var envType = "VBScriptEnvironment";

            UpdateProgress(Strings.CreateEnvironment);

            // Any existing config of this type is reused whatever its Id, and its Id is then
            // overwritten. If none exists, First throws InvalidOperationException when no
            // environment type with this name is registered.
            var env = endPointConfig
                .Environments
                .Configs
                .Where(
                    env1 => env1.Type == envType)
                .FirstOrDefault()
                ??
                endPointConfig
                .Environments
                .Types
                .Where(
                    t => t.Type == envType)
                .First()
                .NewOnPremisesConfig();

            // RefreshErpDataCommand matches on this exact Id, so changing it here stops saved
            // settings from being loaded back.
            env.Id = "DefaultCXLEnv";
            env.Name = "Generic VBS Runtime Environment";
            dynamic config = env.Config;

            var dp = new JalveRioConnectionDataProperties();

            dp.CopyViewModelIntoDataBug(ViewModel, config.Data);

            env.Config.ToXml();
            env.Save();
        }

        /// <summary>
        /// Persisting is allowed only when the view model's required-data rule passes, the same
        /// rule TestErpConnectionCommand uses.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return ViewModel.ServiceAllRequiredDataEntered;
        }
    }
}
