/*
 * Declares the internal factory that builds a WinForms control for a control view model and its
 * application view.
 */
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.WinFormsControls.Properties;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    internal interface IWinFormsControlTemplate
    {
        System.Windows.Forms.Control CreateControl(ControlViewModel viewModel, IApplicationView applicationView);
    }
}
