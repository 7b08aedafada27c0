namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
   using System.CodeDom.Compiler;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using SydaRio.DtmManager.DtmUi.ViewModel;

   /// <summary>
   /// Parameter control that is used to represent a parameter.
   /// </summary>
   [GeneratedCode("Visual Studio", "9.0.0.0")]
   public class FdtParameterControl : FdtControl
   {
      #region Fields
      #region Private

      private string _tooltip;
      private int _labelLines = 1;
      private IContainer components;
      private Label _label;
      private Label _unit;
      private ParameterStateIcon _parameterStateIcon;

      #endregion Private
      #endregion Fields

      #region Constructors
      #region Public

      /// <summary>
      /// Initializes a new instance of the <see cref="FdtParameterControl"/> class.
      /// </summary>
      public FdtParameterControl()
      {
         InitializeComponent();
         _parameterStateIcon.TooltipChanged += ParameterStateIconTooltipChanged;
      }

      #endregion Public
      #endregion Constructors

      #region Properties

      /// <summary>
      /// Gets or sets the number of lines used to show the label.
      /// </summary>
      public int LabelLines
      {
         get { return _labelLines; }
         set { _labelLines = value; }
      }

      /// <summary>
      /// Gets or sets the tooltip.
      /// </summary>
      public string Tooltip
      {
         get { return _tooltip; }
         set { _tooltip = value; SetTooltip(_label, _tooltip); }
      }

      /// <summary>
      /// Gets the label control.
      /// </summary>
      protected Label LabelControl
      {
         get { return _label; }
      }

      /// <summary>
      /// Gets the state icon control.
      /// </summary>
      protected ParameterStateIcon StateIconControl
      {
         get { return _parameterStateIcon; }
      }

      /// <summary>
      /// Gets the unit control.
      /// </summary>
      protected Label UnitControl
      {
         get { return _unit; }
      }

      #endregion Properties

      #region Methods
      #region Protected

      /// <summary>
      /// Calculates the width a single char.
      /// </summary>
      /// <returns>Size of the char.</returns>
      protected Size CalculateCharSize()
      {
         return Utility.MeasureLabelString(_label, "w");
      }

      /// <summary>
      /// Calculates the label size.
      /// </summary>
      /// <param name="defaultWidth">Default width if no view is attached.</param>
      /// <param name="defaultHeight">Default height if no view is attached.</param>
      /// <returns>Label size.</returns>
      protected Size CalculateLabelSize(int defaultWidth, int defaultHeight)
      {
         int width = ApplicationView != null ? ApplicationView.GetLabelWidth(defaultWidth) : defaultWidth;
         int height = defaultHeight;
         if (LabelLines > 1)
         {
            height = CalculateCharSize().Height * LabelLines;
            height = height > defaultHeight ? height : defaultHeight;
         }

         return new Size(width, height);
      }

      /// <summary>
      /// Called when a parameter control property changed.
      /// </summary>
      /// <param name="parameterControlViewModel">Parameter control view model.</param>
      /// <param name="propertyName">Name of the property.</param>
      protected void OnParameterControlPropertyChanged(ParameterControlViewModel parameterControlViewModel, string propertyName)
      {
         bool updateAll = string.IsNullOrEmpty(propertyName);
         if (updateAll || propertyName == "Label")
         {
            UpdateLabel(parameterControlViewModel);
         }

         if (updateAll || propertyName == "LabelLines")
         {
            UpdateLabelLines(parameterControlViewModel);
         }

         if (updateAll || propertyName == "Unit")
         {
            UpdateUnit(parameterControlViewModel);
         }

         if (updateAll || propertyName == "Visible")
         {
            UpdateVisible(parameterControlViewModel);
         }

         if (updateAll || propertyName == "Tooltip")
         {
            UpdateTooltip(parameterControlViewModel);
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
      #region Privates

      private void ParameterStateIconTooltipChanged(object sender, TooltipChangedEventArgs e)
      {
         SetTooltip(e.TargetControl, e.Caption);
      }

      private void UpdateLabel(ParameterControlViewModel parameterControlViewModel)
      {
         LabelControl.Text = parameterControlViewModel.Label;
      }

      private void UpdateLabelLines(ParameterControlViewModel parameterControlViewModel)
      {
         LabelLines = parameterControlViewModel.LabelLines;
      }

      private void UpdateTooltip(ParameterControlViewModel parameterControlViewModel)
      {
         Tooltip = parameterControlViewModel.Tooltip;
      }

      private void UpdateUnit(ParameterControlViewModel parameterControlViewModel)
      {
         UnitControl.Text = parameterControlViewModel.Unit;
      }

      private void UpdateVisible(ParameterControlViewModel parameterControlViewModel)
      {
         Visible = parameterControlViewModel.Visible;
         _label.Visible = parameterControlViewModel.Visible;
         _unit.Visible = parameterControlViewModel.Visible;
         _parameterStateIcon.Visible = parameterControlViewModel.Visible;
      }

      private void InitializeComponent()
      {
         _label = new Label();
         _unit = new Label();
         _parameterStateIcon = new ParameterStateIcon();
         ((ISupportInitialize)_parameterStateIcon).BeginInit();
         this.SuspendLayout();
         //
         // label
         //
         _label.Location = new Point(0, 0);
         _label.Name = "_label";
         _label.Size = new Size(160, 20);
         _label.TabIndex = 0;
         _label.Text = "label";
         _label.TextAlign = ContentAlignment.MiddleLeft;
         //
         // unit
         //
         _unit.Location = new Point(346, 0);
         _unit.Name = "_unit";
         _unit.Size = new Size(50, 20);
         _unit.TabIndex = 2;
         _unit.Text = "unit";
         _unit.TextAlign = ContentAlignment.MiddleLeft;
         //
         // _parameterStateIcon
         //
         _parameterStateIcon.Location = new Point(160, 0);
         _parameterStateIcon.Margin = new Padding(0);
         _parameterStateIcon.Name = "_parameterStateIcon";
         _parameterStateIcon.Size = new Size(16, 16);
         _parameterStateIcon.State = ParameterState.Neutral;
         _parameterStateIcon.StateMessage = "";
         _parameterStateIcon.TabIndex = 3;
         _parameterStateIcon.TabStop = false;
         //
         // FdtParameterControl
         //
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(_parameterStateIcon);
         this.Controls.Add(_unit);
         this.Controls.Add(_label);
         this.Name = "FdtParameterControl";
         this.Size = new Size(396, 32);
         ((ISupportInitialize)_parameterStateIcon).EndInit();
         this.ResumeLayout(false);
      }

      #endregion Privates
      #endregion Methods
   }
}
