/*
 * Drives the JalveRio panel's view model commands directly, without any window. The connection
 * tests start a SqlServerStandIn on a loopback port and pass its DataSource into the view model. A
 * temporary file serves as the DLL path.
 */
using System.IO;
using JalveRio.Resources;
using Stubs.SqlServer;
using Xunit;

namespace JalveRio.Tests
{
    public class PanelJobsTests
    {
        [Fact]
        public void TestAndSaveAreOfferedOnlyWhenEveryFieldIsFilled()
        {
            // No server listens at this address; this test only asks CanExecute and never executes
            // a command.
            var viewModel = Panel.Filled("127.0.0.1,1", "sql-secret", "cdn_api.dll");
            Assert.True(viewModel.TestErpCommand.CanExecute(null));
            Assert.True(viewModel.SaveErpCommand.CanExecute(null));

            // Clearing this one string field is enough to make both Test and Save unavailable.
            viewModel.ErpKeyServer = "";
            Assert.False(viewModel.TestErpCommand.CanExecute(null));
            Assert.False(viewModel.SaveErpCommand.CanExecute(null));
        }

        [Fact]
        public void TestConnectionSucceedsWithMatchingFields()
        {
            // GetTempFileName creates an empty file, so this path exists for as long as the test
            // runs.
            var dllPath = Path.GetTempFileName();
            using (var server = new SqlServerStandIn("ERP_Firma", "erp", "sql-secret"))
            {
                var viewModel = Panel.Filled(server.DataSource, "sql-secret", dllPath);

                viewModel.TestErpCommand.Execute(null);

                Assert.Equal(Strings.XLSuccesConnection, viewModel.ScreenStatusText);
                Assert.False(viewModel.IsScreenWarningStatus);
            }
            File.Delete(dllPath);
        }

        [Fact]
        public void TestConnectionWarnsOfAWrongPasswordAndAMissingDll()
        {
            var dllPath = Path.GetTempFileName();
            using (var server = new SqlServerStandIn("ERP_Firma", "erp", "sql-secret"))
            {
                var wrongPassword = Panel.Filled(server.DataSource, "sql-wrong", dllPath);
                wrongPassword.TestErpCommand.Execute(null);
                Assert.StartsWith("Błąd 18456: ", wrongPassword.ScreenStatusText);
                Assert.True(wrongPassword.IsScreenWarningStatus);

                // The credentials match here, so the warning comes from the DLL path, which has
                // ".missing" appended so it names no file.
                var missingDll = Panel.Filled(server.DataSource, "sql-secret", dllPath + ".missing");
                missingDll.TestErpCommand.Execute(null);
                Assert.Equal(Strings.NotSelectedDllFile, missingDll.ScreenStatusText);
                Assert.True(missingDll.IsScreenWarningStatus);
            }
            File.Delete(dllPath);
        }
    }
}
