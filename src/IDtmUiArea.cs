using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// Interface to specify the view model of controls. The goal is to have an interface which is more focused on top level application areas instead of sub elements.
    /// </summary>
    /// <remarks>
    /// Having the same interface with different name should provide the possibility to use them in different ways.
    /// </remarks>
    /// <typeparam name="TViewModelElement"></typeparam>
    public interface IDtmUiArea<TViewModelElement> : IDtmUiArea where TViewModelElement : ViewModelElement
    {
        /// <summary>
        /// Gets the view model element which the control is bound to.
        /// </summary>
        TViewModelElement ViewModelElement { get; }
        /// <summary>
        /// Takes the view model element in for use.
        /// </summary>
        /// <param name="viewModelElement">view model element which will be used as long as the control will be displayed.</param>
        void AttachViewModelElement(TViewModelElement viewModelElement);
    }
}
