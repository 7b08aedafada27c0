namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	using System.Windows.Forms;
	using System.ComponentModel;

	public class FdtTextBox : TextBox
	{
		public FdtTextBox ()
		{
		}

		#region Events

		// Event that gets triggered when a paste operation is about to be performed.
		public event CancelEventHandler Pasting;

		#endregion

		#region Overridable event raise method

		/// <summary>
		/// Handlers see one shared CancelEventArgs; any handler setting Cancel blocks the paste.
		/// </summary>
		protected virtual void OnPaste (CancelEventArgs e)
		{
			CancelEventHandler handlers = this.Pasting;
			if (handlers != null) {
				handlers (this, e);
			}
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Intercepts the paste message before the base text box sees it, so every paste source can
		/// be vetoed by a Pasting handler.
		/// </summary>
		protected override void WndProc (ref Message m)
		{
			if (m.Msg == WM_PASTE) {
				var ce = new CancelEventArgs ();
				ce.Cancel = false;
				this.OnPaste (ce);
				if (ce.Cancel) {
					// Block WM_PASTE message to indicate event was cancelled
					return;
				}
			}

			// Let the base class handle all other messages and pastes that were not cancelled.
			base.WndProc (ref m);
		}

		/// <summary>
		/// Mono pastes Ctrl+V and Shift+Insert itself, without a WM_PASTE message, so these keys
		/// pass the Pasting handlers too; a cancelled paste marks the key handled.
		/// </summary>
		protected override void OnKeyDown (KeyEventArgs e)
		{
			base.OnKeyDown (e);
			if (!e.Handled && (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))) {
				var ce = new CancelEventArgs ();
				this.OnPaste (ce);
				e.Handled = ce.Cancel;
			}
		}

		#endregion

		// Message sent when a 'paste' operation is requested.
		private const int WM_PASTE = 0x0302;
	}
}
