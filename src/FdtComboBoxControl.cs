namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Drawing;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Windows.Forms;

	using SydaRio.DtmManager.DtmUi.ViewModel;

	[GeneratedCodeAttribute("Visual Studio", "9.0.0.0")]
	public class FdtComboBoxControl : FdtParameterControl, IDtmUiArea<ComboBoxControlViewModel>
	{
		public FdtComboBoxControl ()
		{
			this.InitializeComponent ();

			// Register additional event handlers
			this._comboBox.SelectedIndexChanged += this.HandleComboBoxSelectedIndexChanged;
		}

		public void AttachViewModelElement (ComboBoxControlViewModel viewModelElement)
		{
			if (viewModelElement == null) {
				throw new ArgumentNullException ("viewModelElement");
			}

			this.ReleaseViewModelElement ();
			this.ViewModelElement = viewModelElement;

			this.UpdateProperty (null);
			this.ViewModelElement.PropertyChanged += this.HandleViewModelElementPropertyChanged;

			this.StateIconControl.AttachViewModelElement (viewModelElement);
			this._controlWidth = this.ViewModelElement.ControlWidth;
			this.ResizeControls ();
		}

		public void ReleaseViewModelElement ()
		{
			if (this.ViewModelElement != null) {
				this.StateIconControl.ReleaseViewModelElement ();
				this.ViewModelElement.PropertyChanged -= this.HandleViewModelElementPropertyChanged;
				this.ViewModelElement = null;
			}
		}

		protected void OnComboBoxParameterControlPropertyChanged (string propertyName)
		{
			bool updateAll = string.IsNullOrEmpty (propertyName);

			if (updateAll || propertyName == "Choices") {
				// Populate combo box items
				this.SetChoices (this.ViewModelElement.Choices);
				this.SetValue (this.ViewModelElement.Value);
			}
			if (updateAll || propertyName == "Enabled" || propertyName == "ReadOnly") {
				this._comboBox.Enabled = this.ViewModelElement.Enabled && !this.ViewModelElement.ReadOnly;
				this.TabStop = this._comboBox.Enabled;
			}
			if (updateAll || propertyName == "Value") {
				this.SetValue (this.ViewModelElement.Value);
			}
		}

		private void DispatchValue ()
		{
			string newValue = this.GetValue ();
			if (this.ViewModelElement.Value != newValue) {
				this.ViewModelElement.ApplyValueFromString (newValue);
			}
		}

		private string GetValue ()
		{
			string value = string.Empty;
			if (this._comboBox.SelectedItem != null) {
				var item = (ComboBoxItem)this._comboBox.SelectedItem;
				if (item != null) {
					value = item.ChoiceViewModel.Tag;
				}
			}
			return value;
		}

		private void SetValue (string value)
		{
			object item = null;
			foreach (object i in this._comboBox.Items) {
				var cbItem = i as ComboBoxItem;
				if (cbItem != null) {
					if (cbItem.ChoiceViewModel.Tag == value) {
						item = i;
						break;
					}
				}
			}

			this._comboBox.SelectedItem = item;
		}

		private void HandleComboBoxSelectedIndexChanged (object sender, EventArgs e)
		{
			this.DispatchValue ();
		}

		private void HandleViewModelElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			this.UpdateProperty (e.PropertyName);
		}

		private void ResizeControls ()
		{
			Label label = this.LabelControl;
			Label unit = this.UnitControl;
			ParameterStateIcon icon = this.StateIconControl;

			label.Location = Point.Empty;
			label.Size = this.CalculateLabelSize (UiControlConstants.FdtControlLabelWidth, UiControlConstants.ComboboxLabelHeight);
			int height = label.Height;

			icon.Left = label.Right;
			icon.Top = 0;
			icon.Size = new Size (UiControlConstants.IconWidth, UiControlConstants.IconHeight);
			height = height > icon.Height ? height : icon.Height;

			this._comboBox.Left = icon.Right + UiControlConstants.ComboboxGapIconCombo;
			this._comboBox.Top = 0;
			int width = this._controlWidth != 0 ? this._controlWidth : UiControlConstants.ComboboxWidth;
			this._comboBox.Size = new Size (width, UiControlConstants.ComboboxHeight);
			height = height > this._comboBox.Height ? height : this._comboBox.Height;

			unit.Left = this._comboBox.Right + UiControlConstants.ComboboxGapComboUnit;
			unit.Top = 0;
			unit.Size = new Size (UiControlConstants.ComboboxUnitLabelWidth, UiControlConstants.ComboboxUnitLabelHeight);
			height = height > unit.Height ? height : unit.Height;

			this.Size = new Size (unit.Right, height);
		}

		private void SetChoices (IList<ChoiceViewModel> choices)
		{
			this._choices = null;
			if (choices != null) {
				this._choices = new ReadOnlyCollection<ChoiceViewModel> (choices);
			}

			this._comboBox.Items.Clear ();

			if (this._choices != null) {
				foreach (ChoiceViewModel choice in this._choices) {
					var cbItem = new ComboBoxItem (choice);
					this._comboBox.Items.Add (cbItem);
				}
			}
		}

		private void UpdateProperty (string propertyName)
		{
			this.OnControlPropertyChanged (this.ViewModelElement, propertyName);
			this.OnParameterControlPropertyChanged (this.ViewModelElement, propertyName);
			this.OnComboBoxParameterControlPropertyChanged (propertyName);
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && (this._components != null)) {
				this._components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Windows Forms Designer generated code

		private void InitializeComponent ()
		{
			this._comboBox = new System.Windows.Forms.ComboBox ();
			this.SuspendLayout ();
			// 
			// _comboBox
			// 
			this._comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBox.FormattingEnabled = true;
			this._comboBox.Location = new System.Drawing.Point (186, 0);
			this._comboBox.Name = "_comboBox";
			this._comboBox.Size = new System.Drawing.Size (150, 21);
			this._comboBox.TabIndex = 0;
			// 
			// FdtComboBoxControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this._comboBox);
			this.Name = "FdtComboBoxControl";
			this.Controls.SetChildIndex (this._comboBox, 0);
			this.ResumeLayout (false);

		}

		#endregion

		#region Nested Types

		private class ComboBoxItem
		{
			public ComboBoxItem (ChoiceViewModel choiceViewModel)
			{
				this.ChoiceViewModel = choiceViewModel;
			}

			public ChoiceViewModel ChoiceViewModel {
				get;
				private set;
			}

			public override string ToString ()
			{
				return this.ChoiceViewModel.Caption;
			}
		}

		#endregion

		#region Properties

		public ComboBoxControlViewModel ViewModelElement {
			get;
			private set;
		}

		#endregion

		#region Fields

		private ReadOnlyCollection<ChoiceViewModel> _choices;

		private int _controlWidth;
		private IContainer _components;
		private ComboBox _comboBox;

		#endregion
	}
}
