namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows.Forms;

	using SydaRio.DtmManager.DtmUi.ViewModel;

	[GeneratedCodeAttribute ("Visual Studio", "9.0.0.0")]
	public class TabbedApplicationView : TabControl, IUpdateUi, IDtmUiArea<TabbedApplicationViewViewModel>, IWinFormsUiArea
	{
		public TabbedApplicationView ()
		{
			this.InitializeComponent ();

			// Register additional event handlers
			this.HelpRequested += this.HandleHelpRequested;
		}

		public void AttachViewModelElement (TabbedApplicationViewViewModel viewModelElement)
		{
			this.ReleaseViewModelElement ();

			this.ViewModelElement = viewModelElement;
			this.RebuildTabPages ();

			this.ViewModelElement.PropertyChanged += this.HandlePropertyChanged;
			this.Selected += this.HandleTabSelected;
		}

		public void ReleaseViewModelElement ()
		{
			if (this.ViewModelElement != null) {
				this.Selected -= this.HandleTabSelected;
				this.ViewModelElement.PropertyChanged -= this.HandlePropertyChanged;

				Utility.ClearAndDispose (this.Controls);
				this.ViewModelElement = null;
			}
		}

		public void UpdateUi (int reason, object details)
		{
			this.OnUpdateUi (reason, details);
		}

		public void ReleaseUiManager ()
		{
			this._uiManager = null;
		}

		public void SetUiManager (UiManager uiManager)
		{
			this._uiManager = uiManager;
		}

		protected virtual void OnUpdateUi (int reason, object details)
		{
			var applicationView = this.ActiveApplicationView;
			if (applicationView != null) {
				applicationView.UpdateUi (reason, details);
			}
		}

		private void HandlePropertyChanged (object sender, PropertyChangedEventArgs args)
		{
			if (args.PropertyName == "ApplicationViews") {
				this.RebuildTabPages ();
			}
		}

		private void HandleTabSelected (object sender, TabControlEventArgs e)
		{
			// Clearing the pages selects no page (index -1) on Windows; there is no view to take then.
			if (e.TabPageIndex < 0) {
				return;
			}

			// Retrieve the active page app view
			var applicationView = this.TabPages[e.TabPageIndex].Controls[0] as ApplicationView;
			if (applicationView != null) {
				this.ViewModelElement.ActiveViewId = applicationView.ViewModelElement.ApplicationViewId;
			}
		}

		private void RebuildTabPages ()
		{
			// Clear the previous TabControl layout; the old pages are disposed with their views.
			Utility.ClearAndDispose (this.Controls);

			foreach (ApplicationViewBaseViewModel baseViewModel in this.ViewModelElement.ApplicationViews) {
				if (baseViewModel != null && this._uiManager != null) {
					IWinFormsApplicationViewTemplate template = this._uiManager.GetViewTemplate (baseViewModel);
					if (template == null) {
						throw new NotSupportedException (String.Format (CultureInfo.InvariantCulture, "Not supported application view model: {0}. Forgot to register it?", baseViewModel.GetType ()));
					}

					Control view = template.CreateControl (baseViewModel, this._uiManager);
					view.Dock = DockStyle.Fill;
					view.Visible = false;

					var applicationView = view as ApplicationView;
					if (applicationView == null) {
						throw new NotSupportedException ("The application view contained by this tabbed application view shall derive from ApplicationView.");
					}

					var tabPage = new TabPage () {
						Text = baseViewModel.Label,
						UseVisualStyleBackColor = false,
						Dock = DockStyle.Fill,
						Visible = false
					};

					tabPage.Controls.Add (view);

					this.Controls.Add (tabPage);

					tabPage.Visible = true;
					view.Visible = true;
				}
			}

			if (this.TabCount > 0) {
				this.SelectTab (0);

				// Set the active view as the first TabPage.
				var applicationView = this.TabPages[0].Controls[0] as ApplicationView;
				if (applicationView != null) {
					this.ViewModelElement.ActiveViewId = applicationView.ViewModelElement.ApplicationViewId;
				}
			}
		}

		private void HandleHelpRequested (object sender, HelpEventArgs hlpevent)
		{
			if (this._uiManager != null) {
				this._uiManager.HelpProvider.RequestHelp ();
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

		public TabbedApplicationViewViewModel ViewModelElement {
			get;
			private set;
		}

		public ApplicationView ActiveApplicationView {
			get {
				if (this.SelectedTab != null && this.SelectedTab.Controls.Count > 0) {
					return this.SelectedTab.Controls[0] as ApplicationView;
				}

				return null;
			}
		}

		#endregion

		#region Fields

		private UiManager _uiManager;
		private IContainer _components;

		#endregion

		#region Windows Forms Designer generated code

		private void InitializeComponent ()
		{
			this.SuspendLayout ();
			// 
			// TabbedApplicationView
			// 
			this.Name = "TabbedApplicationView";
			this.ResumeLayout (false);

		}

		#endregion
	}
}
