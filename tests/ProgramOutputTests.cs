/*
 * Tests program-file and tape output by writing real files into a fresh temporary folder for each
 * test and reading them back. Expected bytes are built independently: program images from Image,
 * ZX81 names from Zx81Name, and loader programs from CharacterLoaderProgram and
 * ColourLoaderProgram, which get the same character and colour arrays that the CreateOutput helper
 * passes. ProgramData.LoadFile is tested both as the input side of a round trip and for the
 * lengths it must refuse. ReadTape decodes tape files into one byte array per block, so they can
 * be compared with the same expected bytes as the program files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CharacterDesignerNS;
using Xunit;

namespace ChromaProgramEnhancementCreator.Tests
{
	// The file and tape layer of Create Output and Load Program File: what goes into .p, .p81, .o and .tzx files
	public class ProgramOutputTests : IDisposable
	{
		/// <summary>
		/// Every CreateOutput call passes these arrays, and the expected loader bytes are built
		/// from them too, so their content only has to match on both sides.
		/// </summary>
		private static readonly byte[] CharacterData = { 38, 0x18, 0x3C, 0x7E, 0xFF, 0x81, 0x42, 0x24, 0x18, 128 };
		private static readonly byte[] ColourData = { 0, 128, 0x70, 0x71, 0x72, 0x73, 0x74, 0x75, 0x76, 0x77, 130 };

		private readonly string folder_;

		public ProgramOutputTests()
		{
			// The GUID gives each test instance its own folder, because xUnit builds a new
			// instance for each test case and Dispose deletes the folder afterwards.
			folder_ = Path.Combine(Path.GetTempPath(), "ProgramOutputTests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder_);
		}

		public void Dispose()
		{
			// The delete is recursive, so every file the test wrote is removed with the folder.
			Directory.Delete(folder_, true);
		}

		// A memory image with every byte value in it
		private static byte[] Image(int length)
		{
			// Multiplying by 7, which shares no factor with 256, runs through all 256 byte values
			// before repeating, so any length of 256 or more holds each one; for example, i = 0, 1
			// and 37 give 3, 10 and 6 (262 wrapped).
			return Enumerable.Range(0, length).Select(i => (byte)(i * 7 + 3)).ToArray();
		}

		// A name in ZX81 codes (space 0, $ 13, + 21, . 27, digits 28-37, letters 38-63), last character with bit 7 set
		private static byte[] Zx81Name(string name)
		{
			// Only upper-case letters map into 38-63, and the name must not be empty because the
			// end mark indexes the last code; "GAME" becomes 44, 38, 50, 42 + 128 = 170.
			byte[] codes = name.Select(c =>
				c == ' ' ? 0 :
				c == '$' ? 13 :
				c == '+' ? 21 :
				c == '.' ? 27 :
				char.IsDigit(c) ? 28 + c - '0' :
				38 + c - 'A').Select(code => (byte)code).ToArray();
			codes[codes.Length - 1] |= 128;
			return codes;
		}

		private static byte[] Concat(params byte[][] parts)
		{
			return parts.SelectMany(part => part).ToArray();
		}

		/// <summary>
		/// Every call gets the shared CharacterData and ColourData, and a program is included
		/// exactly when programData is not null; the output path is always inside the test folder.
		/// </summary>
		private ProgramCreator.Status CreateOutput(string fileName, string enteredName, bool zx81, bool character, bool colour, byte[] programData, string format, byte iRegister)
		{
			return new ProgramCreator().CreateOutput(Path.Combine(folder_, fileName), enteredName, zx81,
				character, colour, programData != null, CharacterData, ColourData, programData, format, iRegister);
		}

		// Decodes a TZX file of generalized data blocks: pulses per bit -> bits -> bytes
		private static List<byte[]> ReadTape(string path)
		{
			byte[] tape = File.ReadAllBytes(path);
			// The header must be the ZXTape! signature, its 0x1A byte and version 1.20, which
			// places the first block at offset 10.
			Assert.Equal(new byte[] { (byte)'Z', (byte)'X', (byte)'T', (byte)'a', (byte)'p', (byte)'e', (byte)'!', 0x1A, 1, 20 }, tape.Take(10).ToArray());

			List<byte[]> blocks = new List<byte[]>();
			int position = 10;

			while (position < tape.Length)
			{
				// Every block must be a generalized data block (ID 0x19); its four-byte length
				// counts from after the ID and the length field, hence the extra 5 in end.
				Assert.Equal(0x19, tape[position]);
				int end = position + 5 + BitConverter.ToInt32(tape, position + 1);
				int p = position + 7;                                // after the ID, the length and the pause
				Assert.Equal(0, BitConverter.ToInt32(tape, p));      // no pilot or sync symbols
				// After the pilot symbol count and the two pilot alphabet bytes come the data
				// symbol count at p + 6 and the maximum pulses per symbol at p + 10; the alphabet
				// must have two symbols, so each symbol is one bit.
				int bits = BitConverter.ToInt32(tape, p + 6);
				int maxPulses = tape[p + 10];
				Assert.Equal(2, tape[p + 11]);
				p += 12;

				int[] pulsesOfSymbol = new int[2];
				for (int symbol = 0; symbol < 2; symbol++)
				{
					Assert.Equal(0, tape[p]);                        // each pulse an edge: symbols end low, so they start high
					// A symbol's pulse list is padded with zero lengths up to maxPulses, so
					// reading stops at the first zero.
					List<int> lengths = Enumerable.Range(0, maxPulses)
						.Select(i => (int)BitConverter.ToUInt16(tape, p + 1 + 2 * i))
						.TakeWhile(length => length != 0).ToList();

					// Pulses of ~150 us high and ~150 us low (T-states at 3.5 MHz), the last low one running on into ~1300 us of silence
					Assert.Equal(0, lengths.Count % 2);
					Assert.All(lengths.Take(lengths.Count - 1), length => Assert.InRange(length, 490, 560));
					// Subtracting 525, a nominal single pulse from the range above, from the last
					// length leaves only the silence.
					Assert.InRange(lengths.Last() - 525, 4200, 4900);

					// Pulses come in high and low pairs, so half the count is the number of pulses
					// in the symbol.
					pulsesOfSymbol[symbol] = lengths.Count / 2;
					p += 1 + 2 * maxPulses;
				}
				// One symbol must have 4 pulses and the other 9, in either order, so decoding goes
				// by pulse count rather than by symbol index.
				Assert.Equal(new[] { 4, 9 }, pulsesOfSymbol.OrderBy(pulses => pulses));

				Assert.Equal(0, bits % 8);
				// With one bit per symbol, 8 symbols pack into each byte, and the data must end
				// exactly at the block's end.
				Assert.Equal(end, p + bits / 8);

				byte[] data = new byte[bits / 8];
				for (int bit = 0; bit < bits; bit++)
				{
					// Symbols are read most significant bit first; the 9-pulse symbol gives a 1
					// bit and the 4-pulse one a 0, so if symbol 0 is the 9-pulse one, a stored 0
					// bit decodes as 1.
					int symbol = (tape[p + bit / 8] >> (7 - bit % 8)) & 1;
					if (pulsesOfSymbol[symbol] == 9)
					{
						data[bit / 8] |= (byte)(0x80 >> (bit % 8));
					}
				}

				blocks.Add(data);
				position = end;
			}

			// The blocks must fill the file exactly, with no trailing bytes.
			Assert.Equal(tape.Length, position);
			return blocks;
		}

		[Theory]
		[InlineData("GAME.p", null, "GAME", ".p")]
		[InlineData("game.p81", "GAME 2.1", "GAME 2.1", ".p81")]
		[InlineData("MONITOR.o", null, "MONITOR", ".o")]
		[InlineData("game.p81", "GAME 2.1", "GAME 2.1", ".p")]
		[InlineData("GAME.p", null, "GAME", ".p81")]
		public void LoadedProgramFileComesBackOutOfCreateOutput(string sourceFile, string storedName, string expectedName, string outputExtension)
		{
			byte[] image = Image(400);
			string sourcePath = Path.Combine(folder_, sourceFile);
			// .p81 source files carry a ZX81 name before the image; .p and .o files are the bare
			// image.
			File.WriteAllBytes(sourcePath, storedName == null ? image : Concat(Zx81Name(storedName), image));

			ProgramData loader = new ProgramData();
			// The loader must strip the stored name, so Data is the bare image; FileName comes
			// from the stored name for .p81 and otherwise from the file name without its
			// extension, so game.p81 gives GAME 2.1, not game.
			Assert.Equal(ProgramData.Status.Success, loader.LoadFile(sourcePath));
			Assert.Equal(image, loader.Data);
			Assert.Equal(expectedName, loader.FileName);

			// .o output uses the ZX80 format, and neither loader is chosen, so the output should
			// hold only the program.
			bool zx81 = outputExtension != ".o";
			Assert.Equal(ProgramCreator.Status.Success, CreateOutput("OUT" + outputExtension, loader.FileName, zx81, false, false, loader.Data, "Chr64", 48));

			// A .p81 output gets back the name that was loaded, whatever format it came from;
			// writing to the source's own format must give a byte-identical file.
			byte[] expected = outputExtension == ".p81" ? Concat(Zx81Name(expectedName), image) : image;
			Assert.Equal(expected, File.ReadAllBytes(Path.Combine(folder_, "OUT" + outputExtension)));
			if (outputExtension == Path.GetExtension(sourceFile))
			{
				Assert.Equal(File.ReadAllBytes(sourcePath), expected);
			}
		}

		[Theory]
		[InlineData("A.p", false, 0, false)]        // empty
		[InlineData("A.p", false, 115, false)]      // shorter than the system variables 16393-16508
		[InlineData("A.p", false, 116, true)]
		[InlineData("A.p81", false, 400, false)]    // no name end
		[InlineData("A.p81", true, 115, false)]
		[InlineData("A.p81", true, 116, true)]
		[InlineData("A.o", false, 0, false)]
		[InlineData("A.o", false, 39, false)]       // shorter than the system variables 16384-16423
		[InlineData("A.o", false, 40, true)]
		public void LoadFileRefusesWhatCannotBeAProgram(string fileName, bool named, int length, bool accepted)
		{
			// Clearing bit 7 of every byte leaves no end-of-name mark in the image, so an unnamed
			// .p81 file has none at all and a named one has only the mark Zx81Name sets.
			byte[] image = Image(length).Select(value => (byte)(value & 127)).ToArray();
			string path = Path.Combine(folder_, fileName);
			// For .p81 the length limits apply to the bytes after the name: 116 pass and 115 fail,
			// the same as an unnamed .p file.
			File.WriteAllBytes(path, named ? Concat(Zx81Name("A"), image) : image);

			ProgramData loader = new ProgramData();
			ProgramData.Status status = loader.LoadFile(path);

			if (accepted)
			{
				Assert.Equal(ProgramData.Status.Success, status);
				Assert.Equal(image, loader.Data);
			}
			else
			{
				Assert.NotEqual(ProgramData.Status.Success, status);
				// Any refusal must come with a non-blank message, whatever status is returned.
				Assert.False(string.IsNullOrWhiteSpace(loader.ErrorMessage));
			}
		}

		[Theory]
		[InlineData(true, "LOADER.p", true, "game", "QS", 0, null)]
		[InlineData(true, "LOADER.p81", true, " game ", "Chr128", 33, "GAME")]
		[InlineData(true, "LOADER.p81", true, "", "Chr64", 48, "LOADER")]
		[InlineData(true, "LOADER.p", false, "GAME", "Chr64", 48, null)]
		[InlineData(true, "LOADER.p81", false, "GAME", "Chr64", 48, "GAME")]
		[InlineData(false, "LOADER.o", true, "GAME", "Chr128", 196, null)]
		[InlineData(false, "LOADER.o", false, "GAME", "Chr128", 196, null)]
		public void CreateOutputWritesOneLoaderProgramFile(bool zx81, string fileName, bool character, string enteredName, string format, byte iRegister, string storedName)
		{
			// No program data is passed and colour is the opposite of character, so exactly one
			// loader is written.
			Assert.Equal(ProgramCreator.Status.Success, CreateOutput(fileName, enteredName, zx81, character, !character, null, format, iRegister));

			// The expected loader gets the entered name trimmed and upper-cased, so " game "
			// becomes GAME.
			string programName = enteredName.Trim().ToUpper();
			byte[] programBytes;
			if (character)
			{
				CharacterLoaderProgram loader = new CharacterLoaderProgram();
				if (zx81)
					loader.ConstructZX81Program(programName, CharacterData, format, iRegister);
				else
					loader.ConstructZX80Program(programName, CharacterData, iRegister);
				programBytes = loader.ProgramBytes;
			}
			else
			{
				ColourLoaderProgram loader = new ColourLoaderProgram();
				if (zx81)
					loader.ConstructZX81Program(programName, ColourData);
				else
					loader.ConstructZX80Program(programName, ColourData);
				programBytes = loader.ProgramBytes;
			}

			// Only .p81 files start with a name: the entered one, or the file name without its
			// extension (LOADER) when none was entered, while the loader inside still gets the
			// empty programName.
			byte[] expected = storedName == null ? programBytes : Concat(Zx81Name(storedName), programBytes);
			Assert.Equal(expected, File.ReadAllBytes(Path.Combine(folder_, fileName)));
		}

		[Theory]
		[InlineData(".p81", true)]		// the character loader's file
		[InlineData(".tzx", false)]		// the program's own block on tape
		public void CreateOutputWithNoZX81NameFailsAndLeavesTheFileAsItWas(string fileName, bool character)
		{
			// The existing file is written first, so the final comparison catches any overwrite or
			// truncation by the failed call.
			byte[] existing = Concat(Zx81Name("OLD"), Image(120));
			File.WriteAllBytes(Path.Combine(folder_, fileName), existing);	// a file name that is all extension, and no name entered

			// With the entered name empty and nothing before the file's extension, there is no
			// ZX81 name to use; the .tzx case passes the program and no loader.
			Assert.Equal(ProgramCreator.Status.Error, CreateOutput(fileName, "", true, character, false, character ? null : existing, "Chr64", 48));
			Assert.Equal(existing, File.ReadAllBytes(Path.Combine(folder_, fileName)));
		}

		[Theory]
		[InlineData(true, true, false, false, "GAME")]
		[InlineData(true, false, true, false, "GAME")]
		[InlineData(true, false, false, true, "")]
		[InlineData(true, true, true, false, "GAME")]
		[InlineData(true, true, false, true, "")]
		[InlineData(true, false, true, true, "GAME")]
		[InlineData(true, true, true, true, "")]
		[InlineData(false, true, false, false, "GAME")]
		[InlineData(false, false, true, false, "GAME")]
		[InlineData(false, false, false, true, "GAME")]
		[InlineData(false, true, true, false, "GAME")]
		[InlineData(false, true, false, true, "GAME")]
		[InlineData(false, false, true, true, "GAME")]
		[InlineData(false, true, true, true, "GAME")]
		public void CreateOutputWritesATapeOfTheChosenPrograms(bool zx81, bool character, bool colour, bool program, string enteredName)
		{
			// Each computer tries every combination with at least one of character, colour and
			// program; an empty entered name appears only in ZX81 rows that include the program.
			byte[] image = Image(zx81 ? 700 : 500);
			string format = zx81 ? "Chr128" : "Chr64";
			byte iRegister = zx81 ? (byte)37 : (byte)200;

			Assert.Equal(ProgramCreator.Status.Success, CreateOutput("TAPE.tzx", enteredName, zx81, character, colour, program ? image : null, format, iRegister));

			// The loader of each file names the next one: NAME$ loads NAME+, which loads NAME
			string programName = enteredName.Trim().ToUpper();
			// With no entered name, the tape name falls back to the file name without its
			// extension, TAPE.
			string tapeName = programName.Length == 0 ? "TAPE" : programName;
			// Blocks are expected in the order character loader, colour loader, program.
			List<byte[]> expected = new List<byte[]>();
			if (character)
			{
				CharacterLoaderProgram loader = new CharacterLoaderProgram();
				if (zx81)
				{
					// The character loader gets NAME+ when a colour loader follows and programName
					// otherwise; with no entered name that is empty, while the program's block is
					// named TAPE.
					loader.ConstructZX81Program(colour ? tapeName + "+" : programName, CharacterData, format, iRegister);
					expected.Add(Concat(Zx81Name(tapeName + "$"), loader.ProgramBytes));
				}
				else
				{
					// ZX80 blocks carry no name, so both loaders are built with an empty name and
					// the program block is the bare image.
					loader.ConstructZX80Program("", CharacterData, iRegister);
					expected.Add(loader.ProgramBytes);
				}
			}
			if (colour)
			{
				ColourLoaderProgram loader = new ColourLoaderProgram();
				if (zx81)
				{
					loader.ConstructZX81Program(programName, ColourData);
					expected.Add(Concat(Zx81Name(tapeName + "+"), loader.ProgramBytes));
				}
				else
				{
					loader.ConstructZX80Program("", ColourData);
					expected.Add(loader.ProgramBytes);
				}
			}
			if (program)
			{
				expected.Add(zx81 ? Concat(Zx81Name(tapeName), image) : image);
			}

			// The list comparison checks each block's bytes in order, so both content and block
			// order must match.
			Assert.Equal(expected, ReadTape(Path.Combine(folder_, "TAPE.tzx")));
		}
	}
}
