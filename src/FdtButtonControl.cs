namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
   using System;
   using System.CodeDom.Compiler;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using SydaRio.DtmManager.DtmUi.ViewModel;

   /// <summary>
   /// Control that is used to represent a button.
   /// </summary>
   [GeneratedCode("Visual Studio", "9.0.0.0")]
   public class FdtButtonControl : FdtControl, IDtmUiArea<ButtonControlViewModel>
   {
      #region Fields
      #region Private

      private IContainer components;
      private Button _button;

      #endregion Private
      #endregion Fields

      #region Constructors
      #region Public

      /// <summary>
      /// Initializes a new instance of the <see cref="FdtButtonControl"/> class.
      /// </summary>
      public FdtButtonControl()
      {
         InitializeComponent();
         _button.Click += HandleButtonClick;
      }

      #endregion Public
      #endregion Constructors

      #region Properties
      #region Public

      /// <summary>
      /// Gets the view model attached to this element, or null if no element is attached to this area.
      /// </summary>
      public ButtonControlViewModel ViewModelElement { get; private set; }

      #endregion Public
      #endregion Properties

      #region Methods
      #region Public

      /// <summary>
      /// Attaches the specified view model element to this area.
      /// </summary>
      /// <param name="viewModelElement">View model element to attach.</param>
      public void AttachViewModelElement(ButtonControlViewModel viewModelElement)
      {
         if (viewModelElement == null)
         {
            throw new ArgumentNullException(nameof(viewModelElement));
         }

         ReleaseViewModelElement();
         ViewModelElement = viewModelElement;
         UpdateProperty(null);
         viewModelElement.PropertyChanged += HandleViewModelElementPropertyChanged;
         ResizeControls();
      }

      /// <summary>
      /// Releases the currently attached view model element.
      /// </summary>
      public void ReleaseViewModelElement()
      {
         if (ViewModelElement != null)
         {
            ViewModelElement.PropertyChanged -= HandleViewModelElementPropertyChanged;
            ViewModelElement = null;
         }
      }

      #endregion Public

      #region Protected

      /// <summary>
      /// Called when a button control property changed.
      /// </summary>
      /// <param name="propertyName">Name of the property.</param>
      protected void OnButtonControlPropertyChanged(string propertyName)
      {
         bool updateAll = string.IsNullOrEmpty(propertyName);
         if (updateAll || propertyName == "Label")
         {
            _button.Text = ViewModelElement.Label;
         }

         if (updateAll || propertyName == "Enabled")
         {
            _button.Enabled = ViewModelElement.Enabled;
            this.TabStop = _button.Enabled;
         }

         if (updateAll || propertyName == "Tooltip")
         {
            SetTooltip(_button, ViewModelElement.Tooltip);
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
      }

      #endregion Protected
      #endregion Methods

      #region Privates

      private void HandleButtonClick(object sender, EventArgs e)
      {
         if (ViewModelElement != null)
         {
            ViewModelElement.Click();
         }
      }

      private void HandleViewModelElementPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         UpdateProperty(e.PropertyName);
      }

      private void ResizeControls()
      {
         Size itemSize = new Size(UiControlConstants.ButtonWidth, UiControlConstants.ButtonHeight);
         this.Size = itemSize;
         _button.Size = itemSize;
      }

      private void UpdateProperty(string propertyName)
      {
         OnControlPropertyChanged(ViewModelElement, propertyName);
         OnButtonControlPropertyChanged(propertyName);
      }

      private void InitializeComponent()
      {
         _button = new Button();
         this.SuspendLayout();
         //
         // button
         //
         _button.Location = new Point(0, 0);
         _button.Name = "_button";
         _button.Size = new Size(85, 45);
         _button.TabIndex = 0;
         _button.TabStop = true;
         //
         // FdtButtonControl
         //
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.Controls.Add(_button);
         this.Name = "FdtButtonControl";
         this.Size = new Size(85, 45);
         this.ResumeLayout(false);
      }

      #endregion Privates
   }
}
