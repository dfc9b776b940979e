/*
 * Loads the saved VBScript environment settings back into the view model, then shows a status
 * based on a live connection test. Execute runs the load before the status step, so the test uses
 * the values just read. Any exception from either step is shown in ScreenStatusText and rethrown.
 * The status step builds a TestErpConnectionCommand from the same basic arguments and maps its
 * outcome to one of three messages.
 */
using CloudStairsClientConfigUi.Commands;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;
using JalveRio.Domain;
using JalveRio.Infrastructure.Wpf;
using JalveRio.Resources;
using System;
using System.Diagnostics;
using System.Linq;
using CloudStairsEndPointConfig.Model.Environments.Configs;
using CloudStairsEndPointConfig.ApplicationServices;

namespace JalveRio.Infrastructure.Commands
{
    class RefreshErpDataCommand: CommandBase<JalveRioConnectionViewModel>
    {
        public RefreshErpDataCommand(CommandBasicArgs<JalveRioConnectionViewModel> basicArgs)
            : base(basicArgs)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                RefreshErpConnections();
                RefreshErpConnectionsStatus();
            }
            catch (Exception exc)
            {
                ViewModel.ScreenStatusText = exc.Message;
                throw;
            }
        }

        private void RefreshErpConnectionsStatus()
        {
            ViewModel.ScreenActionText = Strings.RefreshERPData;

            // This is set from whether saving is possible, but the finally block below replaces it
            // with the test-based value.
            ViewModel.IsScreenWarningStatus = !ViewModel.SaveErpCommand.CanExecute(null);

            // These defaults apply when the test cannot run. The three cases are: test not
            // executable gives this text with warning true; test throws gives the correction text
            // with warning true; test passes gives the completion text with warning false.
            string textStatus = Strings.CompleteAndSaveXLConnection;
            bool isWarningStatus = true;

            try
            {
                var testConnCmd = new TestErpConnectionCommand(_basicArgs);

                if (!testConnCmd.CanExecute(null))
                {
                    return;
                }

                try
                {
                    testConnCmd.Execute(null);
                }
                catch(Exception excInner)
                {
                    // The failure is traced and turned into a status message instead of
                    // propagating, so Execute's catch is not reached for a failed test.
                    Trace.TraceError(excInner.ToString());
                    textStatus = Strings.CorrectAndSaveXLConnection;
                    return;
                }

                textStatus = Strings.DataCompleteUnnecessaryToSaveAgain;
                isWarningStatus = false;
            }
            finally
            {
                ViewModel.ScreenStatusText = textStatus;
                ViewModel.IsScreenWarningStatus = isWarningStatus;
            }
        }

        private void RefreshErpConnections()
        {
            var endPointConfig = new EndPointConfig();
            var envType = "VBScriptEnvironment";

            // Unlike PersistErpConnectionDataCommand, this requires both the type and the fixed
            // Id. When nothing matches, the view model is left unchanged.
            EnvironmentConfig env = endPointConfig
                .Environments
                .Configs
                .Where(
                    env1 => env1.Type == envType && env1.Id == "DefaultCXLEnv")
                .FirstOrDefault();

            if (env != null)
            {
                dynamic config = env.Config;
                var dp = new JalveRioConnectionDataProperties();

                dp.CopyDataBugToViewModel(ViewModel, config.Data);
                
            }
        }
    }
}
