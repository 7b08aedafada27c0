using System;
using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// The interface an element which acts as a parent for controls has to implement to be useable in a <see cref="UiManager"/>
    /// </summary>
    public interface IApplicationView
    {
        /// <summary>
        /// Gets the width the Label should be drawn with if the control the label is associated to is longer.
        /// </summary>
        /// <param name="defaultWidth">The width of the label based on the creation of the GUI.</param>
        /// <returns>The default width or the optimal width, depending on the calling control.</returns>
        int GetLabelWidth(int defaultWidth);

        /// <summary>
        /// Sets the text which will be shown when the mouse pointer stops over the control.
        /// </summary>
        /// <param name="control">The <seealso cref="Control"/> which will have a tooltip set.</param>
        /// <param name="caption">The <seealso cref="String"/> which will be displayed.</param>
        void SetTooltip(Control control, string caption);
    }
}
