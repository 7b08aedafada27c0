/*
 * Keeps the three identification texts. For each one it raises a per-property Changed event after
 * SetProperty succeeds, in addition to the notification SetProperty itself gives.
 */
using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The texts of the identification area. WinForms data binding under Mono follows the
    /// &lt;Name&gt;Changed events, so each property raises one besides PropertyChanged.
    /// </summary>
    public class IdentificationAreaViewModel : ViewModelElement
    {
        private string _deviceName;
        private string _deviceType;
        private string _dtmSpecificLine;

        public event EventHandler DeviceNameChanged;

        public event EventHandler DeviceTypeChanged;

        public event EventHandler DtmSpecificLineChanged;

        public string DeviceName
        {
            get { return _deviceName; }
            // DeviceNameChanged is raised only when SetProperty returns true, so listeners see the
            // new value.
            set { if (SetProperty(ref _deviceName, value)) Raise(DeviceNameChanged); }
        }

        public string DeviceType
        {
            get { return _deviceType; }
            set { if (SetProperty(ref _deviceType, value)) Raise(DeviceTypeChanged); }
        }

        public string DtmSpecificLine
        {
            get { return _dtmSpecificLine; }
            set { if (SetProperty(ref _dtmSpecificLine, value)) Raise(DtmSpecificLineChanged); }
        }

        /// <summary>
        /// Raise gets the event's delegate as read at the call, so the null check and the
        /// invocation use the same snapshot of subscribers.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
