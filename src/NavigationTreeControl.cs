using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Das navigation area ist die hauptelement für einen DTM oder DD Benutzerschittstelle die 
	/// es erlaubt benutzer nawigate durch die userinterface ein ganzes panel aller parameter oder Stucktur
	/// zu selekectieren
	/// </summary>
	/// <remarks>
	///		<para>
	///		die klasse ist für interne verwendung 
	///		</para>
	/// </remarks>
	public class NavigationTreeControl : TreeView, IDtmUiArea<NavigationViewModel>, IWinFormsUiArea
	{
		#region Public Fields

		/// <summary>
		/// Name des Invalid-Parameterbild
		/// </summary>
		public const string ImageKeyInvalid = "Invalid";

		/// <summary>
		/// Name des Modiefied-Parameterbild
		/// </summary>
		public const string ImageKeyModified = "Modified";

		/// <summary>
		/// Name des Normal-Parameterbild
		/// </summary>
		public const string ImageKeyNormal = "Normal";

		/// <summary>
		/// Name des Refreshing-Parameterbild
		/// </summary>
		public const string ImageKeyRefreshing = "Refreshing";

		/// <summary>
		/// Name ides Insecure-Parameterbild
		/// </summary>
		public const string ImageKeyUnavailable = "Unavailable";

		#endregion

		#region Fields

		/// <summary>
		/// Unsere Ui Manager.
		/// </summary>
		private UiManager _uiManager;

		/// <summary>
		/// Verhindert repeat event der codes
		/// nachdem holtet das browse Event.
		/// </summary>
		private bool _handleSelectionEvent = true;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Erstellt Instanz von <see cref="NavigationTreeControl"/> klasse
		/// </summary>
		public NavigationTreeControl()
		{
			this.InitializeComponent();
			this.ConfigureImageList();

			this.AfterSelect += this.HandleAfterSelect;
			this.HelpRequested += this.HandleHelpRequested;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets das connected Navigation ViewModel
		/// </summary>
		public NavigationViewModel ViewModelElement
		{
			get;
			private set;
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Disconnects alle event handler mit dem znovor synchronisieren ViewModelElement
		/// </summary>
		public void ReleaseViewModelElement()
		{
			if (this.ViewModelElement != null)
			{
				this.ConnectNavigationItemEventHandlers(false);

				this.ViewModelElement.PropertyChanged -= this.HandlePropertyChanged;
				this.ViewModelElement.PropertyChanging -= this.HandlePropertyChanging;

				this.ViewModelElement = null;
			}
		}

		/// <summary>
		/// Synchronisiert das Navigation ViewModel.
		/// </summary>
		/// <param name="viewModelElement">
		/// Control Datenmodel.
		/// </param>
		public void AttachViewModelElement(NavigationViewModel viewModelElement)
		{
			this.ReleaseViewModelElement();
			this.ViewModelElement = viewModelElement;

			this.RefreshTree();
			this.ConnectNavigationItemEventHandlers(true);

			this.ViewModelElement.PropertyChanged += this.HandlePropertyChanged;
			this.ViewModelElement.PropertyChanging += this.HandlePropertyChanging;
		}

		/// <summary>
		/// Fügendie <see cref="UiManager"/> Referenz um null zu setzen.
		/// </summary>
		public void ReleaseUiManager()
		{
			_uiManager = null;
		}

		/// <summary>
		/// Fügen die <see cref="UiManager"/> Referenz dem Controller. 
		/// </summary>
		/// <param name="uiManager">Referenz des UiManagers</param>
		public void SetUiManager(UiManager uiManager)
		{
			_uiManager = uiManager;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Verabreitelt Navigation ViewModel property changes
		/// </summary>
		/// <param name="propertyName">Property name</param>
		/// <returns><c>true</c> wenn der Event von Basisklasse geholt wird.
		/// false tut ins Defaultverhalten repeat
		/// </returns>
		protected virtual bool HandlePropertyChanged(string propertyName)
		{
			return false;
		}

		#endregion

		/// <summary>
		/// Sucht die passende Tree Node des genannten Viewmodel items.
		/// </summary>
		/// <param name="node">Suchende Ausgansspunked </param>
		/// <param name="viewModel">ViewModel verknüpft mit der TreeNode.</param>
		/// <returns>TreeNode gibt es nicht; null anderseits.</returns>
		private static NavigationTreeNode FindItemByViewModel(NavigationTreeNode node, NavigationElementViewModel viewModel)
		{
			if (node == null)
			{
				return null;
			}

			if (node.ViewModelElement == viewModel)
			{
				return node;
			}

			foreach (TreeNode childNode in node.Nodes)
			{
				NavigationTreeNode result = FindItemByViewModel(childNode as NavigationTreeNode, viewModel);

				if (result != null)
				{
					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// Konfiguriert der image list im navigation tree .
		/// </summary>
		private void ConfigureImageList()
		{
			if (this.ImageList == null)
			{
				this.ImageList = new ImageList();

				this.ImageList.ColorDepth = ColorDepth.Depth32Bit;
				this.ImageList.ImageSize = new Size(UiControlConstants.IconWidth, UiControlConstants.IconHeight);

				Bitmap image = new Bitmap(UiControlConstants.IconWidth, UiControlConstants.IconHeight); // Empty image

				image.MakeTransparent(image.GetPixel(0, 0));

				this.ImageList.Images.Add(ImageKeyNormal, image);
				this.ImageList.Images.Add(ImageKeyUnavailable, Resources.Icons.StatusIcons.InsecureValue);
				this.ImageList.Images.Add(ImageKeyInvalid, Resources.Icons.StatusIcons.InvalidValue);
				this.ImageList.Images.Add(ImageKeyModified, Resources.Icons.StatusIcons.ValueIsChangedByUser);
				this.ImageList.Images.Add(ImageKeyRefreshing, Resources.Icons.StatusIcons.DynamicValue);
			}
		}
		/// <summary>
		/// Findet die passende TreeNode zum genannten Viewmodel.
		/// </summary>
		/// <param name="viewModel">Viewmodel verknüpft mit der TreeNode. </param>
		/// <returns>TreeNode falls vorhanden; null anderenfalls. </returns>
		private NavigationTreeNode FindItemByViewModel(NavigationElementViewModel viewModel)
		{
			foreach (TreeNode childNode in this.Nodes)
			{
				NavigationTreeNode result = FindItemByViewModel(childNode as NavigationTreeNode, viewModel);

				if (result != null)
				{
					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// Erstellt connction zwischen den event handler des navigation viewmodel item und dem controller.
		/// </summary>
		/// <param name="connect">
		/// <c>true</c> connectet den Event des ViewModel mit dem Controller. 
		/// <c>false</c> disconnect das event handle von Controller.
		/// </param>
		private void ConnectNavigationItemEventHandlers(bool connect)
		{
			if (this.ViewModelElement.RootElements != null)
			{
				foreach (NavigationElementViewModel item in this.ViewModelElement.RootElements)
				{
					this.ConnectNavigationItemEventHandlers(item, connect);
				}
			}
		}

		/// <summary>
		/// Erstellt connction zwischen den event handler des navigation viewmodel item und dem controller.
		/// </summary>
		/// <param name="viewModel">
		/// viewModel items
		/// </param>
		/// <param name="connect">
		/// <c>true</c> connectet den Event des ViewModel mit dem Controller. 
		/// <c>false</c> disconnect das event handle von Controller.
		/// </param>
		private void ConnectNavigationItemEventHandlers(NavigationElementViewModel viewModel, bool connect)
		{
			if (connect)
			{
				viewModel.Activated += this.HandleNavigationItemActivated;
			}
			else
			{
				viewModel.Activated -= this.HandleNavigationItemActivated;
			}

			if (viewModel.ChildItems != null)
			{
				foreach (NavigationElementViewModel item in viewModel.ChildItems)
				{
					this.ConnectNavigationItemEventHandlers(item, connect);
				}
			}
		}

		/// <summary>
		/// Erstellt navigation tree Node der UiManger Configuration.
		/// </summary>
		/// <param name="rootElement">Root Element der Navigation Viewmodel</param>
		/// <returns>Instanz der Navigation Tree Nodemit dem verbundenen Viewmodel</returns>
		private NavigationTreeNode CreateTreeNode(NavigationElementViewModel rootElement)
		{
			NavigationTreeNode result = null;

			if (_uiManager != null)
			{
				IWinFormsNavigationTreeNodeTemplate treeNodeTemplate = _uiManager.GetNavigationTreeNodeTemplate();

				if (treeNodeTemplate != null)
				{
					result = treeNodeTemplate.CreateNavigationTreeNode(rootElement);
				}
			}

			if (result == null)
			{
				result = new NavigationTreeNode();
			}

			// Die Node einer Vorlage kommt ungebunden, daher wird jede Node hier gebunden.
			result.AttachViewModelElement(rootElement);

			return result;
		}


		/// <summary>
		/// Behadnelt den ändernden Wert der TreeNode.
		/// </summary>
		/// <param name="sender">Das Event repräsentiert</param>
		/// <param name="args">Neuer wert der aktuellen TreeViewnode.</param>
		private void HandleAfterSelect(object sender, TreeViewEventArgs args)
		{
			if (!_handleSelectionEvent)
			{
				return;
			}

			IDtmUiArea<NavigationElementViewModel> uiArea = args.Node as IDtmUiArea<NavigationElementViewModel>;

			if (uiArea == null)
			{
				return;
			}

			NavigationElementViewModel viewModel = uiArea.ViewModelElement;

			if (viewModel == null)
			{
				return;
			}

			try
			{
				viewModel.Activate();
			}
			catch (Exception e)
			{
				#region ExceptionHandling
				if (_uiManager != null && _uiManager.LogService != null)
				{
					_uiManager.LogService.LogMessage(LogLevel.Error, "NavigationTreeControl.HandleAfterSelect()", e.ToString());
				}
				#endregion
			}
		}

		/// <summary>
		/// Handler der Hilfeanforderung.
		/// </summary>
		/// <param name="sender">Empfangen des Events</param>
		/// <param name="hlpevent">Parameter des Events</param>
		private void HandleHelpRequested(object sender, HelpEventArgs hlpevent)
		{
			if (_uiManager != null)
			{
				_uiManager.HelpProvider.RequestHelp();
				hlpevent.Handled = true;
			}
		}

		/// <summary>
		/// Handler Kommando Aktivieren und parameter Aktualisiert die Navigation tree view
		/// </summary>
		/// <param name="sender">Sender des Events</param>
		/// <param name="e">Event parameter</param>
		private void HandleNavigationItemActivated(object sender, NavigationElementActivatedEventArgs e)
		{
			NavigationTreeNode item = this.FindItemByViewModel(e.NavigationElement);

			if (item != null && item != this.SelectedNode)
			{
				try
				{
					_handleSelectionEvent = false;
					this.SelectedNode = item;
				}
				finally
				{
					_handleSelectionEvent = true;
				}
			}
		}

		/// <summary>
		/// Sendet Navigation ViewModel event flags zu der control.
		/// </summary>
		/// <param name="sender"> Kommunikationsparameter</param>
		/// <param name="args">Event parameter</param>
		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if (this.HandlePropertyChanged(args.PropertyName))
			{
				return;
			}

			if (args.PropertyName == "RootElements")
			{
				this.RefreshTree();
				this.ConnectNavigationItemEventHandlers(true);
			}
		}

		/// <summary>
		/// Setzt die navigation ViewModel property changing um die Connection an den Control zu löschen.
		/// </summary>
		/// <param name="sender">Kommunikator</param>
		/// <param name="args">Event parameter</param>
		private void HandlePropertyChanging(object sender, ViewModelElementPropertyChangingEventArgs args)
		{
			if (args.PropertyName == "RootElements")
			{
				this.ConnectNavigationItemEventHandlers(false);
			}
		}

		/// <summary>
		/// Initialisiert die Application Area.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.BorderStyle = BorderStyle.None;
			this.HideSelection = false;

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Erstellt root Echlemente für das navigation tree control.
		/// </summary>
		private void RefreshTree()
		{
			this.Nodes.Clear();

			if (this.ViewModelElement.RootElements != null)
			{
				foreach (NavigationElementViewModel item in this.ViewModelElement.RootElements)
				{
					this.Nodes.Add(this.CreateTreeNode(item));
				}
			}

			if (this.Nodes.Count == 1)
			{
				this.Nodes[0].Expand();
			}
		}
	}
}
