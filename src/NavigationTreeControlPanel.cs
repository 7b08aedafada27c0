/*
 * Hosts a navigation tree inside a bordered inner panel and passes every view-model and UI-manager
 * call straight to that tree. Both the tree and the inner panel fill their parents, so the single
 * border frames the tree. This panel keeps no state of its own beyond the two child controls.
 */
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    public class NavigationTreeControlPanel : Panel, IDtmUiArea<NavigationViewModel>, IDtmUiArea, IWinFormsUiArea
    {
        private NavigationTreeControl _navigationArea = new NavigationTreeControl
        {
            Dock = DockStyle.Fill,
            HideSelection = false,
            ImageIndex = 0,
            Location = new System.Drawing.Point(0, 0),
            Name = "_navigationArea",
            SelectedImageIndex = 0,
            TabIndex = 0
        };

        private Panel _panel = new Panel
        {
            BorderStyle = BorderStyle.FixedSingle,
            Dock = DockStyle.Fill
        };

        public NavigationTreeControlPanel()
        {
            // The tree goes into the inner panel, and that panel goes into this one, giving the
            // nesting this panel, then the bordered panel, then the tree.
            this._panel.Controls.Add(this._navigationArea);
            this.Controls.Add(this._panel);
        }

        public void ReleaseViewModelElement()
        {
            this._navigationArea.ReleaseViewModelElement();
        }

        /// <summary>
        /// Reads through to the tree, so it shows whatever was last attached there.
        /// </summary>
        public NavigationViewModel ViewModelElement => this._navigationArea.ViewModelElement;

        public void AttachViewModelElement(NavigationViewModel viewModelElement)
        {
            this._navigationArea.AttachViewModelElement(viewModelElement);
        }

        public void ReleaseUiManager()
        {
            this._navigationArea.ReleaseUiManager();
        }

        public void SetUiManager(UiManager uiManager)
        {
            this._navigationArea.SetUiManager(uiManager);
        }

        protected override void Dispose(bool disposing)
        {
            // The child controls are disposed only when disposing is true; when it is false they
            // are left alone.
            if (disposing && (this._navigationArea != null))
            {
                this._navigationArea.Dispose();
            }

            if (disposing && (this._panel != null))
            {
                this._panel.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
