/*
 * A short example of a program that hosts the whole user interface: it builds the form, puts a
 * UiManager on it with the templates registered, fills the view models and writes to the console
 * what the user does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;

namespace SydaRio.DtmManager.DtmUi.Example
{
    /// <summary>
    /// Entry point that builds the whole window in Main; all state lives in Main's locals and in
    /// the view models it fills, and the console handlers below are its only output.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Called before any control is created so that the controls pick up the themed look.
            Application.EnableVisualStyles();

            var form = new Form { Text = "DTM user interface example", Width = 1100, Height = 650 };
            var identificationArea = new IdentificationArea { Dock = DockStyle.Top };
            var advancedArea = new AdvancedApplicationArea { Dock = DockStyle.Fill };
            var actionArea = new ActionArea { Dock = DockStyle.Bottom, Height = 48 };
            var statusArea = new StatusArea { Dock = DockStyle.Bottom };
            // Windows Forms docks controls from the end of the collection backward:
            // identificationArea, added last, takes the top edge first, then statusArea and
            // actionArea stack on the bottom edge, and advancedArea fills whatever room is left.
            form.Controls.AddRange(new Control[] { advancedArea, actionArea, statusArea, identificationArea });

            // The same provider goes to the UiManager here and to the DtmUiViewModel below, so
            // both routes for asking help end in the same console line.
            var helpProvider = new ConsoleHelpProvider();
            // Resolved against the program's base directory rather than the working directory, so
            // it works wherever the program is started from.
            var imageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images");
            // The four areas are already on the form when the manager is built and when the Find
            // calls below look them up.
            var uiManager = new UiManager(form, helpProvider, new ConsoleLogService(), imageFolder);
            // A template pairs one view-model type with the control that shows it. The template
            // must match the exact type, and a view model without one is not shown, so every
            // view-model type used in the three views below has its own registration.
            uiManager.RegisterApplicationViewTemplate(new WinFormsApplicationViewTemplate<GenericApplicationViewViewModel, GenericApplicationView>());
            uiManager.RegisterApplicationViewTemplate(new WinFormsApplicationViewTemplate<GenericTabbedApplicationViewViewModel, GenericTabbedApplicationView>());
            // One control template for each control view-model type that DeviceView, SettingsView
            // and ExtrasView use.
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<TextControlViewModel, FdtTextControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<PackedAsciiControlViewModel, FdtPackedAsciiControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<ComboBoxControlViewModel, FdtComboBoxControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<OptionControlViewModel, FdtOptionControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<BitEnumeratedControlViewModel, FdtBitEnumeratedControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<IpAddressControlViewModel, FdtIpAddressControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<ButtonControlViewModel, FdtButtonControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<ImageControlViewModel, FdtImageControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<CaptionControlViewModel, FdtCaptionControl>());
            uiManager.RegisterControlTemplate(new WinFormsControlTemplate<StaticTextControlViewModel, FdtStaticTextControl>());
            uiManager.RegisterNavigationTreeNodeTemplate(new WinFormsNavigationTreeNodeTemplate<NavigationTreeNode>());

            // The identification, status and application areas already carry a view model that is
            // filled in place; the action area instead gets one from DtmUiViewModel and has it
            // attached explicitly.
            var identification = uiManager.FindIdentificationArea().ViewModelElement;
            identification.DeviceName = "Flow meter FM 200";
            identification.DeviceType = "Electromagnetic flow meter";
            identification.DtmSpecificLine = "Tag FT-101";

            var status = uiManager.FindStatusArea().ViewModelElement;
            status.ConnectionState = ConnectionState.CONNECT;
            status.ConnectionStateText = "Connected";
            status.DataSource = DataSource.DEVICE_CONNECTED;
            status.DataSourceText = "Device";
            status.ParameterState = ParameterState.USER_CHANGED;
            status.ParameterStateText = "Parameters changed";
            // Progress is kept within 0 to 100; -1 would switch the bar to marquee and keep the
            // last value.
            status.ShowProgressBar = true;
            status.Progress = 40;

            var dtmUi = new DtmUiViewModel(helpProvider);
            var actions = dtmUi.ActionArea;
            actions.ShowHelpButton = true;
            // StandardButtonActivated reports ButtonId and CustomButtonActivated reports State,
            // which is an object; here it is a string.
            actions.StandardButtons.Add(new ActionAreaStandardButtonViewModel { Text = "OK", ButtonId = "OK" });
            actions.StandardButtons.Add(new ActionAreaStandardButtonViewModel { Text = "Cancel", ButtonId = "Cancel" });
            actions.CustomButtons.Add(new ActionAreaCustomButtonViewModel { Text = "Upload", State = "upload" });
            actions.StandardButtonActivated += (sender, e) => Console.WriteLine("Action button pressed: " + e.ButtonId);
            actions.CustomButtonActivated += (sender, e) => Console.WriteLine("Action button pressed: " + e.State);
            actions.HelpActivated += (sender, e) => Console.WriteLine("Help button pressed");
            // Attached after the buttons and handlers are in place; the action area lays out
            // whatever the collections hold.
            actionArea.AttachViewModelElement(actions);

            var applicationArea = uiManager.FindApplicationArea().ViewModelElement;
            // The ApplicationViewId of each view ("device", "settings", "extras") is what the
            // navigation elements below refer to.
            applicationArea.ApplicationViews.Add(DeviceView());
            applicationArea.ApplicationViews.Add(SettingsView());
            applicationArea.ApplicationViews.Add(ExtrasView());

            // One root element with two children; each element names a view id and the area that
            // shows it.
            var device = Element("Device", "device", applicationArea);
            device.ChildItems.Add(Element("Settings", "settings", applicationArea));
            device.ChildItems.Add(Element("Extras", "extras", applicationArea));
            uiManager.FindNavigationArea().AttachViewModelElement(new NavigationViewModel { RootElements = { device } });
            // Comes after the views are in the application area and the navigation area is
            // attached, so the id "device" names a view that exists.
            device.Activate();

            // Blocks until the form closes; only then is the manager disposed.
            Application.Run(form);
            uiManager.Dispose();
        }

        private static NavigationElementViewModel Element(string label, string viewId, ApplicationAreaViewModel applicationArea)
        {
            return new NavigationElementViewModel { Label = label, ApplicationViewId = viewId, ApplicationArea = applicationArea };
        }

        /// <summary>
        /// Each editable control is wrapped in Report, so every change of its Value is written to
        /// the console.
        /// </summary>
        private static GenericApplicationViewViewModel DeviceView()
        {
            return new GenericApplicationViewViewModel
            {
                ApplicationViewId = "device",
                Label = "Device",
                AutoSizeLabels = true,
                Controls =
                {
                    Report(new TextControlViewModel { Label = "Tag", Value = "FT-101", StringLength = 32 }, "Value"),
                    Report(new PackedAsciiControlViewModel { Label = "Descriptor", Value = "MAIN LINE" }, "Value"),
                    Report(new ComboBoxControlViewModel
                    {
                        Label = "Flow unit",
                        Choices = { new ChoiceViewModel { Caption = "m³/h", Tag = "m3h" }, new ChoiceViewModel { Caption = "l/s", Tag = "ls" } },
                        Value = "m3h"
                    }, "Value")
                }
            };
        }

        /// <summary>
        /// With DoubleColumn, NewRow starts a new row in the left column and Column = 1 puts a
        /// control on the right of the current row: Damping and Alarms share the first row, then
        /// the IP address starts the second row with the reset button beside it.
        /// </summary>
        private static GenericApplicationViewViewModel SettingsView()
        {
            var reset = new ButtonControlViewModel { Label = "Reset totalizer", Column = 1, Tooltip = "Sets the totalizer to 0" };
            reset.Clicked += (sender, e) => Console.WriteLine("Button pressed: Reset totalizer");
            return new GenericApplicationViewViewModel
            {
                ApplicationViewId = "settings",
                Label = "Settings",
                LayoutManager = LayoutManager.DoubleColumn,
                VerticalDivider = true,
                Controls =
                {
                    Report(new OptionControlViewModel
                    {
                        Label = "Damping", NewRow = true,
                        Choices = { new ChoiceViewModel { Caption = "Off", Tag = "0" }, new ChoiceViewModel { Caption = "On", Tag = "1" } },
                        Value = "0"
                    }, "Value"),
                    new BitEnumeratedControlViewModel
                    {
                        Label = "Alarms", Column = 1,
                        BitEnumerators = { Report(new BitEnumeratorViewModel { Label = "Empty pipe" }, "BitSet"), Report(new BitEnumeratorViewModel { Label = "Overflow", BitSet = true }, "BitSet") }
                    },
                    Report(new IpAddressControlViewModel { Label = "IP address", NewRow = true, Value = IPAddress.Parse("192.168.0.10") }, "Value"),
                    reset
                }
            };
        }

        /// <summary>
        /// Each inner view becomes one tab of the tabbed view.
        /// </summary>
        private static GenericTabbedApplicationViewViewModel ExtrasView()
        {
            var picture = new ImageControlViewModel { Label = "Device picture", ImagePath = "Device.png" };
            picture.Clicked += (sender, e) => Console.WriteLine("Picture pressed");
            return new GenericTabbedApplicationViewViewModel
            {
                ApplicationViewId = "extras",
                Label = "Extras",
                ApplicationViews =
                {
                    new GenericApplicationViewViewModel { ApplicationViewId = "picture", Label = "Picture", Controls = { new CaptionControlViewModel { Label = "Device" }, picture } },
                    new GenericApplicationViewViewModel
                    {
                        ApplicationViewId = "notes", Label = "Notes",
                        Controls = { new StaticTextControlViewModel { Label = "Changed values are written to the device with OK.", LabelLines = 2 } }
                    }
                }
            };
        }

        /// <summary>
        /// Writes each change of the property to the console.
        /// </summary>
        private static T Report<T>(T viewModel, string property) where T : ViewModelElement
        {
            // Both properties are read by reflection on the sender's runtime type, so every view
            // model passed here needs a public Label property; each type passed here has one.
            viewModel.PropertyChanged += (sender, e) =>
            {
                // Other property changes are ignored; for example, choosing "On" for Damping
                // prints "Value applied: Damping = 1", the tag rather than the caption.
                if (e.PropertyName == property)
                    Console.WriteLine("Value applied: {0} = {1}", sender.GetType().GetProperty("Label").GetValue(sender), sender.GetType().GetProperty(property).GetValue(sender));
            };
            // Returns the same instance so the call can sit inline in a collection initializer.
            return viewModel;
        }

        /// <summary>
        /// Prints each log entry as level, source and message on one line.
        /// </summary>
        private sealed class ConsoleLogService : ILogService
        {
            public void LogMessage(LogLevel level, string source, string message)
            {
                Console.WriteLine("{0} {1}: {2}", level, source, message);
            }
        }

        /// <summary>
        /// Answers help requests with a console line instead of opening any help content.
        /// </summary>
        private sealed class ConsoleHelpProvider : OnlineHelpProvider
        {
            public override void RequestHelp()
            {
                Console.WriteLine("Help asked for");
            }
        }
    }
}
