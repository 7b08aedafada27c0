using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	[System.CodeDom.Compiler.GeneratedCode("Visual Studio", "9.0.0.0")]
	public partial class ApplicationArea : UserControl, IDtmUiArea<ApplicationAreaViewModel>,IWinFormsUiArea
    {
        private const string ErrorLabelName = "{F98AF207-78AE-4eeb-A7EF-66FFD772B4DF}";
        
        #region Fields (5) 

        private bool _handlePropertyChangedEvents = true;

        private readonly List<CacheEntry> _cachedViews;
        private UiManager _uiManager;

        private CacheEntry _currentView; // this will hold the current cache entry/view

        #endregion Fields 
        #region Constructors (1) 

        public ApplicationArea()
		{
			InitializeComponent();
            _cachedViews = new List<CacheEntry>();

            var viewModel = new ApplicationAreaViewModel();
            AttachViewModelElement(viewModel);
            var errorLabel = new Label {AutoSize = false, Dock = DockStyle.Fill, Text = string.Empty, Name=ErrorLabelName};
            Controls.Add(errorLabel);
        }

        #endregion Constructors 

        #region Properties (1) 

        public ApplicationAreaViewModel ViewModelElement { get; private set; }

        #endregion Properties 

        #region Methods (17) 

        // Public Methods (5) 

        public void AttachViewModelElement(ApplicationAreaViewModel viewModelElement)
        {
            ReleaseViewModelElement();

            ViewModelElement = viewModelElement;
            ViewModelElement.PropertyChanged += HandlePropertyChanged;
        }

        public void ReleaseViewModelElement()
        {
            if (ViewModelElement != null)
            {
                ViewModelElement.PropertyChanged -= HandlePropertyChanged;
                ClearViews();
                ViewModelElement = null;
            }
        }

        public void ReleaseUiManager()
        {
            _uiManager = null;
        }

        public void SetUiManager(UiManager uiManager)
        {
            _uiManager = uiManager;
        }

        // Protected Methods (1) 

        protected virtual void ReleaseCurrentView()
        {
            var errorLabel = this.Controls[ErrorLabelName] as Label;
            if (errorLabel != null)
                errorLabel.Text = string.Empty;
            while (this.Controls.Count > 1)
            {
                var currentView = this.Controls[0];
                if (currentView.Name == ErrorLabelName)
                    currentView = this.Controls[1];
                this.Controls.Remove(currentView);
            }

            if (_currentView != null)
            {
                if (ViewModelElement.CacheSize == 0)
                {
                    var dtmUiArea = _currentView.Control as IDtmUiArea;
                    if (dtmUiArea != null)
                    {
                        dtmUiArea.ReleaseViewModelElement();
                    }
                    _currentView.Control.Dispose();
                }
                else
                {
                    _cachedViews.Insert(0, _currentView);
                    TrimCache(ViewModelElement.CacheSize);
                }
                _currentView = null;
            }
        }

        private static void CountChildren(Control control, ref int totalCount)
        {
            if (control == null)
                return;

            foreach (Control childControl in control.Controls)
            {
                totalCount++;
                CountChildren(childControl, ref totalCount);
            }
        }

        // Private Methods (11) 

        [DllImport("User32")]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);
        private static int GetGuiResourcesUserCount()
        {
            return GetGuiResources(Process.GetCurrentProcess().Handle, 1);
        }

        private static int GetGuiResourcesUserQuota()
        {
            var registryQuotaValue = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows", "USERProcessHandleQuota", 0);
            return Convert.ToInt32(registryQuotaValue, CultureInfo.InvariantCulture);
        }

        private void SetCurrentView(CacheEntry entry)
        {
            ReleaseCurrentView();

            var handleQuota = GetGuiResourcesUserQuota();
            var handleCount = handleQuota - GetGuiResourcesUserCount();

            var totalHandlesUsed = 1; // 1 for the instance
            CountChildren(entry.Control, ref totalHandlesUsed);

            if ((handleCount - totalHandlesUsed) < 0)
            {
                TrimCache(0);
            }

            try
            {
                entry.Control.Dock = DockStyle.Fill;
                entry.Control.Visible = false;
                Controls.Add(entry.Control);
                entry.Control.Visible = true;
                entry.Control.BringToFront();
            }
            catch (Win32Exception)
            {
                // Insufficient system ressources
                entry.Control.Dispose();
                var errorLabel = this.Controls[ErrorLabelName] as Label;
                if (errorLabel != null)
                    errorLabel.Text = Resources.ErrorTexts.InsufficientHandlesError;
                _handlePropertyChangedEvents = false;
                ViewModelElement.CurrentViewId = string.Empty;
                _handlePropertyChangedEvents = true;
                entry = null;
            }

            if (entry != null)
                this._currentView = entry;
        }

        private void ClearViews()
        {
            ReleaseCurrentView();
            TrimCache(0);
        }

        private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (!_handlePropertyChangedEvents)
                return;
            var updateAll = string.IsNullOrEmpty(args.PropertyName);
            // ReSharper disable PossibleNullReferenceException
            if (updateAll || args.PropertyName == "CurrentViewId")
            // ReSharper restore PossibleNullReferenceException
            {
                UpdateCurrentView();
            }

            // ReSharper disable PossibleNullReferenceException
            if (updateAll || args.PropertyName == "CacheSize")
            // ReSharper restore PossibleNullReferenceException
            {
                UpdateCacheSize();
            }
        }


        private void UpdateCacheSize()
        {
            TrimCache(ViewModelElement.CacheSize);
        }
		
        private CacheEntry GetCacheEntry(ApplicationViewBaseViewModel viewModel)
        {
            CacheEntry cacheEntry = null;

            foreach (var c in _cachedViews)
            {
                if (c.ViewModel == viewModel)
                {
                    cacheEntry = c;
                    break;
                }
            }

            // remove the view from the list
            if (cacheEntry != null)
            {
                _cachedViews.Remove(cacheEntry);
            }

            return cacheEntry;
        }

        private void TrimCache(int size)
        {
            if (size < 0)
            {
                throw new ArgumentException (Properties.Resources.ApplicationArea_TrimCache_Value_Exception, "size");
            }

            while(_cachedViews.Count > size)
            {
                var cacheEntry = _cachedViews[size];
                _cachedViews.RemoveAt(size);
                
                var dtmUiArea = cacheEntry.Control as IDtmUiArea;
                if (dtmUiArea != null)
                {
                    dtmUiArea.ReleaseViewModelElement();
                }
                cacheEntry.Control.Dispose();
            }
        }

        private void UpdateCurrentView()
        {
            if (_uiManager == null)
            {
                throw new MissingUiManagerException(GetType());
            }

			
            // Find the new current view as a view model
            var viewModel = ViewModelElement.FindCurrentView();

            // ViewModel not in current view ?
            if (viewModel != null)
            {
                // if the current view has already been set, don't set it.
                if (_currentView != null && viewModel == _currentView.ViewModel)
                    return;

                // now check if this view model exists in the UI cache
                var cacheEntry = GetCacheEntry(viewModel);

                // release the existing cache cacheEntry 
                ReleaseCurrentView();

                if (cacheEntry == null)
                {
                    var viewTemplate = _uiManager.GetViewTemplate(viewModel);
                    Control view = null;
                    if (viewTemplate != null)
                    {
                        view = viewTemplate.CreateControl(viewModel, _uiManager);
                    }
                    else if (_uiManager.LogService != null)
                        _uiManager.LogService.LogMessage(LogLevel.Debug, GetType().FullName,
                            string.Format(CultureInfo.InvariantCulture,
                                "The UIManager did not provide a view template for the View Model Type {0}",
                                viewModel.GetType().FullName));
                    
                    if (view != null)
                    {
                        SetCurrentView(new CacheEntry(viewModel, view));
                    }
                }
                else
                {
                    SetCurrentView(cacheEntry);
                }
            }
        }


        #endregion Methods 
        #region Nested Classes (1) 

        private class CacheEntry
        {
            #region Constructors (1) 

            public CacheEntry(ApplicationViewBaseViewModel viewModel, Control control)
            {
                ViewModel = viewModel;
                Control = control;
            }

            #endregion Constructors 

            #region Properties (2) 

            public ApplicationViewBaseViewModel ViewModel { get; private set; }

            public Control Control { get; private set; }

            #endregion Properties 
        }

        #endregion Nested Classes 
    }
}
