/*
 * Holds the pixel sizes and gaps used to lay out the library's WinForms controls. These cover
 * buttons and captions, the spacing of bit-enumeration check boxes, combo boxes and text fields
 * with their labels, units and status icons, the identification and action areas, and the widths
 * of status panes. All values are compile-time constants, and the class is internal to its
 * assembly and cannot be instantiated. StatusArea uses IconWidth as the width of its connection
 * and data source labels when they have neither image nor text.
 */
using System;

namespace  SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// This class is part of the UI manager infrastructure and cannot be used directly.
	/// It offers constant data of WinForms controls used in this library.
	/// </summary>
	class UiControlConstants
	{
		/// <summary>
		/// The distance between the left edge of the application area and the first button.
		/// </summary>
		public const Int32 ActionAreaButtonDistance = 10;

		/// <summary>
		/// The height of the buttons of the application area control.
		/// </summary>
		public const Int32 ActionAreaButtonHeight = 28;

		/// <summary>
		/// The width of the buttons of the application area control.
		/// </summary>
		public const Int32 ActionAreaButtonWidth = 100;

		/// <summary>
		/// Separation of left and right buttons in the application area control.
		/// </summary>
		public const Int32 ActionAreaSeparationSpaceWidth = 30;

		/// <summary>
		/// Distance between application area and logo area (horizontal).
		/// Horizontal space between the logo and the image in the logo area control.
		/// </summary>
		public const Int32 ActionAreaLogoSpaceHorizontal = 10;

		/// <summary>
		/// Distance between application area and logo area (vertical).
		/// Horizontal space between the logo and the image in the logo area control.
		/// </summary>
		public const Int32 ActionAreaLogoSpaceVertical = 10;

		/// <summary>
		/// Correction value of the logo text (from control size to text size)
		/// </summary>
		public const Int32 ActionAreaLogoTextWidthCorrection = 3;

		/// <summary>
		/// Height of a checkbox in a bit enumeration control.
		/// </summary>
		public const Int32 BitEnumCheckboxHeight = 16;

		/// <summary>
		/// Width of a check box and gap between the check box and its label.
		/// </summary>
		public const Int32 BitEnumCheckboxWidthAndGapToTheLabel = 30;

		/// <summary>
		/// Gap between check boxes (vertical).
		/// </summary>
		public const Int32 BitEnumGapCheckboxVertical = 10;

		/// <summary>
		/// Gap between the status icon and the check boxes of a boolean control.
		/// </summary>
		public const Int32 BitEnumGapIconCheckbox = 10;

		/// <summary>
		/// Gap between the status icon and the label of a boolean control.
		/// </summary>
		public const Int32 BitEnumGapLabelIcon = 0;

		/// <summary>
		/// Height of the label in a bit enumeration control.
		/// </summary>
		public const Int32 BitEnumLabelHeight = 24;

		/// <summary>
		/// Height of a button.
		/// </summary>
		public const Int32 ButtonHeight = 28;

		/// <summary>
		/// Width of a button.
		/// </summary>
		public const Int32 ButtonWidth = 150;

		/// <summary>
		/// Height of a caption control.
		/// </summary>
		public const Int32 CaptionHeight = 20;

		/// <summary>
		/// Width of a caption control.
		/// </summary>
		public const Int32 CaptionWidth = 400;

		/// <summary>
		/// Gap between combobox and unit label.
		/// </summary>
		public const Int32 ComboboxGapComboUnit = 10;

		/// <summary>
		/// Horizontal distance between the status icon and a combobox.
		/// </summary>
		public const Int32 ComboboxGapIconCombo = 10;

		/// <summary>
		/// Horizontal distance between the status icon and the label of a combobox.
		/// </summary>
		public const Int32 ComboboxGapLabelIcon = 0;

		/// <summary>
		/// Height of a combobox.
		/// </summary>
		public const Int32 ComboboxHeight = 24;

		/// <summary>
		/// Height of a combobox label.
		/// </summary>
		public const Int32 ComboboxLabelHeight = 24;

		/// <summary>
		/// Number of items shown in a combo box.
		/// </summary>
		public const Int32 ComboboxNumberOfVisibleItems = 7;

		/// <summary>
		/// Height of a combobox unit label.
		/// </summary>
		public const Int32 ComboboxUnitLabelHeight = 24;

		/// <summary>
		/// Width of a combobox unit label.
		/// </summary>
		public const Int32 ComboboxUnitLabelWidth = 50;

		/// <summary>
		/// Width of a combobox.
		/// </summary>
		public const Int32 ComboboxWidth = 150;

		/// <summary>
		/// Width of labels in fdt controls.
		/// </summary>
		public const Int32 FdtControlLabelWidth = 160;

		/// <summary>
		/// Default horizontal gap between components in the UI.
		/// </summary>
		public const Int32 HorizontalControlGap = 8;

		/// <summary>
		/// Height of icons in a control.
		/// </summary>
		public const Int32 IconHeight = 16;

		/// <summary>
		/// Width of icons in a control.
		/// </summary>
		public const Int32 IconWidth = 16;

		/// <summary>
		/// Distance between the left edge of the identification area control and the icon.
		/// </summary>
		public const Int32 IdentificationAreaSpaceHorizontal = 10;

		/// <summary>
		/// Distance between the left edge of the identification area control and the icon.
		/// </summary>
		public const Int32 IdentificationAreaSpaceHorizontalImage = 10;

		/// <summary>
		/// Horizonzal space between picture and text in the identification area control.
		/// </summary>
		public const Int32 IdentificationAreaSpaceHorizontalText = 10;

		/// <summary>
		/// Vertical distance between product family, device name, and software revision in the identification area control.
		/// </summary>
		public const Int32 IdentificationAreaSpaceText = 4;

		/// <summary>
		/// Distance between the top edge of the identification area control and the image.
		/// </summary>
		public const Int32 IdentificationAreaSpaceVertical = 10;

		/// <summary>
		/// Distance between the top edge of the identification area control and the image.
		/// </summary>
		public const Int32 IdentificationAreaSpaceVerticalImage = 10;

		/// <summary>
		/// Height of the text in the identification area control.
		/// </summary>
		public const Int32 IdentificationAreaSpaceVerticalText = 10;

		/// <summary>
		/// Initial vertical offset for controls.
		/// </summary>
		public const Int32 InitialVerticalOffset = 0;

		/// <summary>
		/// Width of a radiobutton in a radiobutton group.
		/// </summary>
		public const Int32 OptionRadioButtonWidth = 160;

		/// <summary>
		/// Height of a static text control.
		/// </summary>
		public const Int32 StaticTextHeight = 20;

		/// <summary>
		/// Width of a static text control.
		/// </summary>
		public const Int32 StaticTextWidth = 400;

		/// <summary>
		/// Width of the connection status field in the status area.
		/// </summary>
		public const Int32 StatusPaneConnectionStateWidth = 120;

		/// <summary>
		/// Width of the data source field in the status area.
		/// </summary>
		public const Int32 StatusPaneDataSourceWidth = 140;

		/// <summary>
		/// Width of the status symbols in the status area.
		/// </summary>
		public const Int32 StatusPaneDefaultWidth = 24;

		/// <summary>
		/// Default gap between text component and tooltip.
		/// </summary>
		public const Int32 TextFieldGapIconText = 10;

		/// <summary>
		/// Horizontal distance between the status icon and the label of a text field.
		/// </summary>
		public const Int32 TextFieldGapLabelIcon = 0;

		/// <summary>
		/// Gap between text field and unit label.
		/// </summary>
		public const Int32 TextFieldGapTextUnit = 10;

		/// <summary>
		/// Height of a text field.
		/// </summary>
		public const Int32 TextFieldHeight = 24;

		/// <summary>
		/// Height of the text field label.
		/// </summary>
		public const Int32 TextFieldLabelHeight = 24;

		/// <summary>
		/// Width of a unit label in a text field.
		/// </summary>
		public const Int32 TextFieldUnitLabelWidth = 50;

		/// <summary>
		/// Height of the text field unit label.
		/// </summary>
		public const Int32 TextFieldUnitLabelHeight = 24;

		/// <summary>
		/// Default width of a text field.
		/// </summary>
		public const Int32 TextFieldWidth = 150;

		/// <summary>
		/// Width of tooltip static text.
		/// </summary>
		public const Int32 TooltipTextWidth = 300;

		/// <summary>
		/// Default vertical gap between components in the UI.
		/// </summary>
		public const Int32 VerticalControlGap = 8;

		/// <summary>
		/// Private so that the class only holds constants and no instance is ever created.
		/// </summary>
		private UiControlConstants()
		{
		}
	}
}
