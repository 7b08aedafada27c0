using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// A button; Click raises Clicked.
    /// </summary>
    public class ButtonControlViewModel : ControlViewModel
    {
        private bool _enabled = true;
        private string _tooltip;

        public event EventHandler Clicked;

        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value); }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            set { SetProperty(ref _tooltip, value); }
        }

        public void Click()
        {
            var handler = Clicked;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// An image from a file; Width and Height of 0 keep the image's own size. Click raises
    /// Clicked.
    /// </summary>
    public class ImageControlViewModel : ControlViewModel
    {
        private string _imagePath;
        private string _resourceId;
        private int _width;
        private int _height;

        public event EventHandler Clicked;

        public string ImagePath
        {
            get { return _imagePath; }
            set { SetProperty(ref _imagePath, value); }
        }

        /// <summary>
        /// Number of an image resource, as text; null when the image comes from a file.
        /// </summary>
        public string ResourceId
        {
            get { return _resourceId; }
            set { SetProperty(ref _resourceId, value); }
        }

        public int Width
        {
            get { return _width; }
            set { SetProperty(ref _width, value); }
        }

        public int Height
        {
            get { return _height; }
            set { SetProperty(ref _height, value); }
        }

        public void Click()
        {
            var handler = Clicked;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A caption line; sizes of 0 mean the control's default.
    /// </summary>
    public class CaptionControlViewModel : ControlViewModel
    {
        private int _controlHeight;
        private int _controlWidth;

        public int ControlHeight
        {
            get { return _controlHeight; }
            set { SetProperty(ref _controlHeight, value); }
        }

        public int ControlWidth
        {
            get { return _controlWidth; }
            set { SetProperty(ref _controlWidth, value); }
        }
    }

    /// <summary>
    /// A static text over one or more lines; sizes of 0 mean the control's default.
    /// </summary>
    public class StaticTextControlViewModel : CaptionControlViewModel
    {
        private int _labelLines = 1;

        public int LabelLines
        {
            get { return _labelLines; }
            set { SetProperty(ref _labelLines, value); }
        }
    }
}
