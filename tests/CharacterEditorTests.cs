/*
 * Tests drive a CharacterEditor hosted in a shown form. xUnit makes a new instance for every test,
 * so the constructor reloads the fixed pattern and line colours and Dispose closes the form each
 * time; the collection keeps these tests from running in parallel while they share the clipboard.
 * Private controls and icons are reached by reflection through their names, presses use
 * PerformClick and then Application.DoEvents so handlers have run before the asserts, and the
 * editor's CharacterEdited commands are recorded in events_.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CharacterEditorNS;
using Xunit;

namespace ChromaProgramEnhancementCreator.Tests
{
	/// <summary>
	/// The character editor hosted in a form, used through its buttons, colour lists,
	/// mouse and the clipboard as the program's user does.
	/// </summary>
	[Collection("CharacterEditor")]
	public class CharacterEditorTests : IDisposable
	{
		/// <summary>
		/// Copy and paste use this format with 24 bytes: the 8 pixel lines, then 8 inks, then 8
		/// papers.
		/// </summary>
		private const string clipboardFormat = "ChromaProgramEnhancementDesignerCharacter";

		// An asymmetric pattern with pixels on every edge, and different colours on every line
		private static readonly byte[] pattern = { 0xC0, 0x80, 0x81, 0x00, 0x18, 0x00, 0x01, 0x03 };
		/// <summary>
		/// Every line has its own ink and paper, so any line colour that moves or changes shows in
		/// the asserts.
		/// </summary>
		private static readonly byte[] inks = { 0, 1, 2, 3, 4, 5, 6, 7 };
		private static readonly byte[] papers = { 15, 14, 13, 12, 11, 10, 9, 8 };

		private readonly Form form_;
		private readonly CharacterEditor editor_;
		private readonly List<CharacterEditedEventArgs.CommandType> events_ = new List<CharacterEditedEventArgs.CommandType>();

		public CharacterEditorTests()
		{
			form_ = new Form();
			form_.ClientSize = new Size(240, 280);
			editor_ = new CharacterEditor();
			form_.Controls.Add(editor_);
			editor_.CharacterEdited += e =>
			{
				events_.Add(e.Command);
				if (e.Command == CharacterEditedEventArgs.CommandType.CommitChanges)
					editor_.ClearUncommittedChangesFlag(); // As the designer does once it has stored the character
			};
			form_.Show();
			Application.DoEvents();
			// PerformClick only clicks a control that can be selected, which needs it visible and
			// enabled, so the form is shown and the editor enabled before any Press; a disabled
			// button's Press does nothing.
			editor_.Enabled = true;
			Load(pattern, inks, papers);
		}

		public void Dispose()
		{
			form_.Close();
			form_.Dispose();
			Application.DoEvents();
		}

		/// <summary>
		/// Loads a character the way the designer does when a character is selected
		/// </summary>
		private void Load(byte[] pixels, byte[] inkData, byte[] paperData)
		{
			// Loading in this order leaves no uncommitted change, no undo or redo steps and no
			// recorded events, the state every test begins from.
			editor_.StartCommand();
			editor_.PixelData = pixels;
			editor_.InkData = inkData;
			editor_.PaperData = paperData;
			editor_.Redraw();
			editor_.ClearUncommittedChangesFlag();
			editor_.ClearCommand();
			editor_.ClearHistory();
			events_.Clear();
		}

		private T Get<T>(string name)
		{
			// Reads a private field of the editor by name; a misspelled name makes GetField return
			// null and the call throw.
			return (T)typeof(CharacterEditor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor_);
		}

		private void Press(string button)
		{
			Get<Button>(button).PerformClick();
			Application.DoEvents();
		}

		private void Mouse(string what, MouseButtons button, int line, int col)
		{
			typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<PictureBox>("pictureBox"), new object[] { new MouseEventArgs(button, 1, col * 16 + 8, line * 16 + 8, 0) });
		}

		private byte[] ShownInks()
		{
			// A list's SelectedIndex is the colour it shows, so this reads the line inks the user
			// sees rather than InkData.
			return Enumerable.Range(0, 8).Select(line => (byte)Get<ComboBox>("Line" + line + "Ink").SelectedIndex).ToArray();
		}

		private byte[] ShownPapers()
		{
			return Enumerable.Range(0, 8).Select(line => (byte)Get<ComboBox>("Line" + line + "Paper").SelectedIndex).ToArray();
		}

		private static byte[] Hex(string text)
		{
			// Expects hex bytes split by single spaces: "C0 80" gives 0xC0, 0x80.
			return text.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray();
		}

		private static bool WaitFor(Func<bool> condition)
		{
			// Polls for up to 5 seconds, handling window messages every 20 ms, and returns false
			// on timeout so the assert fails instead of the test hanging.
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return true;
		}

		/// <summary>
		/// Presses the paste button and answers the paste dialog with the button of the given text
		/// </summary>
		private void Paste(string answer)
		{
			// The timer is started before the click so it can find the visible paste dialog and
			// click the button with the given text while the click is still being handled; if no
			// dialog appears, answered stays false and the assert fails.
			bool answered = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += (sender, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "PasteForm" && f.Visible);
				if (dialog == null)
					return;
				timer.Stop();
				dialog.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
				answered = true;
			};
			timer.Start();
			Press("btnPaste");
			timer.Stop();
			Assert.True(answered);
		}

		private static Image Icon(string name)
		{
			Type icons = typeof(CharacterEditor).Assembly.GetType("CharacterEditorNS.Icons");
			// The icons are non-public static properties of the editor's Icons class; the paste
			// button test compares them by reference.
			return (Image)icons.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		[Theory]
		[InlineData("btnInvert", "3F 7F 7E FF E7 FF FE FC")]
		[InlineData("btnMirror", "03 01 81 00 18 00 80 C0")]
		[InlineData("btnRemovePixels", "00 00 00 00 00 00 00 00")]
		[InlineData("btnScrollLeft", "81 01 03 00 30 00 02 06")]
		[InlineData("btnScrollRight", "60 40 C0 00 0C 00 80 81")]
		[InlineData("btnRotateRight", "07 01 00 10 10 00 80 C4")]
		[InlineData("btnRotateLeft", "23 01 00 08 08 00 80 E0")]
		[InlineData("btnSetBorderLeft", "C0 80 81 80 98 80 81 83")]
		[InlineData("btnSetBorderRight", "C1 81 81 01 19 01 01 03")]
		[InlineData("btnSetBorderTop", "FF 80 81 00 18 00 01 03")]
		[InlineData("btnSetBorderBottom", "C0 80 81 00 18 00 01 FF")]
		[InlineData("btnResetBorderLeft", "40 00 01 00 18 00 01 03")]
		[InlineData("btnResetBorderRight", "C0 80 80 00 18 00 00 02")]
		[InlineData("btnResetBorderTop", "00 80 81 00 18 00 01 03")]
		[InlineData("btnResetBorderBottom", "C0 80 81 00 18 00 01 00")]
		public void PixelToolsChangeThePixelsAndLeaveTheLineColours(string button, string expected)
		{
			// Each tool works on the loaded pattern: Mirror turns 0xC0 into 0x03, Scroll Left
			// carries bit 7 round to bit 0 (0xC0 to 0x81), and Rotate Right makes the top line the
			// old left column read upward, 0, 0, 0, 0, 0, 1, 1, 1, that is 0x07.
			Press(button);

			Assert.Equal(Hex(expected), editor_.PixelData);
			Assert.Equal(inks, editor_.InkData);
			Assert.Equal(papers, editor_.PaperData);
			Assert.True(editor_.UncommittedChanges);
			Assert.True(editor_.UndoHistoryAvailable);
		}

		// order: for each line, the line of the original character now shown there (scrolls wrap around)
		[Theory]
		[InlineData("btnFlip", "03 01 00 18 00 81 80 C0", "76543210")]
		[InlineData("btnScrollUp", "80 81 00 18 00 01 03 C0", "12345670")]
		[InlineData("btnScrollDown", "03 C0 80 81 00 18 00 01", "70123456")]
		[InlineData("btnUpLeft", "01 03 00 30 00 02 06 81", "12345670")]
		[InlineData("btnUpRight", "40 C0 00 0C 00 80 81 60", "12345670")]
		[InlineData("btnDownLeft", "06 81 01 03 00 30 00 02", "70123456")]
		[InlineData("btnDownRight", "81 60 40 C0 00 0C 00 80", "70123456")]
		public void LineToolsMoveTheLineColoursWithThePixels(string button, string expected, string order)
		{
			Press(button);

			// Each digit picks an original line, so "12345670" gives inks 1 to 7 then 0, and
			// papers 14 down to 8 then 15.
			byte[] movedInks = order.Select(c => inks[c - '0']).ToArray();
			byte[] movedPapers = order.Select(c => papers[c - '0']).ToArray();
			Assert.Equal(Hex(expected), editor_.PixelData);
			Assert.Equal(movedInks, editor_.InkData);
			Assert.Equal(movedPapers, editor_.PaperData);
			Assert.Equal(movedInks, ShownInks());
			Assert.Equal(movedPapers, ShownPapers());

			Press("btnUndo"); // One press undoes the whole tool, pixels and colours
			Assert.Equal(pattern, editor_.PixelData);
			Assert.Equal(inks, ShownInks());
			Assert.Equal(papers, ShownPapers());
		}

		[Fact]
		public void UndoAndRedoStepThroughToolsMouseDrawingAndColourChanges()
		{
			Press("btnInvert");
			byte[] inverted = (byte[])editor_.PixelData.Clone();

			Mouse("OnMouseDown", MouseButtons.Left, 0, 0); // Sets the top left pixel
			Mouse("OnMouseUp", MouseButtons.Left, 0, 0);
			Assert.Equal(0xBF, editor_.PixelData[0]);
			byte[] drawn = (byte[])editor_.PixelData.Clone();

			Mouse("OnMouseDown", MouseButtons.Right, 1, 1); // Resets a pixel
			Mouse("OnMouseUp", MouseButtons.Right, 1, 1);
			Assert.Equal(0x3F, editor_.PixelData[1]);
			byte[] erased = (byte[])editor_.PixelData.Clone();

			Get<ComboBox>("Line3Ink").SelectedIndex = 12;
			Assert.Equal(12, editor_.InkData[3]);

			// Undo starts from the latest step, the colour change, then the two mouse edits and
			// Invert come back one step each.
			Press("btnUndo");
			Assert.Equal(3, editor_.InkData[3]);
			Assert.Equal(erased, editor_.PixelData);
			Press("btnUndo");
			Assert.Equal(drawn, editor_.PixelData);
			Press("btnUndo");
			Assert.Equal(inverted, editor_.PixelData);
			Assert.True(editor_.RedoHistoryAvailable);

			Press("btnRedo");
			Assert.Equal(drawn, editor_.PixelData);
			Press("btnRedo");
			Assert.Equal(erased, editor_.PixelData);

			Press("btnMirror"); // A new edit ends the redo history
			Assert.False(editor_.RedoHistoryAvailable);
			Press("btnRedo");
			Assert.Equal(3, editor_.InkData[3]);

			while (editor_.UndoHistoryAvailable)
				Press("btnUndo");
			Assert.Equal(pattern, editor_.PixelData);
			Assert.Equal(inks, editor_.InkData);
			Assert.Equal(papers, editor_.PaperData);
		}

		[Fact]
		public void CommitAndReloadRaiseTheirEventsAndAutoCommitCommitsEachEdit()
		{
			byte[] stored = (byte[])pattern.Clone(); // The selected character's data, which only a commit may change
			Load(stored, inks, papers);
			Press("btnCommitChanges"); // Nothing to commit: the button is disabled
			// Reload with no change raises nothing either.
			Press("btnReload");
			Assert.Empty(events_);

			Press("btnInvert");
			Assert.True(editor_.UncommittedChanges);
			Assert.Equal("Uncommitted", Get<Label>("lblUncommittedChanges").Text);
			// The handler ignores Reload, so the inverted pixels and the uncommitted flag remain
			// and the commit that follows still has something to commit.
			Press("btnReload");
			Assert.Equal(new[] { CharacterEditedEventArgs.CommandType.Reload }, events_.ToArray());
			Press("btnCommitChanges");
			Assert.Equal(CharacterEditedEventArgs.CommandType.CommitChanges, events_.Last());
			Assert.False(editor_.UncommittedChanges);
			Assert.Equal("", Get<Label>("lblUncommittedChanges").Text);
			// The array given to Load still holds the pattern, so neither the edit nor the commit
			// wrote into it.
			Assert.Equal(pattern, stored);

			events_.Clear();
			Press("btnMirror");
			editor_.AutoCommit = true; // Commits the uncommitted change at once
			Assert.Equal(new[] { CharacterEditedEventArgs.CommandType.CommitChanges }, events_.ToArray());
			Press("btnFlip");
			Get<ComboBox>("Line2Paper").SelectedIndex = 4;
			// The commit from switching AutoCommit on, then one for Flip and one for the paper
			// change.
			Assert.Equal(3, events_.Count);
			Assert.All(events_, e => Assert.Equal(CharacterEditedEventArgs.CommandType.CommitChanges, e));
			// The handler clears the flag after each commit, which leaves nothing to commit.
			Assert.False(Get<Button>("btnCommitChanges").Enabled);
		}

		[Fact]
		public void CopyPutsPixelsInksAndPapersOnTheClipboard()
		{
			Press("btnCopy");

			byte[] data = Clipboard.GetData(clipboardFormat) as byte[];
			Assert.Equal(pattern.Concat(inks).Concat(papers).ToArray(), data);
		}

		/// <summary>
		/// Differs from the loaded character on every line, and its papers differ between lines, so
		/// partial pastes and leaving cell colour mode both show.
		/// </summary>
		private static readonly byte[] clipPixels = { 0x3C, 0x42, 0x81, 0xFF, 0x81, 0x81, 0x42, 0x3C };
		private static readonly byte[] clipInks = { 9, 10, 11, 12, 13, 14, 15, 1 };
		private static readonly byte[] clipPapers = { 0, 0, 0, 0, 1, 1, 2, 2 };

		[Theory]
		[InlineData("Both")]
		[InlineData("Pixels")]
		[InlineData("Colours")]
		[InlineData("Cancel")]
		public void PasteOfTheProgramsOwnDataTakesWhatTheDialogChooses(string answer)
		{
			Clipboard.SetData(clipboardFormat, clipPixels.Concat(clipInks).Concat(clipPapers).ToArray());

			Paste(answer);

			// Both takes all three arrays, Pixels only the pixels, Colours only inks and papers,
			// and Cancel nothing, leaving no undo step.
			bool pixels = answer == "Both" || answer == "Pixels";
			bool colours = answer == "Both" || answer == "Colours";
			Assert.Equal(pixels ? clipPixels : pattern, editor_.PixelData);
			Assert.Equal(colours ? clipInks : inks, editor_.InkData);
			Assert.Equal(colours ? clipPapers : papers, editor_.PaperData);
			Assert.Equal(colours ? clipInks : inks, ShownInks());
			Assert.Equal(colours ? clipPapers : papers, ShownPapers());
			Assert.Equal(answer != "Cancel", editor_.UndoHistoryAvailable);
			Assert.True(Get<Button>("btnInvert").Enabled); // The tools are back after the dialog
		}

		// An 8x8 image: inks near palette colours on a near bright white paper (fewer than its ink on line 4), except line 7's white (170) paper
		private static readonly byte[] imagePixels = { 0xC0, 0x80, 0x81, 0x42, 0xFB, 0x24, 0x01, 0x03 };
		private static readonly byte[] imageInks = { 0, 1, 2, 3, 4, 5, 6, 10 };
		private static readonly byte[] imagePapers = { 15, 15, 15, 15, 15, 15, 15, 7 };

		private static Bitmap PasteImage()
		{
			Color[] rgb = { Color.FromArgb(10, 0, 5), Color.FromArgb(0, 0, 160), Color.FromArgb(180, 0, 0), Color.FromArgb(170, 10, 170), Color.FromArgb(0, 160, 0), Color.FromArgb(0, 170, 175), Color.FromArgb(165, 170, 0), Color.FromArgb(250, 5, 5) };
			Bitmap image = new Bitmap(8, 8);
			for (int line = 0; line < 8; ++line)
				for (int col = 0; col < 8; ++col)
					if ((imagePixels[line] & (0x80 >> col)) != 0)
						image.SetPixel(col, line, rgb[line]);
					else
						image.SetPixel(col, line, line == 7 ? Color.FromArgb(168, 172, 170) : Color.FromArgb(250, 255, 252));
			return image;
		}

		// The editor's image paste reads Clipboard.GetImage(), which Mono's X11 clipboard never fills
		// (it cannot read bitmaps back), so the conversion that paste uses is checked on its own here.
		[Fact]
		public void ImageConversionTakesNearestColoursAndTheLinesTwoMostUsed()
		{
			byte[] pixels = new byte[8];
			byte[] imageInkData = new byte[8];
			byte[] imagePaperData = new byte[8];

			// The results come back through the three ref arrays, each passed in as 8 zero bytes.
			new AttributeDeterminationNS.AttributeDetermination().ProcessImage(PasteImage(), ref pixels, ref imageInkData, ref imagePaperData);

			Assert.Equal(imagePixels, pixels);
			Assert.Equal(imageInks, imageInkData);
			Assert.Equal(imagePapers, imagePaperData);
		}

		[Fact]
		public void PasteButtonFollowsTheClipboard()
		{
			Clipboard.SetText("not a character");
			// Each check is polled, giving the editor up to 5 seconds of message handling to swap
			// the icon after the clipboard changes.
			Assert.True(WaitFor(() => Get<Button>("btnPaste").BackgroundImage == Icon("PasteDisabled")));

			// 24 bytes in the program's own format bring back the Paste icon; plain text does not.
			Clipboard.SetData(clipboardFormat, new byte[24]);
			Assert.True(WaitFor(() => Get<Button>("btnPaste").BackgroundImage == Icon("Paste")));

			Clipboard.SetText("text again");
			Assert.True(WaitFor(() => Get<Button>("btnPaste").BackgroundImage == Icon("PasteDisabled")));

			Clipboard.SetImage(PasteImage());
			Assert.True(WaitFor(() => Get<Button>("btnPaste").BackgroundImage == Icon("Paste")));
		}

		[Fact]
		public void CellColoursGiveEveryLineTheTopLinesColours()
		{
			editor_.CellColours = true;

			Assert.Equal(Enumerable.Repeat(inks[0], 8), editor_.InkData);
			Assert.Equal(Enumerable.Repeat(papers[0], 8), editor_.PaperData);
			Assert.False(Get<ComboBox>("Line5Ink").Enabled);
			Assert.False(Get<ComboBox>("Line5Paper").Enabled);
			Assert.True(editor_.UncommittedChanges);

			Get<ComboBox>("Line0Ink").SelectedIndex = 4;
			Get<ComboBox>("Line0Paper").SelectedIndex = 6;
			Assert.Equal(Enumerable.Repeat((byte)4, 8), editor_.InkData);
			Assert.Equal(Enumerable.Repeat((byte)6, 8), editor_.PaperData);

			Press("btnSwapColours");
			Assert.Equal(Enumerable.Repeat((byte)6, 8), editor_.InkData);
			Assert.Equal(Enumerable.Repeat((byte)4, 8), editor_.PaperData);

			// Remove Colour puts ink 0 and paper 15 on every line.
			Press("btnRemoveColour");
			Assert.Equal(Enumerable.Repeat((byte)0, 8), editor_.InkData);
			Assert.Equal(Enumerable.Repeat((byte)15, 8), editor_.PaperData);

			// Pasting colours that differ by line leaves cell colour mode
			editor_.ClearUncommittedChangesFlag();
			Clipboard.SetData(clipboardFormat, clipPixels.Concat(clipInks).Concat(clipPapers).ToArray());
			Paste("Colours");
			// The pasted papers differ between lines, so cell colour mode switches off and the
			// other lines' lists are enabled again.
			Assert.False(editor_.CellColours);
			Assert.True(Get<ComboBox>("Line5Ink").Enabled);
			Assert.Equal(clipInks, editor_.InkData);
			Assert.Equal(clipPapers, editor_.PaperData);
		}
	}
}
