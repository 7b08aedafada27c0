/*
 * IP entry control that uses the plain IpField for all four fields.
 */
namespace SydaRio.DtmManager.DtmUi.WinFormsControls.IpControl
{
    public class IpAddressControl : GenericIpControl<IpField>
    {
        public IpAddressControl()
        {
        }
    }
}
