/*
 * Reads a ZX80 or ZX81 program file into memory and writes program bytes back out. LoadFile keeps
 * the file's bytes as they are, except that a .p81 file first loses its leading program name,
 * which is decoded through ZX81Info and becomes FileName; for other files FileName is the
 * uppercased file name without its extension. A failed load only sets ErrorMessage and returns a
 * Status, and leaves Data and FileName as they were.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using CharacterMapDataNS;

namespace CharacterDesignerNS
{
   class ProgramData
   {
      // The system variables a program file starts with: ZX81 16393-16508, ZX80 16384-16423
      private const int zx81SystemVariablesLength = 116;
      /// <summary>
      /// Both ranges count their end addresses: 16508 - 16393 + 1 = 116 and 16423 - 16384 + 1 = 40.
      /// </summary>
      private const int zx80SystemVariablesLength = 40;

      private string errorMessage_;
      /// <summary>
      /// Null until a load succeeds, then the file's bytes after any .p81 name, so it starts with
      /// the system variables.
      /// </summary>
      private byte[] data_;
      private string fileName_;

      public ProgramData()
      {
         this.errorMessage_ = "";
         this.data_ = null;
         this.fileName_ = "";
      }

      #region Public Properties

      public string ErrorMessage
      {
         get { return this.errorMessage_; }
      }

      public byte[] Data
      {
         get { return this.data_; }
      }

      public string FileName
      {
         get { return this.fileName_; }
      }

      #endregion

      #region Public Methods

      public Status LoadFile(string filePath)
      {
         byte[] fileBytes;

         try
         {
            fileBytes = File.ReadAllBytes(filePath);
         }
         catch (Exception exception)
         {
            this.errorMessage_ = "Failed to read the program file." + System.Environment.NewLine + System.Environment.NewLine + exception.Message;
            return Status.ReadError;
         }

         string extension = Path.GetExtension(filePath).ToUpper();
         string fileName = Path.GetFileNameWithoutExtension(filePath).ToUpper();
         int nameLength = 0;

         if (extension.Equals(".P81"))
         {
            // The name ends with the first character that has bit 7 set
            nameLength = Array.FindIndex(fileBytes, value => value >= 128) + 1;

            // FindIndex gives -1 when no byte has bit 7 set, and -1 + 1 is 0; bytes 0x26 0xA6 at
            // the start instead give index 1 and a 2-character name.
            if (nameLength == 0)
            {
               this.errorMessage_ = "The file holds no ZX81 program name: no character ends the name.";
               return Status.InvalidFile;
            }

            StringBuilder name = new StringBuilder();

            for (int index = 0; index < nameLength; index++)
            {
               name.Append(ZX81Info.ASCIICharacter((byte)(fileBytes[index] & 127)));
            }

            fileName = name.ToString();
         }

         // Only .O uses the ZX80 length; .P81 and every other extension are checked as ZX81 files.
         int systemVariablesLength = extension.Equals(".O") ? zx80SystemVariablesLength : zx81SystemVariablesLength;

         // The name is not counted: a 120-byte .p81 with a 5-character name leaves 115 bytes,
         // under 116, and is rejected.
         if (fileBytes.Length - nameLength < systemVariablesLength)
         {
            this.errorMessage_ = "The file is too short to be a program: it cannot hold the " + systemVariablesLength + " bytes of system variables.";
            return Status.InvalidFile;
         }

         // The fields change only here, after every check has passed.
         this.data_ = new byte[fileBytes.Length - nameLength];
         Array.Copy(fileBytes, nameLength, this.data_, 0, this.data_.Length);
         this.fileName_ = fileName;

         return Status.Success;
      }

      public void OutputZX81File(string filePath, string zx81FileName, byte[] programData)
      {
         List<byte> fileBytes = new List<byte>();

         // A .p81 file starts with the program's name, which the ZX81 only saves in uppercase,
         // with bit 7 set on its last character
         if (Path.GetExtension(filePath).ToUpper().Equals(".P81"))
         {
            fileBytes.AddRange(zx81FileName.ToUpper().Select(character => ZX81Info.ZX81Character(character)));
            // An empty name leaves the list empty, so this index is -1 and the list throws.
            fileBytes[fileBytes.Count - 1] |= 128;
         }

         fileBytes.AddRange(programData);

         File.WriteAllBytes(filePath, fileBytes.ToArray());
      }

      /// <summary>
      /// A ZX80 file has no name part, so the bytes are written unchanged.
      /// </summary>
      public void OutputZX80File(string filePath, byte[] programData)
      {
         File.WriteAllBytes(filePath, programData);
      }

      public enum Status
      {
         Success,
         ReadError,
         InvalidFile
      }

      #endregion
   }
}
