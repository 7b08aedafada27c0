using System.Windows.Forms;
using System.Drawing;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// Defines method which are needed to layout <see cref="Control"/> in an <see cref="UiManager"/>
    /// </summary>
    public interface ILayoutItem
    {
        /// <summary>
        /// Returns the <see cref="Control"/> object.
        /// </summary>
        Control Control { get; }
        /// <summary>
        /// Returns <code>True</code> if the <see cref="Control"/> will be drawn in a new row and <code>False</code> if it will appear besides the control which is set first.
        /// </summary>
        bool NewRow { get; }
        /// <summary>
        /// Returns the layout location. This is the location used for multi column layout and to help the layout manager to keep stable positions of the <see cref="Control"/> object.
        /// </summary>
        Point LayoutLocation { get; }
        /// <summary>
        /// Returns the number of the column in where the <see cref="Control"/> should be drawn.
        /// </summary>
        int Column { get; }
    }
}
