/*
 * Execute passes six view model values to JalveRioTestConnection.TestConnection and turns a false
 * result into an ApplicationException with a localized message. Every exception is traced and
 * rethrown, so callers such as RefreshErpDataCommand's status step see the failure. CanExecute
 * uses the same required-data rule as persisting.
 */
using CloudStairsClientConfigUi.Commands;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;
using JalveRio.Domain;
using JalveRio.Infrastructure.Wpf;
using JalveRio.Resources;
using System;
using System.Diagnostics;
using System.Data.OleDb;

namespace JalveRio.Infrastructure.Commands
{
    /// <summary>
    /// Checks the SQL and API settings through JalveRioTestConnection. Failure is reported as an
    /// exception.
    /// </summary>
    class TestErpConnectionCommand : CommandBase<JalveRioConnectionViewModel>
    {
        public TestErpConnectionCommand(CommandBasicArgs<JalveRioConnectionViewModel> basicArgs)
            : base(basicArgs)
        {
        }

        public override void Execute(object parameter)
        {
            UpdateProgress(Strings.TestXLConnection);
            var testConnect = new JalveRioTestConnection();
            try
            {
                // The argument order is fixed: Windows-auth flag, connection string, database
                // name, user name, password, then the library path.
                if (!testConnect.TestConnection(_basicArgs.ViewModel.IsWindowsAuth, _basicArgs.ViewModel.SqlConnectionString, _basicArgs.ViewModel.SqlDbName, _basicArgs.ViewModel.SqlUserName, _basicArgs.ViewModel.SqlUserPassword, _basicArgs.ViewModel.CdnDllPath))
                {
                    throw new ApplicationException(Strings.XLConnectionError);
                }
            }
            catch (Exception exc)
            {
                Trace.TraceError(exc.ToString());
                throw;
            }
        }


        public override bool CanExecute(object parameter)
        {
            return ViewModel.ServiceAllRequiredDataEntered;
        }

        /// <summary>
        /// Looks up one value from the [CDN].[Bazy] table by the given name and returns it as a
        /// string. ExecuteScalar yields null when no row matches.
        /// </summary>
        private static string ExtractCompanyDatabaseName(string companyName, string connectionString)
        {
            using (var cn = new OleDbConnection(connectionString))
            using (var cmd = cn.CreateCommand())
            {
                cn.Open();
                // OleDb binds parameters by position to the ? placeholder, so the parameter name
                // is not matched against the query text. Adding it before CommandText is set works
                // because binding happens at execution.
                cmd.Parameters.AddWithValue("@name", companyName);
                cmd.CommandText = "select Baz_NazwaBazy from [CDN].[Bazy] where Baz_Nazwa = ?";
                return (string)cmd.ExecuteScalar();
            }
        }
    }
}
