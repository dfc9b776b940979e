// Stand-in for the host program's library (CloudStairsDomainSystemsCommon): the members that JalveRio calls.
using System.ComponentModel;
using System.Windows.Input;

namespace CloudStairsDomainSystemsCommon.Instrastructure.Wpf
{
    /// <summary>
    /// Base of a domain system's panel view model: its commands and the host's status line.
    /// </summary>
    public class DomainSystemConnectionViewModel : INotifyPropertyChanged
    {
        protected ICommand _testErpCommand;
        protected ICommand _saveErpCommand;
        protected ICommand _refreshDataCommandDirectCall;

        private string _screenActionText;
        private string _screenStatusText;
        private bool _isScreenWarningStatus;
        private bool _isOperationInProgress;

        public DomainSystemConnectionViewModel(string domainSystemDisplayName)
        {
            DomainSystemDisplayName = domainSystemDisplayName;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string DomainSystemDisplayName { get; private set; }

        public ICommand TestErpCommand
        {
            get { return _testErpCommand; }
        }

        public ICommand SaveErpCommand
        {
            get { return _saveErpCommand; }
        }

        /// <summary>
        /// The host runs it when it shows the panel.
        /// </summary>
        public ICommand RefreshDataCommand
        {
            get { return _refreshDataCommandDirectCall; }
        }

        public string ScreenActionText
        {
            get { return _screenActionText; }
            set { _screenActionText = value; NotifyPropertyChanged("ScreenActionText"); }
        }

        public string ScreenStatusText
        {
            get { return _screenStatusText; }
            set { _screenStatusText = value; NotifyPropertyChanged("ScreenStatusText"); }
        }

        public bool IsScreenWarningStatus
        {
            get { return _isScreenWarningStatus; }
            set { _isScreenWarningStatus = value; NotifyPropertyChanged("IsScreenWarningStatus"); }
        }

        public bool IsOperationInProgress
        {
            get { return _isOperationInProgress; }
            set { _isOperationInProgress = value; NotifyPropertyChanged("IsOperationInProgress"); }
        }

        /// <summary>
        /// The base holds no fields of its own, so nothing is missing here.
        /// </summary>
        public virtual bool ServiceAllRequiredDataEntered
        {
            get { return true; }
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
