/*
 * Checks how generic views place their controls under the single-column, double-column and dummy
 * layouts, how labels size themselves, and how state messages become tooltips. It also covers how
 * templates refuse view models of the wrong type and how a tabbed view keeps its tabs and
 * ActiveViewId in step with its view model. Most tests build a view model, show it through Host
 * and inspect the resulting WinForms controls by type. RecordingView at the end registers its own
 * template to see which nested view receives UpdateUi.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;
using Xunit;

public class ApplicationViewTests
{
    /// <summary>
    /// The tests index the result in the order of the view model's Controls.
    /// </summary>
    private static List<FdtTextControl> ShowTexts(Host host, GenericApplicationViewViewModel view)
    {
        return Host.FindAll<FdtTextControl>(host.Show(view));
    }

    [Fact]
    public void TheSingleColumnLayoutStacksTheControls()
    {
        using (var host = new Host())
        {
            // In the single-column layout, Column = 1 has no effect and the second control still
            // goes below the first.
            var controls = ShowTexts(host, new GenericApplicationViewViewModel
            {
                Controls = { new TextControlViewModel(), new TextControlViewModel { Column = 1 } }
            });

            Assert.Equal(controls[0].Left, controls[1].Left);
            Assert.True(controls[1].Top >= controls[0].Bottom);
        }
    }

    [Fact]
    public void TheDoubleColumnLayoutPutsColumnOneOnTheRight()
    {
        using (var host = new Host())
        {
            // Control 0 opens a row on the left, control 1 sits on the right of that row, and
            // control 2 opens the next row on the left.
            var controls = ShowTexts(host, new GenericApplicationViewViewModel
            {
                LayoutManager = LayoutManager.DoubleColumn,
                VerticalDivider = true,
                Controls =
                {
                    new TextControlViewModel { NewRow = true },
                    new TextControlViewModel { Column = 1 },
                    new TextControlViewModel { NewRow = true }
                }
            });

            Assert.True(controls[1].Left > controls[0].Right);
            Assert.Equal(controls[0].Top, controls[1].Top);
            Assert.Equal(controls[0].Left, controls[2].Left);
            Assert.True(controls[2].Top >= controls[0].Bottom);
        }
    }

    [Fact]
    public void TheDummyLayoutPlacesTheControlsAtTheirLocation()
    {
        using (var host = new Host())
        {
            // The dummy layout takes LocationX and LocationY as they are.
            var controls = ShowTexts(host, new GenericApplicationViewViewModel
            {
                LayoutManager = LayoutManager.Dummy,
                Controls = { new TextControlViewModel { LocationX = 30, LocationY = 200 } }
            });

            Assert.Equal(new System.Drawing.Point(30, 200), controls[0].Location);
        }
    }

    [Fact]
    public void AutoSizedLabelsTakeTheWidthOfTheLongestText()
    {
        using (var host = new Host())
        {
            // Each call builds a new view and reads the width of every control's child named
            // "_label".
            Func<bool, int[]> labelWidths = autoSize => ShowTexts(host, new GenericApplicationViewViewModel
            {
                AutoSizeLabels = autoSize,
                Controls = { new TextControlViewModel { Label = "A" }, new TextControlViewModel { Label = new string('W', 40) } }
            }).Select(c => c.Controls["_label"].Width).ToArray();

            // Without auto-sizing every label is a fixed 160 wide; with it both labels take the
            // width needed for forty W's, which is wider.
            Assert.Equal(new[] { 160, 160 }, labelWidths(false));
            var widths = labelWidths(true);
            Assert.Equal(widths[0], widths[1]);
            Assert.True(widths[0] > 160);
        }
    }

    [Fact]
    public void AStateMessageBecomesTheTooltipOfTheStateIcon()
    {
        using (var host = new Host())
        {
            var text = new TextControlViewModel { StateMessage = "out of range" };
            var view = (ApplicationView)host.Show(new GenericApplicationViewViewModel { Controls = { text } });
            var icon = Host.Find<ParameterStateIcon>(view);

            Assert.Equal("out of range", Host.TooltipOf(view, icon));
            // The tooltip follows later changes of StateMessage, not only the value at show time.
            text.StateMessage = "checked";
            Assert.Equal("checked", Host.TooltipOf(view, icon));
        }
    }

    [Fact]
    public void TheTemplatesRefuseAViewModelOfADerivedType()
    {
        using (var host = new Host())
        {
            // Even through the non-generic interface, a view model of any type other than the
            // template's own is refused with ArgumentException.
            IWinFormsControlTemplate controlTemplate = new WinFormsControlTemplate<TextControlViewModel, FdtTextControl>();
            var view = (IApplicationView)host.Show(new GenericApplicationViewViewModel());
            var error = Assert.Throws<ArgumentException>(() => controlTemplate.CreateControl(new PackedAsciiControlViewModel(), view));
            Assert.StartsWith("WinFormsControlTemplate does not support CreateControl function.", error.Message);

            IWinFormsApplicationViewTemplate viewTemplate = new WinFormsApplicationViewTemplate<TabbedApplicationViewViewModel, TabbedApplicationView>();
            // The same holds for view templates: this one is for TabbedApplicationViewViewModel
            // and refuses a GenericTabbedApplicationViewViewModel.
            error = Assert.Throws<ArgumentException>(() => viewTemplate.CreateControl(new GenericTabbedApplicationViewViewModel(), host.Manager));
            Assert.StartsWith("WinFormsApplicationViewTemplate does not support CreateControl operation", error.Message);
        }
    }

    [Fact]
    public void ATabbedViewShowsOneTabPerViewAndFollowsTheSelectedTab()
    {
        using (var host = new Host())
        {
            var first = new GenericApplicationViewViewModel { ApplicationViewId = "first", Label = "First" };
            var second = new GenericApplicationViewViewModel { ApplicationViewId = "second", Label = "Second" };
            var tabbed = new GenericTabbedApplicationViewViewModel { ApplicationViews = { first, second } };
            var tabs = (GenericTabbedApplicationView)host.Show(tabbed);

            Assert.Equal(new[] { "First", "Second" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            // The first view becomes active when the tabbed view is shown.
            Assert.Equal("first", tabbed.ActiveViewId);
            tabs.SelectedIndex = 1;
            Assert.Equal("second", tabbed.ActiveViewId);
            Assert.Same(second, tabs.ActiveApplicationView.ViewModelElement);

            // Windows selects no page, index -1, while the old pages are cleared.
            typeof(TabControl).GetMethod("OnSelected", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs, new object[] { new TabControlEventArgs(null, -1, TabControlAction.Selected) });
            Assert.Equal("second", tabbed.ActiveViewId);
            var oldPages = tabs.TabPages.Cast<TabPage>().ToList();
            // Replacing the whole list rebuilds the tabs, disposes the old pages and makes the
            // single new view active.
            tabbed.ApplicationViews = new List<ApplicationViewBaseViewModel> { new GenericApplicationViewViewModel { ApplicationViewId = "third", Label = "Third" } };
            Assert.Equal(new[] { "Third" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("third", tabbed.ActiveViewId);
            Assert.All(oldPages, p => Assert.True(p.IsDisposed));

            var thirdPage = tabs.TabPages[0];
            // Attaching another view model disposes the pages that belonged to the previous one.
            tabs.AttachViewModelElement(new GenericTabbedApplicationViewViewModel());
            Assert.True(thirdPage.IsDisposed);
        }
    }

    [Fact]
    public void ATabbedViewRefusesAViewWithoutTemplate()
    {
        using (var host = new Host())
        {
            var tabbed = new GenericTabbedApplicationViewViewModel { ApplicationViews = { new TabbedApplicationViewViewModel() } };

            // Unlike the application area, which logs and shows nothing, a tabbed view throws when
            // one of its nested views has no template.
            Assert.Throws<NotSupportedException>(() => host.Show(tabbed));
        }
    }

    [Fact]
    public void UpdateUiReachesTheActiveViewOfATabbedView()
    {
        using (var host = new Host())
        {
            // With this template, the nested RecordingViewModel instances are shown as
            // RecordingView controls.
            host.Manager.RegisterApplicationViewTemplate(new WinFormsApplicationViewTemplate<RecordingViewModel, RecordingView>());
            var tabs = (TabbedApplicationView)host.Show(new GenericTabbedApplicationViewViewModel
            {
                ApplicationViews = { new RecordingViewModel(), new RecordingViewModel() }
            });
            tabs.SelectedIndex = 1;

            tabs.UpdateUi(7, "details");

            // Only the active view at index 1 receives reason 7; the other keeps its default of 0.
            Assert.Equal(new[] { 0, 7 }, Host.FindAll<RecordingView>(tabs).Select(v => v.LastReason));
        }
    }

    /// <summary>
    /// Exists only so that it can have a template of its own.
    /// </summary>
    public class RecordingViewModel : GenericApplicationViewViewModel
    {
    }

    /// <summary>
    /// Hides the base ViewModelElement with a property of the derived type; AttachViewModelElement
    /// fills it and then passes the same instance to the base.
    /// </summary>
    public class RecordingView : GenericApplicationView, IDtmUiArea<RecordingViewModel>
    {
        public int LastReason { get; private set; }

        public new RecordingViewModel ViewModelElement { get; private set; }

        public void AttachViewModelElement(RecordingViewModel viewModelElement)
        {
            ViewModelElement = viewModelElement;
            base.AttachViewModelElement(viewModelElement);
        }

        /// <summary>
        /// Records the reason and does not call the base implementation.
        /// </summary>
        protected override void OnUpdateUi(int reason, object details)
        {
            LastReason = reason;
        }
    }
}
