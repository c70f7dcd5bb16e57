/*
 * Builds the byte image of a Chroma colour loader for the ZX80 or ZX81: it copies a template
 * resource, appends the colour data and patches address words into the header, then passes a copy
 * of the finished bytes to ProgramData for writing. A Construct method must run before
 * ProgramBytes or an Output method, because the list is null until then, and each call starts a
 * new image. The ZX81 image reuses the character loader's CHR128 BASIC resource for its second
 * line.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using CharacterMapDataNS;

namespace CharacterDesignerNS
{
   // The Chroma colour loader programs. Their templates (Loaders/Chroma81_ColourLoader.asm and
   // Loaders/Chroma80_ColourLoader.asm) are laid out as the character loaders' templates are, so a
   // program is put together as CharacterLoaderProgram puts those together, with the colour data in
   // place of the character data and no I register value. The ZX81 program's lines 20 and 30 are
   // those of the character loaders: RAND USR 16514, then LOAD "name".
   class ColourLoaderProgram
   {
      /// <summary>
      /// Offset n stands for address 16384 + n in a ZX80 image and 16393 + n in a ZX81 image.
      /// </summary>
      List<byte> programBytes_;

      public ColourLoaderProgram()
      {
         this.programBytes_ = null;
      }

      #region Public Properties

      public byte[] ProgramBytes
      {
         get { return this.programBytes_.ToArray(); }
      }

      #endregion

      #region Public Methods

      public void ConstructZX80Program(string programFileName, byte[] colourData)
      {
         // The template is copied, so that the resource keeps its own bytes
         this.programBytes_ = new List<byte>(CharacterDesignerNS.Properties.Resources.Chroma80_ColourLoader);

         // An empty name leaves the template's bytes from 70 onward as they are; "GAME" becomes
         // six quoted codes plus 118 and 128, which overwrite bytes 70 to 77.
         if (programFileName.Length > 0)
         {
            if (programFileName.Length > 8)
               programFileName = programFileName.Substring(0, 8);

            // LOAD "name": the name replaces the NEWLINE and program end marker at index 70
            List<byte> loadName = ("\"" + programFileName + "\"").Select(character => ZX80Info.ZX80Character(character)).ToList();
            loadName.Add(118);
            loadName.Add(128);

            for (int index = 0; index < loadName.Count; index++)
               this.programBytes_[70 + index] = loadName[index];
         }

         this.programBytes_.AddRange(colourData);

         // Pad so that VARS is $xx3C and E_LINE $xx3D: the program then runs itself after LOAD
         int count = (256 + 60 - (this.programBytes_.Count & 255)) & 255;
         this.programBytes_.AddRange(new byte[count]);

         // vars is the address of the end byte about to be added, and end is one past it.
         int vars = 16384 + this.programBytes_.Count;

         this.programBytes_.Add(128);

         int end = 16384 + this.programBytes_.Count;

         this.ReplaceWord(8, vars);  // VARS
         this.ReplaceWord(4, end);   // P_PTR
         this.ReplaceWord(10, end);  // E_LINE
         this.ReplaceWord(12, end);  // D_FILE
         this.ReplaceWord(14, end);  // DF_EA
         this.ReplaceWord(16, end);  // DF_END
         this.ReplaceWord(32, end);  // DEST
      }

      public void ConstructZX81Program(string programFileName, byte[] colourData)
      {
         this.programBytes_ = new List<byte>(CharacterDesignerNS.Properties.Resources.Chroma81_ColourLoader);

         // Line 10: REM, the code and the colour data
         this.programBytes_.AddRange(colourData);
         this.programBytes_.Add(118);

         int line20 = 16393 + this.programBytes_.Count;

         this.ReplaceWord(118, line20 - 16513);

         // Line 20, RAND USR 16514, and the number of line 30
         this.programBytes_.AddRange(CharacterDesignerNS.Properties.Resources.Chroma81_CharacterLoader_CHR128_BASIC);

         // Line 30: its length, then LOAD "name"
         this.InsertWord(4 + programFileName.Length);
         this.programBytes_.Add(239);
         this.programBytes_.Add(11);
         this.programBytes_.AddRange(programFileName.Select(character => ZX81Info.ZX81Character(character)));
         this.programBytes_.Add(11);
         this.programBytes_.Add(118);

         // A collapsed display file and no variables
         int displayFile = 16393 + this.programBytes_.Count;

         // D_FILE points at the first of these bytes, and DF_CC points at the second.
         this.programBytes_.AddRange(Enumerable.Repeat((byte)118, 25));

         int vars = 16393 + this.programBytes_.Count;

         this.programBytes_.Add(128);

         int end = 16393 + this.programBytes_.Count;

         this.ReplaceWord(3, displayFile);      // D_FILE
         this.ReplaceWord(5, displayFile + 1);  // DF_CC
         this.ReplaceWord(7, vars);             // VARS
         // These match the character loader's values: its S_End + 1 and S_End + 5 are end and end
         // + 4 here, because vars plays the part of S_End.
         this.ReplaceWord(11, end);             // E_LINE
         this.ReplaceWord(13, end + 4);         // CH_ADD
         this.ReplaceWord(17, end + 5);         // STKBOT
         this.ReplaceWord(19, end + 5);         // STKEND
         this.ReplaceWord(32, line20);          // NXTLIN: LOAD goes on at line 20
      }

      public void OutputZX81File(string filePath, string zx81FileName)
      {
         // ProgramBytes hands ProgramData a copy, so the stored image cannot be changed through
         // it.
         new ProgramData().OutputZX81File(filePath, zx81FileName, this.ProgramBytes);
      }

      public void OutputZX80File(string filePath)
      {
         new ProgramData().OutputZX80File(filePath, this.ProgramBytes);
      }

      #endregion

      #region Private Methods

      private void InsertWord(int word)
      {
         this.programBytes_.Add((byte)(word & 255));        // LSB
         this.programBytes_.Add((byte)((word >> 8) & 255)); // MSB
      }

      private void ReplaceWord(int index, int word)
      {
         this.programBytes_[index] = (byte)(word & 255);           // LSB
         this.programBytes_[index + 1] = (byte)((word >> 8) & 255); // MSB
      }

      #endregion
   }
}
