/*
 * Ties a host WinForms control tree to templates that say which WinForms control to build for each
 * view model type. On construction it walks the whole tree, subscribing to ControlAdded and
 * ControlRemoved on every control and handing itself to each IWinFormsUiArea. It repeats that walk
 * for subtrees added or removed later, so areas at any depth hold the manager exactly while they
 * are in the tree. Templates are keyed by view model type, and registering a second one for the
 * same type throws because Dictionary.Add rejects duplicate keys. The Find methods search the tree
 * for the area bound to a given view model type, and Dispose unhooks the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls {

	/// <summary>
	/// The class that initializes the WinForms UI and attaches the respective WinForms widgets
	/// to the viewmodel layer. 
	/// </summary>
	public class UiManager: IDisposable
	{
		/// <summary>
		/// Collection of applicationview templates
		/// </summary>
		private readonly Dictionary<Type, IWinFormsApplicationViewTemplate> _applicationViewTemplates;

		/// <summary>
		/// Collection of control templates
		/// </summary>
		private readonly Dictionary<Type, IWinFormsControlTemplate> _controlTemplates;

		/// <summary>
		/// A reference to the WinForms GUI context
		/// </summary>
		private readonly Control _dtmGui;

		/// <summary>
		/// Flag signals whether this object is already disposed.
		/// </summary>
		private Boolean _disposed;

		/// <summary>
		/// The navigation tree node template to use for creating navigation tree nodes.
		/// </summary>
		private IWinFormsNavigationTreeNodeTemplate _navigationTreeNodeTemplate;

		/// <summary>
		/// Creates a new instance of object UiManager. 
		/// </summary>
		/// <param name="dtmGui">
		/// The [System::Windows::Forms::Control] instance wherein the DTM's main user interface is located.
		/// </param>
		/// <param name="onlineHelpProvider">
		/// A [SydaRio::DtmManager::DtmUi::ViewModel::OnlineHelpProvider] instance that is used to launch context sensitive helps in the FDT interface.
		/// </param>
		/// <param name="logService">
		/// A [SydaRio.DtmManager.DtmUi::ViewModel::ILogService] object instance that is used to report log entries.
		/// </param>
		/// <param name="relativePathRoot">
		/// A [System::String] object instance that provides the relative path to enhancement resources such as images or documents that
		/// cannot be stored in a resource DLL, since they are being loaded via file path., for example images or help files.
		/// </param>
		public UiManager(Control dtmGui, OnlineHelpProvider onlineHelpProvider, ILogService logService, String relativePathRoot)
		{
			_dtmGui = dtmGui;
			
			// Remember the interfaces in the attributes
			HelpProvider = onlineHelpProvider;
			LogService = logService;
			RelativePathRoot = relativePathRoot;

			// Hooks the existing tree now; controls added later are hooked through
			// HandleGuiControlAdded.
			ConnectEventHandlers(_dtmGui, true);

			_applicationViewTemplates = new Dictionary<Type, IWinFormsApplicationViewTemplate>();
			_controlTemplates = new Dictionary<Type, IWinFormsControlTemplate>();
		}

		~UiManager()
		{
			// Dispose(false) touches no other objects, so the tree's event handlers are removed
			// only by an explicit Dispose.
			Dispose(false);
		}

		/// <summary>
		/// Finalize and free all resources. 
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// After a full dispose the finalizer would have nothing left to do.
			GC.SuppressFinalize(this);
		}


		#region Properties, Eventhandlers

		/// <summary>
		/// Help provider passed to the constructor; Dispose sets it to null.
		/// </summary>
		public OnlineHelpProvider HelpProvider { get; private set; }

		/// <summary>
		/// Reference to the implementation of the ILogService interface of the environment, a host of the framework.
		/// </summary>
		public ILogService LogService { get; private set; }

		/// <summary>
		/// Property to store the relative path of file based enhancements.
		/// </summary>
		public String RelativePathRoot { get; private set; }
		#endregion

		#region Public Methods
		/// <summary>
		/// Get the context of the application area control.
		/// </summary>
		/// <returns> a reference of the IDtmUiArea interface with the given viewmodel type bound to it </returns>
		public IDtmUiArea<ApplicationAreaViewModel> FindApplicationArea()
		{
			// Returns null when no control in the tree implements the interface.
			return FindChildControl<IDtmUiArea<ApplicationAreaViewModel>>();
		}

		/// <summary>
		/// Get the context of the identification area control.
		/// </summary>
		/// <returns> a reference of the IDtmUiArea interface with the given viewmodel type bound to it </returns>
		public IDtmUiArea<IdentificationAreaViewModel> FindIdentificationArea()
		{
			return FindChildControl<IDtmUiArea<IdentificationAreaViewModel>>();
		}

		/// <summary>
		/// Get the context of the navigation area control.
		/// </summary>
		/// <returns> a reference of the IDtmUiArea interface with the given viewmodel type bound to it </returns>
		public IDtmUiArea<NavigationViewModel> FindNavigationArea()
		{
			return FindChildControl<IDtmUiArea<NavigationViewModel>>();
		}

		/// <summary>
		/// Get the context of the status area control.
		/// </summary>
		/// <returns> a reference of the IDtmUiArea interface with the given viewmodel type bound to it </returns>
		public IDtmUiArea<StatusAreaViewModel> FindStatusArea()
		{
			return FindChildControl<IDtmUiArea<StatusAreaViewModel>>();
		}

		/// <summary>
		/// Registers the supplied application view template. This template cold be used to create the null, command or parameter
		/// controls.
		/// </summary>
		/// <typeparam name="TViewModelType"> the viewmodel type for the application view control </typeparam>
		/// <typeparam name="TGuiType"> the WinForms control type </typeparam>
		/// <param name="applicationViewTemplate"> the template to register </param>
		public void RegisterApplicationViewTemplate<TViewModelType, TGuiType>(
					WinFormsApplicationViewTemplate<TViewModelType, TGuiType> applicationViewTemplate)
			where TViewModelType : ApplicationViewBaseViewModel
			where TGuiType : Control, IDtmUiArea <TViewModelType>, new()
		{
			_applicationViewTemplates.Add(typeof(TViewModelType), applicationViewTemplate);
		}

		/// <summary>
		/// Registers the supplied control template.
		/// </summary>
		/// <typeparam name="TViewModelType"> the viewmodel type for the control </typeparam>
		/// <typeparam name="TGuiType"> the WinForms control type </typeparam>
		/// <param name="controlTemplate"> the template to register </param>
		public void RegisterControlTemplate<TViewModelType, TGuiType>(
					WinFormsControlTemplate<TViewModelType, TGuiType> controlTemplate)
			where TViewModelType : ControlViewModel
			where TGuiType : Control, IDtmUiArea <TViewModelType>, IFdtUiControl, new()
		{
			_controlTemplates.Add(typeof(TViewModelType), controlTemplate);
		}

		/// <summary>
		/// Register the node template.
		/// </summary>
		/// <typeparam name="TNode"> the template type </typeparam>
		/// <param name="template"> the template to register </param>
		public void RegisterNavigationTreeNodeTemplate<TNode>(WinFormsNavigationTreeNodeTemplate<TNode> template)
			where TNode: NavigationTreeNode, new()
		{
			_navigationTreeNodeTemplate = template;
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Internal method. Get the application view template for a specific application view viewmodel.
		/// </summary>
		/// <param name="applicationViewViewModel"> The viewmodel of the application view control </param>
		/// <returns> The appropriate template </returns>
		internal IWinFormsApplicationViewTemplate GetViewTemplate(ApplicationViewBaseViewModel applicationViewViewModel)
		{
			// The lookup uses the exact runtime type, so a derived view model without its own
			// registration gets null, not its base type's template.
			if (_applicationViewTemplates.ContainsKey(applicationViewViewModel.GetType()))
			{
				return _applicationViewTemplates[applicationViewViewModel.GetType()];
			}
			return null;
		}

		/// <summary>
		/// Internal method. Get the control template template for a specific control viewmodel.
		/// </summary>
		/// <param name="controlViewModel"> The viewmodel of the control </param>
		/// <returns> The appropriate template </returns>
		internal IWinFormsControlTemplate GetControlTemplate(ControlViewModel controlViewModel)
		{
			if (_controlTemplates.ContainsKey(controlViewModel.GetType()))
			{
				// Same exact-type rule as for view templates; an unregistered type yields null.
				return _controlTemplates[controlViewModel.GetType()];
			}
			return null;
		}

		/// <summary>
		/// Get the node template.
		/// </summary>
		/// <returns> the node template </returns>
		internal IWinFormsNavigationTreeNodeTemplate GetNavigationTreeNodeTemplate()
		{
			// Null until RegisterNavigationTreeNodeTemplate is called, and a later registration
			// replaces the earlier one.
			return _navigationTreeNodeTemplate;
		}
		#endregion

		#region Dispose Methods
		/// <summary>
		/// Dispose(bool disposing) executes in two distinct scenarios.
		///  If disposing equals true, the method has been called directly
		///  or indirectly by a user's code. Managed and unmanaged resources
		///  can be disposed.
		///  If disposing equals false, the method has been called by the
		///  runtime from inside the finalizer and should not reference
		///  other objects. Only unmanaged resources can be disposed.
		/// </summary>
		/// <param name="disposing">Flag signals whether dispose is called or the destructor.</param>
		/// <remarks>
		///  Resource cleanup needs to be idempotent.
		/// </remarks>
		protected virtual void Dispose(Boolean disposing)
		{
			// Check to see if Dispose has already been called.
			if (_disposed == false)
			{
				// If disposing equals true, dispose all
				// managed and unmanaged resources.
				if (disposing)
				{
					// Dispose managed resources.
					if (_dtmGui != null)
					{
						// Walks the whole tree again to remove the handlers and release every
						// area, so no control still refers to this manager.
						ConnectEventHandlers(_dtmGui, false);
						// The services are cleared, while RelativePathRoot and the registered
						// templates stay readable.
						HelpProvider = null;
						LogService = null;
					}
				}

				// Note disposing has been done.
				_disposed = true;
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Depth-first search: a control is tested before its children, and children in Controls
		/// order, so the first match found wins. Returns null when nothing in the subtree
		/// implements TImplementedInterface.
		/// </summary>
		private static Control FindChildControl<TImplementedInterface>(Control parent)
		{
			// stop here
			if (typeof(TImplementedInterface).IsAssignableFrom(parent.GetType()))
			{
				return parent;
			}

			// iterate through host GUI control
			foreach (Control control in parent.Controls)
			{
				var result = FindChildControl<TImplementedInterface>(control);
				if (result != null)
				{
					return result;
				}
			}

			return null;
		}

		private void ConnectEventHandlers(Control control, bool connect) 
		{
			// A null control is skipped, so the recursion and the dispose path can pass any
			// control.
			if (control != null) {

				if (connect)
				{
					// Handlers go on every control in the tree, not only the root, so additions at
					// any depth are seen.
					control.ControlAdded += new ControlEventHandler(HandleGuiControlAdded);
					control.ControlRemoved += new ControlEventHandler(HandleControlRemoved);
				}
				else
				{
					control.ControlAdded -= HandleGuiControlAdded;
					control.ControlRemoved -= HandleControlRemoved;
				}

				var uiArea = control as IWinFormsUiArea;
				if (uiArea != null)
				{
					if (connect)
					{
						// Areas get the manager while they are attached and release it on removal
						// or disposal.
						uiArea.SetUiManager(this);
					}
					else
					{
						uiArea.ReleaseUiManager();
					}
				}

				// iterate through control tree
				foreach (Control childControl in control.Controls)
				{
					// The recursion covers the whole subtree, so adding or removing a panel
					// handles everything inside it.
					ConnectEventHandlers(childControl, connect);
				}
			}
		}

		/// <summary>
		/// Get the context of a specific dtm ui area.
		/// Returns <c>null</c> if the required control is not found.
		/// </summary>
		/// <typeparam name="TImplementedInterface"> the interface of the dtm ui area </typeparam> 
		/// <returns> a reference of the DtmUiArea interface with the given viewmodel type bound to it </returns>
		private TImplementedInterface FindChildControl<TImplementedInterface>()
			where TImplementedInterface: class
		{
			// The search returns only a control that implements the interface, or null, so the
			// cast only narrows the type.
			return FindChildControl<TImplementedInterface>(_dtmGui) as TImplementedInterface;
		}

		private void HandleControlRemoved(object sender, ControlEventArgs args)
		{
			// A removed subtree is unhooked and its areas are released.
			ConnectEventHandlers(args.Control, false);
		}

		private void HandleGuiControlAdded(object sender, ControlEventArgs args)
		{
			// An added subtree is hooked and its areas receive this manager, just as the initial
			// tree was in the constructor.
			ConnectEventHandlers(args.Control, true);
		}
		#endregion

	}
}
