namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
   using System;
   using System.CodeDom.Compiler;
   using System.ComponentModel;
   using System.Drawing;
   using System.Net;
   using System.Windows.Forms;
   using SydaRio.DtmManager.DtmUi.ViewModel;
   using WinFormsControls.IpControl;

   /// <summary>
   /// Parameter control that is used to represent an IP parameter.
   /// </summary>
   [GeneratedCode("Visual Studio", "9.0.0.0")]
   public class FdtIpAddressControl : FdtParameterControl, IDtmUiArea<IpAddressControlViewModel>
   {
      #region Fields
      #region Private

      private IContainer components;
      private IpAddressControl _valueControl;

      #endregion Private
      #endregion Fields

      #region Constructors
      #region Public

      /// <summary>
      /// Initializes a new instance of the <see cref="FdtIpAddressControl"/> class.
      /// </summary>
      public FdtIpAddressControl()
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
      public IpAddressControlViewModel ViewModelElement { get; private set; }

      #endregion Public
      #endregion Properties

      #region Methods
      #region Public

      /// <summary>
      /// Attaches the specified view model element to this area.
      /// </summary>
      /// <param name="viewModelElement">View model element to attach.</param>
      public void AttachViewModelElement(IpAddressControlViewModel viewModelElement)
      {
         if (viewModelElement == null)
         {
            throw new ArgumentNullException(nameof(viewModelElement));
         }

         ReleaseViewModelElement();
         ViewModelElement = viewModelElement;
         UpdateProperty(null);
         viewModelElement.PropertyChanged += HandleViewModelElementPropertyChanged;
         StateIconControl.AttachViewModelElement(viewModelElement);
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
      /// Called when a IP parameter control property changed.
      /// </summary>
      /// <param name="propertyName">Name of the property.</param>
      protected void OnIpParameterControlPropertyChanged(string propertyName)
      {
         bool updateAll = string.IsNullOrEmpty(propertyName);
         if (updateAll || propertyName == "Value")
         {
            _valueControl.IpAddress = ViewModelElement.Value;
         }

         if (updateAll || propertyName == "Enabled" ||
             propertyName == "ReadOnly")
         {
            _valueControl.Enabled = ViewModelElement.Enabled && !ViewModelElement.ReadOnly;
            this.TabStop = _valueControl.Enabled;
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

         // Released after the base has run, so that an edit applied as focus leaves still reaches
         // the view model.
         if (disposing)
         {
            ReleaseViewModelElement();
         }
      }

      #endregion Protected
      #endregion Methods

      #region Privates

      private void HandleKeyPress(object sender, KeyPressEventArgs e)
      {
         if (e.KeyChar == '\r' && ViewModelElement != null)
         {
            ViewModelElement.Value = _valueControl.IpAddress;
            e.Handled = true;
         }
      }

      private void HandleLeave(object sender, EventArgs e)
      {
         // Without a view model there is nowhere to write the address.
         if (ViewModelElement != null)
         {
            ViewModelElement.Value = _valueControl.IpAddress;
         }
      }

      private void HandleViewModelElementPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         UpdateProperty(e.PropertyName);
      }

      private void ResizeControls()
      {
         Label label = LabelControl;
         Label unit = UnitControl;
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

         _valueControl.Left = stateIcon.Right + 10;
         _valueControl.Top = 0;
         _valueControl.Size = new Size(150, 24);
         height = height > _valueControl.Height ? height : _valueControl.Height;

         unit.Left = _valueControl.Right + 10;
         unit.Top = 0;
         unit.Size = new Size(50, 24);
         height = height > unit.Height ? height : unit.Height;

         this.Size = new Size(unit.Right, height);
      }

      private void UpdateProperty(string propertyName)
      {
         OnControlPropertyChanged(ViewModelElement, propertyName);
         OnParameterControlPropertyChanged(ViewModelElement, propertyName);
         OnIpParameterControlPropertyChanged(propertyName);
      }

      private void InitializeComponent()
      {
         _valueControl = new IpAddressControl();
         this.SuspendLayout();
         //
         // _valueControl
         //
         _valueControl.BackColor = SystemColors.Window;
         _valueControl.BorderStyle = BorderStyle.Fixed3D;
         _valueControl.IpAddress = new IPAddress(0L);
         _valueControl.Location = new Point(180, 3);
         _valueControl.Name = "_valueControl";
         _valueControl.ReadOnly = false;
         _valueControl.Size = new Size(150, 24);
         _valueControl.TabIndex = 4;
         _valueControl.Text = "0.0.0.0";
         _valueControl.KeyPress += HandleKeyPress;
         _valueControl.Leave += HandleLeave;
         //
         // FdtIpAddressControl
         //
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(_valueControl);
         this.Name = "FdtIpAddressControl";
         this.Controls.SetChildIndex(_valueControl, 0);
         this.ResumeLayout(false);
      }

      #endregion Privates
   }
}
