/*
 * Defines the view models for views of an application area. Each view carries an id and label;
 * control views add a list of ControlViewModel and a label auto-size flag. The generic view adds a
 * layout choice and a divider flag, while tabbed views nest further views and name the active one
 * by id. Every setter goes through SetProperty of ViewModelElement.
 */
using System.Collections.Generic;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Id and label of any view of the application area.
    /// </summary>
    public abstract class ApplicationViewBaseViewModel : ViewModelElement
    {
        private string _applicationViewId;
        private string _label;

        /// <summary>
        /// ApplicationAreaViewModel.FindCurrentView matches this against CurrentViewId with string
        /// ==, so the match is case-sensitive and, with duplicate ids, the first view in the list
        /// wins.
        /// </summary>
        public string ApplicationViewId
        {
            get { return _applicationViewId; }
            set { SetProperty(ref _applicationViewId, value); }
        }

        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }
    }

    /// <summary>
    /// A view holding controls.
    /// </summary>
    public abstract class ApplicationViewViewModel : ApplicationViewBaseViewModel
    {
        private bool _autoSizeLabels;
        /// <summary>
        /// The list starts empty so controls can be added without assigning one. Adding items calls
        /// no setter; only replacing the whole list goes through SetProperty.
        /// </summary>
        private IList<ControlViewModel> _controls = new List<ControlViewModel>();

        public bool AutoSizeLabels
        {
            get { return _autoSizeLabels; }
            set { SetProperty(ref _autoSizeLabels, value); }
        }

        public IList<ControlViewModel> Controls
        {
            get { return _controls; }
            set { SetProperty(ref _controls, value); }
        }
    }

    /// <summary>
    /// A view whose controls a layout manager places.
    /// </summary>
    public class GenericApplicationViewViewModel : ApplicationViewViewModel
    {
        /// <summary>
        /// Defaults to SingleColumn, the first member of LayoutManager.
        /// </summary>
        private LayoutManager _layoutManager;
        private bool _verticalDivider;

        public LayoutManager LayoutManager
        {
            get { return _layoutManager; }
            set { SetProperty(ref _layoutManager, value); }
        }

        public bool VerticalDivider
        {
            get { return _verticalDivider; }
            set { SetProperty(ref _verticalDivider, value); }
        }
    }

    /// <summary>
    /// A view showing other views on tabs.
    /// </summary>
    public class TabbedApplicationViewViewModel : ApplicationViewBaseViewModel
    {
        /// <summary>
        /// The elements are typed as the base class, so a tab can hold a control view or another
        /// tabbed view.
        /// </summary>
        private IList<ApplicationViewBaseViewModel> _applicationViews = new List<ApplicationViewBaseViewModel>();
        /// <summary>
        /// Like the area's CurrentViewId, this holds an id string, not a reference to a view, and
        /// setting it does not look into ApplicationViews.
        /// </summary>
        private string _activeViewId;

        public IList<ApplicationViewBaseViewModel> ApplicationViews
        {
            get { return _applicationViews; }
            set { SetProperty(ref _applicationViews, value); }
        }

        public string ActiveViewId
        {
            get { return _activeViewId; }
            set { SetProperty(ref _activeViewId, value); }
        }
    }

    /// <summary>
    /// The tabbed view that the generic tabbed application view shows.
    /// </summary>
    public class GenericTabbedApplicationViewViewModel : TabbedApplicationViewViewModel
    {
    }
}
