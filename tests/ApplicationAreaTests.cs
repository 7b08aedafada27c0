/*
 * Checks that the application area shows the view named by CurrentViewId with all of its controls,
 * keeps at most CacheSize views that are not current, and disposes the rest. Each test works only
 * through the area's view model. Host.Show hands in a view model, makes it current and returns the
 * created view, or null when no template exists. The last test shows that an area without a
 * UiManager cannot build a view at all.
 */
using System;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;
using SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions;
using Xunit;

public class ApplicationAreaTests
{
    [Fact]
    public void SettingTheCurrentViewShowsItWithItsControls()
    {
        using (var host = new Host())
        {
            var text = new TextControlViewModel { Value = "abc" };
            var choice = new ComboBoxControlViewModel { NewRow = true };
            var viewModel = new GenericApplicationViewViewModel { Controls = { text, choice } };

            var view = (GenericApplicationView)host.Show(viewModel);

            Assert.Same(viewModel, view.ViewModelElement);
            // Each control view model gets its own WinForms control, bound back to that same
            // instance.
            Assert.Same(text, Host.Find<FdtTextControl>(view).ViewModelElement);
            Assert.Same(choice, Host.Find<FdtComboBoxControl>(view).ViewModelElement);
            Assert.True(view.Visible);

            // An id that names no view leaves the current one.
            host.Area.ViewModelElement.CurrentViewId = "unknown";
            // An id that names no view is ignored; it does not blank the area.
            Assert.Same(view, host.CurrentView);
        }
    }

    [Fact]
    public void ACachedViewIsShownAgainAndAnUncachedOneIsDisposed()
    {
        using (var host = new Host())
        {
            var area = host.Area.ViewModelElement;
            // Trace: first is shown, then second becomes current and first is cached; switching
            // back makes second the one cached view, so it stays alive. With size 0, second is
            // disposed at once, and showing a third view disposes first.
            area.CacheSize = 1;
            var firstViewModel = new GenericApplicationViewViewModel();
            var first = host.Show(firstViewModel);
            var second = host.Show(new GenericApplicationViewViewModel());

            area.CurrentViewId = firstViewModel.ApplicationViewId;
            Assert.Same(first, host.CurrentView);
            Assert.False(second.IsDisposed);

            area.CacheSize = 0;
            Assert.True(second.IsDisposed);
            host.Show(new GenericApplicationViewViewModel());
            Assert.True(first.IsDisposed);

            // A negative size is refused by the trimming step, which throws ArgumentException.
            var error = Assert.Throws<ArgumentException>(() => area.CacheSize = -1);
            Assert.StartsWith("TrimCache is called of an ApplicationArea", error.Message);
            // The refused size stays in the view model, and disposing the area would trim again.
            area.CacheSize = 0;
        }
    }

    [Fact]
    public void AViewWithoutTemplateIsLoggedAndNothingShown()
    {
        using (var host = new Host())
        {
            // Show yields null, and the only trace is one Debug log entry that names the view
            // model's full type name.
            Assert.Null(host.Show(new TabbedApplicationViewViewModel()));

            Assert.Equal(new[] { "Debug: The UIManager did not provide a view template for the View Model Type " + typeof(TabbedApplicationViewViewModel).FullName }, host.Log);
        }
    }

    [Fact]
    public void WithoutUiManagerShowingAViewThrows()
    {
        // A bare area, with neither form nor manager.
        using (var area = new ApplicationArea())
        {
            area.ViewModelElement.ApplicationViews.Add(new GenericApplicationViewViewModel { ApplicationViewId = "view" });

            // Throws only once CurrentViewId names an existing view, because that is when a view
            // would have to be built.
            Assert.Throws<MissingUiManagerException>(() => area.ViewModelElement.CurrentViewId = "view");
        }
    }
}
