/*
 * Saves the list from CharacterSelector.GetEntryDetails in one of two forms. SaveCharacterFile
 * gives DefinitionFile.Write a callback that writes one Character element per chosen entry.
 * SaveBinaryFile checks the size and offset, builds the whole file image in memory and writes it
 * in one call through DefinitionFile.TryWrite. Both return WriteError when the write reports
 * false, passing errorDetails on by reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CharacterSelectorNS;
using CharacterDataLoaderNS;

namespace CharacterDesignerNS
{
    // Writes the character set to a .chr definition file (as CharacterDataLoader reads it)
    // or as raw pattern bytes into a binary file.
    public class CharacterDataFileSaver
    {
        private const int numberOfLines               = 8;

        public enum Status
        {
            Success = 0,
            InvalidDetails,
            WriteError
        };

        public Status SaveCharacterFile(string fileName,
                                        string description,
                                        string computer,
                                        List<CharacterSelector.EntryDetails> entryDetails,
                                        bool includeUnchanged,
                                        ref string errorDetails)
        {
            bool written = DefinitionFile.Write(fileName, CharacterDataLoader.RootElementName, computer, description, writer =>
            {
                foreach (CharacterSelector.EntryDetails entry in entryDetails)
                {
                    // Only PixelsChanged decides whether an entry is written; colour data and
                    // ColoursChanged are not written.
                    if (includeUnchanged || entry.PixelsChanged)
                    {
                        writer.WriteStartElement("Character");
                        // CharacterCode is the entry index 0-127, as GetEntryDetails sets it.
                        writer.WriteAttributeString("code", entry.CharacterCode.ToString());
                        writer.WriteElementString("Description", entry.Description);
                        // BitConverter produces hyphenated hex such as "3C-42"; removing the
                        // hyphens leaves 16 hex digits for 8 bytes.
                        writer.WriteElementString("Pixels", BitConverter.ToString(entry.PixelData).Replace("-", ""));
                        writer.WriteEndElement();
                    }
                }
            }, ref errorDetails);

            return written ? Status.Success : Status.WriteError;
        }

        // Characters 0 to numberOfCharactersToSave-1 go to offset + n*8 of a file of fileSize
        // bytes (the rest zero); entries 64-127 are stored inverted when asked.
        public Status SaveBinaryFile(string fileName,
                                     List<CharacterSelector.EntryDetails> entryDetails,
                                     int fileSize,
                                     int offset,
                                     int numberOfCharactersToSave,
                                     bool invertUpperCharacters,
                                     ref string errorDetails)
        {
            int dataSize = numberOfCharactersToSave * numberOfLines;

            // Sizes such as 1024 or 8192 pass; sizes such as 1536 or 9216 are rejected.
            if (fileSize % 1024 != 0 || fileSize > 8192)
            {
                errorDetails = "The file size " + fileSize + " is not a multiple of 1K up to 8K.";
                return Status.InvalidDetails;
            }

            // For example, 128 characters (1024 bytes) at offset 7168 end exactly at 8192 and fit;
            // at offset 7176 they do not.
            if (offset + dataSize > fileSize)
            {
                errorDetails = numberOfCharactersToSave + " characters (" + dataSize + " bytes) at offset " +
                               offset + " do not fit in a file of " + fileSize + " bytes.";
                return Status.InvalidDetails;
            }

            // Zero-filled, so bytes outside the patterns are written as zero.
            byte[] fileData = new byte[fileSize];

            // entryDetails must hold at least numberOfCharactersToSave entries, each with 8
            // pattern bytes, or indexing throws.
            for (int code = 0; code < numberOfCharactersToSave; ++code)
            {
                // 0xFF flips every bit of entries 64 and up; 0x00 leaves the bytes as they are.
                byte mask = (byte) ((invertUpperCharacters && code >= 64) ? 0xFF : 0x00);

                for (int line = 0; line < numberOfLines; ++line)
                {
                    fileData[offset + code * numberOfLines + line] = (byte) (entryDetails[code].PixelData[line] ^ mask);
                }
            }

            bool written = DefinitionFile.TryWrite(() => File.WriteAllBytes(fileName, fileData), ref errorDetails);

            return written ? Status.Success : Status.WriteError;
        }
    }
}
