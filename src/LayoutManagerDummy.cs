using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Definiert Absolute Layout control auf Application View 
	/// </summary>
	/// <remarks>	
	/// klasse ist für interne verwendung
	/// </remarks>
	internal sealed class LayoutManagerDummy : ILayoutManager
	{
		/// <summary>
		/// Application view
		/// </summary>
		private Control _applicationView;

		#region ILayoutManager Members

		/// <summary>
		/// WinForms-Controls connekten zu den übergeben ViewModel
		/// </summary>
		public ReadOnlyCollection<ILayoutItem> Controls
		{
			get;
			private set;
		}

		/// <summary>
		/// Talking with <see cref="ApplicationArea"/> um alle control zu trennen.
		/// </summary>
		public void ClearControls()
		{
			foreach (ILayoutItem item in Controls)
			{
				_applicationView.Controls.Remove(item.Control);
			}

			_applicationView = null;
			Controls = null;
		}

		/// <summary>
		/// Kommuniziert mit ApplicationArea um die connection aller controller mit ihren Positionen
		/// </summary>
		/// <param name="applicationView">
		/// Application view
		/// </param>
		/// <param name="items">
		/// Auflistung von wegen layout aller controller.
		/// </param>
		public void SetControls(Control applicationView, ReadOnlyCollection<ILayoutItem> items)
		{
			_applicationView = applicationView;
			Controls = items;

			List<Control> layoutItemControls = new List<Control>(items.Count);

			foreach (ILayoutItem item in items)
			{
				item.Control.Location = item.LayoutLocation;

				layoutItemControls.Add(item.Control);
			}

			_applicationView.Controls.AddRange(layoutItemControls.ToArray());
		}

		#endregion
	}
}
