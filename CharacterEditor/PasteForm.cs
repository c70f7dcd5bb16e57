/*
 * Modal three-way paste choice. Each answer button stores its Result in dialogAnswer_ and sets
 * DialogResult to OK, which closes the dialog, while Cancel closes it with DialogResult.Cancel.
 * Enter picks Both and Escape cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CharacterEditorNS
{
	/// <summary>
	/// Asks what to paste into the character: pixels and colours, pixels only or colours only
	/// </summary>
	internal class PasteForm : Form
	{
		public enum Result { Both, Pixels, Colours };

		/// <summary>
		/// Stays at Both, the enum default, when the dialog is cancelled, so callers must check
		/// DialogResult before reading DialogAnswer.
		/// </summary>
		private Result dialogAnswer_;

		private Label lblQuestion;
		private Button btnBoth;
		private Button btnPixels;
		private Button btnColours;
		private Button btnCancel;

		public PasteForm()
		{
			lblQuestion = new Label();
			lblQuestion.Location = new Point(12, 9);
			lblQuestion.Size = new Size(316, 20);
			lblQuestion.Text = "What do you want to paste into the character?";

			btnBoth = CreateButton("Both", 12, Result.Both);
			btnPixels = CreateButton("Pixels", 92, Result.Pixels);
			btnColours = CreateButton("Colours", 172, Result.Colours);

			btnCancel = new Button();
			btnCancel.Location = new Point(252, 36);
			btnCancel.Size = new Size(75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;

			AcceptButton = btnBoth;
			CancelButton = btnCancel;
			ClientSize = new Size(340, 71);
			Controls.Add(lblQuestion);
			Controls.Add(btnBoth);
			Controls.Add(btnPixels);
			Controls.Add(btnColours);
			Controls.Add(btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Paste";
		}

		public Result DialogAnswer
		{
			get { return dialogAnswer_; }
		}

		/// <summary>
		/// The answer buttons share the row at y 36, 80 pixels apart from x 12 (12, 92, 172), with
		/// Cancel following at 252.
		/// </summary>
		private Button CreateButton(string text, int x, Result answer)
		{
			Button button = new Button();
			button.Location = new Point(x, 36);
			button.Size = new Size(75, 23);
			button.Text = text;
			// The anonymous method captures this call's answer, so each button reports its own
			// Result.
			button.Click += delegate(object sender, EventArgs e)
			{
				dialogAnswer_ = answer;
				DialogResult = DialogResult.OK;
			};
			return button;
		}
	}
}
