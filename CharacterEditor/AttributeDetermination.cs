/*
 * Reduces an 8x8 image to two colours per line. Each pixel is snapped to the nearest of 16 palette
 * colours. Counts over the whole image pick a preferred paper and a fallback ink. Each line's own
 * counts then pick that line's paper and ink, and its pixel bits are set by colour distance.
 * MostUsedFirst ranks colours, while NearestColour, Distance and GetColour compare palette entries
 * as RGB.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AttributeDeterminationNS
{
	/// <summary>
	/// Turns an 8x8 image into a character: a pixel byte for each line plus the ink and
	/// paper colour of each line, in the 16 colour palette (bit 0 blue, bit 1 red,
	/// bit 2 green, bit 3 bright).
	/// </summary>
	public class AttributeDetermination
	{
		private const int numberOfLines = 8;
		private const int pixelsAcross = 8;
		private const int numberOfColours = 16;
		private const byte Black = 0;
		private const byte BrightWhite = 15;

		/// <summary>
		/// Each image pixel takes the nearest palette colour. The image's most used colour is
		/// the preferred paper. In each line the two most used colours become paper and ink
		/// (the preferred paper when present, else the more used, is the paper); a pixel bit
		/// is set where the pixel is nearer the ink than the paper.
		/// </summary>
		public void ProcessImage(Bitmap image, ref byte[] pixels, ref byte[] inks, ref byte[] papers)
		{
			int[,] colours = new int[numberOfLines, pixelsAcross];
			int[] imageCounts = new int[numberOfColours];
			for (int line = 0; line < numberOfLines; ++line)
				for (int col = 0; col < pixelsAcross; ++col)
				{
					colours[line, col] = NearestColour(image.GetPixel(col, line));
					++imageCounts[colours[line, col]];
				}

			List<int> imageOrder = MostUsedFirst(imageCounts);
			int imagePaper = imageOrder[0];
			// An image of a single colour has no second colour, so ink falls back to bright white
			// on black paper and to black on any other paper.
			int imageInk = (imageOrder.Count > 1) ? imageOrder[1] : ((imagePaper == Black) ? BrightWhite : Black);

			for (int line = 0; line < numberOfLines; ++line)
			{
				int[] lineCounts = new int[numberOfColours];
				for (int col = 0; col < pixelsAcross; ++col)
					++lineCounts[colours[line, col]];

				List<int> lineOrder = MostUsedFirst(lineCounts);
				int paper, ink;
				if (lineOrder.Count == 1)
				{
					paper = imagePaper;
					ink = (lineOrder[0] == imagePaper) ? imageInk : lineOrder[0];
				}
				else if (lineOrder[1] == imagePaper)
				{
					// The preferred paper stays the paper even when it is only the line's second
					// colour; e.g. six pixels of 2 and two of 15 on a paper-15 image give paper 15
					// and ink 2.
					paper = lineOrder[1];
					ink = lineOrder[0];
				}
				else
				{
					paper = lineOrder[0];
					ink = lineOrder[1];
				}

				byte bits = 0;
				// Colours beyond the chosen two go to whichever is nearer, and a tie goes to
				// paper; column 0 sets bit 7.
				for (int col = 0; col < pixelsAcross; ++col)
					if (Distance(GetColour(colours[line, col]), GetColour(ink)) < Distance(GetColour(colours[line, col]), GetColour(paper)))
						bits |= (byte)(1 << (7 - col));

				pixels[line] = bits;
				inks[line] = (byte)ink;
				papers[line] = (byte)paper;
			}
		}

		private static List<int> MostUsedFirst(int[] counts)
		{
			return Enumerable.Range(0, numberOfColours).Where(c => counts[c] > 0).OrderByDescending(c => counts[c]).ThenBy(c => c).ToList();
		}

		private static int NearestColour(Color colour)
		{
			int nearest = 0;
			// Ties keep the lower index, and 8 has the same RGB as 0, so 8 is never returned.
			for (int c = 1; c < numberOfColours; ++c)
				if (Distance(colour, GetColour(c)) < Distance(colour, GetColour(nearest)))
					nearest = c;
			return nearest;
		}

		private static int Distance(Color a, Color b)
		{
			int r = a.R - b.R;
			int g = a.G - b.G;
			int b2 = a.B - b.B;
			return r * r + g * g + b2 * b2;
		}

		private static Color GetColour(int colourValue)
		{
			// Level is 170 for values below 8 and 255 from 8 up; e.g. 10 gives red 255 and 2 gives
			// red 170.
			int level = 170 + ((colourValue & 8) >> 3) * 85;
			int blue = (colourValue & 1) * level;
			int red = ((colourValue & 2) >> 1) * level;
			int green = ((colourValue & 4) >> 2) * level;
			return Color.FromArgb(red, green, blue);
		}
	}
}
