/*
 * Shared base for the .chr and .col definition files. The static Write builds the XML root with
 * its version, Computer and Description and lets a callback add the entries. The protected Load
 * reads a file, checks its root name and computer, then hands the root element to a reader
 * supplied by the derived class. Failures come back as a Status, with the reason stored in
 * ErrorMessage through Fail. Only XML, IO and access exceptions become statuses; any other
 * exception passes out. ParseNumber and ParseLines are the strict parsers that derived loaders use
 * for attributes and per-line values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace CharacterDesignerNS
{
    // A definition file (.chr, .col) is XML:
    //   <RootElementName version="1">
    //     <Computer>ZX81</Computer>
    //     <Description>...</Description>
    //     ...entries...
    //   </RootElementName>
    // The loaders derive from this class; the savers write through Write.
    public class DefinitionFile
    {
        /// <summary>
        /// 128 characters with 8 lines each; the loaders' range checks and ParseLines depend on
        /// these numbers.
        /// </summary>
        protected const int numberOfCharacters        = 128;
        protected const int numberOfLines             = 8;

        public enum Status
        {
            Success = 0,
            FileNotFound,
            ReadError,
            InvalidFormat,
            InvalidData
        };

        /// <summary>
        /// Holds the reason for the most recent failure and is not cleared by a later success.
        /// </summary>
        public string ErrorMessage { get; private set; } = "";
        /// <summary>
        /// Stays "ZX81" until a load reads the Computer element.
        /// </summary>
        public string Computer { get; private set; } = "ZX81";
        public string Description { get; protected set; } = "";

        // Writes the file with its entries added by writeEntries; false, with errorDetails
        // saying why, if it could not be written.
        public static bool Write(string fileName,
                                 string rootName,
                                 string computer,
                                 string description,
                                 Action<XmlWriter> writeEntries,
                                 ref string errorDetails)
        {
            return TryWrite(() =>
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent            = true;
                settings.IndentChars       = "    ";
                // UTF8Encoding(false) writes no byte-order mark; XmlWriter.Create creates or
                // overwrites the file.
                settings.Encoding          = new UTF8Encoding(false);

                // The using block closes the file even if writeEntries throws, and
                // WriteEndDocument closes any elements the callback left open.
                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement(rootName);
                    writer.WriteAttributeString("version", "1");
                    writer.WriteElementString("Computer", computer);
                    writer.WriteElementString("Description", description);
                    writeEntries(writer);
                    writer.WriteEndDocument();
                }
            }, ref errorDetails);
        }

        /// <summary>
        /// Returns false with the message only for IO and access errors; any other exception from
        /// write passes out to the caller.
        /// </summary>
        public static bool TryWrite(Action write, ref string errorDetails)
        {
            try
            {
                write();
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                errorDetails = ex.Message;
                return false;
            }
        }

        protected Status Fail(Status status, string message)
        {
            ErrorMessage = message;
            return status;
        }

        protected Status Read(string fileName, Action read)
        {
            // A file that disappears after this check still ends as ReadError, because
            // FileNotFoundException is an IOException.
            if (!File.Exists(fileName))
            {
                return Fail(Status.FileNotFound, "The file '" + fileName + "' does not exist.");
            }

            try
            {
                read();
            }
            catch (XmlException ex)
            {
                return Fail(Status.InvalidFormat, "The file is not a valid XML document: " + ex.Message);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return Fail(Status.ReadError, "The file could not be read: " + ex.Message);
            }

            return Status.Success;
        }

        // Reads the file up to its entries, then readEntries reads them from the root element;
        // kind names the file in messages.
        protected Status Load(string fileName, string rootName, string kind, Func<XmlElement, Status> readEntries)
        {
            XmlDocument document = new XmlDocument();
            // root is read before the status check and is null when loading failed, but it is only
            // used after the status has been confirmed.
            Status status = Read(fileName, () => document.Load(fileName));
            XmlElement root = document.DocumentElement;

            if (status != Status.Success)
            {
                return status;
            }

            if (root.Name != rootName)
            {
                return Fail(Status.InvalidFormat,
                            "The file is not a " + kind + " definition file: its root element is <" +
                            root.Name + "> instead of <" + rootName + ">.");
            }

            // Both properties are set before the checks, so they change even when the computer is
            // rejected or the entries then fail to parse.
            Computer    = ReadChildText(root, "Computer");
            Description = ReadChildText(root, "Description");

            if (Computer != "ZX80" && Computer != "ZX81")
            {
                return Fail(Status.InvalidData,
                            "The computer '" + Computer + "' is not recognised; it must be ZX80 or ZX81.");
            }

            return readEntries(root);
        }

        protected static string ReadChildText(XmlElement parent, string name)
        {
            // The XmlElement indexer gives the first child element with that name; a missing child
            // gives "".
            return parent[name]?.InnerText ?? "";
        }

        // Whether text is a number from 0 to limit - 1.
        protected static bool ParseNumber(string text, int limit, out int value)
        {
            // NumberStyles.None allows digits only, with no sign or spaces, so a negative value
            // cannot arise. "15" passes with a limit of 16, while " 15", "16" and out-of-range
            // digits fail.
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value) && value < limit;
        }

        // One value of digitsPerLine hexadecimal digits for each line (white space ignored), or null.
        protected static byte[] ParseLines(string text, int digitsPerLine)
        {
            // A null separator array splits on white space, so line breaks and spaces between
            // digits vanish. "00 11 22 33 44 55 66 77" with two digits per line gives {0x00, 0x11,
            // ..., 0x77}.
            string digits = string.Concat(text.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries));
            byte[] values = new byte[numberOfLines];

            // A wrong number of digits returns null before any parsing: 7 or 9 digits fail when
            // there is one digit per line.
            if (digits.Length != numberOfLines * digitsPerLine)
            {
                return null;
            }

            for (int line = 0; line < numberOfLines; ++line)
            {
                // AllowHexSpecifier accepts hex digits without a 0x prefix, so any other
                // character, such as G, makes the whole result null.
                if (!byte.TryParse(digits.Substring(line * digitsPerLine, digitsPerLine), NumberStyles.AllowHexSpecifier,
                                   CultureInfo.InvariantCulture, out values[line]))
                {
                    return null;
                }
            }

            return values;
        }
    }
}
