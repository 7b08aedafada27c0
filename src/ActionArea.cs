using System;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    public partial class ActionArea : UserControl, IDtmUiArea<ActionAreaViewModel>
    {
        #region Fields (1) 

        /// <summary>
        /// Distance from the right edge that custom buttons must stay clear of; set by the help and
        /// standard button layout, and 0 when neither is shown.
        /// </summary>
        private int _customAreaMarker;

        #endregion Fields 

        #region Constructors (1) 

        public ActionArea()
        {
            InitializeComponent();

            var viewModel = new ActionAreaViewModel();
            AttachViewModelElement(viewModel);

            // Help requests (F1) on this control go to the online help provider instead of
            // bubbling up to the parent.
            HelpRequested += HandleHelpRequested;
        }

        #endregion Constructors 

        #region Properties (2) 

        public OnlineHelpProvider HelpProvider { get; private set; }

        public ActionAreaViewModel ViewModelElement { get; private set; }

        /// <summary>
        /// Counts the help button, standard buttons and custom buttons; null lists count as zero.
        /// Used as tab order bounds.
        /// </summary>
        private int NumberOfButtons
        {
            get
            {
                var numberOfButtons = 0;
                if (ViewModelElement.ShowHelpButton)
                    numberOfButtons++;
                if (ViewModelElement.StandardButtons != null)
                    numberOfButtons += ViewModelElement.StandardButtons.Count;
                if (ViewModelElement.CustomButtons != null)
                    numberOfButtons += ViewModelElement.CustomButtons.Count;

                return numberOfButtons;
            }
        }

        #endregion Properties 

        #region Methods (8) 

        // Public Methods (5) 

        public void ReleaseViewModelElement()
        {
            // Unsubscribing first keeps an old view model from driving this control after a new
            // one is attached.
            if (ViewModelElement != null)
            {
                ViewModelElement.PropertyChanged -= HandlePropertyChanged;
                ViewModelElement = null;
            }
        }

        public void AttachViewModelElement(ActionAreaViewModel viewModelElement)
        {
            if (viewModelElement == null)
            {
                throw new ArgumentNullException("viewModelElement");
            }

            // Detaches any previous view model so only one PropertyChanged subscription exists at
            // a time.
            ReleaseViewModelElement();

            ViewModelElement = viewModelElement;
            // A null property name makes UpdateProperty lay out every button from the new view
            // model before events start arriving.
            UpdateProperty(null);
            ViewModelElement.PropertyChanged += HandlePropertyChanged;

            // HelpProvider is only taken from a DtmUiViewModel parent; otherwise the previous
            // value is kept.
            var dtmUiViewModel = viewModelElement.Parent as DtmUiViewModel;
            if (dtmUiViewModel != null)
            {
                HelpProvider = dtmUiViewModel.HelpProvider;
            }
        }

        // Protected Methods (2) 

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            foreach (Control control in Controls)
            {
                var actionAreaButton = control as ActionAreaButton;
                if (actionAreaButton != null && actionAreaButton.IsCustomButton)
                {
                    // Custom buttons that would run into the standard or help buttons are hidden
                    // rather than overlapped. For example, with Width 600 and marker 250, a button
                    // is shown only while its Right is at most 350.
                    actionAreaButton.Visible =
                        actionAreaButton.Right <= Width - _customAreaMarker;
                }
            }
        }

        // Private Methods (3) 

        private void ConfigureCustomButtons(int bottom)
        {
            // layout and create custom buttons
            if (ViewModelElement.CustomButtons != null)
            {
                // Custom buttons flow left to right from a 10 pixel margin with a 10 pixel gap, so
                // the third one starts at Left 230.
                var left = UiControlConstants.ActionAreaButtonDistance;
                for (var i = 0; i < ViewModelElement.CustomButtons.Count; i++)
                {
                    var viewModelCustom = ViewModelElement.CustomButtons[i];
                    var button = new ActionAreaButton {Size = new System.Drawing.Size(UiControlConstants.ActionAreaButtonWidth, UiControlConstants.ActionAreaButtonHeight)};
                    button.Top = bottom - button.Height;
                    button.Left = left;
                    button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                    button.Visible = button.Right <= Width - _customAreaMarker;
                    button.IsCustomButton = true;
                    // Custom buttons take tab indexes 1 to n; standard buttons and the help icon
                    // follow them.
                    button.TabIndex = i + 1;
                    button.AttachViewModelElement(viewModelCustom);
                    Controls.Add(button);
                    left = button.Right + 10;
                }
            }
        }

        private int ConfigureHelpButton(int bottom, int right)
        {
            // layout and create help button
            if (ViewModelElement.ShowHelpButton)
            {
                var pictureBox = new PictureBox { Size = new System.Drawing.Size(28, 28) };
                pictureBox.Top = bottom - pictureBox.Height;
                pictureBox.Left = right - pictureBox.Width;
                pictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                pictureBox.Image = Resources.Icons.ActionAreaIcons.Help;
                pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                pictureBox.Cursor = Cursors.Hand;
                pictureBox.TabStop = false;
                // The help icon gets the highest tab index, although TabStop is false.
                pictureBox.TabIndex = NumberOfButtons;

                Controls.Add(pictureBox);

                // Standard buttons are laid out to the left of the help icon with a 10 pixel gap.
                right = pictureBox.Left - 10;
                // The marker is the width taken from the right edge plus a 30 pixel margin for the
                // custom buttons.
                _customAreaMarker = Width - pictureBox.Left + UiControlConstants.ActionAreaSeparationSpaceWidth;
            }

            return right;
        }

        private void ConfigureStandardButtons(int bottom, int right)
        {
            //layout and create standard buttons
            if (ViewModelElement.StandardButtons != null)
            {
                // The index the help icon has, or would have when it is hidden.
                var helpButtonIndex = ViewModelElement.ShowHelpButton ? NumberOfButtons : NumberOfButtons + 1;
                // Standard buttons take the tab indexes just below the help icon, for example 3
                // custom and 2 standard give indexes 4 and 5.
                var standardButtonIndex = helpButtonIndex - ViewModelElement.StandardButtons.Count;

                // Iterates backwards because buttons are placed right to left, keeping the list
                // order visually left to right.
                for (var i = ViewModelElement.StandardButtons.Count - 1; i >= 0; i--)
                {
                    var viewModelStandard = ViewModelElement.StandardButtons[i];
                    var button = new ActionAreaButton {Size = new System.Drawing.Size(UiControlConstants.ActionAreaButtonWidth, UiControlConstants.ActionAreaButtonHeight)};
                    button.Top = bottom - button.Height;
                    button.Left = right - button.Width;
                    button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    button.IsCustomButton = false;
                    button.TabIndex = i + standardButtonIndex;
                    button.AttachViewModelElement(viewModelStandard);
                    Controls.Add(button);
                    right = button.Left - 10;
                    // Recomputed on each button, so after the loop it reflects the leftmost
                    // standard button.
                    _customAreaMarker = Width - button.Left + UiControlConstants.ActionAreaSeparationSpaceWidth;
                }
            }
        }

        private void ConnectEventHandlers(bool connect)
        {
            foreach (Control control in Controls)
            {
                var button = control as ActionAreaButton;
                if (button != null)
                {
                    if (connect)
                    {
                        button.Click += HandleButtonClick;
                    }
                    else
                    {
                        button.Click -= HandleButtonClick;
                    }
                }
                var helpButton = control as PictureBox;
                if (helpButton != null)
                {
                    if (connect)
                    {
                        helpButton.Click += HandleHelpButtonClick;
                    }
                    else
                    {
                        helpButton.Click -= HandleHelpButtonClick;
                    }
                }
            }
        }

        private void HandleButtonClick(object sender, EventArgs e)
        {
            var winFormsAreaButton = sender as ActionAreaButton;
            if (winFormsAreaButton != null)
            {
                var viewModelStandardActionAreaButton =
                    winFormsAreaButton.ViewModelElement as ActionAreaStandardButtonViewModel;
                if (viewModelStandardActionAreaButton != null)
                {
                    ViewModelElement.InvokeStandardButtonActivated(viewModelStandardActionAreaButton.ButtonId);
                }

                var viewModelCustomActionAreaButton = winFormsAreaButton.ViewModelElement as ActionAreaCustomButtonViewModel;
                if (viewModelCustomActionAreaButton != null)
                {
                    ViewModelElement.InvokeCustomButtonActivated(viewModelCustomActionAreaButton.State);
                }
            }
        }

        private void HandleHelpButtonClick(object sender, EventArgs e)
        {
             ViewModelElement.InvokeHelpActivated();
        }

        private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateProperty(e.PropertyName);
        }

        private void LayoutButtons()
        {
            // Handlers are detached before Controls.Clear so that discarded buttons do not keep
            // references back to this control.
            ConnectEventHandlers(false);
            // Cleared controls are disposed, which also releases the buttons' view models.
            Utility.ClearAndDispose(Controls);

            _customAreaMarker = 0;
            var right = Width - 10;
            var bottom = Height - 10;

            right = ConfigureHelpButton(bottom, right);
            ConfigureStandardButtons(bottom, right);
            // Custom buttons are laid out last because their visibility depends on the marker set
            // by the help and standard buttons.
            ConfigureCustomButtons(bottom);
            ConnectEventHandlers(true);
        }

        private void HandleHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (HelpProvider != null)
                HelpProvider.RequestHelp();

            // Marked handled even without a provider, so the request never reaches parent
            // controls.
            hlpevent.Handled = true;
        }


        /// <summary>
        /// Null or empty names mean all properties changed; any button-related change rebuilds the
        /// whole layout.
        /// </summary>
        private void UpdateProperty(string propertyName)
        {
            // ReSharper disable PossibleNullReferenceException
            if (string.IsNullOrEmpty(propertyName) ||
                propertyName == "ShowHelpButton" ||
                propertyName == "CustomButtons" ||
                propertyName == "StandardButtons")
            // ReSharper restore PossibleNullReferenceException
            {
                LayoutButtons();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HelpRequested -= HandleHelpRequested;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods 
    }
}
