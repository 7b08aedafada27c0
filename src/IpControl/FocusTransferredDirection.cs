/*
 * Lists four focus transfer directions: forward, backward, home and end.
 */
namespace SydaRio.DtmManager.DtmUi.WinFormsControls.IpControl
{
    public enum FocusTransferredDirection { Forward, Backward, Home, End };
}
