/*
 * Lays out 128 character entry controls in a 16 by 8 grid and is the single access point to them.
 * Entry index i shows code i when i is below 64 and code i+64 otherwise; CondenseCharacterCode and
 * ExpandCharacterCode convert between the two numberings. selectedCharacterCode_ holds the index
 * of the highlighted entry, and the selected-character properties read and write that entry.
 * SetComputer switches every entry to ZX80 or ZX81 and can move character designs between codes:
 * it snapshots the affected codes, then writes them back through a swap table. Entry selection
 * events reach the caller through CharacterSelected once ConfigureEvents has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CharacterEntryNS;

namespace CharacterSelectorNS
{
    public class CharacterSelector : UserControl
    {
        /// <summary>
        /// Sets the number of entries (0-127) and is also the bound that CondenseCharacterCode
        /// tests, so codes of 128 and above lose 64.
        /// </summary>
        private const int numberOfCharacters = 128;

        /// <summary>
        /// Raised for entry selections that SelectionEventHandler forwards, and twice by
        /// SetComputer after a remap.
        /// </summary>
        public event CharacterEntry.SelectionEventHandler CharacterSelected;

        /// <summary>
        /// Indexed by condensed code (0-127), not by the code an entry displays.
        /// </summary>
        private CharacterEntry[] characterEntries = new CharacterEntry[numberOfCharacters];

        /// <summary>
        /// Bytes per character pattern, and the length of every pixel, ink and paper copy made
        /// here.
        /// </summary>
        private const int numberOfLines = 8;

        /// <summary>
        /// Condensed index of the highlighted entry; SelectEntry keeps it in step with the entries'
        /// Selected flags.
        /// </summary>
        private int selectedCharacterCode_;

        private IContainer components;

        public CharacterSelector()
        {
            InitializeComponent();

            selectedCharacterCode_ = 0;

            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode] = new CharacterEntry();
                // Indexes 0-63 show codes 0-63 and indexes 64-127 show codes 128-191; for example,
                // index 70 shows code 134 (0x86).
                int adjustedCharacterCode = characterCode < 64 ? characterCode : characterCode + 64;
                characterEntries[characterCode].CharacterCode = adjustedCharacterCode;
                characterEntries[characterCode].TabStop = false;
                // There are 16 entries per row and 8 rows. For example, index 35 is row 2, column
                // 3, so it sits 3*(Width+3) across and 2*(Height+6) down.
                int row = characterCode / 16;
                int column = characterCode % 16;
                int left = column * (characterEntries[characterCode].Width + 3);
                int top = row * (characterEntries[characterCode].Height + 6);
                characterEntries[characterCode].Location = new Point(left, top);
                Controls.Add(characterEntries[characterCode]);
            }

            // Marks entry 0 as selected; SelectEntry first clears the old index, which here is
            // also 0.
            SelectEntry(selectedCharacterCode_);
        }

        /// <summary>
        /// One entry's state as returned by GetEntryDetails; CharacterCode there is the entry index
        /// 0-127, not the displayed code.
        /// </summary>
        public struct EntryDetails
        {
            public int CharacterCode;
            public string Description;
            public byte[] PixelData;
            public byte[] InkData;
            public byte[] PaperData;
            public bool PixelsChanged;
            public bool ColoursChanged;
        }

        /// <summary>
        /// Builds one EntryDetails per entry in index order, so a record's list position equals its
        /// CharacterCode. The arrays are whatever the entry properties return; no copies are made
        /// here.
        /// </summary>
        public List<EntryDetails> GetEntryDetails()
        {
            List<EntryDetails> entryDetailsList = new List<EntryDetails>();

            for (int i = 0; i < numberOfCharacters; i++)
            {
                EntryDetails entryDetails;
                entryDetails.CharacterCode = i;
                entryDetails.Description = characterEntries[i].Description;
                entryDetails.PixelData = characterEntries[i].PixelData;
                entryDetails.InkData = characterEntries[i].InkData;
                entryDetails.PaperData = characterEntries[i].PaperData;
                entryDetails.PixelsChanged = characterEntries[i].PixelsChanged;
                entryDetails.ColoursChanged = characterEntries[i].ColoursChanged;
                entryDetailsList.Add(entryDetails);
            }

            return entryDetailsList;
        }

        /// <summary>
        /// Snapshot of one character's design, used while SetComputer moves designs between codes.
        /// </summary>
        private struct CharacterData
        {
            internal byte[] PixelData;
            internal byte[] InkData;
            internal byte[] PaperData;
            internal string Description;
        }

        /// <summary>
        /// SetComputer converts this to CharacterEntry.ComputerType by underlying value, so ZX80 =
        /// 0 and ZX81 = 1 must stay in the same order as in that type.
        /// </summary>
        public enum ComputerType
        {
            ZX80,
            ZX81
        }

        /// <summary>
        /// Switches every entry to the given computer. When remapCharacters is set, it also moves
        /// the designs of 36 codes to their counterparts in the swap table and then raises
        /// CharacterSelected for the current selection.
        /// </summary>
        public void SetComputer(ComputerType computerType, bool remapCharacters)
        {
            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode].Computer = (CharacterEntry.ComputerType)computerType;
            }

            // Read back from entry 0 so the value is in CharacterEntry's own type; after the loop,
            // every entry holds the same value.
            CharacterEntry.ComputerType newComputer = characterEntries[0].Computer;

            if (remapCharacters)
            {
                // Every source code is read before any is written. The table is a permutation of
                // these 36 codes, so writing in place would overwrite designs that have not been
                // moved yet.
                Dictionary<int, CharacterData> characterDataList = new Dictionary<int, CharacterData>();

                // The ranges 0x01-0x0b and 0x12-0x18 plus their +0x80 counterparts give 11+7 codes
                // in each half, 36 in all; these are exactly the keys and values of both tables.
                for (int characterCode = 0x01; characterCode <= 0x0b; characterCode++)
                {
                    characterDataList.Add(characterCode, GetCharacterData(characterCode));
                }

                for (int characterCode = 0x12; characterCode <= 0x18; characterCode++)
                {
                    characterDataList.Add(characterCode, GetCharacterData(characterCode));
                }

                for (int characterCode = 0x81; characterCode <= 0x8b; characterCode++)
                {
                    characterDataList.Add(characterCode, GetCharacterData(characterCode));
                }

                for (int characterCode = 0x92; characterCode <= 0x98; characterCode++)
                {
                    characterDataList.Add(characterCode, GetCharacterData(characterCode));
                }

                // The branch follows the new computer; any value other than ZX80 takes the ZX81
                // table.
                if (newComputer == CharacterEntry.ComputerType.ZX80)
                {
                    RemapToZX80(characterDataList);
                }
                else
                {
                    RemapToZX81(characterDataList);
                }

                if (CharacterSelected != null)
                {
                    // selectedCharacterCode_ is an index, so it is first expanded to a displayed
                    // code. XOR 0x80 gives the code in the other half (for example, 0x05 and
                    // 0x85), and that code is announced before the selected code itself.
                    int selectedCharacterCode = ExpandCharacterCode(selectedCharacterCode_);
                    SelectionEventArgs selectionEventArgs = new SelectionEventArgs(selectedCharacterCode ^ 0x80, SelectionEventArgs.CommandType.Selected);
                    CharacterSelected(selectionEventArgs);
                    selectionEventArgs = new SelectionEventArgs(selectedCharacterCode, SelectionEventArgs.CommandType.Selected);
                    CharacterSelected(selectionEventArgs);
                }
            }
        }

        /// <summary>
        /// Returns a destination-to-source table: each key is the code to write and each value is
        /// the code whose snapshot it receives. The ZX80 table is the one RemapToZX80 applies, and
        /// the other table is its exact inverse; for example, ZX80 fills 0x01 from 0x0b and the
        /// other fills 0x0b from 0x01. Any string other than "ZX80" gives the second table. Codes
        /// 0x03/0x83 and 0x07/0x87 swap between halves.
        /// </summary>
        private Dictionary<byte, byte> GetCharacterCodeMapping(string fromComputer)
        {
            Dictionary<byte, byte> toFromCharacterCode = new Dictionary<byte, byte>();

            if (fromComputer == "ZX80")
            {
                toFromCharacterCode.Add(0x01, 0x0b);
                toFromCharacterCode.Add(0x02, 0x05);
                toFromCharacterCode.Add(0x03, 0x83);
                toFromCharacterCode.Add(0x04, 0x01);
                toFromCharacterCode.Add(0x05, 0x02);
                toFromCharacterCode.Add(0x06, 0x04);
                toFromCharacterCode.Add(0x07, 0x87);
                toFromCharacterCode.Add(0x08, 0x06);
                toFromCharacterCode.Add(0x09, 0x08);
                toFromCharacterCode.Add(0x0a, 0x09);
                toFromCharacterCode.Add(0x0b, 0x0a);
                toFromCharacterCode.Add(0x12, 0x16);
                toFromCharacterCode.Add(0x13, 0x15);
                toFromCharacterCode.Add(0x14, 0x17);
                toFromCharacterCode.Add(0x15, 0x18);
                toFromCharacterCode.Add(0x16, 0x14);
                toFromCharacterCode.Add(0x17, 0x12);
                toFromCharacterCode.Add(0x18, 0x13);
                toFromCharacterCode.Add(0x81, 0x8b);
                toFromCharacterCode.Add(0x82, 0x85);
                toFromCharacterCode.Add(0x83, 0x03);
                toFromCharacterCode.Add(0x84, 0x81);
                toFromCharacterCode.Add(0x85, 0x82);
                toFromCharacterCode.Add(0x86, 0x84);
                toFromCharacterCode.Add(0x87, 0x07);
                toFromCharacterCode.Add(0x88, 0x86);
                toFromCharacterCode.Add(0x89, 0x88);
                toFromCharacterCode.Add(0x8a, 0x89);
                toFromCharacterCode.Add(0x8b, 0x8a);
                toFromCharacterCode.Add(0x92, 0x96);
                toFromCharacterCode.Add(0x93, 0x95);
                toFromCharacterCode.Add(0x94, 0x97);
                toFromCharacterCode.Add(0x95, 0x98);
                toFromCharacterCode.Add(0x96, 0x94);
                toFromCharacterCode.Add(0x97, 0x92);
                toFromCharacterCode.Add(0x98, 0x93);
            }
            else
            {
                toFromCharacterCode.Add(0x0b, 0x01);
                toFromCharacterCode.Add(0x05, 0x02);
                toFromCharacterCode.Add(0x83, 0x03);
                toFromCharacterCode.Add(0x01, 0x04);
                toFromCharacterCode.Add(0x02, 0x05);
                toFromCharacterCode.Add(0x04, 0x06);
                toFromCharacterCode.Add(0x87, 0x07);
                toFromCharacterCode.Add(0x06, 0x08);
                toFromCharacterCode.Add(0x08, 0x09);
                toFromCharacterCode.Add(0x09, 0x0a);
                toFromCharacterCode.Add(0x0a, 0x0b);
                toFromCharacterCode.Add(0x16, 0x12);
                toFromCharacterCode.Add(0x15, 0x13);
                toFromCharacterCode.Add(0x17, 0x14);
                toFromCharacterCode.Add(0x18, 0x15);
                toFromCharacterCode.Add(0x14, 0x16);
                toFromCharacterCode.Add(0x12, 0x17);
                toFromCharacterCode.Add(0x13, 0x18);
                toFromCharacterCode.Add(0x8b, 0x81);
                toFromCharacterCode.Add(0x85, 0x82);
                toFromCharacterCode.Add(0x03, 0x83);
                toFromCharacterCode.Add(0x81, 0x84);
                toFromCharacterCode.Add(0x82, 0x85);
                toFromCharacterCode.Add(0x84, 0x86);
                toFromCharacterCode.Add(0x07, 0x87);
                toFromCharacterCode.Add(0x86, 0x88);
                toFromCharacterCode.Add(0x88, 0x89);
                toFromCharacterCode.Add(0x89, 0x8a);
                toFromCharacterCode.Add(0x8a, 0x8b);
                toFromCharacterCode.Add(0x96, 0x92);
                toFromCharacterCode.Add(0x95, 0x93);
                toFromCharacterCode.Add(0x97, 0x94);
                toFromCharacterCode.Add(0x98, 0x95);
                toFromCharacterCode.Add(0x94, 0x96);
                toFromCharacterCode.Add(0x92, 0x97);
                toFromCharacterCode.Add(0x93, 0x98);
            }

            return toFromCharacterCode;
        }

        /// <summary>
        /// Translates one condensed code through the same table in four steps: expand it, look it
        /// up as a destination, fall back to the code itself, then condense. For example, 0x41 with
        /// "ZX80" expands to 0x81, maps to 0x8b and condenses to 0x4b; 0x20 is not in the table and
        /// comes back unchanged.
        /// </summary>
        public byte RemapCharacterCode(byte characterCode, string fromComputer)
        {
            characterCode = (byte)ExpandCharacterCode(characterCode);
            Dictionary<byte, byte> toFromCharacterCode = GetCharacterCodeMapping(fromComputer);
            byte result;
            if (!toFromCharacterCode.TryGetValue(characterCode, out result))
            {
                result = characterCode;
            }
            return (byte)CondenseCharacterCode(result);
        }

        /// <summary>
        /// Every table value must be a key of characterDataList, or the indexer throws
        /// KeyNotFoundException; the 36 snapshotted codes cover them all.
        /// </summary>
        private void RemapToZX80(Dictionary<int, CharacterData> characterDataList)
        {
            Dictionary<byte, byte> toFromCharacterCode = GetCharacterCodeMapping("ZX80");
            foreach (KeyValuePair<byte, byte> entry in toFromCharacterCode)
            {
                SetCharacterData(entry.Key, characterDataList[entry.Value]);
            }
        }

        private void RemapToZX81(Dictionary<int, CharacterData> characterDataList)
        {
            Dictionary<byte, byte> toFromCharacterCode = GetCharacterCodeMapping("ZX81");
            foreach (KeyValuePair<byte, byte> entry in toFromCharacterCode)
            {
                SetCharacterData(entry.Key, characterDataList[entry.Value]);
            }
        }

        /// <summary>
        /// Writes the description, then the colours, then the pixels into the entry for a displayed
        /// code; each setter does the condensing.
        /// </summary>
        private void SetCharacterData(int characterCode, CharacterData characterData)
        {
            SetDescription(characterCode, characterData.Description);
            SetColourData(characterCode, characterData.InkData, characterData.PaperData);
            SetPixelData(characterCode, characterData.PixelData);
        }

        private CharacterData GetCharacterData(int characterCode)
        {
            CharacterData characterData;
            characterData.PixelData = GetPixelData(characterCode);
            characterData.InkData = GetInkData(characterCode);
            characterData.PaperData = GetPaperData(characterCode);
            characterData.Description = GetDescription(characterCode);
            return characterData;
        }

        /// <summary>
        /// Routes each entry's selection through SelectionEventHandler and adds the caller's
        /// handler to CharacterSelected. A second call subscribes every entry again, and each
        /// selection would then be forwarded twice.
        /// </summary>
        public void ConfigureEvents(CharacterEntry.SelectionEventHandler eventHandler)
        {
            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode].CharacterSelected += new CharacterEntry.SelectionEventHandler(SelectionEventHandler);
            }
            CharacterSelected += eventHandler;
        }

        /// <summary>
        /// The getter returns a fresh copy of the selected entry's pattern; the setter passes the
        /// array to the selected entry's PixelData.
        /// </summary>
        public byte[] PixelData
        {
            get
            {
                return GetPixelData(selectedCharacterCode_);
            }
            set
            {
                characterEntries[selectedCharacterCode_].PixelData = value;
            }
        }

        private byte[] GetPixelData(int characterCode)
        {
            // Copying into a new numberOfLines-byte array keeps snapshots independent of the
            // entry; CopyTo throws if the entry's array is longer than 8 bytes.
            byte[] result = new byte[numberOfLines];
            characterEntries[CondenseCharacterCode(characterCode)].PixelData.CopyTo(result, 0);
            return result;
        }

        public bool MultiLineColours
        {
            get
            {
                return characterEntries[selectedCharacterCode_].MultiLineColours;
            }
        }

        public byte[] InkData
        {
            get
            {
                return GetInkData(selectedCharacterCode_);
            }
            set
            {
                characterEntries[selectedCharacterCode_].InkData = value;
            }
        }

        private byte[] GetInkData(int characterCode)
        {
            byte[] result = new byte[numberOfLines];
            characterEntries[CondenseCharacterCode(characterCode)].InkData.CopyTo(result, 0);
            return result;
        }

        public byte[] PaperData
        {
            get
            {
                return GetPaperData(selectedCharacterCode_);
            }
            set
            {
                characterEntries[selectedCharacterCode_].PaperData = value;
            }
        }

        private byte[] GetPaperData(int characterCode)
        {
            byte[] result = new byte[numberOfLines];
            characterEntries[CondenseCharacterCode(characterCode)].PaperData.CopyTo(result, 0);
            return result;
        }

        public string Description
        {
            get
            {
                return characterEntries[selectedCharacterCode_].Description;
            }
        }

        private string GetDescription(int characterCode)
        {
            return characterEntries[CondenseCharacterCode(characterCode)].Description;
        }

        /// <summary>
        /// Takes a displayed code; for example, 0x85 (133) is condensed to entry 69.
        /// </summary>
        public void SetDescription(int characterCode, string description)
        {
            characterEntries[CondenseCharacterCode(characterCode)].Description = description;
        }


        public void SetColourData(int characterCode, byte[] ink, byte[] paper)
        {
            characterEntries[CondenseCharacterCode(characterCode)].InkData = ink;
            characterEntries[CondenseCharacterCode(characterCode)].PaperData = paper;
        }

        public void SetPixelData(int characterCode, byte[] pixelData)
        {
            characterEntries[CondenseCharacterCode(characterCode)].PixelData = pixelData;
        }

        /// <summary>
        /// Takes a displayed code or an index below 128. The old entry is cleared before
        /// selectedCharacterCode_ is overwritten; in the other order, the old entry would stay
        /// highlighted.
        /// </summary>
        public void SelectEntry(int characterCode)
        {
            characterEntries[selectedCharacterCode_].Selected = false;     // De-select old entry;
            selectedCharacterCode_ = CondenseCharacterCode(characterCode);
            characterEntries[selectedCharacterCode_].Selected = true;      // Select new entry.
        }

        /// <summary>
        /// Maps displayed codes 128-191 to indexes 64-127 by subtracting 64, for example 0x8b (139)
        /// to 75. Values below 128 come back unchanged, so they are treated as indexes already.
        /// </summary>
        private int CondenseCharacterCode(int characterCode)
        {
            if (characterCode >= numberOfCharacters)
            {
                return characterCode - 64;
            }
            return characterCode;
        }

        /// <summary>
        /// The inverse for indexes: 64-127 become 128-191 (for example, 75 becomes 139, 0x8b), and
        /// 0-63 are unchanged.
        /// </summary>
        private int ExpandCharacterCode(int characterCode)
        {
            if (characterCode >= 64)
            {
                return characterCode + 64;
            }
            return characterCode;
        }

        /// <summary>
        /// Write-only; applies the same setting to all 128 entries.
        /// </summary>
        public bool ShowColours
        {
            set
            {
                for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
                {
                    characterEntries[characterCode].ShowColours = value;
                }
            }
        }

        /// <summary>
        /// Forwards an entry's event unchanged and does nothing when no handler is attached.
        /// </summary>
        public void SelectionEventHandler(SelectionEventArgs e)
        {
            if (CharacterSelected != null)
            {
                CharacterSelected(e);
            }
        }

        /// <summary>
        /// Takes a displayed code and resets only that entry.
        /// </summary>
        public void ResetToDefaultCharacter(int characterCode)
        {
            characterCode = CondenseCharacterCode(characterCode);
            characterEntries[characterCode].ResetToDefaultCharacter();
        }

        public void ResetToDefaultDescriptions()
        {
            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode].ResetToDefaultDescription();
            }
        }

        public void ResetToDefaultPixels()
        {
            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode].ResetToDefaultPixels();
            }
        }

        public void InvertPixelData(int characterCode)
        {
            characterCode = CondenseCharacterCode(characterCode);
            characterEntries[characterCode].InvertPixels();
        }

        public void InvertAllPixels()
        {
            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode].InvertPixels();
            }
        }

        public void SwapAllColours()
        {
            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode].SwapColours();
            }
        }

        /// <summary>
        /// Restores default colours on every entry, the same call that ClearAllColours makes.
        /// </summary>
        public void RemoveAllColours()
        {
            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode].ResetToDefaultColours();
            }
        }

        public void ClearAllColours()
        {
            for (int characterCode = 0; characterCode < numberOfCharacters; characterCode++)
            {
                characterEntries[characterCode].ResetToDefaultColours();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None keeps the entries at the pixel positions the constructor computed.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            Name = "CharacterSelector";
            Size = new Size(630, 459);
            ResumeLayout(false);
        }
    }
}
