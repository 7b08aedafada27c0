using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// Defines methods and properties a UI element needs to have if it is added to the <see cref="LayoutManager.Controls"/> collection to enable the <see cref="UpdateUi"/> method to update the <see cref="IUpdateUi"/> elements.
    /// </summary>
    public interface IUpdateUi 
    {
        /// <summary>
        /// All IUpdateUi element is required to execute this method when the UpdateUi method is called.
        /// </summary>
        void UpdateUi(int reason, object details);
    }

    /// <summary>
    /// Interface to define the methods which all controls which have control as parent need.
    /// </summary>
    public interface IFdtUiControl 
    {
        /// <summary>
        /// Enables an object to take the application view in if it needs to know about it.
        /// </summary>
        /// <param name="applicationView"></param>
        void SetApplicationView(IApplicationView applicationView);
    }
}
