/*
 * Label that draws one dot between IP fields. It is always as big as its measured text, snapping
 * back after every resize, and it copies the background and foreground colours of its parent
 * control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls.IpControl
{
    public class IpSeparator : Label
    {
        public override Size MinimumSize
        {
            get
            {
                // Measured from the current text and font on each read, so a font change gives a
                // new minimum.
                return Utility.MeasureLabelString(this, this.Text);
            }
        }

        public void Initialize()
        {
            this.Text = ".";
            this.BackColor = SystemColors.Window;
            // If the anchoring is set to None, then the label will not automatically shrink to the specific size.
            // This will result into the wrong height label (the one affecting the minimum height of the control)
            this.Size = MinimumSize;
            // The dot is drawn at the bottom of the label, level with the bottom of the field
            // text.
            TextAlign = ContentAlignment.BottomCenter;
        }

        protected override void OnParentBackColorChanged(System.EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            // Follows the parent, whose OnPaint switches BackColor for the disabled and read-only
            // states.
            this.BackColor = this.Parent.BackColor;
        }

        protected override void OnParentForeColorChanged(System.EventArgs e)
        {
            base.OnParentForeColorChanged(e);
            this.ForeColor = this.Parent.ForeColor;
         }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // Any size change is undone by setting the measured size again. The second call does
            // not loop, because setting the same size raises no further SizeChanged.
            this.Size = this.MinimumSize;
        }
    }
}
