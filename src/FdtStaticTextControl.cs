namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	using System;
	using System.Drawing;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Windows.Forms;

	using SydaRio.DtmManager.DtmUi.ViewModel;

	[GeneratedCodeAttribute ("Visual Studio", "9.0.0.0")]
	public class FdtStaticTextControl : FdtControl, IDtmUiArea<StaticTextControlViewModel>
	{
		public FdtStaticTextControl ()
		{
			this.InitializeComponent ();
			this.TabStop = false;
		}

		#region Component designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && this._components != null) {
				this._components.Dispose ();
			}
			base.Dispose (disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this._label = new System.Windows.Forms.Label ();
			this.SuspendLayout ();
			// 
			// _label
			// 
			this._label.Location = new System.Drawing.Point (0, 0);
			this._label.Name = "_label";
			this._label.Size = new System.Drawing.Size (393, 20);
			this._label.TabIndex = 0;
			this._label.Text = "label1";
			this._label.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// FdtStaticTextControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.Controls.Add (this._label);
			this.Name = "FdtStaticTextControl";
			this.Size = new System.Drawing.Size (396, 32);
			this.ResumeLayout (false);

		}

		#endregion

		public void AttachViewModelElement (StaticTextControlViewModel viewModelElement)
		{
			if (viewModelElement == null) {
				throw new ArgumentNullException ("viewModelElement");
			}

			this.ReleaseViewModelElement ();
			this.ViewModelElement = viewModelElement;

			this.UpdateProperty (null);
			this.ViewModelElement.PropertyChanged += this.HandleViewModelElementPropertyChanged;

			this.ControlHeight = this.ViewModelElement.ControlHeight;
			this.ControlWidth = this.ViewModelElement.ControlWidth;
			this.LabelLines = this.ViewModelElement.LabelLines;
			this.ResizeControls ();
		}

		public void ReleaseViewModelElement ()
		{
			if (this.ViewModelElement != null) {
				this.ViewModelElement.PropertyChanged -= this.HandleViewModelElementPropertyChanged;
				this.ViewModelElement = null;
			}
		}

		protected void OnStaticTextParameterControlPropertyChanged (string propertyName)
		{
			if (string.IsNullOrEmpty (propertyName) || propertyName == "Label") {
				this._label.Text = this.ViewModelElement.Label;
			}
		}

		private void HandleViewModelElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			this.UpdateProperty (e.PropertyName);
		}

		private void ResizeControls ()
		{
			int height = this.ControlHeight != 0 ? this.ControlHeight : UiControlConstants.StaticTextHeight;

			if (this.LabelLines > 1) {
				Size stringSize = Utility.MeasureLabelString (this._label, "w");
				int newHeight = stringSize.Height * this.LabelLines;
				if (newHeight > height) {
					height = newHeight;
				}
			}

			this._label.Width = this.ControlWidth != 0 ? this.ControlWidth : UiControlConstants.StaticTextWidth;
			this._label.Height = height;

			this.Size = this._label.Size;
		}

		private void UpdateProperty (string propertyName)
		{
			this.OnControlPropertyChanged (this.ViewModelElement, propertyName);
			this.OnStaticTextParameterControlPropertyChanged (propertyName);
		}

		#region Properties

		public StaticTextControlViewModel ViewModelElement {
			get;
			private set;
		}

		public int ControlHeight {
			get;
			set;
		}

		public int ControlWidth {
			get;
			set;
		}

		public int LabelLines {
			get;
			set;
		}

		#endregion

		private IContainer _components;
		private Label _label;
	}
}
