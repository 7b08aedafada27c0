/*
 * Builds the WinForms control for a control view model. The interface method accepts only a model
 * whose runtime type is exactly TViewModelType, so subclasses throw ArgumentException. The
 * overridable typed CreateControl then constructs the control, passes it the application view and
 * attaches the model, in that order.
 */
using SydaRio.DtmManager.DtmUi.ViewModel;
using System;
using SydaRio.DtmManager.DtmUi.WinFormsControls.Properties;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    public class WinFormsControlTemplate<TViewModelType, TGuiType> : IWinFormsControlTemplate
        where TViewModelType : ControlViewModel
        where TGuiType : System.Windows.Forms.Control, IDtmUiArea<TViewModelType>, IFdtUiControl, new()
    {
        System.Windows.Forms.Control IWinFormsControlTemplate.CreateControl(ControlViewModel viewModel, IApplicationView applicationView)
        {
            if (viewModel.GetType() !=  typeof(TViewModelType))
                throw new ArgumentException(Properties.Resources.WinFormsControlTemplate_CreateControl_not_supported_Exception, "viewModel");

            return CreateControl((TViewModelType)viewModel, applicationView);
        }

        protected virtual TGuiType CreateControl(TViewModelType controlViewModel, IApplicationView applicationView)
        {
            TGuiType guiControl = new TGuiType();
            // Set before attaching, so the control already has its application view when
            // AttachViewModelElement runs.
            guiControl.SetApplicationView(applicationView);
            guiControl.AttachViewModelElement(controlViewModel);
            return guiControl;
        }
    }
}
