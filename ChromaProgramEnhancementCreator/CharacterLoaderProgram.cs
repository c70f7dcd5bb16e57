using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using CharacterSelectorNS;
using CharacterMapDataNS;

namespace CharacterDesignerNS
{
   class CharacterLoaderProgram
   {
      public enum ZXTarget
      {
         ZX80,
         ZX81
      }

      /// <summary>
      /// The image being built: offset n stands for address 16384 + n in a ZX80 image and 16393 + n
      /// in a ZX81 image, which is what all the address arithmetic below relies on.
      /// </summary>
      List<byte> programBytes_;

      public CharacterLoaderProgram()
      {
         this.programBytes_ = null;
      }

      #region Public Properties

      public byte[] ProgramBytes
      {
         // ToArray returns a new copy on every read, so callers cannot change the stored image.
         get { return this.programBytes_.ToArray(); }
      }

      #endregion

      #region Public Methods

      public void ConstructZX80Program(string programFileName, byte[] characterData, byte iRegister)
      {
         byte[] characterLoaderBytes = CharacterDesignerNS.Properties.Resources.Chroma80_CharacterLoader_CHR128;

         // An empty name leaves the template's bytes from 70 onward untouched; otherwise the name
         // is cut to 8 characters and quoted, so up to 10 codes are written, followed by 118 and
         // 128; "GAME" puts six codes at 70-75, 118 at 76 and 128 at 77.
         if (programFileName.Length > 0)
         {
            if (programFileName.Length > 8)
               programFileName = programFileName.Substring(0, 8);

            programFileName = "\"" + programFileName + "\"";

            int index;

            for (index = 0; index < programFileName.Length; index++)
               characterLoaderBytes[70 + index] = ZX80Info.ZX80Character(programFileName[index]);

            characterLoaderBytes[70 + index] = 118;
            index++;
            characterLoaderBytes[70 + index] = 128;
         }

         characterLoaderBytes[186] = iRegister;

         this.programBytes_ = new List<byte>(characterLoaderBytes);

         this.programBytes_.AddRange(characterData);

         // Zero padding brings the low byte of the count to 60 before the end byte is added. A
         // count of 0x1F0 (low byte 240) gets 256 + 60 - 240 = 76 bytes and becomes 0x23C. A count
         // of 0x10A (low byte 10) gets 306 bytes and also becomes 0x23C. A count whose low byte is
         // already 60 gets no padding.
         if ((programBytes_.Count() & 255) != (124 - 64))
         {
            int count = (256 + ((124 - 64) & 255)) - (programBytes_.Count() & 255);
            byte[] padding = new byte[count];
            programBytes_.AddRange(padding.ToList());
         }

         // start is the address of the end byte about to be added, so its low byte is 0x3C; end is
         // one past that byte, so its low byte is 0x3D.
         int start = 16384 + programBytes_.Count();

         this.programBytes_.Add(128);

         int end = 16384 + programBytes_.Count();

         // Patched only after the last byte is added, because every address depends on the final
         // length; ColourLoaderProgram writes the same offsets and labels them VARS, P_PTR,
         // E_LINE, D_FILE, DF_EA, DF_END and DEST.
         this.ReplaceWord(8, start);
         this.ReplaceWord(4, end);
         this.ReplaceWord(10, end);
         this.ReplaceWord(12, end);
         this.ReplaceWord(14, end);
         this.ReplaceWord(16, end);
         this.ReplaceWord(32, end);
      }

      public void ConstructZX81Program(string programFileName, byte[] characterData, string format, byte iRegister)
      {
         byte[] characterLoaderBytes;

         if (format == "QS")
         {
            characterLoaderBytes = CharacterDesignerNS.Properties.Resources.Chroma81_CharacterLoader_QS;
         }
         else
         {
            characterLoaderBytes = CharacterDesignerNS.Properties.Resources.Chroma81_CharacterLoader_CHR128;
            characterLoaderBytes[125] = iRegister;
         }

         this.programBytes_ = new List<byte>(characterLoaderBytes);

         this.programBytes_.AddRange(characterData);

         // This 118 closes the first line. Offset 118 is address 16511, and R_Len counts bytes
         // from 16513, just after that two-byte length word. A count of 200 here gives R_End 16593
         // and R_Len 80.
         this.programBytes_.Add(118);

         int R_End = 16393 + this.programBytes_.Count();

         int R_Len = R_End - 16513;

         this.programBytes_[118] = (byte)(R_Len & 255);
         this.programBytes_[119] = (byte)((R_Len >> 8) & 255);

         byte[] basicData;

         if (format == "QS")
         {
            basicData = CharacterDesignerNS.Properties.Resources.Chroma81_CharacterLoader_QS_BASIC;
         }
         else
         {
            basicData = CharacterDesignerNS.Properties.Resources.Chroma81_CharacterLoader_CHR128_BASIC;
         }

         this.programBytes_.AddRange(basicData);

         // The length word counts the 239 byte, the two 11 bytes around the name and the closing
         // 118, hence 4 plus the name: "GAME" gives 8. Here the name is not cut to 8 characters,
         // and an empty name gives 4.
         int L_SV = 4 + programFileName.Length;

         this.InsertWord(L_SV);

         this.programBytes_.Add(239);
         this.programBytes_.Add(11);

         int index;

         for (index = 0; index < programFileName.Length; index++)
         {
            this.programBytes_.Add(ZX81Info.ZX81Character(programFileName[index]));
         }

         this.programBytes_.Add(11);
         this.programBytes_.Add(118);

         // D_File is the address of the first of 25 bytes of 118, and offset 5 receives D_File +
         // 1.
         int D_File = 16393 + this.programBytes_.Count();

         for (index = 0; index < 25; index++)
         {
            this.programBytes_.Add(118);
         }

         // S_End is the address of the final 128 byte and V_End is one past it. Offsets 11 and 13
         // take S_End + 1 and S_End + 5, offsets 17 and 19 take V_End + 5, and offset 32 takes
         // R_End, the address just after the first line.
         int S_End = 16393 + this.programBytes_.Count();

         this.programBytes_.Add(128);

         int V_End = 16393 + this.programBytes_.Count();

         this.ReplaceWord(3, D_File);
         this.ReplaceWord(5, D_File + 1);
         this.ReplaceWord(7, S_End);
         this.ReplaceWord(11, S_End + 1);
         this.ReplaceWord(13, S_End + 5);
         this.ReplaceWord(17, V_End + 5);
         this.ReplaceWord(19, V_End + 5);
         this.ReplaceWord(32, R_End);
      }

      /// <summary>
      /// Adds the word at the end of the list, low byte first; only the low 16 bits of word are
      /// kept.
      /// </summary>
      private void InsertWord(int word)
      {
         this.programBytes_.Add((byte)(word & 255));        // LSB
         this.programBytes_.Add((byte)((word >> 8) & 255)); // MSB
      }

      private void ReplaceByte(int index, byte value)
      {
         this.programBytes_[index] = value;
      }

      /// <summary>
      /// Overwrites two existing bytes, low byte first; index + 1 must already lie inside the list,
      /// or the List indexer throws ArgumentOutOfRangeException.
      /// </summary>
      private void ReplaceWord(int index, int word)
      {
         this.ReplaceByte(index, (byte)(word & 255));           // LSB
         this.ReplaceByte(index + 1, (byte)((word >> 8) & 255)); // MSB
      }

      public void OutputZX81File(string filePath, string zx81FileName)
      {
         // Make the program file name all uppercase, as the ZX81 will only save files in uppercase
         zx81FileName = zx81FileName.ToUpper();

         // A .P81 file starts with the program's name: without one there is nothing to write, so leave any existing file as it is
         if (zx81FileName.Length == 0 && Path.GetExtension(filePath).ToUpper().Equals(".P81"))
         {
            throw new ArgumentException("A .P81 file needs a ZX81 program name.");
         }

         // File.Create replaces any existing file, and both using blocks close the writer and the
         // stream even when a write throws.
         using (FileStream fileStream = File.Create(filePath))
         {
            using (BinaryWriter binWriter = new BinaryWriter(fileStream))
            {
               string extension = Path.GetExtension(filePath).ToUpper();

               // Only a .P81 file gets the name before the image; each character goes through
               // ZX81Info, and the last has 128 added, so "GAME" writes three plain codes and then
               // the code for E plus 128.
               if (extension.Equals(".P81"))
               {
                  // Write all but the last character
                  for (int index = 0; index < zx81FileName.Length - 1; index++)
                  {
                     binWriter.Write(ZX81Info.ZX81Character(zx81FileName[index]));
                  }
                  // Write the last character, with the high bit set as per the ZX81 BASIC file format
                  byte lastChar = (byte)(128 + ZX81Info.ZX81Character(zx81FileName[zx81FileName.Length - 1]));
                  binWriter.Write(lastChar);
               }

               // programBytes_ must already have been built by ConstructZX81Program.
               byte[] programData = this.programBytes_.ToArray();

               foreach (byte data in programData)
               {
                  binWriter.Write(data);
               }
            }
         }
      }

      /// <summary>
      /// A ZX80 file is the bare image with no name in front, and it is written the same way as the
      /// ZX81 image.
      /// </summary>
      public void OutputZX80File(string filePath)
      {
         using (FileStream fileStream = File.Create(filePath))
         {
            using (BinaryWriter binWriter = new BinaryWriter(fileStream))
            {
               byte[] programData = this.programBytes_.ToArray();

               foreach (byte data in programData)
               {
                  binWriter.Write(data);
               }
            }
         }
      }

      #endregion
   }
}
