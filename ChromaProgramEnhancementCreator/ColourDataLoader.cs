/*
 * Loads a .col file into BorderColour and a list of ColourDataEntry runs. DefinitionFile.Load
 * first checks the root name and computer and reads the description, then the lambda here parses
 * the Border element and every Run element. Each number and colour string is checked, and the
 * first bad value stops the load with InvalidData and a message in ErrorMessage. The results are
 * stored only after every run has parsed, so a failed load keeps the previous border and runs.
 */
using System.Collections.Generic;
using System.Xml;
using CharacterDesignerNS;

namespace ColourDataLoaderNS
{
    // A run of Quantity characters from Index (0-127) sharing one ink and one paper
    // colour (0-15) for each of their eight lines. Description holds the characters'
    // descriptions separated by '|'.
    public class ColourDataEntry
    {
        public byte   Index;
        public byte   Quantity;
        /// <summary>
        /// Eight bytes each, one per line, as ParseLines returns them.
        /// </summary>
        public byte[] InkColours;
        public byte[] PaperColours;
        public string Description;
    }

    // Reads a .col definition file, whose entries are
    //   <Border>15</Border>
    //   <Run index="0" quantity="128">
    //     <Description>Default colours</Description>
    //     <Ink>00000000</Ink>
    //     <Paper>FFFFFFFF</Paper>
    //   </Run>
    // Ink and Paper give one hexadecimal digit (a colour 0-15) for each line.
    public class ColourDataLoader : DefinitionFile
    {
        /// <summary>
        /// The saver writes this same name, so files it writes pass the root check in Load.
        /// </summary>
        public const string RootElementName           = "ChromaColourDefinitions";

        public int BorderColour { get; private set; }
        /// <summary>
        /// Starts empty and is replaced as a whole only when a load succeeds.
        /// </summary>
        public List<ColourDataEntry> ColourData { get; private set; } = new List<ColourDataEntry>();

        public Status LoadFile(string fileName)
        {
            return Load(fileName, RootElementName, "colour", root =>
            {
                string borderText = ReadChildText(root, "Border");
                int border;

                // The limit of 16 accepts 0 to 15; a missing Border element reads as "", which
                // fails the parse.
                if (!ParseNumber(borderText, 16, out border))
                {
                    return Fail(Status.InvalidData, "The border colour '" + borderText + "' is not a number from 0 to 15.");
                }

                List<ColourDataEntry> colourData = new List<ColourDataEntry>();

                // GetElementsByTagName finds Run elements at any depth below the root, in document
                // order; a file with none loads successfully with an empty list.
                foreach (XmlElement element in root.GetElementsByTagName("Run"))
                {
                    string indexText    = element.GetAttribute("index");
                    string quantityText = element.GetAttribute("quantity");
                    string inkText      = ReadChildText(element, "Ink");
                    string paperText    = ReadChildText(element, "Paper");
                    // Both colour strings are parsed up front, but they are checked only after the
                    // index and the quantity, so errors are reported in that order.
                    byte[] ink          = ParseLines(inkText, 1);
                    byte[] paper        = ParseLines(paperText, 1);
                    int index, quantity;

                    if (!ParseNumber(indexText, numberOfCharacters, out index))
                    {
                        return Fail(Status.InvalidData, "The run index '" + indexText + "' is not a number from 0 to 127.");
                    }

                    // The limit 128 - index + 1 lets a run reach character 127 and no further.
                    // Index 120 accepts quantities 1 to 8 and rejects 9, and the second test
                    // rejects 0.
                    if (!ParseNumber(quantityText, numberOfCharacters - index + 1, out quantity) || quantity < 1)
                    {
                        return Fail(Status.InvalidData,
                                    "The run quantity '" + quantityText + "' at index " + index +
                                    " does not cover 1 to " + (numberOfCharacters - index) + " characters.");
                    }

                    if (ink == null || paper == null)
                    {
                        return Fail(Status.InvalidData,
                                    "The colours '" + (ink == null ? inkText : paperText) + "' of the run at index " + index +
                                    " are not eight hexadecimal digits (one colour 0-F for each line).");
                    }

                    // The casts cannot lose bits, because index is at most 127 and quantity at
                    // most 128; a missing Description becomes "".
                    colourData.Add(new ColourDataEntry { Index        = (byte) index,
                                                         Quantity     = (byte) quantity,
                                                         InkColours   = ink,
                                                         PaperColours = paper,
                                                         Description  = ReadChildText(element, "Description") });
                }

                BorderColour = border;
                ColourData   = colourData;

                return Status.Success;
            });
        }
    }
}
