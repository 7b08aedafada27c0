/*
 * Exercises UiManager against real WinForms controls. The first test checks that the manager hands
 * itself to IWinFormsUiArea controls nested inside panels, follows areas added to and removed from
 * the tree, and lets go of them on Dispose. The second checks that the Find methods locate the
 * areas, and the third that a second template for a view-model type is refused with
 * ArgumentException. The last checks that the Utility measuring helpers name the null argument
 * they reject. Probe records the manager it is handed, so the tests can compare it by reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;
using Xunit;

public class UiManagerTests
{
    [Fact]
    public void HandsItselfToTheAreasAtAnyDepthWhileTheyAreInTheTree()
    {
        // The form is disposed at the end of the block, taking its panels and probes with it.
        using (var form = new Form())
        {
            var nested = new Probe();
            // The probe sits two panels deep and is in place before the manager exists, so the
            // manager has to walk the existing tree when it is constructed.
            var panel = new Panel { Controls = { new Panel { Controls = { nested } } } };
            form.Controls.Add(panel);
            // The test needs only the form, so the other three constructor arguments are null.
            var manager = new UiManager(form, null, null, null);
            Assert.Same(manager, nested.Manager);

            var added = new Probe();
            var addedPanel = new Panel { Controls = { added } };
            // The new panel goes under an existing panel rather than the form, so this checks that
            // the manager follows changes below the top level.
            panel.Controls.Add(addedPanel);
            Assert.Same(manager, added.Manager);
            panel.Controls.Remove(addedPanel);
            // Removing the panel is expected to release its area and reset Manager to null.
            Assert.Null(added.Manager);

            // After Dispose the already-held probe is released, and re-adding a panel hands it
            // nothing, so the manager must stop listening for additions.
            manager.Dispose();
            Assert.Null(nested.Manager);
            panel.Controls.Add(addedPanel);
            Assert.Null(added.Manager);
        }
    }

    [Fact]
    public void FindsTheAreasInTheForm()
    {
        using (var host = new Host(new AdvancedApplicationArea()))
        {
            // Before the identification area is added, the search is expected to return null
            // rather than throw.
            Assert.Null(host.Manager.FindIdentificationArea());
            var identification = new IdentificationArea();
            var status = new StatusArea();
            host.Form.Controls.Add(new Panel { Controls = { identification, status } });
            var advanced = Host.Find<AdvancedApplicationArea>(host.Form);

            // The application and navigation areas live inside the advanced area, so the search
            // has to reach into it.
            Assert.Same(advanced.ApplicationArea, host.Manager.FindApplicationArea());
            Assert.Same(advanced.NavigationArea, host.Manager.FindNavigationArea());
            Assert.Same(identification, host.Manager.FindIdentificationArea());
            Assert.Same(status, host.Manager.FindStatusArea());
        }
    }

    [Fact]
    public void ASecondTemplateForOneViewModelTypeIsRefused()
    {
        using (var host = new Host())
        {
            // Host is expected to have registered templates for these view-model types already, so
            // registering another one for each is refused.
            Assert.Throws<ArgumentException>(() => host.Manager.RegisterControlTemplate(new WinFormsControlTemplate<TextControlViewModel, FdtTextControl>()));
            Assert.Throws<ArgumentException>(() => host.Manager.RegisterApplicationViewTemplate(new WinFormsApplicationViewTemplate<GenericApplicationViewViewModel, GenericApplicationView>()));
        }
    }

    [Fact]
    public void TheMeasuringHelpersRefuseANullControlFontOrGraphics()
    {
        // The label supplies both the Graphics and a Font for the two MeasureString calls.
        using (var label = new Label())
        using (var graphics = label.CreateGraphics())
        {
            // Each ParamName is asserted, so renaming a parameter of these helpers breaks this
            // test.
            Assert.Equal("buttonControl", Assert.Throws<ArgumentNullException>(() => Utility.MeasureButtonBaseString(null, "x")).ParamName);
            Assert.Equal("checkedListBox", Assert.Throws<ArgumentNullException>(() => Utility.MeasureCheckedListBoxString(null, "x")).ParamName);
            Assert.Equal("groupBox", Assert.Throws<ArgumentNullException>(() => Utility.MeasureGroupBoxString(null, "x")).ParamName);
            Assert.Equal("labelControl", Assert.Throws<ArgumentNullException>(() => Utility.MeasureLabelString(null, "x")).ParamName);
            Assert.Equal("propertyGrid", Assert.Throws<ArgumentNullException>(() => Utility.MeasurePropertyGridString(null, "x")).ParamName);
            Assert.Equal("graphics", Assert.Throws<ArgumentNullException>(() => Utility.MeasureString(null, "x", label.Font, false)).ParamName);
            Assert.Equal("font", Assert.Throws<ArgumentNullException>(() => Utility.MeasureString(graphics, "x", null, false)).ParamName);
        }
    }

    private sealed class Probe : Control, IWinFormsUiArea
    {
        public UiManager Manager { get; private set; }

        public void SetUiManager(UiManager uiManager)
        {
            Manager = uiManager;
        }

        public void ReleaseUiManager()
        {
            Manager = null;
        }
    }
}
