/*
 * Polls the clipboard on one Windows Forms timer that all listeners share. Start builds the timer
 * once, counts one more listener, clears the last snapshot so the next tick always raises
 * ClipboardUpdate, and restarts the timer. Stop only lowers the count, and the tick stops the
 * timer once the count is zero or less. Each tick turns the clipboard into a string fingerprint
 * and raises the event only when that string differs from the previous one.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CharacterEditorNS
{
	/// <summary>
	/// Raises ClipboardUpdate when the clipboard may have changed. Windows' clipboard
	/// listener is not available everywhere, so between Start and Stop a timer compares
	/// what the clipboard holds with what it held at the previous tick.
	/// </summary>
	internal class ClipboardNotification
	{
		private const int pollInterval = 1000; // Milliseconds between looks at the clipboard

		private static Timer timer_;
		private static int listeners_;
		private static string lastContents_;

		public static event EventHandler ClipboardUpdate;

		public static void Start()
		{
			if (timer_ == null)
			{
				timer_ = new Timer();
				timer_.Interval = pollInterval;
				timer_.Tick += Timer_Tick;
			}

			System.Threading.Interlocked.Increment(ref listeners_);
			lastContents_ = null; // The first tick reports the clipboard to the new listener

			// Restarting runs the timer on the thread of the latest listener
			timer_.Stop();
			timer_.Start();
		}

		/// <summary>
		/// May be called from any thread (the editor calls it from its finaliser): the timer stops itself at its next tick
		/// </summary>
		public static void Stop()
		{
			System.Threading.Interlocked.Decrement(ref listeners_);
		}

		private static void Timer_Tick(object sender, EventArgs e)
		{
			// The count falls below zero when Stop is called more often than Start, so the test is
			// <= rather than ==.
			if (listeners_ <= 0)
			{
				timer_.Stop();
				return;
			}

			string contents;
			try
			{
				contents = DescribeClipboard();
			}
			catch (ExternalException)
			{
				return; // The clipboard is in use by another program: look again at the next tick
			}

			// Two clipboards with the same formats, the same text and bitmaps of the same size
			// give equal fingerprints, so a new image of unchanged size raises no event.
			if (contents == lastContents_)
				return;

			lastContents_ = contents;
			if (ClipboardUpdate != null)
				ClipboardUpdate(null, EventArgs.Empty);
		}

		private static string DescribeClipboard()
		{
			IDataObject data = Clipboard.GetDataObject();
			if (data == null)
				return "";

			string contents = string.Join("|", data.GetFormats());
			if (data.GetDataPresent(DataFormats.UnicodeText))
				contents += "|" + data.GetData(DataFormats.UnicodeText);
			if (data.GetDataPresent(DataFormats.Bitmap))
			{
				System.Drawing.Image image = data.GetData(DataFormats.Bitmap) as System.Drawing.Image;
				if (image != null)
				{
					contents += "|" + image.Width + "x" + image.Height;
					image.Dispose();
				}
			}
			return contents;
		}
	}
}
