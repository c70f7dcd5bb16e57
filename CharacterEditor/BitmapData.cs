/*
 * Holds one editable character as three parallel 8-entry arrays of pixels, inks and papers, with
 * index 0 as the top line. Every edit works in place on those arrays. The colour-free operations
 * touch only the pixel bytes, while Flip and the vertical scrolls (through MoveLines) move all
 * three arrays together so each line keeps its colours. The diagonal scrolls run a vertical scroll
 * and then a horizontal one.
 */
namespace CharacterEditorNS
{
	/// <summary>
	/// The data of one character: a pixel byte for each of its 8 lines (bit 7 is the
	/// leftmost pixel) and the ink and paper colour of each line.
	/// The scrolls wrap around: what leaves one edge comes back at the opposite edge,
	/// and the vertical scrolls carry each line's colours with its pixels.
	/// The rotations turn the pixels a quarter turn; the line colours stay in place.
	/// </summary>
	internal class BitmapData
	{
		public enum BitStatus { Set, Reset };

		private const int numberOfLines = 8;
		private const byte Black = 0;
		private const byte BrightWhite = 15;

		/// <summary>
		/// The three arrays are never replaced, only written into, so an array taken from a getter
		/// stays the live data and sees later edits.
		/// </summary>
		private byte[] pixelBytes_ = new byte[numberOfLines];
		private byte[] inkBytes_ = new byte[numberOfLines];
		private byte[] paperBytes_ = new byte[numberOfLines];

		public BitmapData()
		{
			for (int line = 0; line < numberOfLines; ++line)
			{
				inkBytes_[line] = Black;
				paperBytes_[line] = BrightWhite;
			}
		}

		public BitmapData(BitmapData bitmapData)
		{
			bitmapData.pixelBytes_.CopyTo(pixelBytes_, 0);
			bitmapData.inkBytes_.CopyTo(inkBytes_, 0);
			bitmapData.paperBytes_.CopyTo(paperBytes_, 0);
		}

		public byte[] BitmapPixelBytes
		{
			get { return pixelBytes_; }
			// CopyTo fills the existing array, so a value longer than 8 throws and a shorter one
			// leaves the remaining lines as they were.
			set { value.CopyTo(pixelBytes_, 0); }
		}

		public byte[] BitmapInkBytes
		{
			get { return inkBytes_; }
			set { value.CopyTo(inkBytes_, 0); }
		}

		public byte[] BitmapPaperBytes
		{
			get { return paperBytes_; }
			set { value.CopyTo(paperBytes_, 0); }
		}

		public void Invert()
		{
			for (int line = 0; line < numberOfLines; ++line)
				pixelBytes_[line] ^= 0xFF;
		}

		public void Mirror()
		{
			for (int line = 0; line < numberOfLines; ++line)
			{
				byte mirrored = 0;
				for (int bit = 0; bit < 8; ++bit)
					if ((pixelBytes_[line] & (1 << bit)) != 0)
						mirrored |= (byte)(1 << (7 - bit));
				pixelBytes_[line] = mirrored;
			}
		}

		public void Flip()
		{
			System.Array.Reverse(pixelBytes_);
			System.Array.Reverse(inkBytes_);
			System.Array.Reverse(paperBytes_);
		}

		public void ClearPixels()
		{
			for (int line = 0; line < numberOfLines; ++line)
				pixelBytes_[line] = 0;
		}

		public void ScrollUp()
		{
			MoveLines(1);
		}

		public void ScrollDown()
		{
			MoveLines(numberOfLines - 1);
		}

		public void ScrollLeft()
		{
			for (int line = 0; line < numberOfLines; ++line)
				pixelBytes_[line] = (byte)((pixelBytes_[line] << 1) | (pixelBytes_[line] >> 7));
		}

		public void ScrollRight()
		{
			for (int line = 0; line < numberOfLines; ++line)
				pixelBytes_[line] = (byte)((pixelBytes_[line] >> 1) | (pixelBytes_[line] << 7));
		}

		public void ScrollUpLeft()
		{
			ScrollUp();
			ScrollLeft();
		}

		public void ScrollUpRight()
		{
			ScrollUp();
			ScrollRight();
		}

		public void ScrollDownLeft()
		{
			ScrollDown();
			ScrollLeft();
		}

		public void ScrollDownRight()
		{
			ScrollDown();
			ScrollRight();
		}

		/// <summary>
		/// Turns the pixels a quarter turn clockwise
		/// </summary>
		public void RotateRight()
		{
			// The copy is read while the live array is written, because every new line takes one
			// bit from each old line. New row r, column c is old row 7-c, column r, so the
			// top-left pixel moves to the top-right.
			byte[] old = (byte[])pixelBytes_.Clone();
			for (int line = 0; line < numberOfLines; ++line)
			{
				byte rotated = 0;
				for (int col = 0; col < 8; ++col)
					if ((old[7 - col] & (1 << (7 - line))) != 0)
						rotated |= (byte)(1 << (7 - col));
				pixelBytes_[line] = rotated;
			}
		}

		/// <summary>
		/// Turns the pixels a quarter turn anticlockwise
		/// </summary>
		public void RotateLeft()
		{
			byte[] old = (byte[])pixelBytes_.Clone();
			for (int line = 0; line < numberOfLines; ++line)
			{
				byte rotated = 0;
				for (int col = 0; col < 8; ++col)
					if ((old[col] & (1 << line)) != 0)
						rotated |= (byte)(1 << (7 - col));
				pixelBytes_[line] = rotated;
			}
		}

		public void BorderLeft(BitStatus status)
		{
			SetColumn(0x80, status);
		}

		public void BorderRight(BitStatus status)
		{
			SetColumn(0x01, status);
		}

		public void BorderTop(BitStatus status)
		{
			pixelBytes_[0] = (status == BitStatus.Set) ? (byte)0xFF : (byte)0;
		}

		public void BorderBottom(BitStatus status)
		{
			pixelBytes_[numberOfLines - 1] = (status == BitStatus.Set) ? (byte)0xFF : (byte)0;
		}

		private void SetColumn(byte mask, BitStatus status)
		{
			for (int line = 0; line < numberOfLines; ++line)
				if (status == BitStatus.Set)
					pixelBytes_[line] |= mask;
				else
					pixelBytes_[line] &= (byte)~mask;
		}

		/// <summary>
		/// Moves every line, with its colours, up by the given number of lines; the lines leaving the top come back at the bottom
		/// </summary>
		private void MoveLines(int step)
		{
			byte[][] arrays = { pixelBytes_, inkBytes_, paperBytes_ };
			foreach (byte[] bytes in arrays)
			{
				byte[] old = (byte[])bytes.Clone();
				for (int line = 0; line < numberOfLines; ++line)
					bytes[line] = old[(line + step) % numberOfLines];
			}
		}
	}
}
