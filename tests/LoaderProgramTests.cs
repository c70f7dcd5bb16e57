using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CharacterDesignerNS;
using Xunit;

namespace ChromaProgramEnhancementCreator.Tests
{
	// The Chroma loader programs that Create Output writes, read as the ZX81 and ZX80 ROMs read them
	// (the layouts are in the Loaders/*.asm templates)
	public class LoaderProgramTests : IDisposable
	{
		// Two characters: 'A' (38) and its inverse (64 + 38), pattern bytes already inverted for the latter
		private static readonly byte[] CharacterData =
			{ 38, 0x18, 0x3C, 0x66, 0x7E, 0x66, 0x66, 0x00, 0x00, 102, 0xE7, 0xC3, 0x99, 0x81, 0x99, 0x99, 0xFF, 0xFF, 128 };

		// Default colours for all 128 characters, then characters 28-37 (the digits), border colour 5
		private static readonly byte[] ColourData =
			{ 0, 128, 0x70, 0x70, 0x70, 0x70, 0x70, 0x70, 0x70, 0x70, 28, 10, 0x12, 0x34, 0x56, 0x78, 0x9A, 0xBC, 0xDE, 0xF0, 128 + 5 };

		private static readonly byte[] Game = { 44, 38, 50, 42 };    // "GAME" in ZX80 and ZX81 codes alike

		private readonly string folder_;

		public LoaderProgramTests()
		{
			folder_ = Path.Combine(Path.GetTempPath(), "LoaderProgramTests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder_);
		}

		public void Dispose()
		{
			Directory.Delete(folder_, true);
		}

		private static int Word(byte[] image, int index)
		{
			// Reads a little-endian 16-bit word, as the system variables store them; bytes 0x82,
			// 0x40 give 16514.
			return image[index] | (image[index + 1] << 8);
		}

		private static byte[] Part(byte[] image, int index, int length)
		{
			// A read past the end returns fewer bytes, so a mismatch shows as an assert failure
			// rather than an exception.
			return image.Skip(index).Take(length).ToArray();
		}

		private byte[] CreateOutput(string fileName, string name, bool zx81, bool character, string format, byte iRegister)
		{
			string path = Path.Combine(folder_, fileName);
			Assert.Equal(ProgramCreator.Status.Success, new ProgramCreator().CreateOutput(path, name, zx81,
				character, !character, false, CharacterData, ColourData, null, format, iRegister));
			return File.ReadAllBytes(path);
		}

		[Theory]
		[InlineData(true, "QS", 0)]
		[InlineData(true, "Chr128", 37)]
		[InlineData(false, "QS", 0)]
		public void ZX81LoaderRunsItsCodeAfterLoadThenLoadsTheProgram(bool character, string format, byte iRegister)
		{
			byte[] image = CreateOutput("LOADER.p", " game ", true, character, format, iRegister);
			byte[] template = !character ? CharacterDesignerNS.Properties.Resources.Chroma81_ColourLoader
				: format == "QS" ? CharacterDesignerNS.Properties.Resources.Chroma81_CharacterLoader_QS
				: CharacterDesignerNS.Properties.Resources.Chroma81_CharacterLoader_CHR128;
			byte[] data = character ? CharacterData : ColourData;
			// A .p file begins at the system variable VERSN, address 16393, so address a sits at
			// image index a - 16393.
			const int start = 16393;

			// The lines, from 16509: each one's length leads to the next, up to the display file
			int dFile = Word(image, 3);
			List<int> lines = new List<int>();
			// Each line is a big-endian line number, a little-endian length of the rest, and then
			// the rest, so the next line starts 4 + length later. Program lines begin at 16509.
			for (int line = 16509; line < dFile; line += 4 + Word(image, line - start + 2))
			{
				lines.Add(line - start);
			}
			Assert.Equal(new[] { 10, 20, 30 }, lines.Select(index => image[index] * 256 + image[index + 1]));
			// The last line must end exactly where the display file begins.
			Assert.Equal(dFile - start, lines[2] + 4 + Word(image, lines[2] + 2));

			// Line 10: REM, the template's code from 16514 (with the I value at 16518), the data, NEWLINE
			bool iValue = character && format != "QS";
			Assert.Equal(234, image[120]);
			Assert.Equal(template.Skip(121).Select((value, index) => iValue && index + 121 == 125 ? iRegister : value),
				Part(image, 121, template.Length - 121));
			if (iValue)
			{
				Assert.Equal(iRegister, image[125]);
			}
			Assert.Equal(data, Part(image, template.Length, data.Length));
			Assert.Equal(template.Length + data.Length + 1, lines[1]);
			Assert.Equal(118, image[lines[1] - 1]);

			// Line 20: RAND USR 16514, digits and floating-point form, where the ROM goes on after LOAD (NXTLIN)
			Assert.Equal(lines[1] + start, Word(image, 32));
			Assert.Equal(new byte[] { 249, 212, 29, 34, 33, 29, 32, 126 }, Part(image, lines[1] + 4, 8));
			byte[] number = Part(image, lines[1] + 12, 5);
			// This is the ZX81's five-byte number: an exponent biased by 128, then a 32-bit
			// mantissa whose top bit is stored as the sign but always counts as 1. Since 16514
			// lies between 2^14 and 2^15, the exponent byte is 143.
			double address = ((number[1] | 0x80) * 16777216.0 + number[2] * 65536 + number[3] * 256 + number[4]) * Math.Pow(2, number[0] - 128 - 32);
			Assert.Equal(16514, address);
			Assert.Equal(118, image[lines[2] - 1]);

			// Line 30: LOAD "GAME"
			Assert.Equal(new byte[] { 239, 11 }.Concat(Game).Concat(new byte[] { 11, 118 }), Part(image, lines[2] + 4, 8));

			// A collapsed display file (D_FILE, DF_CC), the variables' end marker (VARS), then E_LINE
			Assert.Equal(Enumerable.Repeat((byte)118, 25), Part(image, dFile - start, 25));
			Assert.Equal(dFile + 1, Word(image, 5));
			Assert.Equal(dFile + 25, Word(image, 7));
			// A 128 at VARS marks that there are no variables.
			Assert.Equal(128, image[dFile + 25 - start]);
			// E_LINE, at 16404, is the image's end.
			Assert.Equal(start + image.Length, Word(image, 11));
			Assert.True(Word(image, 13) > Word(image, 11));                      // CH_ADD
			Assert.Equal(Word(image, 11) + 5, Word(image, 17));                   // STKBOT
			Assert.Equal(Word(image, 11) + 5, Word(image, 19));                   // STKEND
		}

		[Theory]
		[InlineData(true, "GAME")]
		[InlineData(true, "")]
		[InlineData(false, "GAME")]
		[InlineData(false, "")]
		public void ZX80LoaderRunsItselfAfterLoadThenLoadsTheNextProgram(bool character, string name)
		{
			byte[] image = CreateOutput("LOADER.o", name, false, character, "Chr128", 200);
			byte[] template = character ? CharacterDesignerNS.Properties.Resources.Chroma80_CharacterLoader_CHR128
				: CharacterDesignerNS.Properties.Resources.Chroma80_ColourLoader;
			byte[] data = character ? CharacterData : ColourData;
			// A .o file starts at 16384, the first system variable.
			const int start = 16384;

			// The variables' end marker at VARS, E_LINE after it and the image's end; VARS is $xx3C
			int eLine = Word(image, 10);
			Assert.Equal(start + image.Length, eLine);
			Assert.Equal(eLine - 1, Word(image, 8));
			Assert.Equal(128, image[image.Length - 1]);
			// A low byte of 0x3D here makes VARS, one below, end in 0x3C.
			Assert.Equal(0x3D, eLine & 255);
			foreach (int index in new[] { 4, 12, 14, 16, 32 })     // P_PTR, D_FILE, DF_EA, DF_END, DEST
			{
				Assert.Equal(eLine, Word(image, index));
			}

			// The lines, from 16424: each ends with NEWLINE; a byte with bit 6 or 7 set ends the program
			List<int> lines = new List<int>();
			// Index 40 is address 16424, where program lines begin.
			int line = 40;
			while ((image[line] & 0xC0) == 0)
			{
				lines.Add(line);
				// Searching from line + 2 skips the line number bytes, which could themselves be
				// 118.
				line = Array.IndexOf(image, (byte)118, line + 2) + 1;
			}
			Assert.Equal(new[] { 10, 20, 30 }, lines.Select(index => image[index] * 256 + image[index + 1]));
			Assert.Equal(128, image[line]);

			// Line 10: RANDOMISE USR(n), n the template's code after the autorun code (index 82)
			Assert.Equal(new byte[] { 0xEF, 0x3A, 0x38, 0x37, 0xDA }, Part(image, 42, 5));
			// The five digit characters hold codes 28 to 37, so subtracting 28 gives each digit;
			// for example, 16466 would put the code at index 82.
			int usr = int.Parse(string.Concat(Part(image, 47, 5).Select(digit => digit - 28)));
			Assert.Equal(new byte[] { 0xD9, 118 }, Part(image, 52, 2));
			Assert.InRange(usr - start, 82, template.Length - 1);

			// Line 20, listed first after LOAD (S_TOP, E_PPC): REM and the byte that runs as LD H,L in the
			// display, which then jumps to $4040 (index 64): a JR to the autorun code at index 82
			Assert.Equal(54, lines[1]);
			Assert.Equal(20, Word(image, 19));
			Assert.Equal(20, Word(image, 6));
			Assert.Equal(new byte[] { 0xFE, 0x65 }, Part(image, 56, 2));
			Assert.True(image[58] >= 0x40);
			// A JR offset counts from the byte after it, index 66, so 82 - 66 = 16 lands on index
			// 82.
			Assert.Equal(new byte[] { 0x18, 82 - 66 }, Part(image, 64, 2));

			// Line 30: LOAD, then the quoted name (index 70) if there is one
			byte[] load = name.Length > 0 ? new byte[] { 1 }.Concat(Game).Concat(new byte[] { 1 }).ToArray() : new byte[0];
			// 0xFC is LOAD and each name quote is byte 1; NEWLINE and the 128 that ends the
			// program follow.
			Assert.Equal(new byte[] { 0xFC }.Concat(load).Concat(new byte[] { 118, 128 }), Part(image, 69, load.Length + 3));

			// The template's code (with the I value at index 186), the data, then padding up to VARS
			Assert.Equal(template.Skip(82).Take(template.Length - 82).Select((value, index) => index + 82 == 186 ? (byte)200 : value),
				Part(image, 82, template.Length - 82));
			if (character)
			{
				Assert.Equal(200, image[186]);
			}
			Assert.Equal(data, Part(image, template.Length, data.Length));
			// Every byte between the data's end and the final 128 is zero.
			Assert.All(image.Skip(template.Length + data.Length).Take(image.Length - 1 - template.Length - data.Length), value => Assert.Equal(0, value));
		}
	}
}
