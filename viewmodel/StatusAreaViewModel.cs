/*
 * Holds the values of the status area as independent properties that the view binds to. Each
 * setter passes its field to SetProperty from ViewModelElement. SetProperty compares the old and
 * new values with the default equality comparer. Only on a real change does it raise
 * PropertyChanging while the old value is still readable, store the new value, then raise
 * PropertyChanged. No setter touches another property. A state and its matching text, or a text
 * and its visibility flag, therefore change only when the caller sets each one. Nothing is checked
 * or clamped here.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The states and texts the status area shows. Progress is a percentage, -1 meaning unknown.
    /// </summary>
    public class StatusAreaViewModel : ViewModelElement
    {
        /// <summary>
        /// The fields start at the language defaults: enums at their zero value, texts at null and
        /// flags at false. _progress starts at 0, which reads as zero percent rather than unknown
        /// until a caller sets -1.
        /// </summary>
        private ConnectionState _connectionState;
        private string _connectionStateText;
        private bool _communicationInProgress;
        private string _communicationInProgressText;
        private DataSource _dataSource;
        private string _dataSourceText;
        private ParameterState _parameterState;
        private string _parameterStateText;
        private bool _directMode;
        private string _directModeText;
        private InstanceDataSetState _instanceDataSetState;
        private string _instanceDataSetStateText;
        private DeviceDiagnosisState _deviceDiagnosisState;
        private string _deviceDiagnosisStateText;
        /// <summary>
        /// This flag is kept apart from the diagnosis state and its text, so hiding the entry
        /// leaves both of those values as they were.
        /// </summary>
        private bool _deviceDiagnosisStateVisible;
        private string _userInfo;
        private bool _userInfoVisible;
        private bool _showProgressBar;
        private int _progress;

        public ConnectionState ConnectionState
        {
            get { return _connectionState; }
            // CallerMemberName supplies "ConnectionState" as the event's property name, so
            // renaming the property also renames the change notification that bindings listen for.
            set { SetProperty(ref _connectionState, value); }
        }

        public string ConnectionStateText
        {
            get { return _connectionStateText; }
            set { SetProperty(ref _connectionStateText, value); }
        }

        public bool CommunicationInProgress
        {
            get { return _communicationInProgress; }
            set { SetProperty(ref _communicationInProgress, value); }
        }

        public string CommunicationInProgressText
        {
            get { return _communicationInProgressText; }
            set { SetProperty(ref _communicationInProgressText, value); }
        }

        public DataSource DataSource
        {
            get { return _dataSource; }
            set { SetProperty(ref _dataSource, value); }
        }

        public string DataSourceText
        {
            get { return _dataSourceText; }
            set { SetProperty(ref _dataSourceText, value); }
        }

        public ParameterState ParameterState
        {
            get { return _parameterState; }
            set { SetProperty(ref _parameterState, value); }
        }

        public string ParameterStateText
        {
            get { return _parameterStateText; }
            set { SetProperty(ref _parameterStateText, value); }
        }

        public bool DirectMode
        {
            get { return _directMode; }
            set { SetProperty(ref _directMode, value); }
        }

        public string DirectModeText
        {
            get { return _directModeText; }
            set { SetProperty(ref _directModeText, value); }
        }

        public InstanceDataSetState InstanceDataSetState
        {
            get { return _instanceDataSetState; }
            set { SetProperty(ref _instanceDataSetState, value); }
        }

        public string InstanceDataSetStateText
        {
            get { return _instanceDataSetStateText; }
            set { SetProperty(ref _instanceDataSetStateText, value); }
        }

        public DeviceDiagnosisState DeviceDiagnosisState
        {
            get { return _deviceDiagnosisState; }
            set { SetProperty(ref _deviceDiagnosisState, value); }
        }

        public string DeviceDiagnosisStateText
        {
            get { return _deviceDiagnosisStateText; }
            // Strings compare by value, so assigning an equal text that was built elsewhere raises
            // no events.
            set { SetProperty(ref _deviceDiagnosisStateText, value); }
        }

        public bool DeviceDiagnosisStateVisible
        {
            get { return _deviceDiagnosisStateVisible; }
            set { SetProperty(ref _deviceDiagnosisStateVisible, value); }
        }

        public string UserInfo
        {
            get { return _userInfo; }
            set { SetProperty(ref _userInfo, value); }
        }

        public bool UserInfoVisible
        {
            get { return _userInfoVisible; }
            set { SetProperty(ref _userInfoVisible, value); }
        }

        public bool ShowProgressBar
        {
            get { return _showProgressBar; }
            set { SetProperty(ref _showProgressBar, value); }
        }

        public int Progress
        {
            get { return _progress; }
            // Any int is stored unchanged. Setting 40 when Progress is already 40 raises nothing.
            // Going from 40 to 41 raises PropertyChanging for "Progress" while the getter still
            // returns 40, then raises PropertyChanged. ShowProgressBar is not adjusted by this
            // value.
            set { SetProperty(ref _progress, value); }
        }
    }
}
