using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// Defines a control which requires to have a <see cref="UiManager"/> set to it.
    /// </summary>
    public interface IWinFormsUiArea
    {
        /// <summary>
        /// Takes a <see cref="UiManager"/> in for use.
        /// </summary>
        /// <param name="uiManager">A <see cref="UiManager"/> which will be used until <see cref="ReleaseUiManager"/> is called.</param>
        void SetUiManager(UiManager uiManager);
        /// <summary>
        /// Releases the <see cref="UiManager"/> which was take in by <see cref="SetUiManager"/>.
        /// </summary>
        void ReleaseUiManager();
    }

    /// <summary>
    /// Interface to specify the view model of controls.
    /// </summary>
    /// <remarks>
    /// Having the same interface with different name should provide the possibility to use them in different ways.
    /// </remarks>
    public interface IDtmUiArea
    {
        /// <summary>
        /// Releases the view model element a control is bound to.
        /// </summary>
        void ReleaseViewModelElement();
    }
}
