/*
 * Carries a tooltip change: the control it applies to and the new caption, both fixed at
 * construction and read-only afterwards.
 */
using System;
using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// An event to signal a `tooltip changed` event from UI controls to the application level.
	/// </summary>
	public class TooltipChangedEventArgs: EventArgs 
	{
		#region Constructor(s)

		/// <summary>
		/// Creates a new instance of the TooltipChangedEventArgs class. 
		/// </summary>
		/// <param name="target"> A [System::Windows::Forms::Control] class that was the target of the tooltip change request. </param>
		/// <param name="caption"> A [System::String] class that represents the new caption for the given control. </param>
		public TooltipChangedEventArgs(Control target, string caption)
		{
			if (target == null)
			{
				// The target is required, but the caption is not checked and may be null or empty.
				throw new ArgumentNullException(nameof(target));
			}

			TargetControl = target;
			Caption = caption;
		}

		#endregion

		#region Properties, Eventhandlers

		/// <summary>
		/// New tooltip text for TargetControl, stored exactly as given.
		/// </summary>
		public string Caption { get; private set; }

		/// <summary>
		/// A {@link Control} class that has been the subject of a tooltip change request.
		/// </summary>
		public Control TargetControl { get; private set; }

		#endregion

	}
}
