/*
 * Checks view-model behaviour without any UI. It covers the order and suppression of property
 * change events, the lookup of the current application view, and navigation activation. It also
 * covers the bounds of the packed ASCII range and the action area's Invoke methods.
 */
using System.Collections.Generic;
using SydaRio.DtmManager.DtmUi.ViewModel;
using Xunit;

public class ViewModelTests
{
    [Fact]
    public void PropertyChangingComesBeforePropertyChangedAndOnlyOnARealChange()
    {
        var viewModel = new TextControlViewModel { Value = "old" };
        var events = new List<string>();
        // Both handlers read Value when they run. The Changing line therefore records the old
        // value and the Changed line the new one, which proves where each event falls relative to
        // the store.
        viewModel.PropertyChanging += (s, e) => events.Add("changing " + e.PropertyName + " from " + viewModel.Value);
        viewModel.PropertyChanged += (s, e) => events.Add("changed " + e.PropertyName + " to " + viewModel.Value);

        viewModel.Value = "new";
        // The value is assigned a second time unchanged, and the expected list holds only one pair
        // of events.
        viewModel.Value = "new";

        Assert.Equal(new[] { "changing Value from old", "changed Value to new" }, events);
    }

    [Fact]
    public void FindCurrentViewReturnsTheViewWithTheCurrentIdOrNull()
    {
        var first = new GenericApplicationViewViewModel { ApplicationViewId = "first" };
        var second = new GenericApplicationViewViewModel { ApplicationViewId = "second" };
        var area = new ApplicationAreaViewModel { ApplicationViews = { first, second } };

        // CurrentViewId starts as null, and both views have ids, so no view matches and null is
        // returned.
        Assert.Null(area.FindCurrentView());
        area.CurrentViewId = "second";
        Assert.Same(second, area.FindCurrentView());
        // An id that no view carries gives null again, not the previously found view.
        area.CurrentViewId = "third";
        Assert.Null(area.FindCurrentView());
    }

    [Fact]
    public void ActivateSetsTheAreasCurrentViewThenRaisesActivated()
    {
        var area = new ApplicationAreaViewModel();
        var element = new NavigationElementViewModel { ApplicationArea = area, ApplicationViewId = "view" };
        string currentViewWhenActivated = null;
        element.Activated += (s, e) =>
        {
            Assert.Same(element, e.NavigationElement);
            // The current view id is captured inside the handler, which proves the area was
            // updated before Activated was raised.
            currentViewWhenActivated = area.CurrentViewId;
        };

        element.Activate();

        Assert.Equal("view", currentViewWhenActivated);
        // Without an area the event is still raised.
        var raised = false;
        var alone = new NavigationElementViewModel();
        alone.Activated += (s, e) => raised = true;
        alone.Activate();
        Assert.True(raised);
    }

    /// <summary>
    /// The four cases are the edges: ' ' (0x20) and '_' (0x5F) lie just inside the range, '\x1F'
    /// and '`' (0x60) just outside.
    /// </summary>
    [Theory]
    [InlineData(' ', true)]
    [InlineData('_', true)]
    [InlineData('\x1F', false)]
    [InlineData('`', false)]
    public void PackedAsciiAcceptsSpaceToUnderscore(char character, bool valid)
    {
        Assert.Equal(valid, new PackedAsciiControlViewModel().ValidatePackedAsciiChar(character));
    }

    [Fact]
    public void ActionAreaInvokeMethodsRaiseTheirEvents()
    {
        // A null help provider is enough here, since the constructor still creates the action
        // area.
        var actionArea = new DtmUiViewModel(null).ActionArea;
        var raised = new List<object>();
        actionArea.StandardButtonActivated += (s, e) => raised.Add(e.ButtonId);
        actionArea.CustomButtonActivated += (s, e) => raised.Add(e.State);
        actionArea.HelpActivated += (s, e) => raised.Add("help");

        actionArea.InvokeStandardButtonActivated("ok");
        actionArea.InvokeCustomButtonActivated(42);
        actionArea.InvokeHelpActivated();

        // The ordered, mixed-type list shows that each Invoke method raises its own event
        // synchronously with the argument it was given.
        Assert.Equal(new object[] { "ok", 42, "help" }, raised);
    }
}
