/*
 * Builds the WinForms control for an application view model, with TGuiType fixing which control
 * class shows which view model type. The non-generic interface method checks the model's type and
 * hands off to the overridable typed CreateControl. That method constructs the control, gives it
 * the UiManager if it accepts one, then attaches the model.
 */
using SydaRio.DtmManager.DtmUi.ViewModel;
using System;
using SydaRio.DtmManager.DtmUi.WinFormsControls.Properties;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    public class WinFormsApplicationViewTemplate<TViewModelType, TGuiType> : IWinFormsApplicationViewTemplate 
        where TViewModelType : ApplicationViewBaseViewModel
        where TGuiType : System.Windows.Forms.Control, IDtmUiArea<TViewModelType>, new()
    {
        System.Windows.Forms.Control IWinFormsApplicationViewTemplate.CreateControl(ApplicationViewBaseViewModel viewModel, UiManager uiManager)
        {
            // The match is exact, so a subclass of TViewModelType is rejected with
            // ArgumentException even though the cast below would succeed.
            if (viewModel.GetType() != typeof(TViewModelType))
                throw new ArgumentException(Properties.Resources.WinFormsApplicationViewTemplate_CreateControl_not_suppored_Exception, "viewModel");

            return CreateControl((TViewModelType)viewModel, uiManager);
        }

        protected virtual TGuiType CreateControl(TViewModelType applicationViewModel, UiManager uiManager)
        {
            TGuiType guiControl = new TGuiType();
            IWinFormsUiArea guiArea = guiControl as IWinFormsUiArea;

            // Only controls that also implement IWinFormsUiArea receive the UiManager, and others
            // are built without one.
            if (guiArea != null)
                guiArea.SetUiManager(uiManager);

            guiControl.AttachViewModelElement(applicationViewModel);

            return guiControl;
        }
    }
}
