namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
   using System;
   using System.ComponentModel;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;
   using SydaRio.DtmManager.DtmUi.ViewModel;

   /// <summary>
   /// Parameter control that is used to represent an option parameter.
   /// </summary>
   public class FdtOptionControl : FdtParameterControl, IDtmUiArea<OptionControlViewModel>
   {
      #region Fields
      #region Private

      /// <summary>
      /// Released in Dispose; the radio buttons themselves are placed in Controls, not in this
      /// container.
      /// </summary>
      private IContainer components;
      /// <summary>
      /// Null until the view model first supplies choices; every method that walks the buttons
      /// checks for this.
      /// </summary>
      private RadioButton[] _buttons;

      #endregion Private
      #endregion Fields

      #region Constructors
      #region Public

      /// <summary>
      /// Initializes a new instance of the <see cref="FdtOptionControl"/> class.
      /// </summary>
      public FdtOptionControl()
      {
         InitializeComponent();
      }

      #endregion Public
      #endregion Constructors

      #region Properties
      #region Public

      /// <summary>
      /// Gets the view model attached to this element, or null if no element is attached to this area.
      /// </summary>
      public OptionControlViewModel ViewModelElement { get; private set; }

      #endregion Public
      #endregion Properties

      #region Methods
      #region Public

      /// <summary>
      /// Attaches the specified view model element to this area.
      /// </summary>
      /// <param name="viewModelElement">View model element to attach.</param>
      public void AttachViewModelElement(OptionControlViewModel viewModelElement)
      {
         if (viewModelElement == null)
         {
            throw new ArgumentNullException(nameof(viewModelElement));
         }

         // Drops the previous view model's subscription first so events from it stop updating this
         // control.
         ReleaseViewModelElement();
         ViewModelElement = viewModelElement;
         // Pushes every property before subscribing, so the control shows the current state
         // without waiting for a change event.
         UpdateProperty(null);
         viewModelElement.PropertyChanged += HandleViewModelElementPropertyChanged;
         StateIconControl.AttachViewModelElement(viewModelElement);
         // Layout runs last because it measures the buttons that UpdateProperty created from the
         // choices.
         ResizeControls();
      }

      /// <summary>
      /// Releases the currently attached view model element.
      /// </summary>
      public void ReleaseViewModelElement()
      {
         if (ViewModelElement != null)
         {
            StateIconControl.ReleaseViewModelElement();
            ViewModelElement.PropertyChanged -= HandleViewModelElementPropertyChanged;
            ViewModelElement = null;
         }
      }

      #endregion Public

      #region Protected

      /// <summary>
      /// Called when a option parameter control property changed.
      /// </summary>
      /// <param name="propertyName">Name of the property.</param>
      protected void OnOptionParameterControlPropertyChanged(string propertyName)
      {
         bool updateAll = string.IsNullOrEmpty(propertyName);
         // Choices run before enabled state and value, so both apply to buttons that already exist
         // when everything is refreshed at once.
         if (updateAll || propertyName == "Choices")
         {
            SetChoices(ViewModelElement.Choices);
            // Choices that come after the attach are laid out here; the attach lays out its own.
            if (!updateAll)
            {
               ResizeControls();
            }
         }

         if (updateAll || propertyName == "Enabled" ||
             propertyName == "ReadOnly")
         {
            SetEnabled(ViewModelElement.Enabled && !ViewModelElement.ReadOnly);
         }

         if (updateAll || propertyName == "Value")
         {
            SetValue(ViewModelElement.Value);
         }
      }

      /// <summary>
      /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
      /// </summary>
      /// <param name="disposing">Indicates weather disposing is about to start.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);

         // A disposed control stops following its view model.
         if (disposing)
         {
            ReleaseViewModelElement();
         }
      }

      #endregion Protected
      #endregion Methods

      #region Privates

      private void DispatchValue()
      {
         string value = GetValue();
         // Checking a button from the view model raises CheckedChanged too; this comparison keeps
         // an unchanged value from being written back.
         if (ViewModelElement.Value != value)
         {
            ViewModelElement.ApplyValueFromString(value);
         }
      }

      private void HandleViewModelElementPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         UpdateProperty(e.PropertyName);
      }

      private string GetValue()
      {
         string value = string.Empty;
         if (_buttons != null)
         {
            foreach (RadioButton button in _buttons)
            {
               if (button.Checked)
               {
                  // The last checked button wins; with none checked the result is the empty
                  // string.
                  value = button.Tag.ToString();
               }
            }
         }

         return value;
      }

      private void RadioButtonCheckedChanged(object sender, EventArgs e)
      {
         // Only the button that becomes checked writes the value; the one that is cleared on the
         // way would report no choice at all.
         if (((RadioButton)sender).Checked)
         {
            DispatchValue();
         }
      }

      private void ResizeControls()
      {
         Label label = LabelControl;
         ParameterStateIcon stateIcon = StateIconControl;

         label.Location = Point.Empty;
         label.Size = CalculateLabelSize(UiControlConstants.FdtControlLabelWidth, 24);
         if (LabelLines > 1)
         {
            label.TextAlign = ContentAlignment.TopLeft;
         }

         int height = label.Height;

         stateIcon.Left = label.Right;
         stateIcon.Top = 0;
         stateIcon.Size = new Size(UiControlConstants.IconWidth, UiControlConstants.IconHeight);
         height = height > stateIcon.Height ? height : stateIcon.Height;

         int unitWidth = 0;
         if (_buttons != null)
         {
            foreach (RadioButton button in _buttons)
            {
               Size textSize = Utility.MeasureButtonBaseString(button, button.Text);
               if (textSize.Width > unitWidth)
               {
                  unitWidth = textSize.Width;
               }
            }

            // Buttons are at least 160 pixels wide plus 30 for the radio glyph, even for short
            // texts.
            if (UiControlConstants.OptionRadioButtonWidth > unitWidth)
            {
               unitWidth = UiControlConstants.OptionRadioButtonWidth;
            }

            int top = 0;
            int left = stateIcon.Right + 10;

            foreach (RadioButton button in _buttons)
            {
               button.Left = left;
               button.Top = top;
               button.Size = new Size(unitWidth + 30, 16);
               // Each button is 16 pixels high with a 10 pixel gap, so three choices stack to 3 *
               // 26 - 10 = 68 pixels.
               top += button.Height + 10;
            }

            // Removes the gap added after the last button so it does not count toward the height.
            top -= 10;
            height = height > top ? height : top;
         }

         // The option control never shows a unit; the buttons take its place.
         UnitControl.Visible = false;
         // All buttons share one width and left edge, so the first button's right edge is the
         // width of the whole control; with no buttons the control ends at the icon.
         Control last = (_buttons == null || _buttons.Length == 0) ? (Control)stateIcon : _buttons[0];
         this.Size = new Size(last.Right, height);
      }

      private void SetChoices(IList<ChoiceViewModel> choices)
      {
         // Buttons are built only once; later changes to Choices leave the existing buttons in
         // place.
         if (_buttons == null && choices != null)
         {
            _buttons = new RadioButton[choices.Count];
            for (int i = 0; i < choices.Count; i++)
            {
               OptionRadioButton choiceControl = new OptionRadioButton();
               choiceControl.AttachViewModelElement(choices[i]);
               _buttons[i] = choiceControl;
               choiceControl.CheckedChanged += RadioButtonCheckedChanged;
            }

            this.Controls.AddRange(_buttons);
         }
      }

      private void SetEnabled(bool enabled)
      {
         if (_buttons != null)
         {
            foreach (RadioButton button in _buttons)
            {
               button.Enabled = enabled;
            }
         }

         this.TabStop = enabled;
      }

      private void SetValue(string value)
      {
         if (_buttons != null)
         {
            foreach (RadioButton button in _buttons)
            {
               // A value matching no tag leaves every button unchecked.
               button.Checked = button.Tag.ToString() == value;
            }
         }
      }

      private void UpdateProperty(string propertyName)
      {
         OnControlPropertyChanged(ViewModelElement, propertyName);
         OnParameterControlPropertyChanged(ViewModelElement, propertyName);
         OnOptionParameterControlPropertyChanged(propertyName);
      }

      private void InitializeComponent()
      {
         this.components = new Container();
         this.AutoScaleMode = AutoScaleMode.Font;
      }

      #endregion Privates
   }
}
