using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Der Single column layout manager stellt die einspaltige Aufteilung für 
	/// das Layout der ApplicationArea bereit. 
	/// </summary>
	/// <remarks>
	/// klasse ist für interne verwendung
	/// </remarks>
	internal class LayoutManagerSingleColumn : ILayoutManager
	{
		/// <summary>
		/// Die Application Area
		/// </summary>
		private Control _applicationView;

		/// <summary>
		/// Das hauptelement von Controlle.
		/// </summary>
		private TableLayoutPanel _layoutControl;

		#region ILayoutManager Members

		/// <summary>
		/// Die connected WinForms-Control mit ViewModel
		/// </summary>
		public ReadOnlyCollection<ILayoutItem> Controls
		{
			get;
			private set;
		}

		/// <summary>
		/// Löscht die connection zwischen WinForms-Control und applicaiton view
		/// </summary>
		public void ClearControls()
		{
			_applicationView.Controls.Remove(_layoutControl);
			_applicationView = null;
			Controls = null;

			_layoutControl.Controls.Clear();
		}

		/// <summary>
		/// Erstellt die connection zwischen WinForms-Control mit ApplicationView. Behaltet alle 
		/// Platzierung Informationen.
		/// </summary>
		/// <param name="applicationView">Das hauptCotroller der Application View</param>
		/// <param name="items">
		/// The items.
		/// </param>
		public void SetControls(Control applicationView, ReadOnlyCollection<ILayoutItem> items)
		{
			_applicationView = applicationView;
			Controls = items;

			List<Control> itemControls = new List<Control>(items.Count);

			foreach (ILayoutItem item in items)
			{
				var control = item.Control;

				control.Anchor = AnchorStyles.Left | AnchorStyles.Top;
				control.Margin = new Padding(UiControlConstants.HorizontalControlGap, UiControlConstants.VerticalControlGap, UiControlConstants.HorizontalControlGap, 0);

				itemControls.Add(item.Control);
			}

			if (_layoutControl == null)
			{
				_layoutControl = CreateLayoutControl();
			}

			_layoutControl.Controls.AddRange(itemControls.ToArray());
			_applicationView.Controls.Add(_layoutControl);
		}

		#endregion


		/// <summary>
		/// Erstellt eine Tablelayout control mit einer spalte.
		/// </summary>
		/// <returns>
		/// The <see cref="TableLayoutPanel"/>.
		/// </returns>
		private static TableLayoutPanel CreateLayoutControl()
		{
			return new TableLayoutPanel()
			{
				Top = 0,
				Left = 0,

				Width = 0,
				Height = 0,
				Anchor = AnchorStyles.Left | AnchorStyles.Top,

				AutoSize = true,
				AutoScroll = false,

				ColumnCount = 1,
				RowCount = 0,

				GrowStyle = TableLayoutPanelGrowStyle.AddRows
			};
		}
	}
}
