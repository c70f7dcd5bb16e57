/*
 * Checks that character and colour definition files survive a save and load unchanged, and that
 * bad input is refused with a stated reason. Each test works in its own temporary folder, which
 * the constructor makes and Dispose removes. Character tests give a CharacterSelector a distinct
 * pattern per code, save it as a .chr or binary file, load it with CharacterDataLoader and reapply
 * it into a fresh selector, then compare all 128 entries. The colour test takes the same path
 * through the designer's run grouping and ColourDataFileSaver. The designer's private helpers are
 * reached through reflection on an instance built without its constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CharacterDataLoaderNS;
using CharacterDesignerNS;
using CharacterSelectorNS;
using ColourDataLoaderNS;
using Xunit;

namespace ChromaProgramEnhancementCreator.Tests
{
    // Character (.chr, binary) and colour (.col) definition files: what the savers write
    // must load back as it was, and damaged or foreign files must be refused with a reason.
    public class DefinitionFileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so a fresh GUID gives every test its own
        /// folder and tests running side by side never share files.
        /// </summary>
        private readonly string directory_ = Path.Combine(Path.GetTempPath(), "DefinitionFileTests-" + Guid.NewGuid().ToString("N"));

        public DefinitionFileTests()
        {
            Directory.CreateDirectory(directory_);
        }

        public void Dispose()
        {
            // The delete is recursive, so every file a test wrote goes with the folder.
            Directory.Delete(directory_, true);
        }

        private string FilePath(string name)
        {
            return Path.Combine(directory_, name);
        }

        // The designer's own private methods, run on an instance whose constructor (the
        // whole main window) is skipped: they use no instance state.
        private static object CallDesigner(string method, params object[] arguments)
        {
            // GetUninitializedObject allocates the object without running any constructor, so
            // every field is null or zero; only methods that read no fields can be called this
            // way.
            CharacterDesigner designer = (CharacterDesigner) FormatterServices.GetUninitializedObject(typeof(CharacterDesigner));
            // The object never finished construction, so its finalizer is kept from running on the
            // half-made instance.
            GC.SuppressFinalize(designer);

            // Private instance methods need these flags. A misspelt name yields null and the test
            // fails at Invoke, and anything the method throws arrives wrapped in
            // TargetInvocationException.
            MethodInfo info = typeof(CharacterDesigner).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            return info.Invoke(designer, arguments);
        }

        private static byte[] Pattern(int seed)
        {
            return Enumerable.Range(0, 8).Select(line => (byte) (seed * 31 + line * 17 + 1)).ToArray();
        }

        private static CharacterSelector SelectorWithNewPixels(IEnumerable<int> codes)
        {
            CharacterSelector selector = new CharacterSelector();

            foreach (int code in codes)
            {
                selector.SetPixelData(code, Pattern(code));
                // The angle brackets, ampersand and quotes make the file's XML escaping and the
                // loader's unescaping part of the round trip.
                selector.SetDescription(code, "Character " + code + " <&> \"quoted\"");
            }

            return selector;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CharacterFile_LoadsBackAsSaved(bool includeUnchanged)
        {
            // These codes cover both ends of the set and both sides of the 63/64 boundary between
            // normal and inverse characters.
            int[] changedCodes = { 0, 5, 63, 64, 100, 127 };
            // The list is indexed by character code, 0 to 127, which the comparison loop below
            // relies on.
            List<CharacterSelector.EntryDetails> saved = SelectorWithNewPixels(changedCodes).GetEntryDetails();
            string file = FilePath("set.chr");
            string errorDetails = "";

            CharacterDataFileSaver.Status saveStatus =
                new CharacterDataFileSaver().SaveCharacterFile(file, "My set", "ZX80", saved, includeUnchanged, ref errorDetails);

            Assert.Equal(CharacterDataFileSaver.Status.Success, saveStatus);

            CharacterDataLoader loader = new CharacterDataLoader();

            Assert.Equal(CharacterDataLoader.Status.Success, loader.LoadChrFile(file));
            Assert.Equal("ZX80", loader.Computer);
            Assert.Equal("My set", loader.Description);
            // Only changed codes are written unless includeUnchanged is set, and either way they
            // come back in ascending order.
            Assert.Equal(includeUnchanged ? Enumerable.Range(0, 128) : changedCodes,
                         loader.CharacterData.Select(entry => (int) entry.CharacterCode));

            // Apply the file as the designer's LoadCharacterFile does.
            CharacterSelector loaded = new CharacterSelector();

            foreach (CharacterDataEntry entry in loader.CharacterData)
            {
                loaded.SetPixelData(entry.CharacterCode, entry.PixelData);
                // Each character entry holds a single description, so part 0 is the whole of it.
                loaded.SetDescription(entry.CharacterCode, (string) CallDesigner("ExtractDescription", 0, entry.Description));
            }

            List<CharacterSelector.EntryDetails> result = loaded.GetEntryDetails();

            // Unchanged codes are compared too: the fresh selector's defaults must equal what the
            // saved one had for them.
            for (int code = 0; code < 128; ++code)
            {
                Assert.Equal(saved[code].PixelData, result[code].PixelData);
                Assert.Equal(saved[code].Description, result[code].Description);
            }
        }

        [Theory]
        [InlineData(1024, 512, 64, true)]     // 64 characters: there are no upper ones to invert
        [InlineData(2048, 1024, 128, true)]
        [InlineData(8192, 7168, 128, false)]
        public void BinaryFile_HoldsCharactersAtOffset(int fileSize, int offset, int count, bool invertUpper)
        {
            // All 128 codes get new pixels, and count decides how many of them the saver writes.
            List<CharacterSelector.EntryDetails> saved = SelectorWithNewPixels(Enumerable.Range(0, 128)).GetEntryDetails();
            string file = FilePath("set.bin");
            string errorDetails = "";

            CharacterDataFileSaver.Status saveStatus =
                new CharacterDataFileSaver().SaveBinaryFile(file, saved, fileSize, offset, count, invertUpper, ref errorDetails);

            Assert.Equal(CharacterDataFileSaver.Status.Success, saveStatus);

            // Everything outside the character block is expected to be zero.
            byte[] expected = new byte[fileSize];

            for (int code = 0; code < count; ++code)
            {
                for (int line = 0; line < 8; ++line)
                {
                    // A code's eight rows start at offset + code * 8 and are inverted when
                    // invertUpper is set and the code is 64 or more. In the second case, code 64
                    // row 0 is 193 (0xC1), stored as 0x3E at byte 1536. In the third case, code
                    // 127's last row is byte 7168 + 1023 = 8191, the file's last.
                    expected[offset + code * 8 + line] = (byte) (Pattern(code)[line] ^ (invertUpper && code >= 64 ? 0xFF : 0));
                }
            }

            Assert.Equal(expected, File.ReadAllBytes(file));

            CharacterDataLoader loader = new CharacterDataLoader();

            // The loader gets the same offset, count and invert flag, so it undoes the inversion
            // and the entries match the uninverted saved pixels.
            Assert.Equal(CharacterDataLoader.Status.Success, loader.LoadBinaryFile(file, offset, count, invertUpper));
            Assert.Equal(Enumerable.Range(0, count), loader.CharacterData.Select(entry => (int) entry.CharacterCode));

            foreach (CharacterDataEntry entry in loader.CharacterData)
            {
                Assert.Equal(saved[entry.CharacterCode].PixelData, entry.PixelData);
            }
        }

        [Theory]
        [InlineData("missing/out.chr", 0, 0)]   // into a folder that does not exist
        [InlineData("out.bin", 1024, 512)]      // 128 characters past the end of the file
        [InlineData("out.bin", 2000, 0)]        // a size that is not whole K
        public void CharacterSaver_RefusesWithReason(string name, int fileSize, int offset)
        {
            List<CharacterSelector.EntryDetails> entries = SelectorWithNewPixels(new[] { 1 }).GetEntryDetails();
            CharacterDataFileSaver saver = new CharacterDataFileSaver();
            string file = FilePath(name);
            string errorDetails = "";

            // The extension picks the saver, and fileSize and offset matter only to the binary
            // one.
            CharacterDataFileSaver.Status status = name.EndsWith(".chr")
                ? saver.SaveCharacterFile(file, "", "ZX81", entries, false, ref errorDetails)
                : saver.SaveBinaryFile(file, entries, fileSize, offset, 128, false, ref errorDetails);

            Assert.NotEqual(CharacterDataFileSaver.Status.Success, status);
            Assert.NotEqual("", errorDetails);
            // A refused save must leave no file, not even a partial one.
            Assert.False(File.Exists(file));
        }

        /// <summary>
        /// These are minimal valid file heads, so each case below fails at exactly one later check;
        /// colRun stops inside the Run start tag so that a case supplies its attributes.
        /// </summary>
        private const string chrHead = "<ChromaCharacterDefinitions><Computer>ZX81</Computer><Description>d</Description>";
        private const string colHead = "<ChromaColourDefinitions><Computer>ZX81</Computer><Description>d</Description>";
        private const string colRun  = colHead + "<Border>1</Border><Run ";
        private const string colEnd  = "</Run></ChromaColourDefinitions>";

        // The loaders share the file, XML, root element and computer checks.
        [Theory]
        [InlineData(".chr", null, "does not exist")]
        [InlineData(".chr", "just some text", "not a valid XML")]
        [InlineData(".chr", "<ChromaColourDefinitions><Computer>ZX81</Computer></ChromaColourDefinitions>", "root element")]
        [InlineData(".chr", "<ChromaCharacterDefinitions><Computer>Spectrum</Computer></ChromaCharacterDefinitions>", "Spectrum")]
        [InlineData(".chr", chrHead + "<Character code=\"200\"><Pixels>0011223344556677</Pixels></Character></ChromaCharacterDefinitions>", "'200'")]
        [InlineData(".chr", chrHead + "<Character code=\"3\"><Pixels>001122</Pixels></Character></ChromaCharacterDefinitions>", "eight hexadecimal bytes")]
        [InlineData(".col", "<ChromaCharacterDefinitions><Computer>ZX81</Computer></ChromaCharacterDefinitions>", "root element")]
        [InlineData(".col", colHead + "<Border>16</Border></ChromaColourDefinitions>", "border colour '16'")]
        [InlineData(".col", colRun + "index=\"0\" quantity=\"1\"><Ink>0000000G</Ink><Paper>FFFFFFFF</Paper>" + colEnd, "0000000G")]
        [InlineData(".col", colRun + "index=\"120\" quantity=\"10\"><Ink>00000000</Ink><Paper>FFFFFFFF</Paper>" + colEnd, "quantity '10'")]
        [InlineData(".col", colRun + "index=\"x\" quantity=\"1\"><Ink>00000000</Ink><Paper>FFFFFFFF</Paper>" + colEnd, "index 'x'")]
        public void DefinitionFile_DamagedOrForeign_IsRefusedWithReason(string extension, string content, string reason)
        {
            string file = FilePath("bad" + extension);

            // With no content the file is never written, which gives the does-not-exist case.
            if (content != null)
            {
                File.WriteAllText(file, content);
            }

            CharacterDataLoader characters = new CharacterDataLoader();
            ColourDataLoader colours = new ColourDataLoader();
            // Both loaders return the shared DefinitionFile.Status.
            DefinitionFile.Status status = extension == ".chr" ? characters.LoadChrFile(file) : colours.LoadFile(file);

            Assert.NotEqual(DefinitionFile.Status.Success, status);
            // Only one loader ran, so joining both messages lets one check serve both extensions.
            Assert.Contains(reason, characters.ErrorMessage + colours.ErrorMessage);
            // A refused file leaves no entries in either loader, even when earlier parts parsed.
            Assert.Empty(characters.CharacterData);
            Assert.Empty(colours.ColourData);
        }

        [Fact]
        public void BinaryFile_TooShortForCharactersAtOffset_IsRefusedWithReason()
        {
            string file = FilePath("short.bin");
            // Offset 512 needs 512 + 128 * 8 = 1536 bytes, but the file holds only 1024, the size
            // the message must give.
            File.WriteAllBytes(file, new byte[1024]);

            CharacterDataLoader loader = new CharacterDataLoader();

            Assert.NotEqual(CharacterDataLoader.Status.Success, loader.LoadBinaryFile(file, 512, 128, false));
            Assert.Contains("1024 bytes", loader.ErrorMessage);
            Assert.Empty(loader.CharacterData);
        }

        [Fact]
        public void ColourFile_RunsOfEqualColoursLoadBackAsSaved()
        {
            CharacterSelector selector = new CharacterSelector();
            // Ink and paper have one byte per pixel row, with values from 0 to 15.
            byte[] ink   = { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] paper = { 15, 14, 13, 12, 11, 10, 9, 0 };
            string[] names = { "Ten", "Eleven", "Twelve" };

            for (int i = 0; i < 3; ++i)
            {
                // Codes 10 to 12 share both colours, so they form one run whose descriptions are
                // joined.
                selector.SetColourData(10 + i, ink, paper);
                selector.SetDescription(10 + i, names[i]);
            }

            selector.SetColourData(63, paper, ink);     // a run across the normal/inverse boundary
            selector.SetColourData(64, paper, ink);
            // Ink on ink still differs from the defaults, so it makes a run of one.
            selector.SetColourData(127, ink, ink);

            List<CharacterSelector.EntryDetails> saved = selector.GetEntryDetails();
            // The defaults are ink 0 and paper 15 on every row; codes left with these get no run
            // of their own.
            byte[] defaultInk = new byte[8];
            byte[] defaultPaper = Enumerable.Repeat((byte) 15, 8).ToArray();

            // The defaults run covers all 128 codes. After it comes one run per stretch of
            // consecutive codes with equal colours: 10 to 12, 63 to 64 and 127 alone, as asserted
            // below.
            List<CharacterDesigner.ColourEntry> runs =
                (List<CharacterDesigner.ColourEntry>) CallDesigner("ExtractColourData", saved, defaultInk, defaultPaper);

            Assert.Equal(new[] { "0+128", "10+3", "63+2", "127+1" }, runs.Select(run => run.characterCode + "+" + run.quantity));
            // A run's member descriptions are joined with " | ", in code order.
            Assert.Equal("Ten | Eleven | Twelve", runs[1].description);

            string file = FilePath("colours.col");

            Assert.Equal(ColourDataFileSaver.Status.Success,
                         new ColourDataFileSaver().Save("Save Colour Definition File", file, "My colours", "ZX81", 2, ref runs));

            ColourDataLoader loader = new ColourDataLoader();

            Assert.Equal(ColourDataLoader.Status.Success, loader.LoadFile(file));
            Assert.Equal("ZX81", loader.Computer);
            Assert.Equal("My colours", loader.Description);
            Assert.Equal(2, loader.BorderColour);
            // The loaded entries must match the runs one for one and in order, descriptions
            // included.
            Assert.Equal(runs.Select(run => run.characterCode + "+" + run.quantity + ":" + run.description),
                         loader.ColourData.Select(entry => entry.Index + "+" + entry.Quantity + ":" + entry.Description));

            // Apply the file as the designer's LoadColourFile does.
            CharacterSelector loaded = new CharacterSelector();

            foreach (ColourDataEntry entry in loader.ColourData)
            {
                // Runs are applied in file order, so the all-codes defaults run comes first and
                // later runs overwrite its colours.
                for (int i = 0; i < entry.Quantity; ++i)
                {
                    loaded.SetColourData(entry.Index + i, entry.InkColours, entry.PaperColours);

                    // Member i of the run takes part i of the joined description; for example, i =
                    // 1 in the 10+3 run gives "Eleven".
                    string description = (string) CallDesigner("ExtractDescription", i, entry.Description);

                    // The defaults run's description is not applied, so codes that only it covers
                    // keep the selector's own description, as in the saved set.
                    if (description != "Default colours")
                    {
                        loaded.SetDescription(entry.Index + i, description);
                    }
                }
            }

            List<CharacterSelector.EntryDetails> result = loaded.GetEntryDetails();

            for (int code = 0; code < 128; ++code)
            {
                Assert.Equal(saved[code].InkData, result[code].InkData);
                Assert.Equal(saved[code].PaperData, result[code].PaperData);
                Assert.Equal(saved[code].Description, result[code].Description);
            }
        }
    }
}
