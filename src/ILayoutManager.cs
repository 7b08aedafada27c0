/*
 * Declares the internal layout contract: SetControls takes a parent control and read-only layout
 * items, ClearControls empties them, and Controls reads them back.
 */
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using System.Collections.ObjectModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    internal interface ILayoutManager
    {
        void SetControls(Control applicationView, ReadOnlyCollection<ILayoutItem> items);

        void ClearControls();

        ReadOnlyCollection<ILayoutItem> Controls { get; }
    }
}
