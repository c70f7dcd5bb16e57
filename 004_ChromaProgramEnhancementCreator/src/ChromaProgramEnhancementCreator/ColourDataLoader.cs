using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ColourDataLoaderNS
{
    // A run of Quantity characters from Index (0-127) sharing one ink and one paper
    // colour (0-15) for each of their eight lines. Description holds the characters'
    // descriptions separated by '|'.
    public class ColourDataEntry
    {
        public byte   Index;
        public byte   Quantity;
        public byte[] InkColours;
        public byte[] PaperColours;
        public string Description;
    }

    // Reads a colour definition file (.col, XML):
    //   <ChromaColourDefinitions version="1">
    //     <Computer>ZX81</Computer>
    //     <Description>...</Description>
    //     <Border>15</Border>
    //     <Run index="0" quantity="128">
    //       <Description>Default colours</Description>
    //       <Ink>00000000</Ink>
    //       <Paper>FFFFFFFF</Paper>
    //     </Run>
    //     ...
    //   </ChromaColourDefinitions>
    // Ink and Paper give one hexadecimal digit (a colour 0-15) for each line.
    public class ColourDataLoader
    {
        public const string RootElementName           = "ChromaColourDefinitions";

        private const int numberOfCharacters          = 128;
        private const int numberOfLines               = 8;
        private const int numberOfColours             = 16;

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
        public int BorderColour { get; private set; } = numberOfColours - 1;
        public List<ColourDataEntry> ColourData { get; private set; } = new List<ColourDataEntry>();

        public Status LoadFile(string fileName)
        {
            ErrorMessage = "";
            ColourData   = new List<ColourDataEntry>();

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
                            "The file is not a colour definition file: its root element is <" +
                            (root == null ? "" : root.Name) + "> instead of <" + RootElementName + ">.");
            }

            string computer = ReadChildText(root, "Computer");

            if (computer != "ZX80" && computer != "ZX81")
            {
                return Fail(Status.InvalidData,
                            "The computer '" + computer + "' is not recognised; it must be ZX80 or ZX81.");
            }

            string borderText = ReadChildText(root, "Border");
            int border;

            if (!int.TryParse(borderText, NumberStyles.None, CultureInfo.InvariantCulture, out border) ||
                border >= numberOfColours)
            {
                return Fail(Status.InvalidData, "The border colour '" + borderText + "' is not a number from 0 to 15.");
            }

            List<ColourDataEntry> colourData = new List<ColourDataEntry>();

            foreach (XmlElement element in root.GetElementsByTagName("Run"))
            {
                string indexText    = element.GetAttribute("index");
                string quantityText = element.GetAttribute("quantity");
                int index, quantity;

                if (!int.TryParse(indexText, NumberStyles.None, CultureInfo.InvariantCulture, out index) ||
                    index >= numberOfCharacters)
                {
                    return Fail(Status.InvalidData, "The run index '" + indexText + "' is not a number from 0 to 127.");
                }

                if (!int.TryParse(quantityText, NumberStyles.None, CultureInfo.InvariantCulture, out quantity) ||
                    quantity < 1 || index + quantity > numberOfCharacters)
                {
                    return Fail(Status.InvalidData,
                                "The run quantity '" + quantityText + "' at index " + index +
                                " does not cover 1 to " + (numberOfCharacters - index) + " characters.");
                }

                string inkText   = ReadChildText(element, "Ink");
                string paperText = ReadChildText(element, "Paper");
                byte[] ink       = ParseColours(inkText);
                byte[] paper     = ParseColours(paperText);

                if (ink == null || paper == null)
                {
                    return Fail(Status.InvalidData,
                                "The colours '" + (ink == null ? inkText : paperText) + "' of the run at index " + index +
                                " are not eight hexadecimal digits (one colour 0-F for each line).");
                }

                ColourDataEntry entry = new ColourDataEntry();
                entry.Index           = (byte) index;
                entry.Quantity        = (byte) quantity;
                entry.InkColours      = ink;
                entry.PaperColours    = paper;
                entry.Description     = ReadChildText(element, "Description");
                colourData.Add(entry);
            }

            Computer     = computer;
            Description  = ReadChildText(root, "Description");
            BorderColour = border;
            ColourData   = colourData;

            return Status.Success;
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

        private static byte[] ParseColours(string text)
        {
            string digits = text.Trim();

            if (digits.Length != numberOfLines)
            {
                return null;
            }

            byte[] colours = new byte[numberOfLines];

            for (int line = 0; line < numberOfLines; ++line)
            {
                int colour = Uri.IsHexDigit(digits[line]) ? Uri.FromHex(digits[line]) : -1;

                if (colour < 0)
                {
                    return null;
                }

                colours[line] = (byte) colour;
            }

            return colours;
        }
    }
}
