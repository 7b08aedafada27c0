namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// State of a parameter. The upper-case names are the status area's names for the same states.
    /// </summary>
    public enum ParameterState
    {
        Neutral,
        Valid,
        Modified,
        Invalid,
        Refreshing,
        Unavailable,
        INSECURE = Unavailable,
        INVALID = Invalid,
        USER_CHANGED = Modified
    }

    /// <summary>
    /// Connection state shown in the status area; UNKNOWN shows no icon.
    /// </summary>
    public enum ConnectionState
    {
        UNKNOWN,
        DISCONNECTED,
        INITIALIZED,
        CONNECTING,
        CONNECT,
        DISCONNECTING,
        DISCONNECTED_DISTURBED
    }

    /// <summary>
    /// Source of the data shown; UNKNOWN shows no icon.
    /// </summary>
    public enum DataSource
    {
        UNKNOWN,
        DEVICE_CONNECTED,
        DEVICE_DISCONNECTED,
        DTM_WITH_DEVICE,
        DTM_WITHOUT_DEVICE,
        DTM_WITH_DEVICE_DATASET,
        DTM_WITHOUT_DEVICE_DATASET
    }

    /// <summary>
    /// Diagnosis state of the device; UNKNOWN shows no icon.
    /// </summary>
    public enum DeviceDiagnosisState
    {
        UNKNOWN,
        FAILURE,
        FUNCTION_CHECK,
        OUT_OF_SPEC,
        MAINTENANCE_REQUIRED,
        ENABLED,
        DISABLED
    }

    /// <summary>
    /// Whether the instance data set equals the device; UNKNOWN shows no icon.
    /// </summary>
    public enum InstanceDataSetState
    {
        UNKNOWN,
        UNEQUAL
    }

    /// <summary>
    /// How a generic application view places its controls.
    /// </summary>
    public enum LayoutManager
    {
        SingleColumn,
        DoubleColumn,
        Dummy
    }

    /// <summary>
    /// Level of a log message.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Error
    }
}
