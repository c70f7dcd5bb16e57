/*
 * Thin wrappers over the standard message box: Show passes its arguments through with the owner
 * window, and PrepToCenterMessageBoxOnForm only activates the form before a box is shown.
 */
using System.Windows.Forms;

namespace CharacterEditorNS
{
	/// <summary>
	/// Shows message boxes over the window that owns them
	/// </summary>
	public static class CentredMessageBox
	{
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		/// <summary>
		/// Brings the form to the front so that the message box shown next appears over it
		/// </summary>
		public static void PrepToCenterMessageBoxOnForm(Form form)
		{
			form.Activate();
		}
	}
}
