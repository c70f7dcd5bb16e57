/*
 * Builds a TZX tape image of ZX80 and ZX81 programs. OutputHeaderBlock has to be called first,
 * because File.Create starts the file afresh with the signature and version 1.20; each program
 * call then reopens the file in append mode and adds one block, so blocks follow the call order.
 * OutputDataBlock writes the block header, the two symbol definitions from OutputSymbol, and then
 * the data bytes themselves as the bit stream.
 */
using System.IO;
using System.Text;

using CharacterMapDataNS;

namespace CharacterDesignerNS
{
   // Writes ZX80 and ZX81 programs as a TZX file, one generalized data block ($19) per program:
   // each bit is a symbol of pulses, a 0 being 4 pulses and a 1 being 9, most significant bit first
   class ZXTape
   {
      private const byte majorVersion = 1;
      private const byte minorVersion = 20;
      private const byte generalizedDataBlockID = 0x19;

      // T-states of a 3.5 MHz clock: each pulse is 150 us high and 150 us low, each bit followed by 1300 us of silence
      private const ushort pulseLength = 525;
      /// <summary>
      /// As T-states: 150 us × 3.5 = 525 and 1300 us × 3.5 = 4550.
      /// </summary>
      private const ushort silenceLength = 4550;
      private const int zeroPulses = 4;
      private const int onePulses = 9;

      // The silence before the next program, as long as the lead-in of a ZX81 SAVE
      private const ushort pauseAfterBlock = 5000;

      private const byte edgeFirst = 0;

      private string filePath_;

      public ZXTape(string filePath)
      {
         this.filePath_ = filePath;
      }

      #region Public Methods

      public void OutputHeaderBlock()
      {
         using (FileStream fileStream = File.Create(this.filePath_))
         {
            using (BinaryWriter binWriter = new BinaryWriter(fileStream))
            {
               binWriter.Write(Encoding.ASCII.GetBytes("ZXTape!"));
               binWriter.Write((byte)0x1A);
               binWriter.Write(majorVersion);
               binWriter.Write(minorVersion);
            }
         }
      }

      public void OutputZX81ProgramBlock(string zx81FileName, byte[] programBytes)
      {
         // The name comes first, so a 4-character name and 1000 program bytes make 1004; an empty
         // name gives index -1 below, and the array access throws.
         byte[] blockBytes = new byte[zx81FileName.Length + programBytes.Length];

         for (int index = 0; index < zx81FileName.Length; index++)
         {
            blockBytes[index] = ZX81Info.ZX81Character(zx81FileName[index]);
         }

         // The last character of the name has the high bit set
         blockBytes[zx81FileName.Length - 1] += 128;

         programBytes.CopyTo(blockBytes, zx81FileName.Length);

         this.OutputDataBlock(blockBytes);
      }

      public void OutputZX80ProgramBlock(byte[] programBytes)
      {
         this.OutputDataBlock(programBytes);
      }

      #endregion

      private void OutputDataBlock(byte[] data)
      {
         // A symbol's pulse lengths alternate high and low; the last low one runs on into the silence
         int maxPulseLengths = 2 * onePulses;
         int symbolsLength = 2 * (1 + 2 * maxPulseLengths);
         // The length excludes the ID byte and this length field: 14 header bytes, then two
         // symbols each of 1 flag byte and 18 two-byte lengths, 2 × 37 = 74, then the data, so
         // 1000 data bytes give 1088.
         int blockLength = 2 + 4 + 1 + 1 + 4 + 1 + 1 + symbolsLength + data.Length;

         using (FileStream fileStream = new FileStream(this.filePath_, FileMode.Append))
         {
            using (BinaryWriter binWriter = new BinaryWriter(fileStream))
            {
               binWriter.Write(generalizedDataBlockID);
               binWriter.Write(blockLength);
               binWriter.Write(pauseAfterBlock);
               // The literal is an int, so this writes the 4-byte TOTP, while the byte casts below
               // pick the 1-byte overloads.
               binWriter.Write(0);                 // TOTP: no pilot or sync symbols
               binWriter.Write((byte)0);           // NPP
               binWriter.Write((byte)0);           // ASP
               binWriter.Write(data.Length * 8);   // TOTD: a symbol for each bit
               binWriter.Write((byte)maxPulseLengths);
               binWriter.Write((byte)2);           // ASD: the symbols for 0 and 1

               // The zero symbol goes first, because a data bit's value is its index in this
               // table.
               this.OutputSymbol(binWriter, zeroPulses, maxPulseLengths);
               this.OutputSymbol(binWriter, onePulses, maxPulseLengths);

               // With two symbols each bit of the data selects its own symbol
               binWriter.Write(data);
            }
         }
      }

      private void OutputSymbol(BinaryWriter binWriter, int pulses, int maxPulseLengths)
      {
         // Every pulse starts with an edge: a symbol and a pause end low, so each symbol's pulses start high
         binWriter.Write(edgeFirst);

         // Always writes 18 lengths: for a 0 (4 pulses) indices 0 to 6 get 525, index 7 gets 525 +
         // 4550 = 5075 and 8 to 17 stay 0; for a 1 (9 pulses) the 5075 falls on index 17, the last
         // slot.
         for (int index = 0; index < maxPulseLengths; index++)
         {
            ushort length = 0;

            if (index < 2 * pulses - 1)
            {
               length = pulseLength;
            }
            else if (index == 2 * pulses - 1)
            {
               length = pulseLength + silenceLength;
            }

            binWriter.Write(length);
         }
      }
   }
}
