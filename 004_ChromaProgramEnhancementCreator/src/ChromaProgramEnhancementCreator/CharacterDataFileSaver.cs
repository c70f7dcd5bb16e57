using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using CharacterSelectorNS;
using CharacterDataLoaderNS;

namespace CharacterDesignerNS
{
    // Writes the character set to a character definition file (.chr, the XML read by
    // CharacterDataLoader.LoadChrFile) or as raw pattern bytes into a binary file.
    public class CharacterDataFileSaver
    {
        private const int numberOfCharacters          = 128;
        private const int numberOfLines               = 8;
        private const int maximumBinaryFileSize       = 8192;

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
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent            = true;
                settings.IndentChars       = "    ";
                settings.Encoding          = new UTF8Encoding(false);

                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement(CharacterDataLoader.RootElementName);
                    writer.WriteAttributeString("version", "1");
                    writer.WriteElementString("Computer", computer);
                    writer.WriteElementString("Description", description ?? "");

                    foreach (CharacterSelector.EntryDetails entry in entryDetails)
                    {
                        if (!includeUnchanged && !entry.PixelsChanged)
                        {
                            continue;
                        }

                        writer.WriteStartElement("Character");
                        writer.WriteAttributeString("code", entry.CharacterCode.ToString());
                        writer.WriteElementString("Description", entry.Description ?? "");
                        writer.WriteElementString("Pixels", BitConverter.ToString(entry.PixelData, 0, numberOfLines).Replace("-", ""));
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException ||
                                       ex is ArgumentException || ex is NotSupportedException)
            {
                errorDetails = ex.Message;
                return Status.WriteError;
            }

            return Status.Success;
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
            if (fileSize <= 0 || fileSize % 1024 != 0 || fileSize > maximumBinaryFileSize)
            {
                errorDetails = "The file size " + fileSize + " is not a multiple of 1K up to 8K.";
                return Status.InvalidDetails;
            }

            if ((numberOfCharactersToSave != 64 && numberOfCharactersToSave != numberOfCharacters) ||
                numberOfCharactersToSave > entryDetails.Count)
            {
                errorDetails = "The number of characters must be 64 or 128, not " + numberOfCharactersToSave + ".";
                return Status.InvalidDetails;
            }

            int dataSize = numberOfCharactersToSave * numberOfLines;

            if (offset < 0 || offset + dataSize > fileSize)
            {
                errorDetails = numberOfCharactersToSave + " characters (" + dataSize + " bytes) at offset " +
                               offset + " do not fit in a file of " + fileSize + " bytes.";
                return Status.InvalidDetails;
            }

            byte[] fileData = new byte[fileSize];

            for (int code = 0; code < numberOfCharactersToSave; ++code)
            {
                byte[] pixelData = entryDetails[code].PixelData;
                byte mask = (byte) ((invertUpperCharacters && code >= 64) ? 0xFF : 0x00);

                for (int line = 0; line < numberOfLines; ++line)
                {
                    fileData[offset + code * numberOfLines + line] = (byte) (pixelData[line] ^ mask);
                }
            }

            try
            {
                File.WriteAllBytes(fileName, fileData);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException ||
                                       ex is ArgumentException || ex is NotSupportedException)
            {
                errorDetails = ex.Message;
                return Status.WriteError;
            }

            return Status.Success;
        }
    }
}
