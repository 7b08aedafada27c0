/*
 * Declares the internal factory that produces a navigation tree node for a navigation element view
 * model.
 */
using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    internal interface IWinFormsNavigationTreeNodeTemplate
    {
        NavigationTreeNode CreateNavigationTreeNode(NavigationElementViewModel viewModel);
    }
}
