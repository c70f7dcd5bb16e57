/*
 * Turns a character file into a list of CharacterDataEntry records. It either parses the XML .chr
 * layout through the inherited Load helper or slices raw eight-byte patterns out of a binary file.
 * Both paths report problems as a Status, with a message set through Fail. A caller checks the
 * returned Status before reading CharacterData and Description. LoadChrFile replaces CharacterData
 * while LoadBinaryFile appends to it, and the designer creates a fresh loader for every file.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using CharacterDesignerNS;

namespace CharacterDataLoaderNS
{
    // A character read from a file: its index (0-127, 64-127 being the inverse
    // characters), its eight pixel rows and its description.
    public class CharacterDataEntry
    {
        public byte   CharacterCode;
        public byte[] PixelData;
        public string Description;
    }

    // Reads characters from a .chr definition file, whose entries are
    //   <Character code="38">
    //     <Description>A</Description>
    //     <Pixels>003C42427E424200</Pixels>
    //   </Character>
    // or from raw pattern bytes in a binary file.
    public class CharacterDataLoader : DefinitionFile
    {
        /// <summary>
        /// Passed to Load as the root element the .chr document must carry.
        /// </summary>
        public const string RootElementName           = "ChromaCharacterDefinitions";

        /// <summary>
        /// Starts empty. LoadChrFile replaces the whole list only after every entry has parsed,
        /// while LoadBinaryFile adds to whatever is already there.
        /// </summary>
        public List<CharacterDataEntry> CharacterData { get; private set; } = new List<CharacterDataEntry>();

        public Status LoadChrFile(string fileName)
        {
            return Load(fileName, RootElementName, "character", root =>
            {
                // Entries are collected in a local list, so an early Fail return leaves
                // CharacterData untouched rather than half filled. Duplicate codes are all kept,
                // in document order.
                List<CharacterDataEntry> characterData = new List<CharacterDataEntry>();

                foreach (XmlElement element in root.GetElementsByTagName("Character"))
                {
                    string codeText  = element.GetAttribute("code");
                    string pixelText = ReadChildText(element, "Pixels");
                    byte[] pixelData = ParseLines(pixelText, 2);
                    int code;

                    // numberOfCharacters is the upper limit handed to ParseNumber. One bad code
                    // rejects the whole file, not just that entry.
                    if (!ParseNumber(codeText, numberOfCharacters, out code))
                    {
                        return Fail(Status.InvalidData,
                                    "The character code '" + codeText + "' is not a number from 0 to 127.");
                    }

                    if (pixelData == null)
                    {
                        return Fail(Status.InvalidData,
                                    "The pixels '" + pixelText + "' of character " + code +
                                    " are not eight hexadecimal bytes.");
                    }

                    characterData.Add(new CharacterDataEntry { CharacterCode = (byte) code,
                                                               PixelData     = pixelData,
                                                               Description   = ReadChildText(element, "Description") });
                }

                CharacterData = characterData;

                return Status.Success;
            });
        }

        // A binary file names no computer: its patterns are in the order of the target it is loaded for.
        public Status LoadBinaryFile(string fileName, int offset, int numberOfCharactersToLoad, bool invertUpperCharacters)
        {
            byte[] fileData = null;
            // fileData stays null unless Read reports success, which is why the status test comes
            // before any use of it.
            Status status   = Read(fileName, () => fileData = File.ReadAllBytes(fileName));
            int dataSize    = numberOfCharactersToLoad * numberOfLines;

            if (status != Status.Success)
            {
                return status;
            }

            // Each character takes numberOfLines bytes. For example, 128 characters at offset 7168
            // need 1024 bytes and so a file of at least 8192 bytes.
            if (offset + dataSize > fileData.Length)
            {
                return Fail(Status.InvalidData,
                            "The file is " + fileData.Length + " bytes long and so cannot hold " +
                            numberOfCharactersToLoad + " characters (" + dataSize + " bytes) at offset " + offset + ".");
            }

            for (int code = 0; code < numberOfCharactersToLoad; ++code)
            {
                byte[] pixelData = new byte[numberOfLines];
                // An all-ones mask flips every pixel of codes 64 and up when inversion is asked
                // for. For example, 0x3C becomes 0xC3, while lower codes pass through unchanged.
                byte mask = (byte) ((invertUpperCharacters && code >= 64) ? 0xFF : 0x00);

                for (int line = 0; line < numberOfLines; ++line)
                {
                    pixelData[line] = (byte) (fileData[offset + code * numberOfLines + line] ^ mask);
                }

                CharacterData.Add(new CharacterDataEntry { CharacterCode = (byte) code,
                                                           PixelData     = pixelData,
                                                           Description   = "" });
            }

            // A binary file carries no description text, so the bare file name stands in for it.
            Description = Path.GetFileName(fileName);

            return Status.Success;
        }
    }
}
