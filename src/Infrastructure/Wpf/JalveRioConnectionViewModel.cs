/*
 * View model for the connection screen. It holds the SQL, ERP and library settings that the
 * commands read and write. The constructor shares one CommandBasicArgs among all commands; it
 * carries this view model and a callback that sets ScreenActionText. The test, save and refresh
 * commands are then composed from the command classes. Property setters raise change
 * notifications. Several also raise IsOperationInProgress so bindings re-read it whenever those
 * fields change.
 */
using CloudStairsClientConfigUi.Commands;
using CloudStairsClientConfigUi.Wpf;
using CloudStairsClientConfigUiCommon.Infrastructure.Commands;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;
using CloudStairsDomainSystemsCommon.Infrastructure.CompoundCommands;
using JalveRio.Domain;
using JalveRio.Infrastructure.Commands;
using JalveRio.Resources;

namespace JalveRio.Infrastructure.Wpf
{
    internal class JalveRioConnectionViewModel : DomainSystemConnectionViewModel
    {
        /// <summary>
        /// Used here only for the required-strings check. The persist and refresh commands create
        /// their own JalveRioConnectionDataProperties instances.
        /// </summary>
        private JalveRioConnectionDataProperties _dataProperties = new JalveRioConnectionDataProperties();

        public JalveRioConnectionViewModel() :
            base(Strings.AppName)
        {
            // The lambda lets commands report progress text without knowing about the screen
            // fields.
            var basicArgs = new CommandBasicArgs<JalveRioConnectionViewModel>(this, t => ScreenActionText = t);
            // The test process runs through BackroundProcessingCommand with a localized label.
            _testErpCommand = new BackroundProcessingCommand(this, Strings.XLConnectionTest,
                new TestErpConnectionProcessCommand(basicArgs));

            // The save process receives a refresh command and a persist command in that argument
            // order, all built on the same basic arguments.
            _saveErpCommand = new SaveErpCommand(this, DomainSystemDisplayName,
                new SaveErpConnectionProcessCommand<JalveRioConnectionViewModel>(basicArgs,
                DomainSystemDisplayName,
                new RefreshErpDataCommand(basicArgs),
                new PersistErpConnectionDataCommand(basicArgs))
                );

            // This is a separate RefreshErpDataCommand instance, wrapped so the refresh can be
            // invoked directly.
            _refreshDataCommandDirectCall = new RefreshDataProcessCommand<JalveRioConnectionViewModel>(basicArgs, new RefreshErpDataCommand(basicArgs));
        }

        /// <summary>
        /// Test and persist both use this as their CanExecute. Every string tracked by
        /// JalveRioConnectionDataProperties must be set on top of the base checks.
        /// </summary>
        public override bool ServiceAllRequiredDataEntered
        {
            get
            {
                return base.ServiceAllRequiredDataEntered
                    && _dataProperties.AreAllStringsSet(this);
            }
        }

        private string _ErpUserName;

        public string ErpUserName
        {
            get { return _ErpUserName; }
            // Besides ErpUserName, this also raises a change for IsOperationInProgress, as the
            // password, company, SQL user and library path setters do.
            set
            {
                _ErpUserName = value;
                NotifyPropertyChanged("ErpUserName");
                NotifyPropertyChanged("IsOperationInProgress");
            }
        }

        private string _ErpUserPassword;

        public string ErpUserPassword
        {
            get { return _ErpUserPassword; }
            set
            {
                _ErpUserPassword = value;
                NotifyPropertyChanged("ErpUserPassword");
                NotifyPropertyChanged("IsOperationInProgress");
            }
        }

        private string _ErpCompanyName;

        public string ErpCompanyName
        {
            get { return _ErpCompanyName; }
            set
            {
                _ErpCompanyName = value;
                NotifyPropertyChanged("ErpCompanyName");
                NotifyPropertyChanged("IsOperationInProgress");
            }
        }

        private string _ErpKeyServer;

        /// <summary>
        /// Unlike the ERP user fields, this setter raises only its own change notification, as do
        /// SqlConnectionString, SqlDbName and IsWindowsAuth.
        /// </summary>
        public string ErpKeyServer
        {
            get { return _ErpKeyServer; }
            set
            {
                _ErpKeyServer = value;
                NotifyPropertyChanged("ErpKeyServer");
            }
        }

        private string _SqlConnectionString;

        public string SqlConnectionString
        {
            get { return _SqlConnectionString; }
            set
            {
                _SqlConnectionString = value;
                NotifyPropertyChanged("SqlConnectionString");
            }
        }

        private string _SqlDbName;

        public string SqlDbName
        {
            get { return _SqlDbName; }
            set
            {
                _SqlDbName = value;
                NotifyPropertyChanged("SqlDbName");
            }
        }

        private string _SqlUserPassword;

        public string SqlUserPassword
        {
            get { return _SqlUserPassword; }
            set
            {
                _SqlUserPassword = value;
                NotifyPropertyChanged("SqlUserPassword");
                NotifyPropertyChanged("IsOperationInProgress");
            }
        }

        private string _SqlUserName;

        public string SqlUserName
        {
            get { return _SqlUserName; }
            set
            {
                _SqlUserName = value;
                NotifyPropertyChanged("SqlUserName");
                NotifyPropertyChanged("IsOperationInProgress");
            }
        }
        
        private bool _IsWindowsAuth;

        /// <summary>
        /// Passed first to TestConnection, together with the SQL user name and password.
        /// </summary>
        public bool IsWindowsAuth
        {
            get { return _IsWindowsAuth; }
            set { _IsWindowsAuth = value;
            NotifyPropertyChanged("IsWindowsAuth");
            }
        }

        private string _CdnDllPath;

        /// <summary>
        /// The library path that the test command passes last to TestConnection.
        /// </summary>
        public string CdnDllPath
        {
            get { return _CdnDllPath; }
            set { _CdnDllPath = value;
            NotifyPropertyChanged("CdnDllPath");
            NotifyPropertyChanged("IsOperationInProgress");
            }
        }
    }
}
