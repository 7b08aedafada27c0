/*
 * Checks the parameter controls that the Host registers, grouped by kind. TextControlTests covers
 * text and packed ASCII boxes, ChoiceControlTests covers the combo box, radio buttons and bit
 * check boxes, and OtherControlTests covers buttons, images, captions, static text and the state
 * icon. Each class owns one Host, built for each test by xUnit and disposed afterwards.
 * OtherControlTests also creates a fresh temporary folder as the root for relative image paths and
 * deletes it at the end. Most tests change the view model and assert on the WinForms control, then
 * act on the control and assert on the view model, so binding is checked in both directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;
using SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions;
using Xunit;

public class TextControlTests : IDisposable
{
    private readonly Host _host = new Host();

    public void Dispose()
    {
        _host.Dispose();
    }

    /// <summary>
    /// The FdtTextControl wraps a TextBox, and the tests type into that inner box.
    /// </summary>
    private TextBox Show(TextControlViewModel viewModel)
    {
        return Host.Find<TextBox>(_host.Show<FdtTextControl>(viewModel));
    }

    [Fact]
    public void ShowsTheValueAndAppliesAnEditOnEnter()
    {
        var viewModel = new TextControlViewModel { Value = "12" };
        var box = Show(viewModel);
        Assert.Equal("12", box.Text);

        // Focus plus SelectAll makes the typed text replace "12"; the view model keeps "12" until
        // the carriage return is typed.
        box.Focus();
        box.SelectAll();
        Host.Type(box, "345");
        Assert.Equal("12", viewModel.Value);
        Host.Type(box, "\r");
        Assert.Equal("345", viewModel.Value);

        // A value set from code appears in the box at once.
        viewModel.Value = "6";
        Assert.Equal("6", box.Text);
    }

    [Fact]
    public void LeavingTheBoxAppliesAnEdit()
    {
        var viewModel = new TextControlViewModel();
        // The second control sits in its own row; its box serves as the focus target, and the test
        // later checks that its value stays untouched.
        var other = new TextControlViewModel { Value = "unchanged", NewRow = true };
        var view = _host.Show(new GenericApplicationViewViewModel { Controls = { viewModel, other } });
        var boxes = Host.FindAll<TextBox>(view);

        boxes[0].Focus();
        Host.Type(boxes[0], "typed");
        boxes[1].Focus();

        Assert.Equal("typed", viewModel.Value);
        // The box left without an edit keeps its value.
        boxes[0].Focus();
        Assert.Equal("unchanged", other.Value);
    }

    [Fact]
    public void TheValidatorChecksWhileTyping()
    {
        var viewModel = new TextControlViewModel { Validator = new DigitsOnly() };
        var box = Show(viewModel);

        // The validator runs on the text as it is typed: "1x" fails DigitsOnly, and ValidatorError
        // takes that validator's ErrorMessage.
        Host.Type(box, "1x");
        Assert.False(viewModel.Valid);
        Assert.Equal("digits only", viewModel.ValidatorError);

        // Backspace, typed as the character \b, removes the x; "1" passes and the error becomes
        // the empty string.
        Host.Type(box, "\b");
        Assert.True(viewModel.Valid);
        Assert.Equal(string.Empty, viewModel.ValidatorError);
    }

    [Fact]
    public void ReadOnlyDisabledAndLengthFollowTheViewModel()
    {
        var viewModel = new TextControlViewModel { StringLength = 8 };
        var box = Show(viewModel);
        Assert.False(box.ReadOnly);
        Assert.Equal(8, box.MaxLength);

        // ReadOnly is followed both ways, and Enabled set to false also makes the box read only
        // while ReadOnly is false.
        viewModel.ReadOnly = true;
        Assert.True(box.ReadOnly);
        viewModel.ReadOnly = false;
        viewModel.Enabled = false;
        Assert.True(box.ReadOnly);

        // A StringLength of 0 is expected to lift the limit to short.MaxValue, 32767.
        viewModel.StringLength = 0;
        Assert.Equal(short.MaxValue, box.MaxLength);
    }

    [Fact]
    public void PackedAsciiTakesOnlyItsCharactersInUpperCase()
    {
        var viewModel = new PackedAsciiControlViewModel();
        var box = Show(viewModel);

        box.Focus();
        // Trace: a and b become A and B, { and ~ are refused, c becomes C and the backspace
        // removes it, and the carriage return applies "AB".
        Host.Type(box, "ab{~c\b\r");

        Assert.Equal("AB", box.Text);
        Assert.Equal("AB", viewModel.Value);
    }

    [Fact]
    public void PackedAsciiRefusesAPasteWithACharacterOutsideItsSet()
    {
        var box = Show(new PackedAsciiControlViewModel());
        box.Focus();

        Clipboard.SetText("ab{");
        // A real Ctrl+V goes through xdotool so that the box does the paste itself; "ab{" holds a
        // character outside the set, so nothing is pasted.
        Host.Keyboard(box, "keydown ctrl key v sleep 0.3 keyup ctrl");
        Assert.Equal(string.Empty, box.Text);

        Clipboard.SetText("ab_");
        // The underscore is in the set, so the whole paste goes in, upper-cased.
        Host.Keyboard(box, "keydown ctrl key v sleep 0.3 keyup ctrl");
        Assert.Equal("AB_", box.Text);
    }

    /// <summary>
    /// Accepts only all-digit text; the empty string passes too, because Enumerable.All is true
    /// when there are no elements.
    /// </summary>
    private sealed class DigitsOnly : IValidator
    {
        public string ErrorMessage
        {
            get { return "digits only"; }
        }

        public bool IsValid(string text)
        {
            return text.All(char.IsDigit);
        }
    }
}

public class ChoiceControlTests : IDisposable
{
    private readonly Host _host = new Host();

    public void Dispose()
    {
        _host.Dispose();
    }

    /// <summary>
    /// Adds Off and On with the tags "0" and "1" and selects "0"; the tags, not the captions, are
    /// the values written to the view model.
    /// </summary>
    private static T WithChoices<T>(T viewModel) where T : ChoiceControlViewModel
    {
        viewModel.Choices.Add(new ChoiceViewModel { Caption = "Off", Tag = "0" });
        viewModel.Choices.Add(new ChoiceViewModel { Caption = "On", Tag = "1" });
        viewModel.Value = "0";
        return viewModel;
    }

    [Fact]
    public void AComboBoxShowsTheChoicesAndAppliesThePickedTag()
    {
        var viewModel = WithChoices(new ComboBoxControlViewModel());
        var combo = Host.Find<ComboBox>(_host.Show<FdtComboBoxControl>(viewModel));
        Assert.Equal(new[] { "Off", "On" }, combo.Items.Cast<object>().Select(i => i.ToString()));
        Assert.Equal(0, combo.SelectedIndex);

        combo.SelectedIndex = 1;
        Assert.Equal("1", viewModel.Value);
        viewModel.Value = "0";
        Assert.Equal(0, combo.SelectedIndex);

        // A read-only view model disables the combo box.
        viewModel.ReadOnly = true;
        Assert.False(combo.Enabled);
    }

    [Fact]
    public void AnOptionControlShowsOneRadioButtonPerChoice()
    {
        var viewModel = WithChoices(new OptionControlViewModel());
        var buttons = Host.FindAll<OptionRadioButton>(_host.Show<FdtOptionControl>(viewModel));
        Assert.Equal(new[] { "Off", "On" }, buttons.Select(b => b.Text));
        Assert.True(buttons[0].Checked);

        // Checking the second button writes its tag "1" and unchecks the first; setting "0" from
        // code checks the first again.
        buttons[1].Checked = true;
        Assert.Equal("1", viewModel.Value);
        Assert.False(buttons[0].Checked);
        viewModel.Value = "0";
        Assert.True(buttons[0].Checked);

        viewModel.ReadOnly = true;
        Assert.All(buttons, b => Assert.False(b.Enabled));

        // A change from code writes no empty value back on its way to the new choice.
        var written = new List<string>();
        // Value is captured at every notification, so an interim empty write would appear as an
        // extra entry.
        viewModel.PropertyChanged += (s, e) => written.Add(viewModel.Value);
        viewModel.Value = "1";
        Assert.Equal(new[] { "1" }, written);
        Assert.True(buttons[1].Checked);
    }

    [Fact]
    public void AnOptionControlWithoutChoicesLaysOutTheChoicesThatCome()
    {
        var empty = _host.Show<FdtOptionControl>(new OptionControlViewModel());
        // With no choices, the control ends at the right edge of its state icon.
        Assert.Equal(Host.Find<ParameterStateIcon>(empty).Right, empty.Width);

        // Choices start null and are assigned after the control is shown, so the layout has to
        // follow a replaced list.
        var viewModel = new OptionControlViewModel { Choices = null };
        var control = _host.Show<FdtOptionControl>(viewModel);
        viewModel.Choices = WithChoices(new OptionControlViewModel()).Choices;
        var buttons = Host.FindAll<OptionRadioButton>(control);
        // The radio buttons are expected 26 pixels apart, with the control as wide as the first
        // button reaches and 42 pixels high.
        Assert.Equal(new[] { 0, 26 }, buttons.Select(b => b.Top));
        Assert.Equal(buttons[0].Right, control.Width);
        Assert.Equal(42, control.Height);
    }

    [Fact]
    public void ABitEnumeratedControlShowsOneCheckBoxPerBit()
    {
        var first = new BitEnumeratorViewModel { Label = "Alarm" };
        var second = new BitEnumeratorViewModel { Label = "Warning", ReadOnly = true };
        var control = _host.Show<FdtBitEnumeratedControl>(new BitEnumeratedControlViewModel { BitEnumerators = { first, second }, Unit = "bits" });
        var boxes = Host.FindAll<BitEnumeratedCheckBox>(control);
        Assert.Equal(new[] { "Alarm", "Warning" }, boxes.Select(b => b.Text));
        // The unit "bits" is set, yet its label is expected to be hidden.
        Assert.False(control.Controls["_unit"].Visible);
        // A read-only bit gives a disabled check box.
        Assert.False(boxes[1].Enabled);

        // Checking a box sets BitSet, and clearing BitSet from code unchecks the box.
        boxes[0].Checked = true;
        Assert.True(first.BitSet);
        first.BitSet = false;
        Assert.False(boxes[0].Checked);

        // A view model without a list shows no check boxes.
        control = _host.Show<FdtBitEnumeratedControl>(new BitEnumeratedControlViewModel { BitEnumerators = null });
        Assert.Empty(Host.FindAll<BitEnumeratedCheckBox>(control));
    }
}

public class OtherControlTests : IDisposable
{
    /// <summary>
    /// A folder under a new GUID for each test instance, so tests do not share image files.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    private readonly Host _host;

    public OtherControlTests()
    {
        Directory.CreateDirectory(_folder);
        // relativePathRoot lets an ImagePath such as "picture.png" resolve inside this folder.
        _host = new Host(relativePathRoot: _folder);
    }

    public void Dispose()
    {
        _host.Dispose();
        // The recursive delete also removes the files the tests wrote.
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void AButtonFollowsItsViewModelAndRaisesClicked()
    {
        var viewModel = new ButtonControlViewModel { Label = "Reset", Tooltip = "Resets the device" };
        var control = _host.Show<FdtButtonControl>(viewModel);
        var button = Host.Find<Button>(control);
        var clicks = 0;
        viewModel.Clicked += (s, e) => clicks++;

        button.PerformClick();
        Assert.Equal(1, clicks);
        Assert.Equal("Reset", button.Text);
        // TooltipOf reads the view's private ToolTip, because the tooltip is attached there and
        // not to the button.
        Assert.Equal("Resets the device", Host.TooltipOf((ApplicationView)_host.CurrentView, button));

        viewModel.Label = "Restart";
        viewModel.Enabled = false;
        Assert.Equal("Restart", button.Text);
        Assert.False(button.Enabled);
    }

    [Fact]
    public void AnImageIsShownFromAnAbsoluteOrRelativePathAndRaisesClicked()
    {
        // A 20 by 10 bitmap; the absolute path keeps that size, while the sized one, loaded
        // through the relative root, is scaled to 40 by 30 and its container takes the same size.
        new Bitmap(20, 10).Save(Path.Combine(_folder, "picture.png"), ImageFormat.Png);
        var absolute = new ImageControlViewModel { ImagePath = Path.Combine(_folder, "picture.png") };
        var sized = new ImageControlViewModel { ImagePath = "picture.png", Width = 40, Height = 30, NewRow = true };
        var images = Host.FindAll<PictureBox>(_host.Show(new GenericApplicationViewViewModel { Controls = { absolute, sized } }));

        Assert.Equal(new Size(20, 10), images[0].Image.Size);
        Assert.Equal(new Size(40, 30), images[1].Image.Size);
        Assert.Equal(new Size(40, 30), images[1].Parent.Size);

        var clicks = 0;
        sized.Clicked += (s, e) => clicks++;
        // Host.Click invokes OnClick by reflection, and that raises the view model's Clicked.
        Host.Click(images[1]);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void AnImageThatCannotBeLoadedIsRefused()
    {
        // A file with a .png name but text content.
        File.WriteAllText(Path.Combine(_folder, "text.png"), "no picture");

        // The three failures are a missing file, a file that is no image, and a ResourceId, each
        // with its own exception type.
        Assert.Throws<ImageFileNotFoundException>(() => _host.Show<FdtImageControl>(new ImageControlViewModel { ImagePath = Path.Combine(_folder, "missing.png") }));
        Assert.Throws<ImageTypeNotSupportException>(() => _host.Show<FdtImageControl>(new ImageControlViewModel { ImagePath = "text.png" }));
        Assert.Throws<NotSupportedException>(() => _host.Show<FdtImageControl>(new ImageControlViewModel { ResourceId = "7" }));
    }

    [Fact]
    public void CaptionAndStaticTextShowTheirLabelAtTheirSize()
    {
        var caption = _host.Show<FdtCaptionControl>(new CaptionControlViewModel { Label = "Settings" });
        Assert.Equal("Settings", caption.Controls["_label"].Text);
        // With only a label given, the caption is 400 by 20.
        Assert.Equal(new Size(400, 20), caption.Size);

        var text = new StaticTextControlViewModel { Label = "Note", ControlWidth = 200, ControlHeight = 30 };
        // ControlWidth and ControlHeight set the static text's size directly.
        var oneLine = _host.Show<FdtStaticTextControl>(text);
        Assert.Equal("Note", oneLine.Controls["_label"].Text);
        Assert.Equal(new Size(200, 30), oneLine.Size);

        var lines = _host.Show<FdtStaticTextControl>(new StaticTextControlViewModel { Label = "Long note", LabelLines = 5 });
        Assert.Equal(400, lines.Width);
        // The height is five label lines, each measured as the height of "w" in the label's font.
        Assert.Equal(5 * Utility.MeasureLabelString((Label)lines.Controls["_label"], "w").Height, lines.Height);
    }

    [Fact]
    public void TheStateIconShowsTheParameterState()
    {
        var viewModel = new TextControlViewModel();
        var icon = Host.Find<ParameterStateIcon>(_host.Show<FdtTextControl>(viewModel));

        foreach (ParameterState state in Enum.GetValues(typeof(ParameterState)))
        {
            viewModel.State = state;
            // Neutral and Valid show no image; every other state is expected to show one.
            Assert.Equal(state != ParameterState.Neutral && state != ParameterState.Valid, icon.Image != null);
        }
    }
}
