/*
 * Declares the internal factory that builds a WinForms control for an application view model,
 * given the UiManager it should use.
 */
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls.Properties;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    internal interface IWinFormsApplicationViewTemplate
    {
        System.Windows.Forms.Control CreateControl(ApplicationViewBaseViewModel viewViewModel, UiManager uiManager);
    }
}
