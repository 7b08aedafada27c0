/*
 * Creates a new TNode through its parameterless constructor on each call and returns it as a
 * NavigationTreeNode.
 */
using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    public class WinFormsNavigationTreeNodeTemplate<TNode> : IWinFormsNavigationTreeNodeTemplate 
        where TNode : NavigationTreeNode, new()
    {
        public NavigationTreeNode CreateNavigationTreeNode(NavigationElementViewModel viewModel)
        {
            return new TNode();
        }
    }
}
