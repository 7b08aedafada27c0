using System;
using System.ComponentModel;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	public partial class BitEnumeratedCheckBox : CheckBox, IDtmUiArea<BitEnumeratorViewModel>
    {
        #region Fields (1) 

        /// <summary>
        /// Optional; without it tooltip changes are ignored.
        /// </summary>
        private IApplicationView _applicationView;

        #endregion Fields 
        #region Constructors (1) 

        public BitEnumeratedCheckBox()
            : base()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (1) 

        public BitEnumeratorViewModel ViewModelElement { get; private set; }

        #endregion Properties 

        #region Methods (6) 

        // Public Methods (5) 

        public void SetApplicationView(IApplicationView applicationView)
        {
            if (applicationView == null)
                throw new ArgumentNullException("applicationView");

            _applicationView = applicationView;
        }

		public void AttachViewModelElement(BitEnumeratorViewModel viewModelElement)
		{
			if (viewModelElement == null)
			{
				throw new ArgumentNullException("viewModelElement");
			}

			// Releasing first prevents duplicate CheckedChanged and PropertyChanged subscriptions.
			ReleaseViewModelElement();

			ViewModelElement = viewModelElement;
			// Runs before CheckedChanged is hooked, so loading BitSet into Checked does not write
			// back to the view model.
			UpdateProperty(null);
			ViewModelElement.PropertyChanged += HandlePropertyChanged;
			CheckedChanged += HandleCheckedChanged;
		}

		public void ReleaseViewModelElement()
		{
			if (ViewModelElement != null)
			{
				CheckedChanged -= HandleCheckedChanged;
				ViewModelElement.PropertyChanged -= HandlePropertyChanged;
				ViewModelElement = null;
			}
		}

        // Private Methods (3) 

        private void HandleCheckedChanged(object sender, EventArgs e)
        {
            // Guards against events raised after the view model was released.
            if(ViewModelElement != null)
                ViewModelElement.BitSet = this.Checked;
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateProperty(e.PropertyName);
        }

        private void UpdateProperty(string propertyName)
        {
            var updateAll = string.IsNullOrEmpty(propertyName);

            if (updateAll || propertyName == "Enabled" || propertyName == "ReadOnly")
            {
                // A read-only bit is shown disabled and removed from the tab order.
                Enabled = ViewModelElement.Enabled && !ViewModelElement.ReadOnly;
                TabStop = Enabled;
            }

            if (updateAll || propertyName == "Label")
            {
                Text = ViewModelElement.Label;
            }

            if (updateAll || propertyName == "BitSet")
            {
                // Setting Checked raises CheckedChanged, which writes the same value back to
                // BitSet.
                Checked = ViewModelElement.BitSet;
            }

            if (updateAll || propertyName == "Tooltip")
            {
                // Tooltips set before SetApplicationView is called are only applied on the next
                // Tooltip change or attach.
                if(_applicationView != null)
                {
                    _applicationView.SetTooltip(this, ViewModelElement.Tooltip);
                }
            }
        }

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods 
    }
}
