/*
 * Saves colour runs through DefinitionFile.Write, adding a Border element and one Run element per
 * entry after the shared Computer and Description elements. Each Run carries the entry's character
 * code and quantity as attributes and its description and ink and paper digits as child elements.
 * A failed write is shown to the user in an error message box and returned as WriteError rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ColourDataLoaderNS;

namespace CharacterDesignerNS
{
    // Writes the colour runs that CharacterDesigner.ExtractColourData builds to a .col
    // definition file (as ColourDataLoader reads it).
    public class ColourDataFileSaver
    {
        /// <summary>
        /// Kept separate from DefinitionFile.Status: saving only succeeds or fails to write.
        /// </summary>
        public enum Status
        {
            Success = 0,
            WriteError
        };

        // On failure the reason is shown in a message box captioned with title (the
        // caller has prepared it to be centred on its form).
        public Status Save(string title,
                           string fileName,
                           string description,
                           string computer,
                           int borderColour,
                           ref List<CharacterDesigner.ColourEntry> colourData)
        {
            List<CharacterDesigner.ColourEntry> runs = colourData;     // a ref parameter cannot be used in a lambda
            string errorDetails = "";

            // The lambda runs inside Write after Computer and Description are written, so Border
            // and the runs follow them under the root. Only IO and access errors make Write return
            // false; any other exception thrown here passes out of Save.
            bool written = DefinitionFile.Write(fileName, ColourDataLoader.RootElementName, computer, description, writer =>
            {
                writer.WriteElementString("Border", borderColour.ToString());

                foreach (CharacterDesigner.ColourEntry entry in runs)
                {
                    writer.WriteStartElement("Run");
                    writer.WriteAttributeString("index", entry.characterCode.ToString());
                    writer.WriteAttributeString("quantity", entry.quantity.ToString());
                    writer.WriteElementString("Description", entry.description);
                    writer.WriteElementString("Ink", Colours(entry.inkData));
                    writer.WriteElementString("Paper", Colours(entry.paperData));
                    writer.WriteEndElement();
                }
            }, ref errorDetails);

            if (written)
            {
                return Status.Success;
            }

            // errorDetails holds the exception message that TryWrite captured, shown under the
            // file name.
            MessageBox.Show("The colour file '" + fileName + "' could not be written." +
                            Environment.NewLine + Environment.NewLine + errorDetails,
                            title,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            return Status.WriteError;
        }

        // One hexadecimal digit (colour 0-15) for each line.
        private static string Colours(byte[] colours)
        {
            // Keeps only the low four bits of each byte, so {0, 15, 26} gives "0FA", because 26 &
            // 15 is 10. An eight-byte array gives the eight digits that ParseLines expects when
            // the file is read back.
            return string.Concat(Array.ConvertAll(colours, colour => (colour & 0x0F).ToString("X1")));
        }
    }
}
