using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace CharacterDataLoaderNS
{
    // One character definition read from a file: the character's index (0-127,
    // entries 64-127 being the inverse characters), its eight pixel rows and its
    // description.
    public class CharacterDataEntry
    {
        public byte   CharacterCode;
        public byte[] PixelData;
        public string Description;
    }

    // Reads character definitions from a character definition file (.chr, XML)
    // or from raw pattern bytes in a binary file.
    //
    // .chr format:
    //   <ChromaCharacterDefinitions version="1">
    //     <Computer>ZX81</Computer>
    //     <Description>...</Description>
    //     <Character code="38">
    //       <Description>A</Description>
    //       <Pixels>003C42427E424200</Pixels>
    //     </Character>
    //     ...
    //   </ChromaCharacterDefinitions>
    public class CharacterDataLoader
    {
        public const string RootElementName           = "ChromaCharacterDefinitions";

        private const int numberOfCharacters          = 128;
        private const int numberOfLines               = 8;
        private const int maximumBinaryFileSize       = 8192;

        public enum Status
        {
            Success = 0,
            FileNotFound,
            ReadError,
            InvalidFormat,
            InvalidData
        };

        public string ErrorMessage { get; private set; } = "";
        public string Computer { get; private set; } = "ZX81";
        public string Description { get; private set; } = "";
        public List<CharacterDataEntry> CharacterData { get; private set; } = new List<CharacterDataEntry>();

        public Status LoadChrFile(string fileName)
        {
            Reset();

            if (!File.Exists(fileName))
            {
                return Fail(Status.FileNotFound, "The file '" + fileName + "' does not exist.");
            }

            XmlDocument document = new XmlDocument();

            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing     = DtdProcessing.Prohibit;
                settings.XmlResolver       = null;

                using (XmlReader reader = XmlReader.Create(fileName, settings))
                {
                    document.Load(reader);
                }
            }
            catch (XmlException ex)
            {
                return Fail(Status.InvalidFormat, "The file is not a valid XML document: " + ex.Message);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return Fail(Status.ReadError, "The file could not be read: " + ex.Message);
            }

            XmlElement root = document.DocumentElement;

            if (root == null || root.Name != RootElementName)
            {
                return Fail(Status.InvalidFormat,
                            "The file is not a character definition file: its root element is <" +
                            (root == null ? "" : root.Name) + "> instead of <" + RootElementName + ">.");
            }

            string computer = ReadChildText(root, "Computer");

            if (computer != "ZX80" && computer != "ZX81")
            {
                return Fail(Status.InvalidData,
                            "The computer '" + computer + "' is not recognised; it must be ZX80 or ZX81.");
            }

            List<CharacterDataEntry> characterData = new List<CharacterDataEntry>();

            foreach (XmlElement element in root.GetElementsByTagName("Character"))
            {
                string codeText = element.GetAttribute("code");
                int code;

                if (!int.TryParse(codeText, NumberStyles.None, CultureInfo.InvariantCulture, out code) ||
                    code >= numberOfCharacters)
                {
                    return Fail(Status.InvalidData,
                                "The character code '" + codeText + "' is not a number from 0 to 127.");
                }

                string pixelText = ReadChildText(element, "Pixels");
                byte[] pixelData = ParseHexBytes(pixelText);

                if (pixelData == null)
                {
                    return Fail(Status.InvalidData,
                                "The pixels '" + pixelText + "' of character " + code +
                                " are not eight hexadecimal bytes.");
                }

                CharacterDataEntry entry = new CharacterDataEntry();
                entry.CharacterCode      = (byte) code;
                entry.PixelData          = pixelData;
                entry.Description        = ReadChildText(element, "Description");
                characterData.Add(entry);
            }

            Computer      = computer;
            Description   = ReadChildText(root, "Description");
            CharacterData = characterData;

            return Status.Success;
        }

        public Status LoadBinaryFile(string fileName, int offset, int numberOfCharactersToLoad, bool invertUpperCharacters)
        {
            Reset();

            if (!File.Exists(fileName))
            {
                return Fail(Status.FileNotFound, "The file '" + fileName + "' does not exist.");
            }

            if (numberOfCharactersToLoad != 64 && numberOfCharactersToLoad != numberOfCharacters)
            {
                return Fail(Status.InvalidData,
                            "The number of characters must be 64 or 128, not " + numberOfCharactersToLoad + ".");
            }

            byte[] fileData;

            try
            {
                fileData = File.ReadAllBytes(fileName);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return Fail(Status.ReadError, "The file could not be read: " + ex.Message);
            }

            if (fileData.Length > maximumBinaryFileSize)
            {
                return Fail(Status.InvalidFormat,
                            "The file is " + fileData.Length + " bytes long; a binary character file holds at most " +
                            maximumBinaryFileSize + " bytes.");
            }

            int dataSize = numberOfCharactersToLoad * numberOfLines;

            if (offset < 0 || offset + dataSize > fileData.Length)
            {
                return Fail(Status.InvalidData,
                            "The file is " + fileData.Length + " bytes long and so cannot hold " +
                            numberOfCharactersToLoad + " characters (" + dataSize + " bytes) at offset " + offset + ".");
            }

            List<CharacterDataEntry> characterData = new List<CharacterDataEntry>();

            for (int code = 0; code < numberOfCharactersToLoad; ++code)
            {
                byte[] pixelData = new byte[numberOfLines];
                byte mask = (byte) ((invertUpperCharacters && code >= 64) ? 0xFF : 0x00);

                for (int line = 0; line < numberOfLines; ++line)
                {
                    pixelData[line] = (byte) (fileData[offset + code * numberOfLines + line] ^ mask);
                }

                CharacterDataEntry entry = new CharacterDataEntry();
                entry.CharacterCode      = (byte) code;
                entry.PixelData          = pixelData;
                entry.Description        = "";
                characterData.Add(entry);
            }

            // A binary file names no computer; its patterns are taken to be in ZX81 order.
            Computer      = "ZX81";
            Description   = Path.GetFileName(fileName);
            CharacterData = characterData;

            return Status.Success;
        }

        private void Reset()
        {
            ErrorMessage  = "";
            Computer      = "ZX81";
            Description   = "";
            CharacterData = new List<CharacterDataEntry>();
        }

        private Status Fail(Status status, string message)
        {
            ErrorMessage = message;
            return status;
        }

        private static string ReadChildText(XmlElement parent, string name)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement && node.Name == name)
                {
                    return node.InnerText;
                }
            }

            return "";
        }

        // Eight bytes written as sixteen hexadecimal digits (white space allowed between them).
        private static byte[] ParseHexBytes(string text)
        {
            string digits = string.Concat(text.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries));

            if (digits.Length != numberOfLines * 2)
            {
                return null;
            }

            byte[] data = new byte[numberOfLines];

            for (int i = 0; i < numberOfLines; ++i)
            {
                if (!byte.TryParse(digits.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier,
                                   CultureInfo.InvariantCulture, out data[i]))
                {
                    return null;
                }
            }

            return data;
        }
    }
}
