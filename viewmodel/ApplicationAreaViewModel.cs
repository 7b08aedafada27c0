using System.Collections.Generic;
using System.Linq;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The views an application area can show, which one it shows, and how many it keeps cached.
    /// </summary>
    public class ApplicationAreaViewModel : ViewModelElement
    {
        private IList<ApplicationViewBaseViewModel> _applicationViews = new List<ApplicationViewBaseViewModel>();
        private string _currentViewId;
        private int _cacheSize;

        public IList<ApplicationViewBaseViewModel> ApplicationViews
        {
            get { return _applicationViews; }
            set { SetProperty(ref _applicationViews, value); }
        }

        public string CurrentViewId
        {
            get { return _currentViewId; }
            set { SetProperty(ref _currentViewId, value); }
        }

        public int CacheSize
        {
            get { return _cacheSize; }
            set { SetProperty(ref _cacheSize, value); }
        }

        /// <summary>
        /// The view whose id is CurrentViewId, or null.
        /// </summary>
        public ApplicationViewBaseViewModel FindCurrentView()
        {
            return ApplicationViews.FirstOrDefault(view => view.ApplicationViewId == CurrentViewId);
        }
    }
}
