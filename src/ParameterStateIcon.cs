using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Ui control ist geschützt durch den Status des Parameter Control.
	/// </summary>
	[GeneratedCode("Visual Studio", "9.0.0.0")]
	public class ParameterStateIcon : PictureBox, IDtmUiArea<ParameterControlViewModel>
	{
		/// <summary>
		/// Unscere aktuelle Status.
		/// </summary>
		private ParameterState _state;

		/// <summary>
		/// Das Ereignis wenn der Tool Tip sich ändert.
		/// </summary>
		public event EventHandler<TooltipChangedEventArgs> TooltipChanged;

		/// <summary>
		/// Unser letzte Niedergeschrieben Message
		/// </summary>
		private string _stateMessage = string.Empty;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer _components;

		/// <summary>
		/// Initialisieren der Instanz für <see cref="ParameterStateIcon"/>
		/// </summary>
		public ParameterStateIcon()
		{
			this.InitializeComponent();
			this.UpdateStateIcon();
		}

		/// <summary>
		/// Singelton Providet Zugang für Bmaps, Damit es möglich ist schneller zu reagieren.
		/// </summary>
		private sealed class StateBitmapManager
		{
			/// <summary>
			/// Unsere lokale Instanz.
			/// </summary>
			private static volatile StateBitmapManager _instance;

			/// <summary>
			/// Der Constrcutor
			/// </summary>
			private StateBitmapManager()
			{
				this.LoadIcons();
			}

			/// <summary>
			/// Gibt unsere Instanz.
			/// </summary>
			public static StateBitmapManager Instance
			{
				get
				{
					if (_instance == null)
					{
						_instance = new StateBitmapManager();
					}

					return _instance;
				}
			}

			/// <summary>
			/// Get the dynamic state bitmap, wenn nicht null.
			/// </summary>
			public Bitmap Dynamic
			{
				get;
				private set;
			}

			/// <summary>
			/// Get the unsicher bitmap, wenn nicht null.
			/// </summary>
			public Bitmap Insecure
			{
				get;
				private set;
			}

			/// <summary>
			/// Get the ungüldig bitmap, wenn nicht null.
			/// </summary>
			public Bitmap Invalid
			{
				get;
				private set;
			}

			/// <summary>
			/// Get the verändert bitmap, wenn nicht null.
			/// </summary>
			public Bitmap Modified
			{
				get;
				private set;
			}

			/// <summary>
			/// Get the transparent bitmap, wenn nicht null.
			/// </summary>
			public Bitmap Transparent
			{
				get;
				private set;
			}

			/// <summary>
			/// Versucht den statusbitmap von den resourcen zu laden.
			///  </summary>
			/// <exception cref="ResourceException">
			/// Ausnahmen - falls etwas beim laden schief getan wurde.
			/// </exception>
			private void LoadIcons()
			{
				try
				{
					Transparent = null;
					Modified = Resources.Icons.StatusIcons.ValueIsChangedByUser;
					Insecure = Resources.Icons.StatusIcons.InsecureValue;
					Dynamic = Resources.Icons.StatusIcons.DynamicValue;
					Invalid = Resources.Icons.StatusIcons.InvalidValue;
				}
				catch (Exception exception)
				{
					throw new ResourceException(exception);
				}
			}
		}

		/// <summary>
		/// Gets oder sets der aktuelle Status der control
		/// </summary>
		public ParameterState State
		{
			set
			{
				this._state = value;
				this.UpdateStateIcon();
			}
			get
			{
				return this._state;
			}
		}

		/// <summary>
		/// Gets oder sets von messages in display
		/// </summary>
		public string StateMessage
		{
			set
			{
				this._stateMessage = value;
				this.InvokeTooltipChanged(new TooltipChangedEventArgs(this, this._stateMessage));
			}
			get
			{
				return this._stateMessage;
			}
		}

		/// <summary>
		/// Get connected viewmodel element
		/// </summary>
		public ParameterControlViewModel ViewModelElement
		{
			get;
			private set;
		}

		/// <summary>
		/// Stellt die änderung der connections zwischen Control und <see cref="ParameterControlViewModel"/>
		/// </summary>
		/// <param name="viewModelElement">
		/// Datenmodel für die Control
		/// </param>
		public void AttachViewModelElement(ParameterControlViewModel viewModelElement)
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
		/// Disconnect die event handler mit dem  <see cref="ViewModelElement"/> und ordnen 
		/// es mit die property zu.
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
		/// Reagiert auf die Geänderte Property.
		/// </summary>
		/// <param name="sender">Kommunikations parameter</param>
		/// <param name="e">Event parameter</param>
		private void HandleViewModelElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.UpdateProperty(e.PropertyName);
		}

		/// <summary>
		/// Löst das TooltipChanged-Ereignis aus.
		/// </summary>
		/// <param name="e">Event Paramteter.</param>
		private void InvokeTooltipChanged(TooltipChangedEventArgs e)
		{
			EventHandler<TooltipChangedEventArgs> handler = TooltipChanged;

			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Synchronisiert alle Controle aller property.
		/// </summary>
		/// <param name="propertyName">Name der Eigenschaft.</param>
		private void UpdateProperty(string propertyName)
		{
			bool updateAll = string.IsNullOrEmpty(propertyName);

			if (updateAll || propertyName == "State")
			{
				this.State = this.ViewModelElement.State;
			}

			if (updateAll || propertyName == "StateMessage")
			{
				this.StateMessage = this.ViewModelElement.StateMessage;
			}
		}

		/// <summary>
		/// Aktualsierung des Parameters States 
		/// </summary>
		private void UpdateStateIcon()
		{
			Bitmap bitmap = StateBitmapManager.Instance.Transparent;

			switch (this._state)
			{
				case ParameterState.Valid:
					bitmap = StateBitmapManager.Instance.Transparent;
					break;
				case ParameterState.Modified:
					bitmap = StateBitmapManager.Instance.Modified;
					break;
				case ParameterState.Invalid:
					bitmap = StateBitmapManager.Instance.Invalid;
					break;
				case ParameterState.Refreshing:
					bitmap = StateBitmapManager.Instance.Dynamic;
					break;
				case ParameterState.Unavailable:
					bitmap = StateBitmapManager.Instance.Insecure;
					break;
			}

			this.Image = bitmap;
		}

		#region Component Designer generated code

		/// <summary>
		/// Überschreibene Ressouce
		/// </summary>
		/// <param name="disposing">
		/// Wahr wenn die Ressouces aufgebräumt werden sollen
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (_components != null))
			{
				_components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Kontroll repreäsentatin aller tren im control zu unserem static resource.
		/// </summary>
		private void InitializeComponent()
		{
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();

			//
			// ParameterStateIcon
			//
			this.Margin = new Padding(0);
			this.Size = new Size(16, 16);

			((ISupportInitialize)(this)).EndInit();

			this.ResumeLayout(false);
		}

		#endregion
	}
}
