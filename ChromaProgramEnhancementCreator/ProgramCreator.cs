/*
 * Turns the user's output choices into files. CreateOutput stores every option in fields, then
 * branches on ZX81 or ZX80 and on whether the path ends in .tzx. A .tzx path gets a header block
 * and then the character loader, the colour loader and the program in that order, linked by their
 * LOAD names. Any other extension gets exactly one of the three, chosen in that order of priority.
 * Each failure is caught, its message kept in ErrorDetails and Error returned, so callers check
 * the status instead of catching exceptions.
 */
using System;
using System.IO;

using CharacterSelectorNS;
using CharacterMapDataNS;

namespace CharacterDesignerNS
{
   class ProgramCreator
   {
      /// <summary>
      /// Set only on failure and never reset, so it is meaningful only after a call returns Error.
      /// </summary>
      private string errorDetails;

      /// <summary>
      /// Reused by every call; each Construct replaces the image left by the previous one.
      /// </summary>
      private CharacterLoaderProgram characterLoaderProgram_;
      private ColourLoaderProgram colourLoaderProgram_;

      private bool outputCharacterLoader_;
      private bool outputColourLoader_;
      private bool outputProgramFile_;
      private string filePath_;
      /// <summary>
      /// The trimmed, upper-case name the user typed, used as the LOAD target inside the loaders;
      /// it may be empty.
      /// </summary>
      private string zxProgramFileName_;
      /// <summary>
      /// The name given to blocks and .p81 files; when no name was typed, it falls back to the
      /// output file's name.
      /// </summary>
      private string zxLoaderProgramFileName_;
      private byte[] programData_;
      private byte[] characterData_;
      private byte[] colourData_;
      private string format_;
      private byte iRegister_;

      public ProgramCreator()
      {
         this.errorDetails = "";
         characterLoaderProgram_ = new CharacterLoaderProgram();
         colourLoaderProgram_ = new ColourLoaderProgram();
      }

      public string ErrorDetails
      {
         get { return errorDetails; }
      }

      #region Public Methods

      public Status CreateOutput(string filePath, string zxProgramFileName,
         bool zx81File, bool outputCharacterLoader, bool outputColourLoader, bool outputProgramFile,
         byte[] characterData, byte[] colourData, byte[] programData, string format, byte iRegister)
      {
         this.filePath_ = filePath;
         // " game " becomes "GAME". With no name typed, a path ending in demo.tzx makes the loader
         // name "DEMO".
         this.zxProgramFileName_ = zxProgramFileName.Trim().ToUpper();

         this.zxLoaderProgramFileName_ = this.zxProgramFileName_;
         if (this.zxLoaderProgramFileName_.Length == 0)
         {
            this.zxLoaderProgramFileName_ = Path.GetFileNameWithoutExtension(filePath).ToUpper();
         }

         this.outputCharacterLoader_ = outputCharacterLoader;
         this.outputColourLoader_ = outputColourLoader;
         this.outputProgramFile_ = outputProgramFile;
         this.characterData_ = characterData;
         this.colourData_ = colourData;
         this.programData_ = programData;
         this.format_ = format;
         this.iRegister_ = iRegister;

         Status status;

         if (zx81File)
         {
            status = CreateZX81Output();
         }
         else
         {
            status = CreateZX80Output();
         }

         return status;
      }

      private Status CreateZX81Output()
      {
         Status status = Status.Success;

         // Lowered so that .TZX also selects tape output.
         string extension = Path.GetExtension(this.filePath_).ToLower();

         if (extension.Equals(".tzx"))
         {
            status = this.OutputZX81FileTZX();
         }
         else
         {
            status = this.OutputZX81File();
         }

         return status;
      }

      private Status OutputZX81File()
      {
         Status status = Status.Success;

         string folderPath = System.IO.Path.GetDirectoryName(this.filePath_);
         string fileName = System.IO.Path.GetFileNameWithoutExtension(this.filePath_);
         string fileExt = System.IO.Path.GetExtension(this.filePath_);

         // Only one program is written here: the character loader when chosen, otherwise the
         // colour loader, otherwise the program itself.
         if (this.outputCharacterLoader_)
         {
            try
            {
               this.characterLoaderProgram_.ConstructZX81Program(this.zxProgramFileName_, this.characterData_, this.format_, this.iRegister_);

               // The folder, name and extension rebuild filePath_ itself.
               string zx81FilePath = Path.Combine(folderPath, fileName + fileExt);
               // The character loader LOADs zxProgramFileName_, while a .p81 header takes
               // zxLoaderProgramFileName_.
               this.characterLoaderProgram_.OutputZX81File(zx81FilePath, this.zxLoaderProgramFileName_);
            }
            catch (Exception exception)
            {
               this.errorDetails = "Failed to create character loader program." + System.Environment.NewLine + System.Environment.NewLine + exception.Message;
               status = Status.Error;
            }
         }
         else if (this.outputColourLoader_)
         {
            try
            {
               this.colourLoaderProgram_.ConstructZX81Program(this.zxProgramFileName_, this.colourData_);

               string zx81FilePath = Path.Combine(folderPath, fileName + fileExt);
               this.colourLoaderProgram_.OutputZX81File(zx81FilePath, this.zxLoaderProgramFileName_);
            }
            catch (Exception exception)
            {
               this.errorDetails = "Failed to create colour loader program." + System.Environment.NewLine + System.Environment.NewLine + exception.Message;
               status = Status.Error;
            }
         }
         else
         {
            try
            {
               ProgramData programData = new ProgramData();

               string zx81FilePath = Path.Combine(folderPath, fileName + fileExt);
               programData.OutputZX81File(zx81FilePath, this.zxLoaderProgramFileName_, this.programData_);
            }
            catch (Exception exception)
            {
               this.errorDetails = "Failed to create program file." + System.Environment.NewLine + System.Environment.NewLine + exception.Message;
               status = Status.Error;
            }
         }

         return status;
      }

      private Status OutputZX81FileTZX()
      {
         Status status = Status.Success;

         string folderPath = System.IO.Path.GetDirectoryName(this.filePath_);
         string fileName = System.IO.Path.GetFileNameWithoutExtension(this.filePath_);
         string fileExt = System.IO.Path.GetExtension(this.filePath_);

         try
         {
            // The program's own block starts with its name: without one, leave any existing file as it is
            if (this.outputProgramFile_ && this.zxLoaderProgramFileName_.Length == 0)
            {
               throw new ArgumentException("A ZX81 program on tape needs a program name.");
            }

            ZXTape zxTape = new ZXTape(this.filePath_);

            zxTape.OutputHeaderBlock();

            if (this.outputCharacterLoader_)
            {
               // Names chain the blocks. With "GAME" and both loaders, block "GAME$" LOADs
               // "GAME+", block "GAME+" LOADs "GAME", and the program block is "GAME". With only
               // the character loader, it LOADs zxProgramFileName_ directly.
               string programFileName = this.zxProgramFileName_;

               if (this.outputColourLoader_)
               {
                  programFileName = this.zxLoaderProgramFileName_ + "+";
               }

               this.characterLoaderProgram_.ConstructZX81Program(programFileName, this.characterData_, this.format_, this.iRegister_);

               string loaderFileName = this.zxLoaderProgramFileName_ + "$";

               zxTape.OutputZX81ProgramBlock(loaderFileName, this.characterLoaderProgram_.ProgramBytes);
            }

            if (this.outputColourLoader_)
            {
               this.colourLoaderProgram_.ConstructZX81Program(this.zxProgramFileName_, this.colourData_);

               string loaderFileName = this.zxLoaderProgramFileName_ + "+";

               zxTape.OutputZX81ProgramBlock(loaderFileName, this.colourLoaderProgram_.ProgramBytes);
            }

            if (this.outputProgramFile_)
            {
               // The program block takes the loader name, so with no name typed it still matches
               // the file name; the colour loader, however, then LOADs "".
               zxTape.OutputZX81ProgramBlock(this.zxLoaderProgramFileName_, this.programData_);
            }
         }
         catch (Exception exception)
         {
            // Only one line break here, unlike the two in the single-file messages.
            this.errorDetails = "Failed to create ZX-Tape file." + System.Environment.NewLine + exception.Message;
            status = Status.Error;
         }

         return status;
      }

      private Status CreateZX80Output()
      {
         Status status = Status.Success;

         string extension = Path.GetExtension(this.filePath_).ToLower();

         if (extension.Equals(".tzx"))
         {
            status = this.OutputZX80FileTZX();
         }
         else
         {
            status = this.OutputZX80File();
         }

         return status;
      }

      private Status OutputZX80File()
      {
         Status status = Status.Success;

         string folderPath = System.IO.Path.GetDirectoryName(this.filePath_);
         string fileName = System.IO.Path.GetFileNameWithoutExtension(this.filePath_);
         string fileExt = System.IO.Path.GetExtension(this.filePath_);

         // As for the ZX81, exactly one program is written, with the same order of priority.
         if (this.outputCharacterLoader_)
         {
            try
            {
               // A name given here is written into the loader's LOAD; the ZX80 file itself carries
               // no name.
               this.characterLoaderProgram_.ConstructZX80Program(this.zxProgramFileName_, this.characterData_, this.iRegister_);

               string zx80FilePath = Path.Combine(folderPath, fileName + fileExt);
               this.characterLoaderProgram_.OutputZX80File(zx80FilePath);
            }
            catch (Exception exception)
            {
               this.errorDetails = "Failed to create character loader program." + System.Environment.NewLine + exception.Message;
               status = Status.Error;
            }
         }
         else if (this.outputColourLoader_)
         {
            try
            {
               this.colourLoaderProgram_.ConstructZX80Program(this.zxProgramFileName_, this.colourData_);

               string zx80FilePath = Path.Combine(folderPath, fileName + fileExt);
               this.colourLoaderProgram_.OutputZX80File(zx80FilePath);
            }
            catch (Exception exception)
            {
               this.errorDetails = "Failed to create colour loader program." + System.Environment.NewLine + exception.Message;
               status = Status.Error;
            }
         }
         else
         {
            try
            {
               ProgramData programData = new ProgramData();

               string zx80FilePath = Path.Combine(folderPath, fileName + fileExt);
               programData.OutputZX80File(zx80FilePath, this.programData_);
            }
            catch (Exception exception)
            {
               this.errorDetails = "Failed to create program file." + System.Environment.NewLine + System.Environment.NewLine + exception.Message;
               status = Status.Error;
            }
         }

         return status;
      }

      private Status OutputZX80FileTZX()
      {
         Status status = Status.Success;

         string folderPath = System.IO.Path.GetDirectoryName(this.filePath_);
         string fileName = System.IO.Path.GetFileNameWithoutExtension(this.filePath_);
         string fileExt = System.IO.Path.GetExtension(this.filePath_);

         try
         {
            ZXTape zxTape = new ZXTape(this.filePath_);

            zxTape.OutputHeaderBlock();

            if (this.outputCharacterLoader_)
            {
               // An empty name leaves the template's bytes at 70 as they are, since ZX80 blocks
               // carry no names to chain by.
               this.characterLoaderProgram_.ConstructZX80Program("", this.characterData_, this.iRegister_);

               zxTape.OutputZX80ProgramBlock(this.characterLoaderProgram_.ProgramBytes);
            }

            if (this.outputColourLoader_)
            {
               this.colourLoaderProgram_.ConstructZX80Program("", this.colourData_);

               zxTape.OutputZX80ProgramBlock(this.colourLoaderProgram_.ProgramBytes);
            }

            if (this.outputProgramFile_)
            {
               zxTape.OutputZX80ProgramBlock(this.programData_);
            }
         }
         catch (Exception exception)
         {
            this.errorDetails = "Failed to create ZX-Tape file." + System.Environment.NewLine + exception.Message;
            status = Status.Error;
         }

         return status;
      }

      /// <summary>
      /// Only success or failure; the reason for a failure is in ErrorDetails.
      /// </summary>
      public enum Status
      {
         Success,
         Error
      }

      #endregion
   }
}
