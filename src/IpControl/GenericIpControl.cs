/*
 * IPv4 entry control built from four TFieldControl fields and three dot labels. The fields hold
 * the four address bytes: IpAddress and Text read and write them, and Text = Text writes the
 * current value back to the fields. Fields raise FocusTransferred events, and
 * HandleFieldFocusTransferred moves focus to a neighbour or to the first or last field. The
 * control paints its own background and border. UpdateMinimumSize measures the font and must run
 * again after the font changes.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls.IpControl
{
    /// <summary>
    /// Represents a .NET Framework IP Control
    /// </summary>
    public partial class GenericIpControl<TFieldControl> : Control where TFieldControl : IpField, new()
    {
        #region Private Fields
        private readonly IpSeparator[] _dots;
        private readonly TFieldControl[] _fields;
        private System.Drawing.Size _minimumSize;
        private bool _readOnly;
        private BorderStyle _borderStyle = BorderStyle.Fixed3D;
        /// <summary>
        /// Holds the last address read or written; the getter rebuilds it from the fields every
        /// time.
        /// </summary>
        private IPAddress _ip = new IPAddress(0);
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs an instance of the GenericIpControl class
        /// </summary>
        public GenericIpControl()
        {
            _dots = new[]
            {
                new IpSeparator { Parent = this },
                new IpSeparator { Parent = this },
                new IpSeparator { Parent = this }
            };
            // Initialize sets each dot's text and measured size.
            foreach (IpSeparator dot in _dots)
                dot.Initialize();
            
            // TabStop is off so Tab skips the inner fields and leaves the whole control; focus
            // enters through OnEnter instead.
            _fields = new[]
            {
                new TFieldControl { FieldIndex=0, TabStop = false, Parent = this },
                new TFieldControl { FieldIndex=1, TabStop = false, Parent = this },
                new TFieldControl { FieldIndex=2, TabStop = false, Parent = this },
                new TFieldControl { FieldIndex=3, TabStop = false, Parent = this },
            };
            
            foreach (TFieldControl field in _fields)
            {
                field.Initialize();
                field.CreateControl();
                field.Leave += HandleFieldLeave;
                // Fields ask the parent for focus moves instead of moving focus themselves.
                field.FocusTransferred += HandleFieldFocusTransferred;
                field.KeyPress += HandleFieldKeyPress;
            }

            Controls.AddRange(_dots);
            Controls.AddRange(_fields);
            
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ContainerControl, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            // With UserPaint and AllPaintingInWmPaint, OnPaint draws the whole background and
            // border, double buffered. ResizeRedraw repaints all of it after each resize so the
            // border follows.
            SetStyle(ControlStyles.UserPaint, true);

            // Must run after the fields and dots exist, since it measures them.
            UpdateMinimumSize();
            
            BackColor = SystemColors.Window;
            // The control starts at its measured minimum size.
            Size = MinimumSize;
        }
        #endregion

        #region Public Properties
        public BorderStyle BorderStyle
        {
            get
            {
                return _borderStyle;
            }
            set
            {
                _borderStyle = value;
                // The border takes space inside the client area, so the minimum size is measured
                // again, the sub-controls are placed again and the control repainted.
                UpdateMinimumSize();
                ResizeSubControls();
                Invalidate();
            }
        }
        public override bool Focused
        {
            get
            {
                // True when any of the four fields has focus; the outer control itself is never
                // counted.
                bool focused = false;
                foreach (TFieldControl control in _fields)
                {
                    if (control.Focused)
                    {
                        focused = true;
                        break;
                    }
                }
                return focused;
            }
        }

        public IPAddress IpAddress
        {
            get
            {
                byte[] bytes = new[]
                {
                    _fields[0].Value,
                    _fields[1].Value,
                    _fields[2].Value,
                    _fields[3].Value
                };
                // Built from the four field bytes in order, so fields 192, 168, 0 and 1 give
                // 192.168.0.1.
                _ip = new IPAddress(bytes);

                return _ip;
            }
            set
            {
                // A null value or one that is no IPv4 address is ignored and the fields keep their
                // contents.
                if (value != null && value.AddressFamily == AddressFamily.InterNetwork)
                {
                    _ip = value;
                    byte[] bytes = _ip.GetAddressBytes();

                    for (int index = 0; index < 4; index++)
                    {
                        _fields[index].Value = bytes[index];
                    }
                }
            }
        }
        public override Size MinimumSize
        {
            get
            {
                return _minimumSize;
            }
        }
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
                foreach (TFieldControl control in _fields)
                {
                    // Every field gets the flag, and the repaint switches the background to the
                    // read-only colour.
                    control.ReadOnly = _readOnly;
                }
                Invalidate();
            }
        }
        /// <summary>
        /// Gets the text value of the control
        /// </summary>
        public override string Text
        {
            get
            {
                // Dotted form of the address built from the fields.
                return IpAddress.ToString();
            }
            set
            {
                try
                {
                    // Parses and writes the bytes back to the fields. Text = Text elsewhere uses
                    // this to rewrite each field with its stored byte.
                    IpAddress = IPAddress.Parse(value);
                }
                catch (FormatException ex)
                {
                    // Only FormatException is caught: unparsable text is traced and the fields
                    // keep their old values.
                    Trace.WriteLine(ex.ToString());
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets a string containing the IP address value of the control
        /// </summary>
        /// <returns>A string containing the IP address value of the control</returns>
        public override string ToString()
        {
            return Text;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Raises the Enter event
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter (e);
            // Focus that reaches the outer control from outside lands in the first field with its
            // text selected. Mono raises Enter also when focus moves between two fields, while
            // one of them still has it; that move keeps its target.
            if (!Focused)
                _fields[0].TakeFocus(FocusTransferredDirection.Forward, TextSelection.All);
        }
        /// <summary>
        /// Raises the FontChanged event
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            foreach (TFieldControl field in _fields)
                field.Font = this.Font;
            foreach (IpSeparator separator in _dots)
                separator.Font = this.Font;
            // Minimum size is measured again before the fields are placed with the new font.
            UpdateMinimumSize();
            ResizeSubControls();
        }

        protected override void OnPaint (PaintEventArgs e)
        {
            if(e == null)
                throw new ArgumentNullException("e");

            base.OnPaint(e);

            Color color = SystemColors.Window;
            // Disabled or read-only controls get the Control background instead of the Window
            // background.
            if (!Enabled || ReadOnly)
                color = SystemColors.Control;
            // Changing BackColor makes the IpSeparator dots copy the new colour through
            // OnParentBackColorChanged.
            BackColor = color;
            using(SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }

            // One pixel narrower and shorter so the visual-style border stays inside the client
            // area; the other border styles use ClientRectangle directly.
            Rectangle rect = new Rectangle(ClientRectangle.Left,
                                            ClientRectangle.Top,
                                            ClientRectangle.Width - 1,
                                            ClientRectangle.Height - 1);

            // BorderStyle.None draws no border.
            switch (BorderStyle)
            {
                case BorderStyle.Fixed3D:
                    if (Application.RenderWithVisualStyles)
                        ControlPaint.DrawVisualStyleBorder(e.Graphics, rect);
                    else
                        ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
                    break;
                case BorderStyle.FixedSingle:
                    ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.WindowFrame,ButtonBorderStyle.Solid);
                    break;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ResizeSubControls();
        }
        #endregion

        #region Event Handlers
        private void HandleFieldFocusTransferred(object sender, FocusTransferredEventArgs e)
        {
            // Home and End always go to the first or last field with nothing selected, whichever
            // field sent them.
            if (e.Direction == FocusTransferredDirection.Home)
            {
                _fields[0].TakeFocus(FocusTransferredDirection.Home, TextSelection.None);
                return;
            }
            if (e.Direction == FocusTransferredDirection.End)
            {
                _fields[3].TakeFocus(FocusTransferredDirection.End, TextSelection.None);
                return;
            }

            int index = e.FieldIndex;
            // Moves to the neighbour with the selection the sender asked for. Backward from field
            // 0 and Forward from field 3 do nothing, so focus stays in place.
            if (e.Direction == FocusTransferredDirection.Backward && index > 0)
            {
                --index;
                _fields[index].TakeFocus(FocusTransferredDirection.Backward,
                                            e.Selection);
                return;
            }
            if (e.Direction == FocusTransferredDirection.Forward && index < 3)
            {
                ++index;
                _fields[index].TakeFocus(FocusTransferredDirection.Forward,
                                            e.Selection);
            }
        }
        private void HandleFieldKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter writes the parsed address back to the fields.
            if (e.KeyChar == (char)Keys.Return)
                Text = Text;
            // Raises KeyPress on the outer control too, so its subscribers see keys typed in any
            // field.
            this.OnKeyPress(e);
        }
        private void HandleFieldLeave(object sender, EventArgs e)
        {
            bool nextControlFocused = false;
            // A field's Leave also fires when focus only moves to another field; Leave is raised
            // for the whole control only if no field has focus.
            foreach (TFieldControl field in _fields)
            {
                if (field.Focused)
                {
                    nextControlFocused = true;
                    break;
                }
            }
            if (!nextControlFocused)
            {
                // Leaving the control writes the parsed address back to the fields before Leave is
                // raised.
                Text = Text;
                OnLeave(new EventArgs());
            }
        }
        #endregion

        #region Private Methods
        private void UpdateMinimumSize()
        {
            using (Graphics graphics = _fields[0].CreateGraphics())
            {
                Size separatorSize = Utility.MeasureLabelString(_dots[0],
                                                                _dots[0].Text);
                // Field width comes from the text "333" in the field font, measured with the
                // helper.
                Size fieldSize = Utility.MeasureString(graphics,"333",_fields[0].Font,false);

                int height = (fieldSize.Height > separatorSize.Height) ? fieldSize.Height : separatorSize.Height;
        		// Four field widths, 5 pixels for each of the three dots and 6 more. With 20-pixel
        		// fields that is 80+15+6=101, and Fixed3D adds 6 to give 107.
        		int width = (fieldSize.Width * _fields.Length) +
                    (5 * _dots.Length) +
                    6;

                switch (BorderStyle)
                {
                    case BorderStyle.Fixed3D:
                        width += 6;
                        height += 6;
                        break;
                    case BorderStyle.FixedSingle:
                        width += 4;
                        height += 4;
                        break;
                }

                _minimumSize = new Size(width, height);
            }
        }

        private void ResizeSubControls()
        {
            // The same budget as UpdateMinimumSize: half its border allowance on each side, 3 of
            // the 6 extra pixels before the first field, 5 pixels for each dot, and the fields
            // share what is left.
            int border = (BorderStyle == BorderStyle.Fixed3D) ? 3 : (BorderStyle == BorderStyle.FixedSingle) ? 2 : 0;
            int fieldWidth = (ClientSize.Width - (2 * border) - (5 * _dots.Length) - 6) / _fields.Length;
            int top = (ClientSize.Height - _fields[0].Height) / 2;
            int left = border + 3;

            for (int index = 0; index < _fields.Length; index++)
            {
                _fields[index].SetBounds(left, top, fieldWidth, _fields[index].Height);
                left += fieldWidth;
                if (index < _dots.Length)
                {
                    // Each dot keeps its measured size and is centred on its 5 pixel slot.
                    _dots[index].Location = new Point(left + ((5 - _dots[index].Width) / 2), top);
                    left += 5;
                }
            }
        }
        #endregion
    }
}
