namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using SydaRio.DtmManager.DtmUi.ViewModel;

	[GeneratedCodeAttribute ("Visual Studio", "9.0.0.0")]
	public class GenericApplicationView : ApplicationView, IDtmUiArea<GenericApplicationViewViewModel>
	{
		public GenericApplicationView ()
		{
			this.InitializeComponent ();

			// Register additional event handlers
			this.HelpRequested += this.HandleHelpRequested;
		}

		public void AttachViewModelElement (GenericApplicationViewViewModel viewModelElement)
		{
			if (viewModelElement == null) {
				throw new ArgumentNullException ("viewModelElement");
			}

			this.ReleaseViewModelElement ();

			base.AttachViewModelElement (viewModelElement);

			this.ViewModelElement = viewModelElement;

			// Create the layout manager.
			this._layoutManager = LayoutManagerFactory.CreateLayoutManager (this.ViewModelElement.LayoutManager, this.ViewModelElement.VerticalDivider);

			// Create the controls in the layout manager.
			this.AddControlsToLayoutManager ();
		}

		public void ReleaseViewModelElement ()
		{
			base.ReleaseViewModelElement ();

			if (this.ViewModelElement != null) {
				foreach (var control in this._layoutManager.Controls) {
					var dtmUiArea = control as IDtmUiArea;
					if (dtmUiArea != null) {
						dtmUiArea.ReleaseViewModelElement ();
					}
				}

				this._layoutManager.ClearControls ();
				this._layoutManager = null;

				this.ViewModelElement = null;
			}
		}

		private void AddControlsToLayoutManager ()
		{
			var newControlList = new List<ILayoutItem> (this.ViewModelElement.Controls.Count);
			foreach (ControlViewModel controlViewModel in this.ViewModelElement.Controls) {
				if (this.UiManager != null) {
					IWinFormsControlTemplate template = this.UiManager.GetControlTemplate (controlViewModel);
					if (template != null) {
						Control control = template.CreateControl (controlViewModel, this);
						var layoutItem = control as ILayoutItem;
						if (layoutItem != null) {
							newControlList.Add (layoutItem);
						}
					}
				}
			}

			this._layoutManager.SetControls (this, new ReadOnlyCollection<ILayoutItem> (newControlList));
		}

		private void HandleHelpRequested (object sender, HelpEventArgs hlpevent)
		{
			if (this.UiManager != null) {
				this.UiManager.HelpProvider.RequestHelp ();
				// handled:
				hlpevent.Handled = true;
			}
		}

		protected override void Dispose (bool disposing)
		{
			// Unregister additional event handlers
			if (disposing) {
				this.HelpRequested -= this.HandleHelpRequested;
			}

			if (disposing && (this._components != null)) {
				this._components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Properties

		public GenericApplicationViewViewModel ViewModelElement {
			get;
			private set;
		}

		#endregion

		#region Fields

		private ILayoutManager _layoutManager;
		private IContainer _components;

		#endregion

		#region Windows Forms Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this.SuspendLayout ();
			// 
			// GenericApplicationView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Name = "GenericApplicationView";
			this.Size = new System.Drawing.Size (395, 292);
			this.ResumeLayout (false);

		}

		#endregion
	}
}
