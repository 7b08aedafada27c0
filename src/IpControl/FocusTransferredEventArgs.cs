/*
 * Event arguments a field raises to ask its parent to move focus, naming the sender's position,
 * the direction and the selection the next field should apply.
 */
using System;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls.IpControl
{
    /// <summary>
    /// Provides event arguments for a focus transfer request
    /// </summary>
    public class FocusTransferredEventArgs : EventArgs
    {
        #region Constructors and Destructor
        /// <summary>
        /// Constructs an instance of FocusTransferredEventArgs
        /// </summary>
        public FocusTransferredEventArgs(int index,
                                         FocusTransferredDirection direction,
                                         TextSelection selection)
        {
            // Index of the requesting field (0 to 3), used as the starting point for Forward and
            // Backward moves.
            FieldIndex = index;
            Direction = direction;
            Selection = selection;
        }
        #endregion

        #region Public Properties
        public FocusTransferredDirection Direction { get; private set; }
        public int FieldIndex { get; private set; }
        public TextSelection Selection { get; private set; }
        #endregion
    }
}
