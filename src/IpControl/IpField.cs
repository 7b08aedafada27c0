/*
 * Text box for one octet of an IP address. It takes up to three digits, keeps their value within
 * 0 to 255, and asks its parent to move focus (FocusTransferred) when the octet is complete, when
 * '.' is typed, when the caret leaves the text on either side, and for Home and End.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls.IpControl
{
    /// <summary>
    /// One octet field of an IP address control.
    /// </summary>
    public class IpField : TextBox
    {
        #region Private Fields
        private const int MaxValue = 255;
        /// <summary>
        /// Set while a typed digit is being inserted, so that only typing, not a value set in code,
        /// completes the octet and moves on.
        /// </summary>
        private bool _digitTyped;
        #endregion

        #region Public Events
        public event EventHandler<FocusTransferredEventArgs> FocusTransferred;
        #endregion

        #region Public Properties
        /// <summary>
        /// Position of the field in its parent, 0 to 3.
        /// </summary>
        public int FieldIndex { get; set; }

        /// <summary>
        /// The octet shown; an empty field counts as 0.
        /// </summary>
        public byte Value
        {
            get
            {
                byte value;
                byte.TryParse(Text, NumberStyles.None, CultureInfo.InvariantCulture, out value);
                return value;
            }
            set
            {
                Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gives the field its borderless, centred look and the value 0.
        /// </summary>
        public void Initialize()
        {
            BorderStyle = BorderStyle.None;
            MaxLength = 3;
            TextAlign = HorizontalAlignment.Center;
            Value = 0;
        }

        /// <summary>
        /// Focuses the field. Without selection the caret stands where the move came from: at the
        /// end when moving backward or to the last field, at the start otherwise.
        /// </summary>
        public void TakeFocus(FocusTransferredDirection direction, TextSelection selection)
        {
            Focus();
            if (selection == TextSelection.All)
            {
                SelectAll();
            }
            else
            {
                bool atEnd = direction == FocusTransferredDirection.Backward ||
                             direction == FocusTransferredDirection.End;
                Select(atEnd ? TextLength : 0, 0);
            }
        }
        #endregion

        #region Protected Methods
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Left and Right leave the field only from a caret at its edge, with nothing selected.
            bool caret = SelectionLength == 0;
            FocusTransferredDirection? direction = null;
            if (e.KeyCode == Keys.Home)
                direction = FocusTransferredDirection.Home;
            else if (e.KeyCode == Keys.End)
                direction = FocusTransferredDirection.End;
            else if (e.KeyCode == Keys.Left && caret && SelectionStart == 0)
                direction = FocusTransferredDirection.Backward;
            else if (e.KeyCode == Keys.Right && caret && SelectionStart == TextLength)
                direction = FocusTransferredDirection.Forward;

            if (direction.HasValue)
            {
                e.Handled = true;
                RaiseFocusTransferred(direction.Value, TextSelection.None);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                // A dot ends a started octet; it is never inserted.
                e.Handled = true;
                if (TextLength > 0 && SelectionLength == 0)
                    RaiseFocusTransferred(FocusTransferredDirection.Forward, TextSelection.All);
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                // Only a digit that fits is inserted and changes the text.
                _digitTyped = TextLength - SelectionLength < MaxLength;
            }
            else if (!char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }

            // The parent still sees every key, Enter included.
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            int value;
            if (int.TryParse(Text, NumberStyles.None, CultureInfo.InvariantCulture, out value) && value > MaxValue)
            {
                // Raises TextChanged again with the capped text.
                Text = MaxValue.ToString(CultureInfo.InvariantCulture);
                SelectionStart = TextLength;
                return;
            }

            base.OnTextChanged(e);

            bool complete = _digitTyped && TextLength == MaxLength;
            _digitTyped = false;
            if (complete)
                RaiseFocusTransferred(FocusTransferredDirection.Forward, TextSelection.All);
        }
        #endregion

        #region Private Methods
        private void RaiseFocusTransferred(FocusTransferredDirection direction, TextSelection selection)
        {
            EventHandler<FocusTransferredEventArgs> handler = FocusTransferred;
            if (handler != null)
            {
                handler(this, new FocusTransferredEventArgs(FieldIndex, direction, selection));
            }
        }
        #endregion
    }
}
