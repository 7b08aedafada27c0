/*
 * Lists two text selection states: nothing selected, or all of it.
 */
namespace SydaRio.DtmManager.DtmUi.WinFormsControls.IpControl
{
    public enum TextSelection { None, All }
}
