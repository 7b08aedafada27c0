using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Der double column layout manager stellt die zwei Spaltenaufteilung für 
	/// das Layout der ApplicationArea bereit. 
	/// </summary>
	/// <remarks>
	/// klasse ist für interne verwendung
	/// </remarks>
	internal class LayoutManagerDoubleColumn : ILayoutManager
	{
		/// <summary>
		/// Der Vertikale Abstand zwischen den zwei spalten.
		/// </summary>
		private const int VerticalDividerWidth = 2;

		/// <summary>
		/// Eigene Kopie des Anzeiger (passt, parameterzugang) Eigenschaft.
		/// </summary>
		private readonly bool _showVerticalDivider;

		/// <summary>
		/// Die Application Area
		/// </summary>
		private Control _applicationView;

		/// <summary>
		/// Das hauptelement von Controlle.
		/// </summary>
		private TableLayoutPanel _layoutControl;


		/// <summary>
		/// Initialisiert eine neue instanz der Klasse <see cref="LayoutManagerDoubleColumn"/>.
		/// </summary>
		/// <param name="verticalDivider">
		/// Vertikaler Abstand zwischen den beiden spalten.
		/// </param>
		public LayoutManagerDoubleColumn(bool verticalDivider)
		{
			_showVerticalDivider = verticalDivider;
		}


		#region ILayoutManager Implementierung

		/// <summary>
		/// Connected WinForms-Controls
		/// </summary>
		public ReadOnlyCollection<ILayoutItem> Controls
		{
			get;
			private set;
		}

		/// <summary>
		/// Löscht alle connection zwischen den Winforms Controlle und Application View
		/// </summary>
		public void ClearControls()
		{
			_applicationView.Controls.Remove(_layoutControl);
			_applicationView = null;
			Controls = null;

			_layoutControl.Controls.Clear();
		}

		/// <summary>
		/// StellT die Connecter zwischen den WinForms-Control und benutzer Schnittstelle her.
		/// Behaltet jede Platzierung Information.
		/// </summary>
		/// <param name="applicationView">Das Hauptcontroller von der Application View</param>
		/// <param name="items">
		/// The items.
		/// </param>
		public void SetControls(Control applicationView, ReadOnlyCollection<ILayoutItem> items)
		{
			_applicationView = applicationView;
			Controls = items;

			if (_layoutControl == null)
			{
				_layoutControl = CreateLayoutControl(_showVerticalDivider);
			}

			int rowCount = 0;

			foreach (var item in items)
			{
				var control = item.Control;

				control.Anchor = AnchorStyles.Left | AnchorStyles.Top;
				control.Margin = new Padding(UiControlConstants.HorizontalControlGap, UiControlConstants.VerticalControlGap, UiControlConstants.HorizontalControlGap, 0);

				if (item.NewRow)
				{
					rowCount++;
				}

				_layoutControl.Controls.Add(control, item.Column == 0 ? 0 : 2, rowCount);
			}

			_applicationView.Controls.Add(_layoutControl);
		}

		#endregion


		/// <summary>
		/// Erstellt eine Tablelayout control mit drei spalten .
		/// </summary>
		/// <param name="showDivider">
		/// Die Controlle zeigt Abstand zwischen den spalten an.
		/// </param>
		/// <returns>
		/// Die reuslt TableLayoutPanel Controlle.
		/// </returns>
		private static TableLayoutPanel CreateLayoutControl(bool showDivider)
		{
			TableLayoutPanel result = new TableLayoutPanel()
			{
				Top = 0,
				Left = 0,

				Width = 0,
				Height = 0,
				Anchor = AnchorStyles.Left | AnchorStyles.Top,

				AutoSize = true,
				AutoScroll = false,

				ColumnCount = 3,
				RowCount = 0,

				GrowStyle = TableLayoutPanelGrowStyle.AddRows,
			};

			result.ColumnStyles.Add(new ColumnStyle());
			result.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, VerticalDividerWidth * 8));
			result.ColumnStyles.Add(new ColumnStyle());

			if (showDivider)
			{
				result.Paint += OnTableLayoutPanelPaint;
			}

			return result;
		}

		/// <summary>
		/// Zeichenhendler für eine Trenzlien zwischen den Spalten.
		/// </summary>
		/// <param name="sender">
		/// Die Horizonatle Panel. 
		/// </param>
		/// <param name="e">
		/// Zeichenparamter
		/// </param>
		private static void OnTableLayoutPanelPaint(object sender, PaintEventArgs e)
		{
			Control panel = sender as Control;

			if (panel != null)
			{
				Point p1 = new Point((panel.Width - VerticalDividerWidth) / 2, 8);
				Point p2 = new Point((panel.Width - VerticalDividerWidth) / 2, panel.Height - 8);

				e.Graphics.DrawLine(System.Drawing.SystemPens.ButtonShadow, p1, p2);

				p1.Offset(1, 0);
				p2.Offset(1, 0);

				e.Graphics.DrawLine(System.Drawing.SystemPens.ButtonHighlight, p1, p2);
			}
		}
	}
}
