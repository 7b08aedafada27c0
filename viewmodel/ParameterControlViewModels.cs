using System.Collections.Generic;
using System.Net;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// A text parameter, checked by an optional validator.
    /// </summary>
    public class TextControlViewModel : ParameterControlViewModel
    {
        private string _value;
        private int _stringLength;
        private IValidator _validator;
        private string _validatorError;
        private bool _valid = true;
        private bool _autoSize;
        private int _controlHeight;
        private int _controlWidth;

        public string Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }

        /// <summary>
        /// Maximum number of characters; 0 means the control's default.
        /// </summary>
        public int StringLength
        {
            get { return _stringLength; }
            set { SetProperty(ref _stringLength, value); }
        }

        public IValidator Validator
        {
            get { return _validator; }
            set { SetProperty(ref _validator, value); }
        }

        public string ValidatorError
        {
            get { return _validatorError; }
            set { SetProperty(ref _validatorError, value); }
        }

        public bool Valid
        {
            get { return _valid; }
            set { SetProperty(ref _valid, value); }
        }

        public bool AutoSize
        {
            get { return _autoSize; }
            set { SetProperty(ref _autoSize, value); }
        }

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

        public void ApplyValueFromString(string value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// A text parameter limited to the packed ASCII set.
    /// </summary>
    public class PackedAsciiControlViewModel : TextControlViewModel
    {
        /// <summary>
        /// True for the 64 characters of packed ASCII, ' ' (0x20) to '_' (0x5F).
        /// </summary>
        public bool ValidatePackedAsciiChar(char character)
        {
            return character >= ' ' && character <= '_';
        }
    }

    /// <summary>
    /// A parameter whose value is the tag of one of its choices.
    /// </summary>
    public abstract class ChoiceControlViewModel : ParameterControlViewModel
    {
        private IList<ChoiceViewModel> _choices = new List<ChoiceViewModel>();
        private string _value;

        public IList<ChoiceViewModel> Choices
        {
            get { return _choices; }
            set { SetProperty(ref _choices, value); }
        }

        public string Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }

        public void ApplyValueFromString(string value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// Choices shown in a combo box.
    /// </summary>
    public class ComboBoxControlViewModel : ChoiceControlViewModel
    {
        private int _controlWidth;

        public int ControlWidth
        {
            get { return _controlWidth; }
            set { SetProperty(ref _controlWidth, value); }
        }
    }

    /// <summary>
    /// Choices shown as radio buttons.
    /// </summary>
    public class OptionControlViewModel : ChoiceControlViewModel
    {
    }

    /// <summary>
    /// One choice: the caption shown and the tag that becomes the value.
    /// </summary>
    public class ChoiceViewModel : ViewModelElement
    {
        private string _caption;
        private string _tag;

        public string Caption
        {
            get { return _caption; }
            set { SetProperty(ref _caption, value); }
        }

        public string Tag
        {
            get { return _tag; }
            set { SetProperty(ref _tag, value); }
        }
    }

    /// <summary>
    /// A parameter made of single bits.
    /// </summary>
    public class BitEnumeratedControlViewModel : ParameterControlViewModel
    {
        private IList<BitEnumeratorViewModel> _bitEnumerators = new List<BitEnumeratorViewModel>();

        public IList<BitEnumeratorViewModel> BitEnumerators
        {
            get { return _bitEnumerators; }
            set { SetProperty(ref _bitEnumerators, value); }
        }
    }

    /// <summary>
    /// One bit of a bit-enumerated parameter.
    /// </summary>
    public class BitEnumeratorViewModel : ViewModelElement
    {
        private string _label;
        private string _tooltip;
        private bool _enabled = true;
        private bool _readOnly;
        private bool _bitSet;

        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            set { SetProperty(ref _tooltip, value); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value); }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { SetProperty(ref _readOnly, value); }
        }

        public bool BitSet
        {
            get { return _bitSet; }
            set { SetProperty(ref _bitSet, value); }
        }
    }

    /// <summary>
    /// An IPv4 address parameter.
    /// </summary>
    public class IpAddressControlViewModel : ParameterControlViewModel
    {
        private IPAddress _value;

        public IPAddress Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }
    }
}
