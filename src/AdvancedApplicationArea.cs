using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	[System.CodeDom.Compiler.GeneratedCode("Visual Studio", "9.0.0.0")]
	public partial class AdvancedApplicationArea : UserControl
	{
		public AdvancedApplicationArea()
		{
			InitializeComponent();
			}

		/// <summary>
		/// Gets the application area sub-component
		/// </summary>
		public ApplicationArea ApplicationArea
		{
			get { return _applicationArea; }
		}

		/// <summary>
		/// Gets the navigation area sub-component
		/// </summary>
		public NavigationTreeControl NavigationArea
		{
			get { return _navigationArea; }
		}

		/// <summary>
		/// Sets or gets the value indicating whether the navigation area sub-component is visible
		/// </summary>
		public bool NavigationAreaVisible
		{
			get { return NavigationArea.Visible; }
			set
			{
				if (value)
				{
					Splitter.Visible = true;
					NavigationArea.Visible = true;
				}
				else
				{
					Splitter.Visible = false;
					NavigationArea.Visible = false;
				}
			}
		}

		/// <summary>
		/// Gets the splitter sub-component
		/// </summary>
		public Splitter Splitter
		{
			get { return this._splitter; }
		}
	}
}
