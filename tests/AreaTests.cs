/*
 * Checks that the identification, status and action areas follow their view models: labels,
 * pictures, icons, tooltips and button layout change as properties change. The identification
 * tests look up named child controls. StatusAreaTests docks a status area on a Host form and reads
 * the status strip items by name. ActionAreaTests shows a real 800 by 200 form holding a 600 by 50
 * action area with two standard buttons, two custom buttons and a help icon, and records every
 * raised event in order. xUnit creates a new instance of each class per test, so each test starts
 * from fresh fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;
using Xunit;

public class IdentificationAreaTests
{
    [Fact]
    public void TheLabelsFollowTheViewModel()
    {
        using (var host = new Host())
        {
            // The area is put on the form before the manager is asked for it.
            host.Form.Controls.Add(new IdentificationArea());
            var area = (IdentificationArea)host.Manager.FindIdentificationArea();
            var viewModel = new IdentificationAreaViewModel { DeviceName = "Flow meter", DeviceType = "FM 200" };

            // The labels take their text on attach and again on each later property change.
            area.AttachViewModelElement(viewModel);
            Assert.Equal("Flow meter", area.Controls["_deviceNameLabel"].Text);
            Assert.Equal("FM 200", area.Controls["_deviceDescriptionLabel"].Text);

            viewModel.DeviceName = "Level meter";
            viewModel.DtmSpecificLine = "Tag 7";
            Assert.Equal("Level meter", area.Controls["_deviceNameLabel"].Text);
            Assert.Equal("Tag 7", area.Controls["_dtmSpecificLineLabel"].Text);
        }
    }

    [Fact]
    public void ADtmSpecificAreaIsHostedBesideTheLabelsAndRemovedAgain()
    {
        // A plain form without Host, shown so that the area and its children are laid out.
        using (var form = new Form())
        {
            var area = new IdentificationArea();
            form.Controls.Add(area);
            form.Show();
            var label = area.Controls["_deviceNameLabel"];
            var logo = area.Controls["_companyLogoBox"];
            var custom = new Panel();

            // The labels end one gap before the hosted area, which takes the right half of the
            // room between the pictures.
            area.DtmSpecificArea = custom;
            Assert.Same(custom, area.DtmSpecificArea);
            var host = custom.Parent;
            // With the gap of 8, the hosted area ends 8 before the logo, and the labels end 8
            // before the hosted area.
            Assert.Equal(logo.Left - 8, host.Right);
            Assert.Equal(host.Left - 8, label.Right);

            // Setting null removes the hosted control, disposes it and lets the labels reach the
            // logo again.
            area.DtmSpecificArea = null;
            Assert.Null(area.DtmSpecificArea);
            Assert.True(custom.IsDisposed);
            Assert.Equal(logo.Left - 8, label.Right);
        }
    }

    [Fact]
    public void ATallPictureIsScaledToFitAndASmallOneCentred()
    {
        using (var area = new IdentificationArea())
        {
            var box = (PictureBox)area.Controls["_devicePictureBox"];
            // The pictures get the area's height less a gap of 8 above and below.
            int height = area.Height - 16;

            // A picture twice as tall as the room is scaled down to the available height with its
            // aspect ratio kept: 128 by 2h becomes 64 by h, drawn stretched.
            area.DevicePicture = new Bitmap(128, 2 * height);
            Assert.Equal(new Size(64, height), box.Size);
            Assert.Equal(PictureBoxSizeMode.StretchImage, box.SizeMode);

            // A picture that fits keeps its own width of 48, gets the full height and is drawn
            // centred; the name label then starts after gap, picture and gap: 8 + 48 + 8.
            area.DevicePicture = new Bitmap(48, 32);
            Assert.Equal(new Size(48, height), box.Size);
            Assert.Equal(PictureBoxSizeMode.CenterImage, box.SizeMode);
            Assert.Equal(8 + 48 + 8, area.Controls["_deviceNameLabel"].Left);

            // Without a picture the box takes no width, and only the two gaps, 16 in all, remain
            // before the label.
            area.DevicePicture = null;
            Assert.Null(area.DevicePicture);
            Assert.Equal(8 + 8, area.Controls["_deviceNameLabel"].Left);
        }
    }
}

public class StatusAreaTests : IDisposable
{
    private readonly Host _host = new Host();
    private readonly StatusAreaViewModel _viewModel = new StatusAreaViewModel();
    private readonly ToolStripItemCollection _items;

    public StatusAreaTests()
    {
        _host.Form.Controls.Add(new StatusArea { Dock = DockStyle.Bottom });
        _host.Manager.FindStatusArea().AttachViewModelElement(_viewModel);
        _items = Host.Find<StatusStrip>(_host.Form).Items;
    }

    public void Dispose()
    {
        _host.Dispose();
    }

    /// <summary>
    /// Sets every value of the enum in turn and requires an image exactly for the listed states;
    /// any state not listed must show none.
    /// </summary>
    private void AssertIconFor<TState>(string item, Action<TState> set, params TState[] statesWithIcon)
    {
        foreach (TState state in Enum.GetValues(typeof(TState)))
        {
            set(state);
            Assert.Equal(statesWithIcon.Contains(state), _items[item].Image != null);
        }
    }

    [Fact]
    public void EachStateShowsItsIconOrNone()
    {
        AssertIconFor<ConnectionState>("_connectionState", s => _viewModel.ConnectionState = s, ConnectionState.DISCONNECTED, ConnectionState.INITIALIZED,
            ConnectionState.CONNECTING, ConnectionState.CONNECT, ConnectionState.DISCONNECTING, ConnectionState.DISCONNECTED_DISTURBED);
        AssertIconFor<DataSource>("_dataSource", s => _viewModel.DataSource = s, DataSource.DEVICE_CONNECTED, DataSource.DEVICE_DISCONNECTED,
            DataSource.DTM_WITH_DEVICE, DataSource.DTM_WITHOUT_DEVICE, DataSource.DTM_WITH_DEVICE_DATASET, DataSource.DTM_WITHOUT_DEVICE_DATASET);
        AssertIconFor<DeviceDiagnosisState>("_deviceDiagnosisState", s => _viewModel.DeviceDiagnosisState = s, DeviceDiagnosisState.FAILURE,
            DeviceDiagnosisState.FUNCTION_CHECK, DeviceDiagnosisState.OUT_OF_SPEC, DeviceDiagnosisState.MAINTENANCE_REQUIRED, DeviceDiagnosisState.ENABLED,
            DeviceDiagnosisState.DISABLED);
        AssertIconFor<InstanceDataSetState>("_instanceDataSetState", s => _viewModel.InstanceDataSetState = s, InstanceDataSetState.UNEQUAL);
        AssertIconFor<ParameterState>("_parameterState", s => _viewModel.ParameterState = s, ParameterState.INSECURE, ParameterState.INVALID,
            ParameterState.USER_CHANGED);
        _viewModel.DirectMode = true;
        Assert.NotNull(_items["_directMode"].Image);
        _viewModel.DirectMode = false;
        Assert.Null(_items["_directMode"].Image);
    }

    [Fact]
    public void TextsBecomeLabelsOrTooltips()
    {
        var connection = (ToolStripStatusLabel)_items["_connectionState"];
        // UNKNOWN has no icon and no text here, so the label keeps a fixed width of 16 instead of
        // collapsing.
        _viewModel.ConnectionState = ConnectionState.UNKNOWN;
        Assert.False(connection.AutoSize);
        Assert.Equal(16, connection.Width);

        _viewModel.ConnectionStateText = "Online";
        _viewModel.DataSourceText = "Device";
        _viewModel.UserInfo = "Maintenance";
        _viewModel.CommunicationInProgressText = "Reading";
        _viewModel.ParameterStateText = "Changed";
        _viewModel.DirectModeText = "Direct";
        _viewModel.InstanceDataSetStateText = "Unequal";
        _viewModel.DeviceDiagnosisStateText = "Failure";

        Assert.True(connection.AutoSize);
        // The first three texts appear as label text; the other five only as tooltips.
        Assert.Equal(new[] { "Online", "Device", "Maintenance" }, new[] { "_connectionState", "_dataSource", "_userRole" }.Select(i => _items[i].Text));
        Assert.Equal(new[] { "Reading", "Changed", "Direct", "Unequal", "Failure" },
            new[] { "_communicationInProgress", "_parameterState", "_directMode", "_instanceDataSetState", "_deviceDiagnosisState" }.Select(i => _items[i].ToolTipText));
    }

    [Fact]
    public void ProgressIsClampedAndMinusOneIsMarquee()
    {
        var bar = (ToolStripProgressBar)_items["_progressBar"];

        // Values are clamped to 0..100. After 40, setting -1 switches the bar to marquee and
        // leaves 40 in place; a positive value switches it back to continuous.
        _viewModel.Progress = 150;
        Assert.Equal(100, bar.Value);
        _viewModel.Progress = -5;
        Assert.Equal(0, bar.Value);
        _viewModel.Progress = 40;
        _viewModel.Progress = -1;
        Assert.Equal(ProgressBarStyle.Marquee, bar.Style);
        Assert.Equal(40, bar.Value);
        _viewModel.Progress = 60;
        Assert.Equal(ProgressBarStyle.Continuous, bar.Style);
    }

    [Fact]
    public void PartsAreShownAndHidden()
    {
        _viewModel.ShowProgressBar = true;
        _viewModel.UserInfoVisible = true;
        _viewModel.DeviceDiagnosisStateVisible = true;
        Assert.True(_items["_progressBar"].Visible && _items["_userRole"].Visible && _items["_deviceDiagnosisState"].Visible);
        // The user role label carries a right border only while it is visible.
        Assert.Equal(ToolStripStatusLabelBorderSides.Right, ((ToolStripStatusLabel)_items["_userRole"]).BorderSides);

        _viewModel.ShowProgressBar = false;
        _viewModel.UserInfoVisible = false;
        _viewModel.DeviceDiagnosisStateVisible = false;
        Assert.False(_items["_progressBar"].Visible || _items["_userRole"].Visible || _items["_deviceDiagnosisState"].Visible);
        Assert.Equal(ToolStripStatusLabelBorderSides.None, ((ToolStripStatusLabel)_items["_userRole"]).BorderSides);
    }

    [Fact]
    public void CommunicationInProgressTurnsTheIconUntilItStops()
    {
        var icon = _items["_communicationInProgress"];

        // The icon animates by swapping image objects, so the loop pumps messages every 20 ms for
        // up to two seconds until the image is a different object.
        _viewModel.CommunicationInProgress = true;
        var first = icon.Image;
        Assert.NotNull(first);
        var until = DateTime.Now.AddSeconds(2);
        while (icon.Image == first && DateTime.Now < until)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        Assert.NotSame(first, icon.Image);

        // Stopping communication clears the icon entirely.
        _viewModel.CommunicationInProgress = false;
        Assert.Null(icon.Image);
    }
}

public class ActionAreaTests : IDisposable
{
    /// <summary>
    /// These sizes fix the coordinates that the layout test expects.
    /// </summary>
    private readonly Form _form = new Form { Size = new Size(800, 200) };
    private readonly ActionArea _area = new ActionArea { Size = new Size(600, 50) };
    private readonly Host.HelpCounter _help = new Host.HelpCounter();
    private readonly ActionAreaViewModel _viewModel;
    private readonly List<object> _raised = new List<object>();

    public ActionAreaTests()
    {
        // The view model comes from DtmUiViewModel with a HelpCounter, so help requests can be
        // counted apart from HelpActivated.
        _viewModel = new DtmUiViewModel(_help).ActionArea;
        _viewModel.ShowHelpButton = true;
        _viewModel.StandardButtons.Add(new ActionAreaStandardButtonViewModel { Text = "OK", ButtonId = "ok" });
        _viewModel.StandardButtons.Add(new ActionAreaStandardButtonViewModel { Text = "Cancel", ButtonId = "cancel" });
        _viewModel.CustomButtons.Add(new ActionAreaCustomButtonViewModel { Text = "Reset", State = 1 });
        _viewModel.CustomButtons.Add(new ActionAreaCustomButtonViewModel { Text = "Upload", State = 2 });
        _viewModel.StandardButtonActivated += (s, e) => _raised.Add(e.ButtonId);
        _viewModel.CustomButtonActivated += (s, e) => _raised.Add(e.State);
        _viewModel.HelpActivated += (s, e) => _raised.Add("help");
        _form.Controls.Add(_area);
        _area.AttachViewModelElement(_viewModel);
        _form.Show();
    }

    public void Dispose()
    {
        _form.Dispose();
    }

    private ActionAreaButton Button(string text)
    {
        return Host.FindAll<ActionAreaButton>(_area).Single(b => b.Text == text);
    }

    [Fact]
    public void TheButtonsAreLaidOutFromBothEdges()
    {
        var helpIcon = Host.Find<PictureBox>(_area);
        // The positions fit 100-wide buttons with gaps of 10: the custom buttons sit at 10 and 120
        // from the left, and from the right come the help icon at 600 - 10 - 28 = 562, Cancel at
        // 562 - 110 = 452 and OK at 452 - 110 = 342.
        Assert.Equal(new Rectangle(562, 12, 28, 28), helpIcon.Bounds);
        Assert.Equal(new[] { 342, 452, 10, 120 }, new[] { "OK", "Cancel", "Reset", "Upload" }.Select(t => Button(t).Left));
        Assert.All(Host.FindAll<ActionAreaButton>(_area), b => Assert.Equal(12, b.Top));
    }

    [Fact]
    public void ClicksAndHelpRaiseTheirEvents()
    {
        Button("Cancel").PerformClick();
        Button("Upload").PerformClick();
        Host.Click(Host.Find<PictureBox>(_area));
        // The events arrive in click order, carrying ButtonId, State and the help marker.
        Assert.Equal(new object[] { "cancel", 2, "help" }, _raised);

        // Asking help on the area goes to the help provider handed to DtmUiViewModel, not to
        // HelpActivated.
        Host.AskHelp(_area);
        Assert.Equal(1, _help.Requests);
    }

    [Fact]
    public void CustomButtonsThatWouldOverlapTheStandardButtonsAreHidden()
    {
        // At width 400 the right side moves to help icon 362, Cancel 252 and OK 142; Reset (10 to
        // 110) still fits before OK, while Upload (120 to 220) would overlap it and is hidden.
        _area.Width = 400;
        Assert.True(Button("Reset").Visible);
        Assert.False(Button("Upload").Visible);

        _area.Width = 600;
        Assert.True(Button("Upload").Visible);
    }

    [Fact]
    public void AButtonFollowsItsViewModel()
    {
        var ok = Button("OK");

        _viewModel.StandardButtons[0].Text = "Apply";
        _viewModel.StandardButtons[0].Enabled = false;

        Assert.Equal("Apply", ok.Text);
        Assert.False(ok.Enabled);

        // A relayout disposes the old buttons and the help icon and lets go of their view models.
        var helpIcon = Host.Find<PictureBox>(_area);
        // Changing ShowHelpButton triggers a relayout.
        _viewModel.ShowHelpButton = false;
        Assert.True(ok.IsDisposed);
        Assert.True(helpIcon.IsDisposed);
        Assert.Null(ok.ViewModelElement);
        // The new button is built from the same view model and shows its current text and disabled
        // state.
        Assert.False(Button("Apply").Enabled);
    }
}
