/*
 * Defines the data shared by every control of an application view and the extra state of parameter
 * controls. ControlViewModel holds the label and placement values: column, x and y location, and a
 * new-row flag. ParameterControlViewModel adds unit, visibility, tooltip, state and its message,
 * and enabled and read-only flags. Every setter passes through SetProperty of ViewModelElement, so
 * change notification for all of these comes from that one method.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// A control of an application view: its label and where the layout manager places it.
    /// </summary>
    public abstract class ControlViewModel : ViewModelElement
    {
        private string _label;
        /// <summary>
        /// Starts at 0, the first column. Nothing here bounds it against the layout manager's
        /// column count.
        /// </summary>
        private int _column;
        private int _locationX;
        private int _locationY;
        /// <summary>
        /// NewRow is a flag kept beside the coordinates; nothing in this class relates it to Column
        /// or the location values.
        /// </summary>
        private bool _newRow;

        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }

        public int Column
        {
            get { return _column; }
            set { SetProperty(ref _column, value); }
        }

        public int LocationX
        {
            get { return _locationX; }
            set { SetProperty(ref _locationX, value); }
        }

        public int LocationY
        {
            get { return _locationY; }
            set { SetProperty(ref _locationY, value); }
        }

        public bool NewRow
        {
            get { return _newRow; }
            set { SetProperty(ref _newRow, value); }
        }
    }

    /// <summary>
    /// A control that shows a parameter, with its unit, state and access.
    /// </summary>
    public abstract class ParameterControlViewModel : ControlViewModel
    {
        /// <summary>
        /// Starts at 1, a one-line label. The setter accepts any int, including 0 or negative
        /// values.
        /// </summary>
        private int _labelLines = 1;
        private string _unit;
        private bool _visible = true;
        private string _tooltip;
        /// <summary>
        /// Defaults to Neutral, the first member. Because INSECURE, INVALID and USER_CHANGED are
        /// aliases, setting State to INVALID reads back equal to Invalid.
        /// </summary>
        private ParameterState _state;
        private string _stateMessage;
        /// <summary>
        /// Enabled starts true and ReadOnly false; the two are separate flags and neither setter
        /// changes the other.
        /// </summary>
        private bool _enabled = true;
        private bool _readOnly;

        public int LabelLines
        {
            get { return _labelLines; }
            set { SetProperty(ref _labelLines, value); }
        }

        public string Unit
        {
            get { return _unit; }
            set { SetProperty(ref _unit, value); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { SetProperty(ref _visible, value); }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            set { SetProperty(ref _tooltip, value); }
        }

        public ParameterState State
        {
            get { return _state; }
            set { SetProperty(ref _state, value); }
        }

        public string StateMessage
        {
            get { return _stateMessage; }
            set { SetProperty(ref _stateMessage, value); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value); }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { SetProperty(ref _readOnly, value); }
        }
    }
}
