/*
 * Checks the navigation tree of an AdvancedApplicationArea against NavigationElementViewModel
 * objects. xUnit creates a new instance for each test and disposes it afterwards. Every test
 * therefore gets its own Host, two views registered under the ids "device" and "range", and a
 * Device element with a Range child. Attach hands a NavigationViewModel to the navigation area the
 * UiManager finds. Nodes flattens the tree so its whole content can be compared in one assertion.
 * The tests cover labels and state icons, selection linked to the shown view in both directions,
 * custom node templates, rebuilding on replaced roots, and hiding the area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls;
using Xunit;

public class NavigationTests : IDisposable
{
    /// <summary>
    /// The advanced area is passed in so that the form has a navigation tree and a splitter beside
    /// the views.
    /// </summary>
    private readonly Host _host = new Host(new AdvancedApplicationArea());
    private readonly GenericApplicationViewViewModel _deviceView = new GenericApplicationViewViewModel { ApplicationViewId = "device" };
    private readonly GenericApplicationViewViewModel _rangeView = new GenericApplicationViewViewModel { ApplicationViewId = "range" };
    private readonly NavigationElementViewModel _device;
    private readonly NavigationElementViewModel _range;

    public NavigationTests()
    {
        var area = _host.Area.ViewModelElement;
        area.ApplicationViews.Add(_deviceView);
        area.ApplicationViews.Add(_rangeView);
        // Range starts as Modified so that its icon differs from Device's normal one; each
        // ApplicationViewId ties an element to a view added above.
        _range = new NavigationElementViewModel { Label = "Range", ApplicationArea = area, ApplicationViewId = "range", State = ParameterState.Modified };
        _device = new NavigationElementViewModel { Label = "Device", ApplicationArea = area, ApplicationViewId = "device", ChildItems = { _range } };
    }

    public void Dispose()
    {
        _host.Dispose();
    }

    private NavigationTreeControl Tree
    {
        get { return Host.Find<AdvancedApplicationArea>(_host.Form).NavigationArea; }
    }

    private NavigationViewModel Attach(params NavigationElementViewModel[] rootElements)
    {
        var navigation = new NavigationViewModel { RootElements = rootElements.ToList() };
        // Attach goes through the manager, and the Tree property reads the control from the form;
        // the tests rely on both being the same tree.
        _host.Manager.FindNavigationArea().AttachViewModelElement(navigation);
        return navigation;
    }

    private static List<NavigationTreeNode> Nodes(TreeNodeCollection nodes)
    {
        // Pre-order flattening puts each node before its descendants, so Attach(_device,
        // Diagnosis) gives Device, Range, Diagnosis.
        return nodes.Cast<NavigationTreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToList();
    }

    [Fact]
    public void TheTreeShowsTheElementsWithTheirLabelsAndStates()
    {
        Attach(_device, new NavigationElementViewModel { Label = "Diagnosis" });

        Assert.Equal(new[] { "Device", "Range", "Diagnosis" }, Nodes(Tree.Nodes).Select(n => n.Text));
        // The node object is kept so that the later assertions show the same node updated in place
        // after the element changes.
        var rangeNode = Tree.Nodes[0].Nodes[0];
        Assert.Equal(NavigationTreeControl.ImageKeyModified, rangeNode.ImageKey);
        Assert.Equal(NavigationTreeControl.ImageKeyNormal, Tree.Nodes[0].ImageKey);

        _range.State = ParameterState.Invalid;
        _range.Label = "Measuring range";
        Assert.Equal(NavigationTreeControl.ImageKeyInvalid, rangeNode.ImageKey);
        Assert.Equal("Measuring range", rangeNode.Text);
    }

    [Fact]
    public void SelectingANodeShowsItsView()
    {
        Attach(_device);

        // Setting SelectedNode from code is enough to switch the area's current view to the
        // element's view.
        Tree.SelectedNode = Tree.Nodes[0].Nodes[0];

        Assert.Same(_rangeView, ((GenericApplicationView)_host.CurrentView).ViewModelElement);
    }

    [Fact]
    public void ActivatingAnElementFromCodeSelectsItsNode()
    {
        Attach(_device);

        // Activation from the view model side is expected to select the matching node and to show
        // the view.
        _range.Activate();

        Assert.Same(_range, ((NavigationTreeNode)Tree.SelectedNode).ViewModelElement);
        Assert.Same(_rangeView, ((GenericApplicationView)_host.CurrentView).ViewModelElement);
    }

    [Fact]
    public void NodesComeFromTheRegisteredTemplateBoundToTheirElements()
    {
        // The template is registered before Attach so that the tree builds every node from it.
        _host.Manager.RegisterNavigationTreeNodeTemplate(new WinFormsNavigationTreeNodeTemplate<OwnNode>());
        Attach(_device);

        var nodes = Nodes(Tree.Nodes);
        Assert.All(nodes, n => Assert.IsType<OwnNode>(n));
        Assert.Equal(new[] { _device, _range }, nodes.Select(n => n.ViewModelElement));
        Assert.Equal(new[] { "Device", "Range" }, nodes.Select(n => n.Text));
    }

    [Fact]
    public void ReplacingTheRootElementsRebuildsTheTree()
    {
        var navigation = Attach(_device);

        // A new list is assigned to the property, and the tree is rebuilt from it alone.
        navigation.RootElements = new List<NavigationElementViewModel> { _range };

        Assert.Equal(new[] { "Range" }, Nodes(Tree.Nodes).Select(n => n.Text));
        // The old elements are no longer followed.
        _device.Activate();
        Assert.Null(Tree.SelectedNode);
    }

    [Fact]
    public void HidingTheNavigationAreaHidesTheTreeAndTheSplitter()
    {
        var area = Host.Find<AdvancedApplicationArea>(_host.Form);

        // Both the tree and the splitter follow the single flag, off and then on again.
        area.NavigationAreaVisible = false;

        Assert.False(area.NavigationArea.Visible);
        Assert.False(area.Splitter.Visible);
        area.NavigationAreaVisible = true;
        Assert.True(area.NavigationArea.Visible);
        Assert.True(area.Splitter.Visible);
    }

    /// <summary>
    /// An empty subclass, enough to tell template-built nodes from default ones by type.
    /// </summary>
    public class OwnNode : NavigationTreeNode
    {
    }
}
