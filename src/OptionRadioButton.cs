using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Erstellt options Radio schaltknopf im Benutzerschnittstelle
	/// </summary>
	public class OptionRadioButton : RadioButton, IDtmUiArea<ChoiceViewModel>
	{
		/// <summary>
		/// Benötigte Designer-Variable.
		/// </summary>
		private IContainer _components;

		/// <summary>
		/// Erstellt  Instanz der <see cref="OptionRadioButton"/>
		/// </summary>
		public OptionRadioButton()
		{
			this.InitializeComponent();
			this.Paint += this.HandleOptionRadioButtonPaint;
		}

		/// <summary>
		/// Gets connected viewmodel element
		/// </summary>
		public ChoiceViewModel ViewModelElement
		{
			get;
			private set;
		}

		/// <summary>
		/// Stellt die änderung der connections zwischen Control und  <see cref="ChoiceViewModel"/>
		/// </summary>
		/// <param name="viewModelElement">
		/// Datenmodel für die Control
		/// </param>
		public void AttachViewModelElement(ChoiceViewModel viewModelElement)
		{
			if (viewModelElement == null)
			{
				throw new ArgumentNullException("viewModelElement");
			}

			this.ReleaseViewModelElement();

			this.ViewModelElement = viewModelElement;
			this.UpdateProperty(null);

			this.ViewModelElement.PropertyChanged += this.HandlePropertyChanged;
		}

		/// <summary>
		/// Disconnect die event handler mit dem  <see cref="ViewModelElement"/> und ordnen 
		/// es mit die property zu.
		/// </summary>
		public void ReleaseViewModelElement()
		{
			if (this.ViewModelElement != null)
			{
				this.ViewModelElement.PropertyChanged -= this.HandlePropertyChanged;
				this.ViewModelElement = null;
			}
		}

		/// <summary>
		/// Verabeitet grafische Repräsentation vom Options Radiobutton
		/// </summary>
		/// <param name="sender">Kommunations parameter</param>
		/// <param name="e">Event parameter</param>
		private void HandleOptionRadioButtonPaint(object sender, PaintEventArgs e)
		{
			if (!this.Enabled)
			{
				Brush disabledTextBrush = this.ForeColor.IsSystemColor
											  ? SystemBrushes.FromSystemColor(this.ForeColor)
											  : new SolidBrush(this.ForeColor);

				if (this.UseCompatibleTextRendering)
				{
					e.Graphics.DrawString(this.Text, this.Font, disabledTextBrush, 15, 1);
				}
				else
				{
					TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Point(16, 2), this.ForeColor);
				}

				// Nur der hier erstellte Pinsel wird freigegeben, nie ein System-Pinsel.
				if (!this.ForeColor.IsSystemColor)
				{
					disabledTextBrush.Dispose();
				}
			}
		}

		/// <summary>
		/// Region auf Viewmodeleement Property zu sehren.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">Event parameter</param>
		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.UpdateProperty(e.PropertyName);
		}

		/// <summary>
		/// Syncronisiert Control zu dem  <see cref="ChoiceViewModel"/>Eigenschaft 
		/// </summary>
		/// <param name="propertyName">Eigenschaftstamen</param>
		private void UpdateProperty(string propertyName)
		{
			bool updateAll = string.IsNullOrEmpty(propertyName);

			if (updateAll || propertyName == "Caption")
			{
				this.Text = this.ViewModelElement.Caption;
			}

			if (updateAll || propertyName == "Tag")
			{
				this.Tag = this.ViewModelElement.Tag;
			}
		}

		#region Component Designer generierter Code

		/// <summary>
		/// Bereinigt Ressource, die von verwendet werden.
		/// </summary>
		/// <param name="disposing">
		/// True (wahr) wenn verwalte Ressourcen "frei gegeben" werden müssen. 
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this._components != null))
			{
				this._components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Use this method to initialize the radiobutton
		/// </summary>
		private void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
