namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Root of a DTM user interface: holds the help provider and the action area.
    /// </summary>
    public class DtmUiViewModel : ViewModelElement
    {
        public DtmUiViewModel(OnlineHelpProvider helpProvider)
        {
            HelpProvider = helpProvider;
            // The action area finds the help provider through its parent.
            ActionArea = new ActionAreaViewModel { Parent = this };
        }

        public OnlineHelpProvider HelpProvider { get; private set; }

        public ActionAreaViewModel ActionArea { get; private set; }
    }
}
