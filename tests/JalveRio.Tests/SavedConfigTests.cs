/*
 * Tests that saving the connection panel writes EndPointConfig.xml in the application base
 * directory, and that refreshing reads it back and sets the status text. The file is shared across
 * tests, so each test starts by deleting it. Tests save through one view model and then refresh or
 * read the file through a fresh one, so only persisted values can pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudStairsEndPointConfig.ApplicationServices;
using JalveRio.Infrastructure.Wpf;
using JalveRio.Resources;
using Stubs.SqlServer;
using Xunit;

namespace JalveRio.Tests
{
    /// <summary>
    /// Every test that touches EndPointConfig.xml, so that none runs beside another.
    /// </summary>
    public class SavedConfigTests
    {
        /// <summary>
        /// A relative path the tests never create.
        /// </summary>
        private const string MissingDll = "missing/cdn_api.dll";

        public SavedConfigTests()
        {
            // xUnit makes a new instance per test, so every test begins with no saved file.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EndPointConfig.xml"));
        }

        [Fact]
        public void SaveWritesEveryFieldIntoTheVBScriptEnvironment()
        {
            var viewModel = Panel.Filled("127.0.0.1,1", "sql-secret", MissingDll);
            viewModel.SaveErpCommand.Execute(null);

            // A second save keeps the edit: persist runs before refresh reads the file back.
            viewModel.SqlDbName = "ERP_Druga";
            viewModel.SaveErpCommand.Execute(null);

            // Single() also proves the second save replaced the environment instead of adding
            // another.
            var env = new EndPointConfig().Environments.Configs.Single();
            Assert.Equal("VBScriptEnvironment", env.Type);
            Assert.Equal("DefaultCXLEnv", env.Id);
            var data = (IDictionary<string, object>)env.Config.Data;
            // Ten fields, the same ten names checked after refresh below.
            Assert.Equal(10, data.Count);
            foreach (var field in data)
            {
                var entered = typeof(JalveRioConnectionViewModel).GetProperty(field.Key).GetValue(viewModel);
                // Compared as text without case, since non-string properties such as the
                // authentication flag are stored as strings.
                Assert.Equal(entered.ToString(), (string)field.Value, StringComparer.OrdinalIgnoreCase);
            }
            Assert.Equal("ERP_Druga", data["SqlDbName"]);
        }

        [Fact]
        public void RefreshWithNothingSavedAsksToCompleteAndSave()
        {
            var viewModel = new JalveRioConnectionViewModel();

            viewModel.RefreshDataCommand.Execute(null);

            Assert.Null(viewModel.SqlConnectionString);
            Assert.Equal(Strings.CompleteAndSaveXLConnection, viewModel.ScreenStatusText);
            Assert.True(viewModel.IsScreenWarningStatus);
        }

        [Fact]
        public void RefreshLoadsTheSavedFieldsAndAsksToCorrectAFailingConnection()
        {
            // Port 1 on the loopback address and a missing DLL give a saved configuration whose
            // connection the test expects to fail.
            Panel.Filled("127.0.0.1,1", "sql-secret", MissingDll).SaveErpCommand.Execute(null);
            var viewModel = new JalveRioConnectionViewModel { IsWindowsAuth = true };

            viewModel.RefreshDataCommand.Execute(null);

            var expected = Panel.Filled("127.0.0.1,1", "sql-secret", MissingDll);
            foreach (var name in new[] { "ErpCompanyName", "ErpUserName", "ErpUserPassword", "ErpKeyServer",
                "SqlConnectionString", "SqlDbName", "SqlUserName", "SqlUserPassword", "IsWindowsAuth", "CdnDllPath" })
            {
                var property = typeof(JalveRioConnectionViewModel).GetProperty(name);
                Assert.Equal(property.GetValue(expected), property.GetValue(viewModel));
            }
            Assert.Equal(Strings.CorrectAndSaveXLConnection, viewModel.ScreenStatusText);
            Assert.True(viewModel.IsScreenWarningStatus);
        }

        [Fact]
        public void RefreshOfAWorkingSavedConnectionNeedsNoSave()
        {
            // GetTempFileName creates an empty file, so the saved DLL path exists.
            var dllPath = Path.GetTempFileName();
            using (var server = new SqlServerStandIn("ERP_Firma", "erp", "sql-secret"))
            {
                Panel.Filled(server.DataSource, "sql-secret", dllPath).SaveErpCommand.Execute(null);
                var viewModel = new JalveRioConnectionViewModel();

                viewModel.RefreshDataCommand.Execute(null);

                Assert.Equal(Strings.DataCompleteUnnecessaryToSaveAgain, viewModel.ScreenStatusText);
                Assert.False(viewModel.IsScreenWarningStatus);
            }
            // Deleted only after the server block is disposed.
            File.Delete(dllPath);
        }
    }
}
