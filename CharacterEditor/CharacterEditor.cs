/*
 * An 8×8 character editor that keeps one character in a BitmapData as eight pixel bytes plus one
 * ink and one paper colour byte per line. It draws the character sixteen times larger into a
 * bitmap shown by pictureBox, and lets the user paint with the mouse, change the whole character
 * with tool buttons, pick per-line colours in combo boxes, copy, paste, undo and redo. Every edit
 * runs between StartCommand, which snapshots the data onto the undo list, and EndCommand, which
 * marks it modified, redraws and may auto-commit. While a command is open, commandInProgress_
 * stops the colour combo handlers it fires from adding more snapshots or committing early. Changes
 * stay uncommitted until CharacterEdited is raised with CommitChanges, either from the commit
 * button or straight after each edit when auto-commit is on. Colours are 4-bit values, and each
 * colour combo's item index equals the stored byte.
 */
using AttributeDeterminationNS;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CharacterEditorNS
{
	public partial class CharacterEditor : UserControl
	{
		#region Private Constants

		/// <summary>
		/// The control's fixed size; SetBoundsCore forces it whatever size the designer or layout
		/// asks for.
		/// </summary>
		private const int DesignWidth = 226;
		private const int DesignHeight = 268;

		/// <summary>
		/// Colour values that double as combo indexes: GetColour renders 0 as (0, 0, 0) and 15 as
		/// (255, 255, 255); these are the default ink and paper.
		/// </summary>
		private const int Black = 0;
		private const int BrightWhite = 15;
		private const int pixelsPerByte = 8;
		private const int displayPixelSize = 16; // Size of each pixel in the display

		private const int numberRows = 1;
		private const int linesPerRow = 8;
		private const int numberOfLines = 8;

		private const int numberColumns = 1;

		private const int pixelsAcross = 8;
		private const int pixelsDown = 8;

		/// <summary>
		/// With a one-pixel border and one-pixel spacing, cellDistanceAcross and cellDistanceDown
		/// are 2; DeterminePixelCoordinate subtracts them once per whole cell block the pointer has
		/// passed.
		/// </summary>
		private const int gridBorder = 1;
		private const int cellSpacing = 1;
		private const int cellDistanceAcross = cellSpacing + gridBorder;
		private const int cellDistanceDown = cellSpacing + gridBorder;
		private const int totalCellDistanceAcross = gridBorder;
		private const int totalCellDistanceDown = gridBorder;

		/// <summary>
		/// 8 × 16 + 1 = 129 pixels each way, so the closing grid line at 128 fits inside the
		/// bitmap; cellSizeAcross and cellSizeDown (128) are the painted area without it.
		/// </summary>
		private const int bitmapSizeAcross = pixelsAcross * displayPixelSize + totalCellDistanceAcross;
		private const int bitmapSizeDown = pixelsDown * displayPixelSize + totalCellDistanceDown;
		private const int cellSizeAcross = pixelsAcross * displayPixelSize;
		private const int cellSizeDown = pixelsDown * displayPixelSize;

		#endregion
		#region Private Constants for Custom Clipboard Operations

		/// <summary>
		/// Sizes for a 16 × 8 grid of characters at 3 screen pixels per character pixel:
		/// csBitmapSizeAcross = 8 × 16 × 3 + 31 = 415 and csBitmapSizeDown = 8 × 8 × 3 + 15 = 207.
		/// </summary>
		private const int csDisplayPixelSize = 3; // Size of each pixel in the display for custom character set editor

		private const int csNumberRows = 8;
		private const int csLinesPerRow = 8;

		private const int csNumberColumns = 16;

		private const int csPixelsAcross = 128;
		private const int csPixelsDown = 64;

		private const int csGridBorder = 1;
		private const int csCellSpacing = 1;
		private const int csCellDistanceAcross = csCellSpacing + csGridBorder;
		private const int csCellDistanceDown = csCellSpacing + csGridBorder;
		private const int csTotalCellDistanceAcross = 31;
		private const int csTotalCellDistanceDown = 15;

		private const int csBitmapSizeAcross = pixelsAcross * csNumberColumns * csDisplayPixelSize + csTotalCellDistanceAcross;
		private const int csBitmapSizeDown = pixelsDown * csNumberRows * csDisplayPixelSize + csTotalCellDistanceDown;

		/// <summary>
		/// Name of the custom clipboard format; the data stored under it is the 24-byte block built
		/// by btnCopy_Click and read back by PasteCustomData.
		/// </summary>
		private const string clipboardFormat = "ChromaProgramEnhancementDesignerCharacter";

		#endregion

		#region Private Delegates

		/// <summary>
		/// Handlers receive a CharacterEditedEventArgs whose CommandType tells the host either to
		/// take the current data (CommitChanges) or to reload the character (Reload).
		/// </summary>
		public delegate void CharacterEditedEventHandler(CharacterEditedEventArgs eventArgs);
		public event CharacterEditedEventHandler CharacterEdited;

		#endregion

        /// <summary>
        /// Creates a simple bitmap editor component
        /// </summary>
        public CharacterEditor()
        {
            InitializeComponent();

			// The eight per-line combos are gathered into arrays indexed by line, so loops can
			// reach line n as inkControls_[n] and paperControls_[n].
			inkControls_[0] = Line0Ink;
			inkControls_[1] = Line1Ink;
			inkControls_[2] = Line2Ink;
			inkControls_[3] = Line3Ink;
			inkControls_[4] = Line4Ink;
			inkControls_[5] = Line5Ink;
			inkControls_[6] = Line6Ink;
			inkControls_[7] = Line7Ink;

			paperControls_[0] = Line0Paper;
			paperControls_[1] = Line1Paper;
			paperControls_[2] = Line2Paper;
			paperControls_[3] = Line3Paper;
			paperControls_[4] = Line4Paper;
			paperControls_[5] = Line5Paper;
			paperControls_[6] = Line6Paper;
			paperControls_[7] = Line7Paper;

			// -1 in both coordinates means no cell is highlighted; DrawGridLines draws the hover
			// rectangle only when both are set.
			highlightCoordinateLine_ = -1;
			highlightCoordinateCol_ = -1;
			drawType_ = DrawMode.None;

			// The control owns this 129 × 129 bitmap and draws into it in place;
			// pictureBox.Refresh shows the changes because the picture box holds the same object.
			bitmapEditorGrid_ = new Bitmap(bitmapSizeAcross, bitmapSizeDown, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			pictureBox.Image = bitmapEditorGrid_;

			bitmapData_ = new BitmapData();
			commandInProgress_ = false;

			pasteDataAvailable_ = false;
		}

		#region Finalisation

		/// <summary>
		/// Pairs with the Start call and handler registration in BitmapEditor_Load; both are
		/// skipped in the designer.
		/// </summary>
		~CharacterEditor()
		{
			if (!DesignMode)
				ClipboardNotification.Stop();
		}

		#endregion

		#region Initialisation

		/// <summary>
		/// Runs once when the control loads: every line starts as black ink on bright white paper,
		/// the grid is drawn, and outside the designer each clipboard change calls ClipboardUpdate
		/// so the paste icon follows the clipboard.
		/// </summary>
		private void BitmapEditor_Load(object sender, EventArgs e)
		{
			for (int line = 0; line < numberOfLines; ++line)
			{
				inkControls_[line].SelectedIndex  = Black;
				paperControls_[line].SelectedIndex = BrightWhite;
			}

			Redraw();

			if (!DesignMode)
			{
				ClipboardNotification.Start();
				ClipboardNotification.ClipboardUpdate += ClipboardUpdate;
			}
		}

		#endregion

		#region Public Methods/Properties

		/// <summary>
		/// Hides Control.Enabled without calling the base, so the control itself stays enabled and
		/// only the editing buttons, labels, check boxes, colour combos and their icons change
		/// state.
		/// </summary>
		public bool Enabled
		{
			get { return enabled_; }
			set
			{
				enabled_ = value;
				EnableCommonControls(value);
			}
		}

		/// <summary>
		/// Setting pixels does not redraw; callers such as Undo call Redraw afterwards.
		/// </summary>
		public byte[] PixelData
		{
			get { return bitmapData_.BitmapPixelBytes; }
			set { bitmapData_.BitmapPixelBytes = value; }
		}

		/// <summary>
		/// Setting ink or paper also moves the colour combos to the new values; their change
		/// handlers then find data and selection already equal and add no history.
		/// </summary>
		public byte[] InkData
		{
			get { return bitmapData_.BitmapInkBytes; }
			set
			{
				bitmapData_.BitmapInkBytes = value;
				UpdateColourSelections();
			}
		}

		public byte[] PaperData
		{
			get { return bitmapData_.BitmapPaperBytes; }
			set
			{
				bitmapData_.BitmapPaperBytes = value;
				UpdateColourSelections();
			}
		}

		public bool UndoHistoryAvailable
		{
			get { return undoHistory_.Count > 0; }
		}

		public bool RedoHistoryAvailable
		{
			get { return redoHistory_.Count > 0; }
		}

		/// <summary>
		/// Also called whenever a new character is shown through Title, so undo never steps back
		/// into another character.
		/// </summary>
		public void ClearHistory()
		{
			undoHistory_.Clear();
			redoHistory_.Clear();
			EnableUndoRedoControls(true);
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Paints each of the 64 cells as a 16 × 16 square in the colours of its line: ink with a
		/// gray X for a set pixel, paper for a reset one. The grid is then drawn over the cells.
		/// </summary>
		private void DrawBitmap()
		{
			Graphics g = Graphics.FromImage(bitmapEditorGrid_);
			Pen pen = new Pen(Color.Gray, 1);
			for (int line = 0; line < numberOfLines; ++line)
			{
				SolidBrush inkBrush, paperBrush;
				GetLineColours(line, out inkBrush, out paperBrush);

				int y = line * displayPixelSize;
				int yr = line / 16; // 16 lines per block; 16 pixels per line
				y += 2 * yr;
				for (int col = 0; col < pixelsAcross; ++col)
				{
					int x = col * displayPixelSize;
					int xr = col / 16; // 16 columns per block; 16 pixels per column
					x += 2 * xr;
					if (GetPixel(line, col) == BitmapData.BitStatus.Set)
					{
						g.FillRectangle(inkBrush, x, y, displayPixelSize, displayPixelSize);
						// The X joins points 4 pixels inside the cell, from (x+4, y+4) to (x+12,
						// y+12) and across, so set pixels stay visible even when ink and paper
						// share a colour.
						Point p1 = new Point(x + 4, y + 4);
						Point p2 = new Point(x + displayPixelSize - 4, y + 4);
						Point p3 = new Point(x + 4, y + displayPixelSize - 4);
						Point p4 = new Point(x + displayPixelSize - 4, y + displayPixelSize - 4);
						g.DrawLine(pen, p1, p4);
						g.DrawLine(pen, p2, p3);
					}
					else
						g.FillRectangle(paperBrush, x, y, displayPixelSize, displayPixelSize);
				}
				// GetLineColours creates new brushes for every line, so they are disposed here
				// once the line's eight cells are drawn.
				inkBrush.Dispose();
				paperBrush.Dispose();
			}
			pen.Dispose();

			DrawGridLines();

			g.Dispose();
		}

		/// <summary>
		/// Draws over the cell fills without repainting them, so RedrawGridLines alone can move the
		/// hover highlight. The highlight goes over the gray lines around its cell, and the black
		/// outline then frames the whole 128 × 128 area.
		/// </summary>
		private void DrawGridLines()
		{
			Graphics g = Graphics.FromImage(bitmapEditorGrid_);
			Pen pen = new Pen(Color.Gray, 1);

			for (int block = 0; block < numberOfLines; ++block)
			{
				// Nine lines at 0, 16, …, 128 bound the eight cells in each direction.
				for (int row = 0; row < 9; ++row)
				{
					int y = row * displayPixelSize;
					g.DrawLine(pen, 0, y, cellSizeAcross, y);
				}
			}

			for (int block = 0; block < numberOfLines; ++block)
			{
				for (int col = 0; col < 9; ++col)
				{
					int x = col * displayPixelSize;
					g.DrawLine(pen, x, 0, x, cellSizeDown);
				}
			}

			pen.Dispose();

			if (highlightCoordinateLine_ != -1 &&  highlightCoordinateCol_ != -1)
			{
				pen = new Pen(Color.FromArgb(255, 128, 128), 1);
				g.DrawRectangle(pen, displayPixelSize * highlightCoordinateCol_, displayPixelSize * highlightCoordinateLine_, displayPixelSize, displayPixelSize);
				pen.Dispose();
			}

			pen = new Pen(Color.Black, 1);
			g.DrawRectangle(pen, 0, 0, cellSizeAcross, cellSizeDown);
			pen.Dispose();

			g.Dispose();
		}

		/// <summary>
		/// Full repaint after the data changes; RedrawGridLines is the cheaper path when only the
		/// highlight has moved.
		/// </summary>
		public void Redraw()
		{
			DrawBitmap();
			pictureBox.Refresh();
		}

		public void RedrawGridLines()
		{
			DrawGridLines();
			pictureBox.Refresh();
		}

		#endregion

		#region Draw Mode

		/// <summary>
		/// Which mouse button is held: LeftButton paints set pixels while dragging, RightButton
		/// paints reset pixels, and None stops painting after MouseUp.
		/// </summary>
		private enum DrawMode { None, LeftButton, RightButton };

		int highlightCoordinateLine_;
		int highlightCoordinateCol_;
		DrawMode drawType_;

		private void pictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			DrawMode_MouseDown(e);
		}

		private bool DeterminePixelCoordinate(MouseEventArgs e, ref int line, ref int col)
		{
			int my =  e.Y;
			int blocky = my / cellSizeDown;
			my -= cellDistanceDown * blocky;
			int mx = e.X;
			int blockx = mx / cellSizeAcross;
			mx -= cellDistanceAcross * blockx;
			col = mx / displayPixelSize;
			line = my / displayPixelSize;

			if (my < 0 || line > 7 || mx < 0 || col > 7)	// Division rounds towards zero: just left of or above the grid gives line or column 0
				return false;

			return true;
		}

		/// <summary>
		/// Left button sets and right button resets the cell under the pointer, and the drag
		/// continues in that mode; other buttons only move the highlight. A press outside the grid
		/// clears the highlight and leaves drawType_ unchanged.
		/// </summary>
		private void DrawMode_MouseDown(MouseEventArgs e)
		{
			int line = 0;
			int col = 0;

			if (!DeterminePixelCoordinate(e, ref line, ref col))
			{
				highlightCoordinateLine_ = -1;
				highlightCoordinateCol_ = -1;
				return;
			}

			highlightCoordinateLine_ = line;
			highlightCoordinateCol_ = col;

			if (e.Button == MouseButtons.Left)
			{
				drawType_ = DrawMode.LeftButton;
				SetPixel(line, col, BitmapData.BitStatus.Set);
			}
			else
				if (e.Button == MouseButtons.Right)
				{
					drawType_ = DrawMode.RightButton;
					SetPixel(line, col, BitmapData.BitStatus.Reset);
				}
		}

		/// <summary>
		/// While a button is held, each cell the pointer crosses is painted in the mode chosen at
		/// MouseDown. Grid lines are redrawn on every move so the highlight follows the pointer;
		/// off-grid positions clear it.
		/// </summary>
		private void pictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			int line = 0;
			int col = 0;

			if (!DeterminePixelCoordinate(e, ref line, ref col))
			{
				highlightCoordinateLine_ = -1;
				highlightCoordinateCol_ = -1;
				RedrawGridLines();
				return;
			}

			highlightCoordinateLine_ = line;
			highlightCoordinateCol_ = col;
			Cursor = Cursors.Cross;

			switch (drawType_)
			{
				case DrawMode.LeftButton:
					SetPixel(line, col, BitmapData.BitStatus.Set);
					break;

				case DrawMode.RightButton:
					SetPixel(line, col, BitmapData.BitStatus.Reset);
					break;

				default:
					break;
			}

			RedrawGridLines();
		}

		private void pictureBox_MouseLeave(object sender, EventArgs e)
		{
			highlightCoordinateLine_ = -1;
			highlightCoordinateCol_ = -1;
			RedrawGridLines();
			Cursor = Cursors.Default;
		}

		private void pictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			drawType_ = DrawMode.None;
		}

		#endregion

		#region Bitmap Manipulation

		/// <summary>
		/// Column 0 is the leftmost pixel and lives in bit 7, so column c reads bit 7 − c; in a
		/// line byte of 0x20, column 2 is set. The column is masked to 0–7, but the line is not and
		/// must already be 0–7.
		/// </summary>
		private BitmapData.BitStatus GetPixel(int line, int column)
		{
			column &= 7; // Line should already be in range (3 bits)

			int pos = 7 - column;
			return GetBitmapPixel(bitmapData_.BitmapPixelBytes, line, pos);
		}

		private byte GetInk(int line)
		{
			return bitmapData_.BitmapInkBytes[line];
		}

		private byte GetPaper(int line)
		{
			return bitmapData_.BitmapPaperBytes[line];
		}

		/// <summary>
		/// Painting a cell that already has the wanted value only refreshes the highlight, so
		/// dragging over painted cells adds no undo entries. Each changed pixel is its own command,
		/// so a drag that changes five cells leaves five undo steps.
		/// </summary>
		private void SetPixel(int line, int column, BitmapData.BitStatus pixelColour)
		{
			if (GetPixel(line, column) == pixelColour)
			{
				RedrawGridLines();
				return;
			}

			StartCommand();
			int pos = 7 - (column & 7);
			SetBitmapPixel(bitmapData_.BitmapPixelBytes, line, pos, pixelColour);
			SetModifiedFlag();
			Redraw();
			EndCommand();
		}

		public bool UncommittedChanges
		{
			get { return modified_; }
		}

		/// <summary>
		/// With auto-commit on, the label and the commit and reload buttons stay off, because
		/// PerformAutoCommit raises the commit straight after the edit.
		/// </summary>
		private void SetModifiedFlag()
		{
			modified_ = true;

			if (!cbxAutoCommit.Checked)
			{
				lblUncommittedChanges.Text = "Uncommitted";
				EnableSaveReloadControls(true);
			}
		}

		/// <summary>
		/// Public so the host can call it once it has taken or reloaded the data; it disables
		/// commit and reload.
		/// </summary>
		public void ClearUncommittedChangesFlag()
		{
			modified_ = false;
			lblUncommittedChanges.Text = "";
			EnableSaveReloadControls(false);
		}

		/// <summary>
		/// Tests bit pos of the line's byte; pos is a bit number, and 7 is the leftmost pixel.
		/// </summary>
		private BitmapData.BitStatus GetBitmapPixel(byte[] bitmapBytes, int line, int pos)
		{
			if ((bitmapBytes[line] & (1 << pos)) != 0)
				return BitmapData.BitStatus.Set;
			return BitmapData.BitStatus.Reset;
		}

		/// <summary>
		/// Writes only when the bit differs. Setting bit 5 ORs 0x20 into the byte; resetting it
		/// ANDs the byte with 0xDF.
		/// </summary>
		private void SetBitmapPixel(byte[] bitmapBytes, int line, int pos, BitmapData.BitStatus pixelColour)
		{
			if (GetBitmapPixel(bitmapBytes, line, pos) != pixelColour)
				if (pixelColour == BitmapData.BitStatus.Set)
					bitmapBytes[line] |= (byte)(1 << pos);
				else
					bitmapBytes[line] &= (byte)~(1 << pos);
		}

        #endregion

		#region Private Vars

		private Bitmap bitmapEditorGrid_;
		private BitmapData bitmapData_;

		/// <summary>
		/// Snapshots of earlier and later states; the last item in each list is the next one
		/// restored. Any new edit clears redoHistory_ in AddToHistory.
		/// </summary>
		private List<BitmapData> undoHistory_ = new List<BitmapData>();
		private List<BitmapData> redoHistory_ = new List<BitmapData>();

		private ComboBox[] inkControls_ = new ComboBox[numberOfLines];
		private ComboBox[] paperControls_ = new ComboBox[numberOfLines];

		private bool modified_;

		/// <summary>
		/// True between StartCommand and EndCommand or ClearCommand. While set, AddToHistory and
		/// PerformAutoCommit do nothing, so combo changes made by the command itself fold into its
		/// one undo step and one commit.
		/// </summary>
		private bool commandInProgress_;

		/// <summary>
		/// Set by ClipboardUpdate; decides whether EnablePasteControl shows the live paste icon.
		/// </summary>
		private bool pasteDataAvailable_;

		private ClipboardNotification clipboardNotification_ = new ClipboardNotification();

		private bool enabled_;

		#endregion

		#region Editing Tools

		#region Invert and Mirror

		private void btnInvert_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.Invert();
			EndCommand();
		}

		private void btnMirror_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.Mirror();
			EndCommand();
		}

		#endregion

		#region Inksetting and Paperclearing

		/// <summary>
		/// Commands that call UpdateColourSelections afterwards bring the combos in line with
		/// whatever colour bytes BitmapData now holds.
		/// </summary>
		private void btnFlip_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.Flip();
			UpdateColourSelections();
			EndCommand();
		}

		private void btnRemovePixels_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ClearPixels();
			EndCommand();
		}

		#endregion

		#region Scrolling

		private void btnScrollDown_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ScrollDown();
			UpdateColourSelections();
			EndCommand();
		}

		private void btnScrollUp_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ScrollUp();
			UpdateColourSelections();
			EndCommand();
		}

		private void btnScrollLeft_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ScrollLeft();
			EndCommand();
		}

		private void btnScrollRight_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ScrollRight();
			EndCommand();
		}

		private void btnUpLeft_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ScrollUpLeft();
			UpdateColourSelections();
			EndCommand();
		}

		private void btnUpRight_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ScrollUpRight();
			UpdateColourSelections();
			EndCommand();
		}

		private void btnDownRight_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ScrollDownRight();
			UpdateColourSelections();
			EndCommand();
		}

		private void btnDownLeft_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.ScrollDownLeft();
			UpdateColourSelections();
			EndCommand();
		}

		#endregion

		#region Rotation

		private void btnRotateRight_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.RotateRight();
			EndCommand();
		}

		private void btnRotateLeft_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.RotateLeft();
			EndCommand();
		}

		#endregion

		#region Copy and Paste

		/// <summary>
		/// Runs on each clipboard change once BitmapEditor_Load has registered it; paste is offered
		/// for the custom format or for any image.
		/// </summary>
		public void ClipboardUpdate(Object sender, EventArgs e)
		{
			pasteDataAvailable_ = Clipboard.ContainsData(clipboardFormat) || Clipboard.ContainsImage();
			EnablePasteControl(true);
		}

		/// <summary>
		/// The editing controls are disabled while PasteForm is open and re-enabled on every way
		/// out, including Cancel and an answer the switch does not match.
		/// </summary>
		private void btnPaste_Click(object sender, EventArgs e)
		{
			EnableCommonControls(false);
			PasteForm dialog = new PasteForm();
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.Cancel)
			{
				EnableCommonControls(true);
				return;
			}

			switch (dialog.DialogAnswer)
			{
				case PasteForm.Result.Both:
					Paste(PasteType.All);
					break;

				case PasteForm.Result.Pixels:
					Paste(PasteType.Pixels);
					break;

				case PasteForm.Result.Colours:
					Paste(PasteType.Colours);
					break;

				default:
					break;
			}

			EnableCommonControls(true);
		}

		private enum PasteType { All, Pixels, Colours };

		/// <summary>
		/// The custom format takes priority when both it and an image are on the clipboard, since
		/// it carries exact pixel and colour bytes; an image must be converted.
		/// </summary>
		private void Paste(PasteType pasteType)
		{
			if (Clipboard.ContainsData(clipboardFormat))
			{
				PasteCustomData(pasteType);
				return;
			}

			if (Clipboard.ContainsImage())
				PasteBitmap(pasteType);
		}

		private bool MultiLineColours(ref byte[] inkData, ref byte[] paperData)
		{
			bool res = false;
			byte ink = inkData[0];
			byte paper = paperData[0];
			for (int i = 1; i < numberOfLines; ++i)
				if (inkData[i] != ink || paperData[i] != paper)
				{
					res = true;
					break;
				}
			return res;
		}

		/// <summary>
		/// Expects exactly 24 bytes: pixels at 0–7, ink at 8–15 and paper at 16–23, as
		/// btnCopy_Click writes them. Any other length returns before StartCommand, so no undo
		/// entry or modification results.
		/// </summary>
		private void PasteCustomData(PasteType pasteType)
		{
			if (!ConfirmModifyCharacter(pasteType))
				return;

			byte[] data = Clipboard.GetData(clipboardFormat) as byte[];
			if (data.Length != numberOfLines * 3)
				return;

			byte[] pixelData = data.Take(numberOfLines).ToArray();
			byte[] inkData = data.Skip(numberOfLines).Take(numberOfLines).ToArray();
			byte[] paperData = data.Skip(2 * numberOfLines).Take(numberOfLines).ToArray();

			StartCommand();
			if (pasteType == PasteType.All || pasteType == PasteType.Pixels)
				bitmapData_.BitmapPixelBytes = pixelData;

			if (pasteType == PasteType.All || pasteType == PasteType.Colours)
			{
				if (cbxCellColours.Checked)
					if (MultiLineColours(ref inkData, ref paperData))
						cbxCellColours.Checked = false;

				bitmapData_.BitmapInkBytes = inkData;
				bitmapData_.BitmapPaperBytes = paperData;
				UpdateColourSelections();
			}
			EndCommand();
		}

		/// <summary>
		/// Converts a clipboard image. Its top-left 8 × 8 pixels (fewer if it is smaller) are drawn
		/// over the current rendering of the character, so a 5 × 3 image replaces only those cells
		/// and the rest keep their colours; AttributeDetermination.ProcessImage then turns the
		/// result into pixel, ink and paper bytes.
		/// </summary>
		private void PasteBitmap(PasteType pasteType)
		{
			if (!ConfirmModifyCharacter(pasteType))
				return;

			Image clipboardImage = Clipboard.GetImage();
			Bitmap pastedBitmap = new Bitmap(clipboardImage); // Have to create a new bitmap from the clipboard bitmap to make it modifiable
			clipboardImage.Dispose();
			if (pastedBitmap == null)
				return;

			// The snapshot is taken before conversion, so a single undo restores the character as
			// it was before the paste.
			StartCommand();

			int copyWidth = Math.Min(pixelsAcross, pastedBitmap.Width);
			int copyHeight = Math.Min(pixelsDown, pastedBitmap.Height);

			// Redraw bitmap: if pastedBitmap is a different dimension, we need to convert it to this standard
			Bitmap image = GetCurrentBitmap();
			Graphics g = Graphics.FromImage(image);
			Rectangle rect = new Rectangle(0, 0, copyWidth, copyHeight);
			g.DrawImage(pastedBitmap, 0, 0, rect, GraphicsUnit.Pixel);
			g.Dispose();
			pastedBitmap.Dispose();

			// Convert the bitmap
			AttributeDetermination conv = new AttributeDetermination();
			byte[] pixels = new byte[numberOfLines];
			byte[] inks = new byte[numberOfLines];
			byte[] papers = new byte[numberOfLines];

			// pixels, inks and papers are numberOfLines long before the call; afterwards only the
			// parts selected by pasteType are used.
			conv.ProcessImage(image, ref pixels, ref inks, ref papers);
			image.Dispose();

			if (pasteType == PasteType.All || pasteType == PasteType.Pixels)
				bitmapData_.BitmapPixelBytes = pixels;

			if (pasteType == PasteType.All || pasteType == PasteType.Colours)
			{
				if (cbxCellColours.Checked)
					if (MultiLineColours(ref inks, ref papers))
						cbxCellColours.Checked = false;

				bitmapData_.BitmapInkBytes = inks;
				bitmapData_.BitmapPaperBytes = papers;
				UpdateColourSelections();
			}
			EndCommand();
		}

		/// <summary>
		/// Asks only when there are uncommitted edits; answering No cancels the paste before any
		/// history or data changes.
		/// </summary>
		private bool ConfirmModifyCharacter(PasteType pasteType)
		{
			if (modified_)
			{
				DialogResult result = CentredMessageBox.Show(this, "Character has been modified." + Environment.NewLine + Environment.NewLine + "Do you want to overwrite the changes?", "Paste", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				return (result == DialogResult.Yes);
			}
			return true;
		}

		/// <summary>
		/// Writes the 24-byte block that PasteCustomData reads: 8 pixel bytes, then 8 ink bytes,
		/// then 8 paper bytes.
		/// </summary>
		private void btnCopy_Click(object sender, EventArgs e)
		{
			byte[] pixels = bitmapData_.BitmapPixelBytes;
			byte[] inks = bitmapData_.BitmapInkBytes;
			byte[] papers = bitmapData_.BitmapPaperBytes;

			byte[] data = new byte[numberOfLines * 3];
			pixels.CopyTo(data, 0);
			inks.CopyTo(data, numberOfLines);
			papers.CopyTo(data, 2 * numberOfLines);

			Clipboard.SetData(clipboardFormat, data);
		}

		/// <summary>
		/// Shrinks the on-screen grid back to one pixel per cell. The 129-pixel image gives (129 −
		/// 1) / 16 = 8 pixels per side, and each is sampled at (1 + 16x, 1 + 16y), just inside the
		/// grid line and clear of the X. Cell (2, 3) reads screen pixel (33, 49) and yields that
		/// cell's ink or paper colour.
		/// </summary>
		private Bitmap GetCurrentBitmap()
		{
			Bitmap bigPixels = new Bitmap(pictureBox.Image);

			int pixels_x = (bigPixels.Width - 1) / displayPixelSize;
			int pixels_y = (bigPixels.Height - 1) / displayPixelSize;

			Bitmap pixels = new Bitmap(pixels_x, pixels_y);

			for (int y = 0; y < pixelsDown; ++y)
			{
				int yy = gridBorder + y * displayPixelSize;

				for (int x = 0; x < pixelsAcross; ++x)
				{
					Color c = bigPixels.GetPixel(gridBorder + x * displayPixelSize, yy);
					pixels.SetPixel(x, y, c);
				}
			}

			bigPixels.Dispose();

			return pixels;
		}

		/// <summary>
		/// Also restores the normal icon when the pointer leaves while the button is still pressed,
		/// since MouseUp would then not reset it.
		/// </summary>
		private void btnCopy_MouseLeave(object sender, EventArgs e)
		{
			btnCopy.BackgroundImage = Icons.Copy;
			ClearToolTip();
		}

		/// <summary>
		/// Returns the first child ListBox whose Tag, read as hexadecimal, equals col (Tag "A"
		/// matches col 10), or null if none does. Every child ListBox needs a Tag that parses as
		/// hexadecimal, or the conversion throws.
		/// </summary>
		private ListBox FindListBox(int col)
		{
			ListBox res = null;
			foreach (Control ctrl in Controls)
				if (ctrl is ListBox)
				{
					string tag = ctrl.Tag.ToString();
					int tc = Convert.ToInt32(tag, 16);
					if (col == tc)
					{
						res = ctrl as ListBox;
						break;
					}
				}

			return res;
		}

		/// <summary>
		/// Returns the bit's weight when the shape is filled black and 0 otherwise; bit 3 on a
		/// black shape gives 8, so summing over eight shapes builds one byte.
		/// </summary>
		private int BitValue(Microsoft.VisualBasic.PowerPacks.RectangleShape shp, int bit)
		{
			if (shp.FillColor == Color.Black)
				return 1 << bit;
			return 0;
		}

		#endregion

		#endregion

		#region Common Control Methods

		/// <summary>
		/// Ignores the requested width and height so the control always keeps its 226 × 268 layout;
		/// the position still follows x and y.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			base.SetBoundsCore(x, y, DesignWidth, DesignHeight, specified);
		}

		private void EnableCommonControls(bool enabled)
		{
			btnRemovePixels.Enabled = enabled;
			btnInvert.Enabled = enabled;
			btnScrollLeft.Enabled = enabled;
			btnScrollRight.Enabled = enabled;
			btnScrollDown.Enabled = enabled;
			btnScrollUp.Enabled = enabled;
            btnUpLeft.Enabled = enabled;
            btnDownLeft.Enabled = enabled;
            btnUpRight.Enabled = enabled;
            btnDownRight.Enabled = enabled;
			btnCopy.Enabled = enabled;
			btnFlip.Enabled = enabled;
            btnMirror.Enabled = enabled;
            btnRotateLeft.Enabled = enabled;
            btnRotateRight.Enabled = enabled;
            btnRemoveColour.Enabled = enabled;
            btnSwapColours.Enabled = enabled;
			btnSetBorderLeft.Enabled = enabled;
			btnSetBorderTop.Enabled = enabled;
			btnSetBorderBottom.Enabled = enabled;
			btnSetBorderRight.Enabled = enabled;
			btnResetBorderLeft.Enabled = enabled;
			btnResetBorderTop.Enabled = enabled;
			btnResetBorderBottom.Enabled = enabled;
			btnResetBorderRight.Enabled = enabled;
            lblCharacterCode.Enabled = enabled;
			lblInk.Enabled = enabled;
			lblPaper.Enabled = enabled;
			lblUncommittedChanges.Enabled = enabled;
			lblToolTip.Enabled = enabled;
            cbxCellColours.Enabled = enabled;
			cbxAutoCommit.Enabled = enabled;

			inkControls_[0].Enabled = enabled;
			paperControls_[0].Enabled = enabled;
			for (int i = 1; i < numberOfLines; ++i)
			{
				inkControls_[i].Enabled = enabled & !cbxCellColours.Checked;
				paperControls_[i].Enabled = enabled & !cbxCellColours.Checked;
			}

			if (enabled)
			{
				btnRemovePixels.BackgroundImage = Icons.RemovePixels;
				btnInvert.BackgroundImage = Icons.Invert;
				btnScrollLeft.BackgroundImage = Icons.ScrollLeft;
				btnScrollRight.BackgroundImage = Icons.ScrollRight;
				btnScrollDown.BackgroundImage = Icons.ScrollDown;
				btnScrollUp.BackgroundImage = Icons.ScrollUp;
                btnUpLeft.BackgroundImage = Icons.ScrollUpLeft;
                btnDownLeft.BackgroundImage = Icons.ScrollDownLeft;
                btnUpRight.BackgroundImage = Icons.ScrollUpRight;
                btnDownRight.BackgroundImage = Icons.ScrollDownRight;
				btnCopy.BackgroundImage = Icons.Copy;
                btnFlip.BackgroundImage = Icons.Flip;
                btnMirror.BackgroundImage = Icons.Mirror;
                btnRotateLeft.BackgroundImage = Icons.RotateLeft;
                btnRotateRight.BackgroundImage = Icons.RotateRight;
				btnRemoveColour.BackgroundImage = Icons.RemoveColours;
				btnSwapColours.BackgroundImage = Icons.SwapColours;
				btnSetBorderLeft.BackgroundImage = Icons.SetBorderLeft;
				btnSetBorderTop.BackgroundImage = Icons.SetBorderTop;
				btnSetBorderBottom.BackgroundImage = Icons.SetBorderBottom;
				btnSetBorderRight.BackgroundImage = Icons.SetBorderRight;
				btnResetBorderLeft.BackgroundImage = Icons.ResetBorderLeft;
				btnResetBorderTop.BackgroundImage = Icons.ResetBorderTop;
				btnResetBorderBottom.BackgroundImage = Icons.ResetBorderBottom;
				btnResetBorderRight.BackgroundImage = Icons.ResetBorderRight;
			}
			else
			{
				btnRemovePixels.BackgroundImage = Icons.RemovePixelsDisabled;
				btnInvert.BackgroundImage = Icons.InvertDisabled;
				btnScrollLeft.BackgroundImage = Icons.ScrollLeftDisabled;
				btnScrollRight.BackgroundImage = Icons.ScrollRightDisabled;
				btnScrollDown.BackgroundImage = Icons.ScrollDownDisabled;
				btnScrollUp.BackgroundImage = Icons.ScrollUpDisabled;
                btnUpLeft.BackgroundImage = Icons.ScrollUpLeftDisabled;
                btnDownLeft.BackgroundImage = Icons.ScrollDownLeftDisabled;
                btnUpRight.BackgroundImage = Icons.ScrollUpRightDisabled;
                btnDownRight.BackgroundImage = Icons.ScrollDownRightDisabled;
				btnCopy.BackgroundImage = Icons.CopyDisabled;
                btnFlip.BackgroundImage = Icons.FlipDisabled;
                btnMirror.BackgroundImage = Icons.MirrorDisabled;
                btnRotateLeft.BackgroundImage = Icons.RotateLeftDisabled;
                btnRotateRight.BackgroundImage = Icons.RotateRightDisabled;
				btnRemoveColour.BackgroundImage = Icons.RemoveColoursDisabled;
				btnSwapColours.BackgroundImage = Icons.SwapColoursDisabled;
				btnSetBorderLeft.BackgroundImage = Icons.SetBorderLeftDisabled;
				btnSetBorderTop.BackgroundImage = Icons.SetBorderTopDisabled;
				btnSetBorderBottom.BackgroundImage = Icons.SetBorderBottomDisabled;
				btnSetBorderRight.BackgroundImage = Icons.SetBorderRightDisabled;
				btnResetBorderLeft.BackgroundImage = Icons.ResetBorderLeftDisabled;
				btnResetBorderTop.BackgroundImage = Icons.ResetBorderTopDisabled;
				btnResetBorderBottom.BackgroundImage = Icons.ResetBorderBottomDisabled;
				btnResetBorderRight.BackgroundImage = Icons.ResetBorderRightDisabled;
			}

			EnablePasteControl(enabled);
			EnableSaveReloadControls(enabled);
			EnableUndoRedoControls(enabled);
        }

		private void EnablePasteControl(bool enabled)
		{
			// The paste icon is live only when the control is enabled and the clipboard holds data
			// it can use.
			if (enabled && pasteDataAvailable_)
				btnPaste.BackgroundImage = Icons.Paste;
			else
				btnPaste.BackgroundImage = Icons.PasteDisabled;
		}

		private void EnableUndoRedoControls(bool enabled)
		{
			if (enabled && undoHistory_.Count > 0)
				btnUndo.BackgroundImage = Icons.Undo;
			else
				btnUndo.BackgroundImage = Icons.UndoDisabled;

			if (enabled && redoHistory_.Count > 0)
				btnRedo.BackgroundImage = Icons.Redo;
			else
				btnRedo.BackgroundImage = Icons.RedoDisabled;
		}

		/// <summary>
		/// Commit and reload are offered only for pending changes while auto-commit is off.
		/// </summary>
		private void EnableSaveReloadControls(bool enabled)
		{
			if (enabled && modified_ && !cbxAutoCommit.Checked)
			{
				btnCommitChanges.BackgroundImage = Icons.CommitChanges;
				btnReload.BackgroundImage = Icons.Reload;
				btnCommitChanges.Enabled = true;
				btnReload.Enabled = true;
			}
			else
			{
				btnCommitChanges.BackgroundImage = Icons.CommitChangesDisabled;
				btnReload.BackgroundImage = Icons.ReloadDisabled;
				btnCommitChanges.Enabled = false;
				btnReload.Enabled = false;
			}
		}

		/// <summary>
		/// Owner-draws each colour combo item as a swatch. The item index is the colour value, so
		/// index 6 is filled with GetColour(6) = (170, 170, 0); index −1 draws nothing.
		/// </summary>
		private void ColourSelector_DrawItem(object sender, DrawItemEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rc = e.Bounds;

			if (e.Index >= 0)
			{
				SolidBrush brush = new SolidBrush(GetColour(e.Index));
				g.FillRectangle(brush, rc);
				brush.Dispose();
			}
		}

		private byte GetColourValue(Color colour)
		{
			return GetColourValue(colour.ToArgb());
		}

		/// <summary>
		/// Inverse of GetColour: any channel at 0xFF sets the bright bit 8, and each channel at
		/// 0xAA or above sets its own bit (green 4, red 2, blue 1). (255, 255, 0) gives 8 | 4 | 2 =
		/// 14; (170, 0, 170) gives 2 | 1 = 3.
		/// </summary>
		private byte GetColourValue(int colourValue)
		{
			uint r = (uint)((colourValue & 0xFF0000) >> 16);
			uint g = (uint)((colourValue & 0xFF00) >> 8);
			uint b = (uint)(colourValue & 0xFF);

			int intense = ((g == 0xFF) || (r == 0xFF) || (b == 0xFF)) ? 8 : 0;
			int green = (g >= 0xAA) ? 4 : 0;
			int red = (r >= 0xAA) ? 2 : 0;
			int blue = (b >= 0xAA) ? 1 : 0;

			return (byte)(intense | green | red | blue);
		}

		/// <summary>
		/// Bit 0 is blue, bit 1 red, bit 2 green and bit 3 bright. A present channel is 170, or 255
		/// when bright, and an absent one is 0; 13 (8 + 4 + 1) gives red 0, green 255, blue 255.
		/// </summary>
		private Color GetColour(int colourValue)
		{
			int blue = colourValue & 1;
			int red = (colourValue & 2) >> 1;
			int green = (colourValue & 4) >> 2;
			int intense = (colourValue & 8) >> 3;

			int b = blue * (170 + intense * 85);
			int r = red * (170 + intense * 85);
			int g = green * (170 + intense * 85);

			return Color.FromArgb(r, g, b);
		}

		private void Line0Ink_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A snapshot is taken only for a user pick. Inside a command commandInProgress_ blocks
			// it, and when the data byte already equals the selection, the change came from
			// UpdateColourSelections.
			if (!commandInProgress_ && bitmapData_.BitmapInkBytes[0] != Line0Ink.SelectedIndex)
				AddToHistory();

			bitmapData_.BitmapInkBytes[0] = (byte)Line0Ink.SelectedIndex;
			SetCellColours();
			SetModifiedFlag();
			Redraw();
			PerformAutoCommit();
		}

		private void Line1Ink_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeInkColour(1, Line1Ink.SelectedIndex);
		}

		private void ChangeInkColour(int line, int selectedIndex)
		{
			if (!commandInProgress_ && bitmapData_.BitmapInkBytes[line] != selectedIndex)
				AddToHistory();

			bitmapData_.BitmapInkBytes[line] = (byte)selectedIndex;
			SetModifiedFlag();
			Redraw();
			PerformAutoCommit();
		}

		private void Line2Ink_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeInkColour(2, Line2Ink.SelectedIndex);
		}

		private void Line3Ink_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeInkColour(3, Line3Ink.SelectedIndex);
		}

		private void Line4Ink_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeInkColour(4, Line4Ink.SelectedIndex);
		}

		private void Line5Ink_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeInkColour(5, Line5Ink.SelectedIndex);
		}

		private void Line6Ink_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeInkColour(6, Line6Ink.SelectedIndex);
		}

		private void Line7Ink_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeInkColour(7, Line7Ink.SelectedIndex);
		}

		private void Line0Paper_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!commandInProgress_ && bitmapData_.BitmapPaperBytes[0] != Line0Paper.SelectedIndex)
				AddToHistory();

			bitmapData_.BitmapPaperBytes[0] = (byte)Line0Paper.SelectedIndex;
			SetCellColours();
			SetModifiedFlag();
			Redraw();
			PerformAutoCommit();
		}

		private void ChangePaperColour(int line, int selectedIndex)
		{
			if (!commandInProgress_ && bitmapData_.BitmapPaperBytes[line] != selectedIndex)
				AddToHistory();

			bitmapData_.BitmapPaperBytes[line] = (byte)selectedIndex;
			SetModifiedFlag();
			Redraw();
			PerformAutoCommit();
		}

		private void Line1Paper_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePaperColour(1, Line1Paper.SelectedIndex);
		}

		private void Line2Paper_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePaperColour(2, Line2Paper.SelectedIndex);
		}

		private void Line3Paper_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePaperColour(3, Line3Paper.SelectedIndex);
		}

		private void Line4Paper_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePaperColour(4, Line4Paper.SelectedIndex);
		}

		private void Line5Paper_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePaperColour(5, Line5Paper.SelectedIndex);
		}

		private void Line6Paper_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePaperColour(6, Line6Paper.SelectedIndex);
		}

		private void Line7Paper_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePaperColour(7, Line7Paper.SelectedIndex);
		}

		/// <summary>
		/// Creates new brushes on every call; the caller must dispose both.
		/// </summary>
		private void GetLineColours(int line, out SolidBrush inkBrush, out SolidBrush paperBrush)
		{
			byte inkColour = GetInk(line);
			byte paperColour = GetPaper(line);
			inkBrush = new SolidBrush(GetColour(inkColour));
			paperBrush = new SolidBrush(GetColour(paperColour));
		}

		private void SetCellColours()
		{
			bool changed = false;
			if (cbxCellColours.Checked)
			{
				for (int i = 1; i < numberOfLines; ++i)
				{
					if (inkControls_[i].SelectedIndex != inkControls_[0].SelectedIndex || paperControls_[i].SelectedIndex != paperControls_[0].SelectedIndex)
						changed = true;

					inkControls_[i].SelectedIndex = inkControls_[0].SelectedIndex;
					paperControls_[i].SelectedIndex = paperControls_[0].SelectedIndex;
				}
				if (changed)
					SetModifiedFlag();
			}
		}

		/// <summary>
		/// Setting this or AutoCommit changes the check box, which runs its CheckedChanged handler
		/// just as a click would.
		/// </summary>
		public bool CellColours
		{
			get { return cbxCellColours.Checked; }
			set { cbxCellColours.Checked = value; }
		}

		public bool AutoCommit
		{
			get { return cbxAutoCommit.Checked; }
			set { cbxAutoCommit.Checked = value; }
		}

		private void cbxCellColours_CheckedChanged(object sender, EventArgs e)
		{
			for (int i = 1; i < numberOfLines; ++i)
			{
				inkControls_[i].Enabled = !cbxCellColours.Checked;
				paperControls_[i].Enabled = !cbxCellColours.Checked;
			}

			if (cbxCellColours.Checked)
			{
				SetCellColours();

				if (cbxAutoCommit.Checked)
					CommitChanges();
			}
		}

		private void btnSwapColours_Click(object sender, EventArgs e)
		{
			StartCommand();
			int linesToProcess = (cbxCellColours.Checked) ? 1 : numberOfLines;
			for (int i = 0; i < linesToProcess; ++i)
			{
				int ink = inkControls_[i].SelectedIndex;
				int paper = paperControls_[i].SelectedIndex;
				inkControls_[i].SelectedIndex = paper;
				paperControls_[i].SelectedIndex = ink;
			}
			EndCommand();
		}

		/// <summary>
		/// Setting a title means a new character is being shown, so the undo and redo history are
		/// cleared.
		/// </summary>
		public string Title
		{
			set
			{
			    lblCharacterCode.Text = value;
				ClearHistory();
			}
		}

		/// <summary>
		/// Hints appear in lblToolTip: each button's MouseEnter sets the text and its MouseLeave
		/// clears it.
		/// </summary>
		private void SetToolTip(string text)
		{
			lblToolTip.Text = text;
		}

		private void ClearToolTip()
		{
			lblToolTip.Text = "";
		}

		private void btnRemovePixels_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Reset Pixels");
		}

		private void btnRemovePixels_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnInvert_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Invert Pixels");
		}

		private void btnInvert_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

        private void btnScrollLeft_MouseEnter(object sender, EventArgs e)
        {
			SetToolTip("Scroll Left");
        }

        private void btnScrollLeft_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

        private void btnScrollDown_MouseEnter(object sender, EventArgs e)
        {
			SetToolTip("Scroll Down");
        }

        private void btnScrollDown_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

        private void btnScrollUp_MouseEnter(object sender, EventArgs e)
        {
			SetToolTip("Scroll Up");
        }

        private void btnScrollUp_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

        private void btnScrollRight_MouseEnter(object sender, EventArgs e)
        {
			SetToolTip("Scroll Right");
        }

        private void btnScrollRight_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

        private void btnCopy_MouseEnter(object sender, EventArgs e)
        {
			SetToolTip("Copy");
        }

		private void btnPaste_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Paste");
		}

        private void btnPaste_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

		private void btnUpLeft_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Scroll Up-Left");
		}

		private void btnUpLeft_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnDownLeft_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Scroll Down-Left");
		}

		private void btnDownLeft_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnUpRight_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Scroll Up-Right");
		}

		private void btnUpRight_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnDownRight_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Scroll Down-Right");
		}

		private void btnDownRight_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnFlip_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Flip");
		}

		private void btnFlip_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnMirror_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Mirror Pixels");
		}

        private void btnMirror_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

        private void btnRotateLeft_MouseEnter(object sender, EventArgs e)
        {
			SetToolTip("Rotate Pixels Left");
        }

        private void btnRotateLeft_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

        private void btnRotateRight_MouseEnter(object sender, EventArgs e)
        {
			SetToolTip("Rotate Pixels Right");
        }

        private void btnRotateRight_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

        private void btnBlackWhite_MouseEnter(object sender, EventArgs e)
        {
            SetToolTip("Remove Colours");
        }

        private void btnBlackWhite_MouseLeave(object sender, EventArgs e)
        {
			ClearToolTip();
        }

        private void btnSwapColours_MouseEnter(object sender, EventArgs e)
        {
			SetToolTip("Swap Colours");
        }

		private void btnSwapColours_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnCommitChanges_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Commit Changes");
		}

		private void btnCommitChanges_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnReload_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Reload Character");
		}

		private void btnReload_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnBorderLeft_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Set Left Border Pixels");
		}

		private void btnBorderLeft_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnBorderBottom_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Set Bottom Border Pixels");
		}

		private void btnBorderBottom_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnBorderTop_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Set Top Border Pixels");
		}

		private void btnBorderTop_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnBorderRight_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Set Right Border Pixels");
		}

		private void btnBorderRight_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnPastePixels_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Paste Pixels");
		}

		private void btnPastePixels_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnPasteColours_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Paste Colours");
		}

		private void btnPasteColours_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnResetBorderLeft_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Reset Left Border Pixels");
		}

		private void btnResetBorderLeft_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnResetBorderBottom_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Reset Bottom Border Pixels");
		}

		private void btnResetBorderBottom_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnResetBorderTop_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Reset Top Border Pixels");
		}

		private void btnResetBorderTop_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnResetBorderRight_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Reset Right Border Pixels");
		}

		private void btnResetBorderRight_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnUndo_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Undo");
		}

		private void btnUndo_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void btnRedo_MouseEnter(object sender, EventArgs e)
		{
			SetToolTip("Redo");
		}

		private void btnRedo_MouseLeave(object sender, EventArgs e)
		{
			ClearToolTip();
		}

		private void UpdateColourSelections()
		{
			int linesToProcess = (cbxCellColours.Checked) ? 1 : numberOfLines;
			for (int line = 0; line < linesToProcess; ++line)
			{
				inkControls_[line].SelectedIndex = bitmapData_.BitmapInkBytes[line];
				paperControls_[line].SelectedIndex = bitmapData_.BitmapPaperBytes[line];
			}
		}

		/// <summary>
		/// Restores black ink on bright white paper through the combos, so the change joins this
		/// command's single undo step.
		/// </summary>
		private void btnRemoveColour_Click(object sender, EventArgs e)
		{
			StartCommand();
			int linesToProcess = (cbxCellColours.Checked) ? 1 : numberOfLines;
			for (int line = 0; line < linesToProcess; ++line)
			{
				inkControls_[line].SelectedIndex = Black;
				paperControls_[line].SelectedIndex = BrightWhite;
			}
			EndCommand();
		}

		/// <summary>
		/// The border buttons set or reset a whole edge of the character through BitmapData; each
		/// click is one command and one undo step.
		/// </summary>
		private void btnBorderLeft_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.BorderLeft(BitmapData.BitStatus.Set);
			EndCommand();
		}

		private void btnBorderBottom_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.BorderBottom(BitmapData.BitStatus.Set);
			EndCommand();
		}

		private void btnBorderTop_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.BorderTop(BitmapData.BitStatus.Set);
			EndCommand();
		}

		private void btnBorderRight_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.BorderRight(BitmapData.BitStatus.Set);
			EndCommand();
		}

		private void btnResetBorderLeft_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.BorderLeft(BitmapData.BitStatus.Reset);
			EndCommand();
		}

		private void btnResetBorderBottom_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.BorderBottom(BitmapData.BitStatus.Reset);
			EndCommand();
		}

		private void btnResetBorderTop_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.BorderTop(BitmapData.BitStatus.Reset);
			EndCommand();
		}

		private void btnResetBorderRight_Click(object sender, EventArgs e)
		{
			StartCommand();
			bitmapData_.BorderRight(BitmapData.BitStatus.Reset);
			EndCommand();
		}

		private void btnCommitChanges_Click(object sender, EventArgs e)
		{
			CommitChanges();
		}

		/// <summary>
		/// Raises the event only when something is modified, and nothing happens with no handler
		/// attached; this method does not clear modified_.
		/// </summary>
		private void CommitChanges()
		{
			if (!modified_)
				return;
			if (CharacterEdited != null)
			{
				CharacterEditedEventArgs eventArgs = new CharacterEditedEventArgs(CharacterEditedEventArgs.CommandType.CommitChanges);
				CharacterEdited(eventArgs);
			}
		}

		/// <summary>
		/// Unlike CommitChanges, Reload is raised even when nothing is modified.
		/// </summary>
		private void btnReload_Click(object sender, EventArgs e)
		{
			if (CharacterEdited != null)
			{
				CharacterEditedEventArgs eventArgs = new CharacterEditedEventArgs(CharacterEditedEventArgs.CommandType.Reload);
				CharacterEdited(eventArgs);
			}
		}

        /// <summary>
        /// Any control wired to this handler passes focus to the picture box as soon as it is
        /// entered.
        /// </summary>
        private void btnControl_Enter(object sender, EventArgs e)
        {
			pictureBox.Focus();
        }

        /// <summary>
        /// Turning auto-commit on commits anything pending; turning it off changes nothing until
        /// the next edit.
        /// </summary>
        private void cbxAutoCommit_CheckedChanged(object sender, EventArgs e)
        {
			if (cbxAutoCommit.Checked)
                if (UncommittedChanges)
                    CommitChanges();
        }

		/// <summary>
		/// AddToHistory must run before the flag is set, because it does nothing while a command is
		/// open; the snapshot is therefore the state before the command.
		/// </summary>
		public void StartCommand()
		{
			AddToHistory();
			commandInProgress_ = true;
		}

		/// <summary>
		/// Ends a command without marking the character modified or committing; the snapshot taken
		/// by StartCommand stays on the undo list.
		/// </summary>
		public void ClearCommand()
		{
			Redraw();
			commandInProgress_ = false;
		}

		/// <summary>
		/// Returns at once when no command is open, so an extra call does nothing. The flag is
		/// cleared before PerformAutoCommit, which skips the commit while it is set.
		/// </summary>
		public void EndCommand()
		{
			if (!commandInProgress_)
				return;
			SetModifiedFlag();
			Redraw();
			commandInProgress_ = false;
			PerformAutoCommit();
		}

		/// <summary>
		/// A new edit discards the redo list; then a new BitmapData built from the current one is
		/// stored and the undo and redo icons are refreshed.
		/// </summary>
		private void AddToHistory()
		{
			if (commandInProgress_)
				return;

			redoHistory_.Clear();
			undoHistory_.Add(new BitmapData(bitmapData_));
			EnableUndoRedoControls(true);

		}

		/// <summary>
		/// Inside a command the commit waits for EndCommand, so a change spanning several lines
		/// raises a single event.
		/// </summary>
		private void PerformAutoCommit()
		{
			if (commandInProgress_)
				return;

			if (cbxAutoCommit.Checked)
				CommitChanges();
		}

		/// <summary>
		/// Shows the disabled icon while the button is pressed as click feedback; MouseUp and
		/// MouseLeave restore it.
		/// </summary>
		private void btnCopy_MouseDown(object sender, MouseEventArgs e)
		{
			btnCopy.BackgroundImage = Icons.CopyDisabled;
		}

		private void btnCopy_MouseUp(object sender, MouseEventArgs e)
		{
			btnCopy.BackgroundImage = Icons.Copy;
		}

		private void btnUndo_Click(object sender, EventArgs e)
		{
			Undo();
		}

		private void btnRedo_Click(object sender, EventArgs e)
		{
			Redo();
		}

		/// <summary>
		/// Moves the current state onto the redo list and restores the latest undo entry through
		/// PixelData, InkData and PaperData, whose setters refresh the colour combos. The restored
		/// state counts as a modification and may be auto-committed.
		/// </summary>
		private void Undo()
		{
			if (undoHistory_.Count > 0)
			{
				redoHistory_.Add(new BitmapData(bitmapData_));

				BitmapData oldData = undoHistory_[undoHistory_.Count - 1];
				PixelData = oldData.BitmapPixelBytes;
				InkData = oldData.BitmapInkBytes;
				PaperData = oldData.BitmapPaperBytes;
				undoHistory_.RemoveAt(undoHistory_.Count - 1);
				SetModifiedFlag();
				PerformAutoCommit();
				Redraw();
			}
			EnableUndoRedoControls(true);
		}

		/// <summary>
		/// Mirror of Undo: the current state goes onto the undo list and the latest redo entry is
		/// restored.
		/// </summary>
		private void Redo()
		{
			if (redoHistory_.Count > 0)
			{
				undoHistory_.Add(new BitmapData(bitmapData_));

				BitmapData oldData = redoHistory_[redoHistory_.Count - 1];
				PixelData = oldData.BitmapPixelBytes;
				InkData = oldData.BitmapInkBytes;
				PaperData = oldData.BitmapPaperBytes;
				redoHistory_.RemoveAt(redoHistory_.Count - 1);
				SetModifiedFlag();
				PerformAutoCommit();
				Redraw();
			}
			EnableUndoRedoControls(true);
		}

		#endregion
	}
}
