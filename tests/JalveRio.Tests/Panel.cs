/*
 * Builds a panel view model with all fields filled; only the server, SQL password and DLL path
 * vary between tests.
 */
using JalveRio.Infrastructure.Wpf;

namespace JalveRio.Tests
{
    static class Panel
    {
        /// <summary>
        /// The view model as the panel creates it, with every field filled.
        /// </summary>
        public static JalveRioConnectionViewModel Filled(string server, string password, string dllPath)
        {
            // Database "ERP_Firma" and user "erp" are the values the tests give SqlServerStandIn,
            // so its login accepts or rejects on the password alone.
            return new JalveRioConnectionViewModel
            {
                ErpCompanyName = "Firma",
                ErpUserName = "ADMIN",
                ErpUserPassword = "erp-secret",
                ErpKeyServer = "KEYSRV::1",
                SqlConnectionString = server,
                SqlDbName = "ERP_Firma",
                SqlUserName = "erp",
                SqlUserPassword = password,
                IsWindowsAuth = false,
                CdnDllPath = dllPath,
            };
        }
    }
}
