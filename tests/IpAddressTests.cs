/*
 * Checks the IP address control through its four IpField boxes. Each test builds a Host, shows an
 * IpAddressControlViewModel, and collects the fields in order with Host.FindAll. It then drives
 * them with focus calls, typed characters and key presses, all sent straight to the field's window
 * procedure. The assertions cover four things: how the fields mirror the address, when an edit
 * reaches the view model (on Enter or when focus leaves, not on each keystroke), how text that is
 * no address is refused, and how digits and keys move focus between fields.
 */
using System.Linq;
using System.Net;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;
using SydaRio.DtmManager.DtmUi.WinFormsControls.IpControl;
using Xunit;

public class IpAddressTests
{
    [Fact]
    public void ShowsTheOctetsAndAppliesEditedOctetsOnEnter()
    {
        using (var host = new Host())
        {
            var viewModel = new IpAddressControlViewModel { Value = IPAddress.Parse("192.168.0.1") };
            // FindAll walks the control tree depth first in child order, so fields[0] to fields[3]
            // are expected to hold the octets from left to right.
            var fields = Host.FindAll<IpField>(host.Show<FdtIpAddressControl>(viewModel));
            Assert.Equal(new[] { "192", "168", "0", "1" }, fields.Select(f => f.Text));

            // Everything is selected, so the typed digits replace the old octet "1" instead of
            // being appended to it.
            fields[3].TakeFocus(FocusTransferredDirection.Forward, TextSelection.All);
            // The carriage return is typed as a character like the digits and commits the edited
            // octet, giving 192.168.0.25.
            Host.Type(fields[3], "25\r");

            Assert.Equal(IPAddress.Parse("192.168.0.25"), viewModel.Value);
        }
    }

    [Fact]
    public void LeavingTheControlAppliesTheEditedAddress()
    {
        using (var host = new Host())
        {
            var viewModel = new IpAddressControlViewModel { Value = IPAddress.Parse("10.0.0.1") };
            var text = new TextControlViewModel { NewRow = true };
            // The text control sits in a new row and gives focus somewhere to go outside the IP
            // control.
            var view = host.Show(new GenericApplicationViewViewModel { Controls = { viewModel, text } });
            var fields = Host.FindAll<IpField>(view);

            fields[0].TakeFocus(FocusTransferredDirection.Forward, TextSelection.All);
            Host.Type(fields[0], "172");
            // Typing alone leaves the view model at its old address; only leaving the control
            // applies 172.0.0.1.
            Assert.Equal(IPAddress.Parse("10.0.0.1"), viewModel.Value);
            Host.Find<TextBox>(Host.Find<FdtTextControl>(view)).Focus();

            Assert.Equal(IPAddress.Parse("172.0.0.1"), viewModel.Value);
        }
    }

    [Fact]
    public void TextThatIsNoAddressLeavesTheFieldsAsTheyWere()
    {
        using (var host = new Host())
        {
            var control = host.Show<FdtIpAddressControl>(new IpAddressControlViewModel { Value = IPAddress.Parse("192.168.0.1") });
            var ipControl = Host.Find<IpAddressControl>(control);

            // Setting Text bypasses the fields; its last part is no number, so the control is
            // expected to keep showing the previous address.
            ipControl.Text = "192.168.0.x";

            Assert.Equal("192.168.0.1", ipControl.Text);
        }
    }

    [Fact]
    public void TypingTakesDigitsUpTo255AndMovesOnWhenTheOctetIsComplete()
    {
        using (var host = new Host())
        {
            var fields = Host.FindAll<IpField>(host.Show<FdtIpAddressControl>(new IpAddressControlViewModel()));

            fields[0].TakeFocus(FocusTransferredDirection.Forward, TextSelection.All);
            // The letter is dropped, leaving "30"; a third digit is still possible, so focus stays
            // in the field.
            Host.Type(fields[0], "3a0");
            Assert.Equal("30", fields[0].Text);
            Assert.True(fields[0].Focused);
            // A third digit makes "300", which is beyond an octet; the field is expected to hold
            // 255 and, being full, to pass focus to fields[1].
            Host.Type(fields[0], "0");
            Assert.Equal(255, fields[0].Value);
            Assert.True(fields[1].Focused);

            // A dot ends a started octet.
            Host.Type(fields[1], "7.");
            Assert.Equal("7", fields[1].Text);
            Assert.True(fields[2].Focused);
        }
    }

    [Fact]
    public void KeysMoveFocusToTheFieldsTheControlNamesButNotBeyondTheEnds()
    {
        using (var host = new Host())
        {
            var fields = Host.FindAll<IpField>(host.Show<FdtIpAddressControl>(new IpAddressControlViewModel()));

            // TextSelection.None leaves nothing selected; End and Home then jump to the last and
            // first field, and Left or Right never go past either end.
            fields[1].TakeFocus(FocusTransferredDirection.Forward, TextSelection.None);
            Host.Press(fields[1], Keys.End);
            Assert.True(fields[3].Focused);
            Host.Press(fields[3], Keys.Right);
            Assert.True(fields[3].Focused);
            Host.Press(fields[3], Keys.Home);
            Assert.True(fields[0].Focused);
            Host.Press(fields[0], Keys.Left);
            Assert.True(fields[0].Focused);
            // Right keeps focus here until the caret is put at the end of the text; only then does
            // it move to fields[1].
            Host.Press(fields[0], Keys.Right);
            Assert.True(fields[0].Focused);
            fields[0].SelectionStart = fields[0].TextLength;
            Host.Press(fields[0], Keys.Right);
            Assert.True(fields[1].Focused);
            Host.Press(fields[1], Keys.Left);
            Assert.True(fields[0].Focused);
        }
    }
}
