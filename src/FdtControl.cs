namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using SydaRio.DtmManager.DtmUi.ViewModel;

   /// <summary>
   /// Base control for the controls placed in a layout.
   /// </summary>
   public class FdtControl : UserControl, IFdtUiControl, ILayoutItem
   {
      #region Fields
      #region Private

      /// <summary>
      /// Stays null until SetApplicationView is called; SetTooltip checks for this, so tooltips
      /// before attachment are silently dropped.
      /// </summary>
      private IApplicationView _applicationView;
      private IContainer components;

      #endregion Private
      #endregion Fields

      #region Constructors
      #region Protected

      /// <summary>
      /// Initializes a new instance of the <see cref="FdtControl"/> class.
      /// </summary>
      protected FdtControl()
      {
         // Creates the components container that Dispose releases.
         InitializeComponent();
      }

      #endregion Protected
      #endregion Constructors

      #region Properties
      #region Public

      /// <summary>
      /// Gets the application view to which the control is attached.
      /// </summary>
      public IApplicationView ApplicationView
      {
         get
         {
            return _applicationView;
         }
      }

      /// <summary>
      /// Gets the column in a layout.
      /// </summary>
      public int Column { get; private set; }

      /// <summary>
      /// Gets the control itself.
      /// </summary>
      public Control Control
      {
         get
         {
            return this;
         }
      }

      /// <summary>
      /// Gets the location in a layout.
      /// </summary>
      public Point LayoutLocation { get; private set; }

      /// <summary>
      /// Gets a value indicating whether this item is the first one in a row.
      /// </summary>
      public bool NewRow { get; private set; }

      #endregion Public
      #endregion Properties

      #region Methods
      #region Public

      /// <summary>
      /// Sets the application view to which the control is attached.
      /// </summary>
      /// <param name="applicationView">Application view.</param>
      public void SetApplicationView(IApplicationView applicationView)
      {
         // Null is rejected, so once set the view can be replaced but never cleared.
         if (applicationView == null)
         {
            throw new ArgumentNullException(nameof(applicationView));
         }

         _applicationView = applicationView;
      }

      #endregion Public

      #region Protected

      /// <summary>
      /// Called when a control property changed.
      /// </summary>
      /// <param name="controlViewModel">Control view model.</param>
      /// <param name="propertyName">Name of the property.</param>
      protected void OnControlPropertyChanged(ControlViewModel controlViewModel, string propertyName)
      {
         if (controlViewModel == null)
         {
            throw new ArgumentNullException(nameof(controlViewModel));
         }

         // A null or empty name means every layout property is refreshed, which is how a newly
         // attached view model is loaded in full.
         bool updateAll = string.IsNullOrEmpty(propertyName);
         if (updateAll || propertyName == "Column")
         {
            Column = controlViewModel.Column;
         }

         // Either coordinate changing rebuilds the whole point from both current values.
         if (updateAll || propertyName == "LocationX" ||
             propertyName == "LocationY")
         {
            LayoutLocation = new Point(controlViewModel.LocationX, controlViewModel.LocationY);
         }

         if (updateAll || propertyName == "NewRow")
         {
            NewRow = controlViewModel.NewRow;
         }
      }

      /// <summary>
      /// Sets the tooltip text.
      /// </summary>
      /// <param name="control">Control.</param>
      /// <param name="caption">Text for the tooltip.</param>
      protected void SetTooltip(Control control, string caption)
      {
         // Without an attached application view the caption is ignored rather than raising an
         // error.
         if (_applicationView != null)
         {
            _applicationView.SetTooltip(control, caption);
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

      private void InitializeComponent()
      {
         this.components = new Container();
         this.AutoScaleMode = AutoScaleMode.Font;
      }

      #endregion Privates
   }
}
