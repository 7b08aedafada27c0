/*
 * Models the navigation tree: root elements with nested children, each carrying a label, a state
 * and a link to one view of an application area. Activate is the one action. It sets that area's
 * CurrentViewId to the element's ApplicationViewId and then raises Activated with the element, so
 * handlers already see the new current view.
 */
using System;
using System.Collections.Generic;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The tree of navigation elements.
    /// </summary>
    public class NavigationViewModel : ViewModelElement
    {
        private IList<NavigationElementViewModel> _rootElements = new List<NavigationElementViewModel>();

        public IList<NavigationElementViewModel> RootElements
        {
            get { return _rootElements; }
            set { SetProperty(ref _rootElements, value); }
        }
    }

    /// <summary>
    /// One entry of the navigation tree, leading to a view of an application area.
    /// </summary>
    public class NavigationElementViewModel : ViewModelElement
    {
        private string _label;
        /// <summary>
        /// Uses ParameterState and defaults to Neutral, its first member.
        /// </summary>
        private ParameterState _state;
        /// <summary>
        /// Children start as an empty list. Elements hold no link back to their parent, and nothing
        /// limits the depth.
        /// </summary>
        private IList<NavigationElementViewModel> _childItems = new List<NavigationElementViewModel>();
        /// <summary>
        /// Optional; when null, Activate only raises the event.
        /// </summary>
        private ApplicationAreaViewModel _applicationArea;
        private string _applicationViewId;

        public event EventHandler<NavigationElementActivatedEventArgs> Activated;

        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }

        public ParameterState State
        {
            get { return _state; }
            set { SetProperty(ref _state, value); }
        }

        public IList<NavigationElementViewModel> ChildItems
        {
            get { return _childItems; }
            set { SetProperty(ref _childItems, value); }
        }

        public ApplicationAreaViewModel ApplicationArea
        {
            get { return _applicationArea; }
            set { SetProperty(ref _applicationArea, value); }
        }

        public string ApplicationViewId
        {
            get { return _applicationViewId; }
            set { SetProperty(ref _applicationViewId, value); }
        }

        /// <summary>
        /// Shows this element's view in its application area, then raises Activated.
        /// </summary>
        public void Activate()
        {
            // Without an area, the view change is skipped, but the event below is still raised.
            if (ApplicationArea != null)
            {
                // A null ApplicationViewId is copied as is. FindCurrentView then returns the first
                // view whose id is null, or null if there is none.
                ApplicationArea.CurrentViewId = ApplicationViewId;
            }

            // The handler is copied to a local, so a subscriber removed between the check and the
            // call cannot null it.
            var handler = Activated;
            if (handler != null)
            {
                // Passing this lets one handler shared by several elements tell which one was
                // activated.
                handler(this, new NavigationElementActivatedEventArgs(this));
            }
        }
    }

    /// <summary>
    /// Carries the navigation element that was activated.
    /// </summary>
    public class NavigationElementActivatedEventArgs : EventArgs
    {
        public NavigationElementActivatedEventArgs(NavigationElementViewModel navigationElement)
        {
            NavigationElement = navigationElement;
        }

        public NavigationElementViewModel NavigationElement { get; private set; }
    }
}
