using System;
using System.Collections.Generic;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The buttons at the bottom of a DTM user interface and the events their clicks raise.
    /// </summary>
    public class ActionAreaViewModel : ViewModelElement
    {
        private bool _showHelpButton;
        private IList<ActionAreaStandardButtonViewModel> _standardButtons = new List<ActionAreaStandardButtonViewModel>();
        private IList<ActionAreaCustomButtonViewModel> _customButtons = new List<ActionAreaCustomButtonViewModel>();

        public event EventHandler<StandardButtonActivatedEventArgs> StandardButtonActivated;

        public event EventHandler<CustomButtonActivatedEventArgs> CustomButtonActivated;

        public event EventHandler HelpActivated;

        public bool ShowHelpButton
        {
            get { return _showHelpButton; }
            set { SetProperty(ref _showHelpButton, value); }
        }

        public IList<ActionAreaStandardButtonViewModel> StandardButtons
        {
            get { return _standardButtons; }
            set { SetProperty(ref _standardButtons, value); }
        }

        public IList<ActionAreaCustomButtonViewModel> CustomButtons
        {
            get { return _customButtons; }
            set { SetProperty(ref _customButtons, value); }
        }

        public void InvokeStandardButtonActivated(string buttonId)
        {
            var handler = StandardButtonActivated;
            if (handler != null)
            {
                handler(this, new StandardButtonActivatedEventArgs(buttonId));
            }
        }

        public void InvokeCustomButtonActivated(object state)
        {
            var handler = CustomButtonActivated;
            if (handler != null)
            {
                handler(this, new CustomButtonActivatedEventArgs(state));
            }
        }

        public void InvokeHelpActivated()
        {
            var handler = HelpActivated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Text and enabled state of an action area button.
    /// </summary>
    public abstract class ActionAreaButtonViewModel : ViewModelElement
    {
        private string _text;
        private bool _enabled = true;

        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value); }
        }
    }

    /// <summary>
    /// A standard button, known by its id.
    /// </summary>
    public class ActionAreaStandardButtonViewModel : ActionAreaButtonViewModel
    {
        private string _buttonId;

        public string ButtonId
        {
            get { return _buttonId; }
            set { SetProperty(ref _buttonId, value); }
        }
    }

    /// <summary>
    /// A custom button, carrying a state object of the caller's.
    /// </summary>
    public class ActionAreaCustomButtonViewModel : ActionAreaButtonViewModel
    {
        private object _state;

        public object State
        {
            get { return _state; }
            set { SetProperty(ref _state, value); }
        }
    }

    /// <summary>
    /// Carries the id of the standard button that was activated.
    /// </summary>
    public class StandardButtonActivatedEventArgs : EventArgs
    {
        public StandardButtonActivatedEventArgs(string buttonId)
        {
            ButtonId = buttonId;
        }

        public string ButtonId { get; private set; }
    }

    /// <summary>
    /// Carries the state of the custom button that was activated.
    /// </summary>
    public class CustomButtonActivatedEventArgs : EventArgs
    {
        public CustomButtonActivatedEventArgs(object state)
        {
            State = state;
        }

        public object State { get; private set; }
    }
}
