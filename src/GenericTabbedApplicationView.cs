/*
 * Wraps the tabbed view for its generic view model, keeping a typed reference to it and handing
 * attach and release on to the base class.
 */
namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	using SydaRio.DtmManager.DtmUi.ViewModel;

	public class GenericTabbedApplicationView : TabbedApplicationView, IDtmUiArea<GenericTabbedApplicationViewViewModel>
	{
		public GenericTabbedApplicationView ()
		{
		}

		public void AttachViewModelElement (GenericTabbedApplicationViewViewModel viewModelElement)
		{
			this.ViewModelElement = viewModelElement;
			base.AttachViewModelElement (viewModelElement);
		}

		public void ReleaseViewModelElement ()
		{
			this.ViewModelElement = null;
			base.ReleaseViewModelElement ();
		}

		/// <summary>
		/// Hides the base ViewModelElement; both point at the same model while attached.
		/// </summary>
		public GenericTabbedApplicationViewViewModel ViewModelElement {
			get;
			private set;
		}
	}
}
