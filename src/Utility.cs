using System;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Windows.Forms.VisualStyles;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// Class containing some Extension methods for the WinForms controls.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Removes every control from the collection and disposes it.
        /// </summary>
        /// <param name="controls">The controls to remove.</param>
        internal static void ClearAndDispose(Control.ControlCollection controls)
        {
            var oldControls = new Control[controls.Count];
            controls.CopyTo(oldControls, 0);
            controls.Clear();
            foreach (var control in oldControls)
            {
                control.Dispose();
            }
        }

        /// <summary>
        /// Measures the string as the ButtonBase would paint it with the set font.
        /// </summary>
        /// <remarks>
        /// I did not find a proper way to do this, so I decided to re-implement the painting algorithm in .NET.
        /// It seems ok for now. I used the reflector to find out how the ButtonRenderer rendese the strings.
        /// No error checking is implemented, because it is almost impossible to break.
        /// </remarks>
        /// <param name="buttonControl">The control which defines the font to use.</param>
        /// <param name="text">The string to measure.</param>
        /// <returns>The size in pixel.</returns>
        public static Size MeasureButtonBaseString(ButtonBase buttonControl, string text)
        {
            // Each Measure*String wrapper creates a Graphics from the control and disposes it
            // again. Each call therefore has to run on the thread that owns the control.
            if (buttonControl == null)
                throw new ArgumentNullException("buttonControl");

            // We do some measuring for everything with the font. Therefore, we get an graphics object.
            using (var graphics = buttonControl.CreateGraphics())
            {
                // Uses the control's own Font and UseCompatibleTextRendering setting, so the
                // result follows the engine the control draws with.
                return MeasureString(graphics, text, buttonControl.Font, buttonControl.UseCompatibleTextRendering);
            }
        }

        /// <summary>
        /// Measures the string as the CheckedListBox would paint it with the set font.
        /// </summary>
        /// <remarks>
        /// I did not find a proper way to do this, so I decided to re-implement the painting algorithm in .NET.
        /// It seems ok for now. I used the reflector to find out how the ButtonRenderer rendese the strings.
        /// No error checking is implemented, because it is almost impossible to break.
        /// </remarks>
        /// <param name="checkedListBox">The control which defines the font to use.</param>
        /// <param name="text">The string to measure.</param>
        /// <returns>The size in pixel.</returns>
        public static Size MeasureCheckedListBoxString(CheckedListBox checkedListBox, string text)
        {
            if (checkedListBox == null)
                throw new ArgumentNullException("checkedListBox");

            // We do some measuring for everything with the font. Therefore, we get an graphics object.
            using (var graphics = checkedListBox.CreateGraphics())
            {
                return MeasureString(graphics, text, checkedListBox.Font, checkedListBox.UseCompatibleTextRendering);
            }
        }

        /// <summary>
        /// Measures the string as the GroupBox would paint it with the set font.
        /// </summary>
        /// <remarks>
        /// I did not find a proper way to do this, so I decided to re-implement the painting algorithm in .NET.
        /// It seems ok for now. I used the reflector to find out how the ButtonRenderer rendese the strings.
        /// No error checking is implemented, because it is almost impossible to break.
        /// </remarks>
        /// <param name="groupBox">The control which defines the font to use.</param>
        /// <param name="text">The string to measure.</param>
        /// <returns>The size in pixel.</returns>
        public static Size MeasureGroupBoxString(GroupBox groupBox, string text)
        {
            if (groupBox == null)
                throw new ArgumentNullException("groupBox");

            // We do some measuring for everything with the font. Therefore, we get an graphics object.
            using (var graphics = groupBox.CreateGraphics())
            {
                return MeasureString(graphics, text, groupBox.Font, groupBox.UseCompatibleTextRendering);
            }
        }

        /// <summary>
        /// Measures the string as the Label would paint it with the set font.
        /// </summary>
        /// <remarks>
        /// I did not find a proper way to do this, so I decided to re-implement the painting algorithm in .NET.
        /// It seems ok for now. I used the reflector to find out how the ButtonRenderer rendese the strings.
        /// No error checking is implemented, because it is almost impossible to break.
        /// </remarks>
        /// <param name="labelControl">The control which defines the font to use.</param>
        /// <param name="text">The string to measure.</param>
        /// <returns>The size in pixel.</returns>
        public static Size MeasureLabelString(Label labelControl, string text)
        {
            if (labelControl == null)
                throw new ArgumentNullException("labelControl");

            // We do some measuring for everything with the font. Therefore, we get an graphics object.
            using (var graphics = labelControl.CreateGraphics())
            {
                return MeasureString(graphics, text, labelControl.Font, labelControl.UseCompatibleTextRendering);
            }
        }

        /// <summary>
        /// Measures the string as the PropertyGrid would paint it with the set font.
        /// </summary>
        /// <remarks>
        /// I did not find a proper way to do this, so I decided to re-implement the painting algorithm in .NET.
        /// It seems ok for now. I used the reflector to find out how the ButtonRenderer rendese the strings.
        /// No error checking is implemented, because it is almost impossible to break.
        /// </remarks>
        /// <param name="propertyGrid">The control which defines the font to use.</param>
        /// <param name="text">The string to measure.</param>
        /// <returns>The size in pixel.</returns>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public static Size MeasurePropertyGridString(PropertyGrid propertyGrid, string text)
        {
            if (propertyGrid == null)
                throw new ArgumentNullException("propertyGrid");

            // We do some measuring for everything with the font. Therefore, we get an graphics object.
            using (var graphics = propertyGrid.CreateGraphics())
            {
                return MeasureString(graphics, text, propertyGrid.Font, propertyGrid.UseCompatibleTextRendering);
            }
        }

        /// <summary>
        /// Measures the string with provided graphics object using the provided font and possibility to setup for either GDI or GDI+.
        /// </summary>
        /// <param name="graphics">The graphics object which should be used.</param>
        /// <param name="text">The string which should be measured.</param>
        /// <param name="font">The font which is used to draw the string.</param>
        /// <param name="useCompatibleTextRendering">The desired outcome of the measuring.</param>
        /// <returns>A Size object containing the measured string.</returns>
        public static Size MeasureString(Graphics graphics, string text, Font font, bool useCompatibleTextRendering)
        {
            // Only graphics and font are checked; the text is passed on to the measuring call
            // unchecked.
            if (graphics == null)
                throw new ArgumentNullException("graphics");
            if (font == null)
                throw new ArgumentNullException("font");

            // Compatible rendering means GDI+ (Graphics.MeasureString); otherwise GDI through
            // TextRenderer.
            if (useCompatibleTextRendering)
            {
                // The page unit is switched to pixels so the size comes back in pixels. It is then
                // restored because the Graphics may belong to the caller. If MeasureString throws,
                // the restore is skipped.
                var oldPageUnit = graphics.PageUnit;
                graphics.PageUnit = GraphicsUnit.Pixel;
                var returnSize = graphics.MeasureString(text, font);
                graphics.PageUnit = oldPageUnit;

                // The float size is truncated and then padded by 1. For example, 42.7 x 13.2
                // becomes 43 x 14, and 45 x 14 if the font is bold.
                var computedSize = new Size((int)returnSize.Width + 1, (int)returnSize.Height + 1);
                // Bold fonts get 2 extra pixels of width on top of that.
                if (font.Bold)
                    computedSize.Width += 2;

                return computedSize;
            }

            // The TextRenderer uses the GDI so we can just return the result
            return TextRenderer.MeasureText(graphics, text, font);
        }
    }
}
