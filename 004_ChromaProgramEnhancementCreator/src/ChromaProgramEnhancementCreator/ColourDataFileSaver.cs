using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ColourDataLoaderNS;

namespace CharacterDesignerNS
{
    // Writes the colour runs that CharacterDesigner.ExtractColourData builds to a colour
    // definition file (.col, the XML read by ColourDataLoader.LoadFile).
    public class ColourDataFileSaver
    {
        private const int numberOfLines               = 8;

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
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent            = true;
                settings.IndentChars       = "    ";
                settings.Encoding          = new UTF8Encoding(false);

                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement(ColourDataLoader.RootElementName);
                    writer.WriteAttributeString("version", "1");
                    writer.WriteElementString("Computer", computer);
                    writer.WriteElementString("Description", description ?? "");
                    writer.WriteElementString("Border", borderColour.ToString());

                    foreach (CharacterDesigner.ColourEntry entry in colourData)
                    {
                        writer.WriteStartElement("Run");
                        writer.WriteAttributeString("index", entry.characterCode.ToString());
                        writer.WriteAttributeString("quantity", entry.quantity.ToString());
                        writer.WriteElementString("Description", entry.description ?? "");
                        writer.WriteElementString("Ink", FormatColours(entry.inkData));
                        writer.WriteElementString("Paper", FormatColours(entry.paperData));
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException ||
                                       ex is ArgumentException || ex is NotSupportedException)
            {
                MessageBox.Show("The colour file '" + fileName + "' could not be written." +
                                Environment.NewLine + Environment.NewLine + ex.Message,
                                title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return Status.WriteError;
            }

            return Status.Success;
        }

        // One hexadecimal digit (colour 0-15) for each line.
        private static string FormatColours(byte[] colours)
        {
            StringBuilder text = new StringBuilder(numberOfLines);

            for (int line = 0; line < numberOfLines; ++line)
            {
                text.Append((colours[line] & 0x0F).ToString("X1"));
            }

            return text.ToString();
        }
    }
}
