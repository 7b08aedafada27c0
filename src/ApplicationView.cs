using System;
using System.Drawing;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    // This class provides basic functionality to present all controls according to the configuration of the Application and Navigation Area 
    // with common properties (label and tooltip) and label width calculation.

    public partial class ApplicationView : UserControl, IUpdateUi, IDtmUiArea<ApplicationViewViewModel>,IWinFormsUiArea,IApplicationView
    {
        #region Properties (2) 

        protected UiManager UiManager { get; private set; }

        public ApplicationViewViewModel ViewModelElement { get; private set; }

        #endregion Properties 
        #region Constructors (1) 

        protected ApplicationView()
            : base()
        {
            InitializeComponent();
            // The tooltip is owned by components, so it is disposed with this view.
            _tooltipControl = new ToolTip(components) {IsBalloon = true};
        }

        #endregion Constructors 

        #region Methods (9) 

        // Public Methods (5) 

        public int GetLabelWidth(int defaultWidth)
        {
            // Throws even when auto-sized labels make the default unused.
            if (defaultWidth <= 0)
                throw new ArgumentException(@"Default width of FDT control should be positive number", "defaultWidth");

            var labelWidth = defaultWidth;
            if (_autoSizeLabelWidth)
            {
                // With auto-sizing, the widest measured label wins regardless of the default
                // width.
                labelWidth = _calculatedLabelWidth;
            }
            return labelWidth;
        }

        public void SetTooltip(Control control, string caption)
        {
            if (control == null)
                throw new ArgumentNullException("control");

            _tooltipControl.SetToolTip(control, caption);
        }
		
        public void AttachViewModelElement(ApplicationViewViewModel viewModelElement)
        {
            if (viewModelElement == null)
            {
                throw new ArgumentNullException("viewModelElement");
            }

            ReleaseViewModelElement();

            ViewModelElement = viewModelElement;
            // The auto-size flag is read once at attach time; later changes on the view model are
            // not picked up.
            _autoSizeLabelWidth = viewModelElement.AutoSizeLabels;
            if (_autoSizeLabelWidth)
            {
                CalculateLabelWidth();
            }
        }

        public void ReleaseViewModelElement()
        {
            // Removes tooltips set through SetTooltip so detached controls no longer show stale
            // text.
            _tooltipControl.RemoveAll();
            ViewModelElement = null;
        }

        // Protected Methods (1) 

        protected virtual void OnUpdateUi(int reason, object details)
        {
        }

        public void UpdateUi(int reason, object details)
        {
            OnUpdateUi(reason, details);
        }

        public void ReleaseUiManager()
        {
            UiManager = null;
        }

        public void SetUiManager(UiManager uiManager)
        {
            UiManager = uiManager;
        }
        // Private Methods (1) 

        private void CalculateLabelWidth()
        {
            // Reset so an attach with no controls yields a width of 0.
            _calculatedLabelWidth = 0;
            // A fresh Label supplies the default font and text rendering mode used by the labels
            // being sized; it is disposed once they are measured.
            using (var label = new Label())
            using (var g = label.CreateGraphics())
            {
                var font = label.Font;
                var useCompatibleTextRendering = label.UseCompatibleTextRendering;
                foreach (var controlViewModel in ViewModelElement.Controls)
                {
                    // Two extra pixels are added to the measured text width as padding. A label
                    // measuring 85 becomes 87.
                    var calculatedWidth = Utility.MeasureString(g, controlViewModel.Label, font, useCompatibleTextRendering).Width + 2;
                    if (calculatedWidth > _calculatedLabelWidth)
                        _calculatedLabelWidth = calculatedWidth;
                }
            }
        }

        #endregion Methods 


        #region Fields (3) 

        private readonly ToolTip _tooltipControl;
        private int _calculatedLabelWidth;
        private bool _autoSizeLabelWidth;

        #endregion Fields 
    }
}
