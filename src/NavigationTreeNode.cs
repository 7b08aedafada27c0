using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Das jede Windows Element greift auf navigation area zu
	/// </summary>
	[Serializable]
	public class NavigationTreeNode : TreeNode, IDtmUiArea<NavigationElementViewModel>
	{
		/// <summary>
		/// Erstellt Instanz der NavigationTreeNode Klasse
		/// </summary>
		public NavigationTreeNode()
		{
		}

		/// <summary>
		/// Erstellt Instanz der NavigationTreeNode Klasse.
		/// Necessary for Serialization.
		/// </summary>
		/// <param name="serializationInfo">Informationen des Serialiserung des Objektes erstellt</param>
		/// <param name="streamingContext">Akzeptierter Streaming-Ziel für serialisierter Stream assoziiert mit dem
		/// verknüpften Objekten </param>
		protected NavigationTreeNode(SerializationInfo serializationInfo, StreamingContext streamingContext)
			: base(serializationInfo, streamingContext)
		{
		}

		/// <summary>
		/// Gets Das verknüpfte Navigation ViewModel.
		/// </summary>
		public NavigationElementViewModel ViewModelElement
		{
			get;
			private set;
		}

		/// <summary>
		/// Disconnect alle event handler mit ViewModelElement nach wieder synchronisieren.
		/// </summary>
		public void ReleaseViewModelElement()
		{
			if (this.ViewModelElement != null)
			{
				this.ViewModelElement.PropertyChanged -= this.HandleViewModelElementPropertyChanged;
				this.ViewModelElement = null;
			}
		}

		/// <summary>
		/// Synchronisiert das Navigation ViewModel
		/// </summary>
		/// <param name="viewModelElement">
		/// Datenmodel für der Control
		/// </param>
		public void AttachViewModelElement(NavigationElementViewModel viewModelElement)
		{
			if (viewModelElement == null)
			{
				throw new ArgumentNullException("viewModelElement");
			}

			this.ReleaseViewModelElement();

			this.ViewModelElement = viewModelElement;
			this.UpdateProperty(null);

			this.ViewModelElement.PropertyChanged += this.HandleViewModelElementPropertyChanged;
		}

		/// <summary>
		/// Erstellt Instanz der NavigationTreeNode class.
		/// </summary>
		/// <returns>Das erstells Objekt. Null wenn kein Erstellung zu finden ist</returns>
		protected virtual NavigationTreeNode CreateChildNode()
		{
			Type type = this.GetType();
			ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);

			return constructor != null ? constructor.Invoke(null) as NavigationTreeNode : null;
		}

		/// <summary>
		/// Evaluiert Das navigation ViewModel von Propertychange.
		/// </summary>
		/// <param name="sender">Sender Parameter</param>
		/// <param name="e">Event Parameter</param>
		private void HandleViewModelElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.UpdateProperty(e.PropertyName);
		}

		/// <summary>
		/// Updates Die Control von dem Bild.
		/// </summary>
		/// <param name="propertyName">Name der Eigenschaft</param>
		private void UpdateProperty(string propertyName)
		{
			bool updateAll = string.IsNullOrEmpty(propertyName);

			// Update the label
			if (updateAll || propertyName == "Label")
			{
				this.Text = this.ViewModelElement.Label;
			}

			// Update the image
			if (updateAll || propertyName == "State")
			{
				switch (this.ViewModelElement.State)
				{
					case ParameterState.Unavailable:
						this.ImageKey = NavigationTreeControl.ImageKeyUnavailable;
						break;
					case ParameterState.Invalid:
						this.ImageKey = NavigationTreeControl.ImageKeyInvalid;
						break;
					case ParameterState.Modified:
						this.ImageKey = NavigationTreeControl.ImageKeyModified;
						break;
					case ParameterState.Refreshing:
						this.ImageKey = NavigationTreeControl.ImageKeyRefreshing;
						break;
					default:
						this.ImageKey = NavigationTreeControl.ImageKeyNormal;
						break;
				}

				this.SelectedImageKey = this.ImageKey;
			}

			// Update sub nodes
			if (updateAll || propertyName == "ChildItems")
			{
				// The old child nodes let go of their view models.
				foreach (TreeNode oldNode in this.Nodes)
				{
					NavigationTreeNode oldChildNode = oldNode as NavigationTreeNode;

					if (oldChildNode != null)
					{
						oldChildNode.ReleaseViewModelElement();
					}
				}

				this.Nodes.Clear();

				if (this.ViewModelElement != null && this.ViewModelElement.ChildItems != null)
				{
					foreach (var childViewModel in this.ViewModelElement.ChildItems)
					{
						NavigationTreeNode childNode = this.CreateChildNode();

						if (childNode != null)
						{
							childNode.AttachViewModelElement(childViewModel);
							this.Nodes.Add(childNode);
						}
					}
				}
			}
		}
	}
}
