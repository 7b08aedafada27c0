using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;

/// <summary>
/// Joins the controls as a program does: a shown form holding an area, a UiManager on the form
/// with the view templates and every control template registered. It is the log service too.
/// </summary>
internal sealed class Host : ILogService, IDisposable
{
    private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
    private static int _nextViewId;

    public Host(Control area = null, string relativePathRoot = null)
    {
        area = area ?? new ApplicationArea();
        area.Dock = DockStyle.Fill;
        Form.Controls.Add(area);
        Manager = new UiManager(Form, Help, this, relativePathRoot);
        Manager.RegisterApplicationViewTemplate(new WinFormsApplicationViewTemplate<GenericApplicationViewViewModel, GenericApplicationView>());
        Manager.RegisterApplicationViewTemplate(new WinFormsApplicationViewTemplate<GenericTabbedApplicationViewViewModel, GenericTabbedApplicationView>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<TextControlViewModel, FdtTextControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<PackedAsciiControlViewModel, FdtPackedAsciiControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<ComboBoxControlViewModel, FdtComboBoxControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<OptionControlViewModel, FdtOptionControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<BitEnumeratedControlViewModel, FdtBitEnumeratedControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<IpAddressControlViewModel, FdtIpAddressControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<ButtonControlViewModel, FdtButtonControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<ImageControlViewModel, FdtImageControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<CaptionControlViewModel, FdtCaptionControl>());
        Manager.RegisterControlTemplate(new WinFormsControlTemplate<StaticTextControlViewModel, FdtStaticTextControl>());
        Form.Show();
    }

    public Form Form { get; } = new Form { Size = new Size(900, 700) };

    public UiManager Manager { get; }

    public HelpCounter Help { get; } = new HelpCounter();

    public List<string> Log { get; } = new List<string>();

    public ApplicationArea Area
    {
        get { return Find<ApplicationArea>(Form); }
    }

    /// <summary>
    /// The view the application area shows, or null.
    /// </summary>
    public Control CurrentView
    {
        get { return Area.Controls.Cast<Control>().FirstOrDefault(c => !(c is Label)); }
    }

    public void LogMessage(LogLevel level, string source, string message)
    {
        Log.Add(level + ": " + message);
    }

    /// <summary>
    /// Adds the view to the application area and makes it the current one.
    /// </summary>
    public Control Show(ApplicationViewBaseViewModel view)
    {
        view.ApplicationViewId = view.ApplicationViewId ?? "view" + ++_nextViewId;
        Area.ViewModelElement.ApplicationViews.Add(view);
        Area.ViewModelElement.CurrentViewId = view.ApplicationViewId;
        return CurrentView;
    }

    /// <summary>
    /// Shows the controls in a single column view and returns the first control of type T.
    /// </summary>
    public T Show<T>(params ControlViewModel[] controls) where T : Control
    {
        return Find<T>(Show(new GenericApplicationViewViewModel { Controls = controls.ToList() }));
    }

    public static T Find<T>(Control root) where T : Control
    {
        return FindAll<T>(root).FirstOrDefault();
    }

    public static List<T> FindAll<T>(Control root) where T : Control
    {
        var found = new List<T>();
        foreach (Control child in root.Controls)
        {
            if (child is T)
                found.Add((T)child);
            found.AddRange(FindAll<T>(child));
        }
        return found;
    }

    /// <summary>
    /// Types the characters into the control as the keyboard would (WM_CHAR).
    /// </summary>
    public static void Type(Control control, string characters)
    {
        foreach (char character in characters)
            Send(control, 0x0102, (IntPtr)character);
    }

    /// <summary>
    /// Presses a key on the control (WM_KEYDOWN).
    /// </summary>
    public static void Press(Control control, Keys key)
    {
        Send(control, 0x0100, (IntPtr)key);
    }

    /// <summary>
    /// Asks for help on the control, as Windows does when F1 is pressed (WM_HELP).
    /// </summary>
    public static void AskHelp(Control control)
    {
        Send(control, 0x0053, IntPtr.Zero);
    }

    /// <summary>
    /// Clicks the control.
    /// </summary>
    public static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// The tooltip the application view shows for the control.
    /// </summary>
    public static string TooltipOf(ApplicationView view, Control control)
    {
        var toolTip = (ToolTip)typeof(ApplicationView).GetField("_tooltipControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        return toolTip.GetToolTip(control);
    }

    /// <summary>
    /// Sends real X key events (xdotool) to the form, the pointer over the focused control,
    /// and lets the form handle them.
    /// </summary>
    public static void Keyboard(Control focused, string keys)
    {
        var center = focused.PointToScreen(new Point(focused.Width / 2, focused.Height / 2));
        var xdotool = System.Diagnostics.Process.Start("xdotool", "mousemove " + center.X + " " + center.Y + " " + keys);
        while (!xdotool.HasExited)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        Application.DoEvents();
    }

    public void Dispose()
    {
        Manager.Dispose();
        Form.Dispose();
    }

    private static void Send(Control control, int message, IntPtr parameter)
    {
        WndProc.Invoke(control, new object[] { Message.Create(control.Handle, message, parameter, IntPtr.Zero) });
    }

    internal sealed class HelpCounter : OnlineHelpProvider
    {
        public int Requests { get; private set; }

        public override void RequestHelp()
        {
            Requests++;
        }
    }
}
