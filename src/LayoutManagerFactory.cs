using System;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	using ViewModelLayoutManager = ViewModel.LayoutManager;

	/// <summary>
	/// Erstellt die layoutmanager
	/// </summary>
	/// <remarks>
	/// klasse ist für interne verwendung
	/// </remarks>
	internal static class LayoutManagerFactory
	{
		/// <summary>
		/// Erstellt die controller zum layout impelmentierung basiert auf aggregiertem 
		/// zusammengefügt wert.
		/// </summary>
		/// <param name="layoutManager">
		/// Der Name der Controller wird erstellt.
		/// </param>
		/// <param name="verticalDivider">
		/// passt, verticeller divider zu der double column view.
		/// </param>
		/// <returns></returns>
		public static ILayoutManager CreateLayoutManager(ViewModelLayoutManager layoutManager, bool verticalDivider)
		{
			ILayoutManager result;

			switch (layoutManager)
			{
				case ViewModelLayoutManager.SingleColumn:
					result = new LayoutManagerSingleColumn();
					break;
				case ViewModelLayoutManager.DoubleColumn:
					result = new LayoutManagerDoubleColumn(verticalDivider);
					break;
				case ViewModelLayoutManager.Dummy:
					result = new LayoutManagerDummy();
					break;
				default:
					throw new ArgumentException("Unknown type of layout manager", "layoutManager");
			}

			return result;
		}
	}
}
