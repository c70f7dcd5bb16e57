/*
 * Main window of a character-set designer for a ZX80 or ZX81 target, holding 128 characters of
 * eight pixel rows, each row with its own ink and paper colour. The CharacterSelector keeps the
 * committed data for every character, and the CharacterEditor holds a working copy of the one at
 * characterCode_. Edits flow back only through CommitChanges, and prompts guard uncommitted edits
 * before anything replaces them. SelectCurrentCharacter is the single path that refreshes the
 * editor from the selector and resets its change flag and undo history. Files of characters,
 * colours and programs are loaded and saved here, and btnCreateOutput_Click packs pixels and
 * colours into byte blocks for ProgramCreator. Settings come from an ini file on load and are
 * written back on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CharacterSelectorNS;
using CharacterDataLoaderNS;
using ColourDataLoaderNS;
using CharacterEditorNS;

namespace CharacterDesignerNS
{
    public partial class CharacterDesigner : Form
    {
        /// <summary>
        /// Code, 0 to 127, of the character shown in the editor. Every handler that changes it ends
        /// by calling SelectCurrentCharacter.
        /// </summary>
        int characterCode_ = 0;

        /// <summary>
        /// Stored in the folder returned by GetUserDataPath and read and written only through the
        /// kernel32 profile functions below.
        /// </summary>
        private const string SETTINGS_FILE_NAME           = "Chroma Program Enhancement Creator.ini";

        /// <summary>
        /// Colour values are four bits, decoded in GetColour as blue, red, green and bright. Black
        /// ink on BrightWhite paper with a BrightWhite border is the scheme
        /// HaveCharacterColoursChanged treats as unchanged.
        /// </summary>
        private const int Black                           = 0x0;
        private const int BrightWhite                     = 0xF;
        /// <summary>
        /// Each character is eight one-byte rows, and there are 128 characters. Codes 64 to 127
        /// form the inverted half that CreateInvertedCharacters and ConstructCharacterData handle
        /// apart from 0 to 63.
        /// </summary>
        private const int numberOfLines                   = 8;
        private const int numberOfCharacters              = 128;

        /// <summary>
        /// Positions in cbxTarget, compared with its SelectedIndex and with targetIndex_.
        /// </summary>
        private const int zx80Index                       = 0;
        private const int zx81Index                       = 1;

        /// <summary>
        /// Positions in the ZX81 format list built by PopulateZX81FormatOptions. The ZX80 list
        /// holds only Chr128 at position 0.
        /// </summary>
        private const int udgQsFormatIndex                = 0;
        private const int udgChr64FormatIndex             = 1;
        private const int udgChr128FormatIndex            = 2;

        /// <summary>
        /// File dialog FilterIndex values, which count from 1. The first filter is the .chr
        /// definition file and the second a binary file.
        /// </summary>
        private const int filterIndexCharacter            = 1;
        private const int filterIndexBinary               = 2;

        /// <summary>
        /// One distinct ink/paper combination and how many characters use it, as counted by
        /// FindMostCommonColours.
        /// </summary>
        private struct ColourDetails
        {
            public byte[] InkData;
            public byte[] PaperData;
            public int Quantity;
        };

        /// <summary>
        /// A run of quantity consecutive characters from characterCode sharing one set of colours.
        /// ExtractColourData builds these runs, and ColourDataFileSaver and ConstructColourData
        /// consume them.
        /// </summary>
        public struct ColourEntry
        {
            public int    characterCode;
            public int    quantity;
            public String description;
            public byte[] inkData;
            public byte[] paperData;
        };

        /// <summary>
        /// Writes a key to the settings ini file, as used by SaveSettings.
        /// </summary>
        [DllImport("kernel32")]
        static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Reads a key from the settings ini file into a StringBuilder, falling back to the given
        /// default, as used by LoadSettings.
        /// </summary>
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// Outcome of the binary details dialogs. Failure comes only from GetExtractionDetails'
        /// size check, which has already shown its own message.
        /// </summary>
        private enum Result
        {
            Success = 0,
            Failure,
            Cancel
        };

        /// <summary>
        /// Remembered folders are kept apart per target, so switching between ZX80 and ZX81
        /// restores each target's own last location.
        /// </summary>
        private string lastLoadCharacterDirectoryZX80_;
        private string lastLoadCharacterDirectoryZX81_;
        
        private string lastLoadColourDirectoryZX80_;
        private string lastLoadColourDirectoryZX81_;

        private string lastCreateColourDirectoryZX80_;
        private string lastCreateColourDirectoryZX81_;

        private string lastCreateCharacterDirectoryZX80_;
        private string lastCreateCharacterDirectoryZX81_;

        private string lastLoadCharacterFileName_;
        private string lastLoadColourFileName_;

        private string lastCreateCharacterFileName_;
        private string lastCreateColourFileName_;
        private string lastCreateOutputDirectory_;
        private string lastCreateOutputFileName_;
        private string lastCreateOutputFilter_;

        private string lastLoadProgramDirectory_;
        private string lastLoadProgramFileName_;
        private string lastLoadProgramFilter_;

        /// <summary>
        /// Bytes of the program file loaded through LoadProgramFile, or null when none is attached.
        /// It is passed as is to ProgramCreator.
        /// </summary>
        private byte[] programData_;

        /// <summary>
        /// Last chosen filter per target for the open and save character dialogs. These count from
        /// 1 and are persisted by SaveSettings.
        /// </summary>
        private int lastLoadCharacterFileIndexZX80_;
        private int lastLoadCharacterFileIndexZX81_;
        private int lastSaveCharacterFileIndexZX80_;
        private int lastSaveCharacterFileIndexZX81_;

        /// <summary>
        /// Choices from the binary load dialog, prefilled the next time it opens. They last only
        /// for the session.
        /// </summary>
        private int extractDetailsNumberOfCharacters_;
        private bool extractDetailsInvertUpperCharacters_;

        /// <summary>
        /// Choices from the binary save dialog, prefilled the next time it opens. They last only
        /// for the session.
        /// </summary>
        private int saveDetailsNumberOfCharacters_;
        private bool saveDetailsInvertUpperCharacters_;
        private int saveDetailsFileSize_;
        private int saveDetailsOffset_;

        private Dictionary<byte, byte> characterMapping_ = new Dictionary<byte, byte>();

        /// <summary>
        /// Target index last applied by cbxTarget_SelectedIndexChanged, compared with the combo box
        /// so a repeated selection does nothing.
        /// </summary>
        protected int targetIndex_;

        public CharacterDesigner()
        {
            // The size is divided by the screen DPI. At 96 DPI it is 8.25 and at 120 DPI 6.6, so
            // the font shrinks as DPI grows.
            Font = new Font(Font.Name, 792 / CreateGraphics().DpiX, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);

            InitializeComponent();

            Visible = false;

            lastLoadCharacterFileName_      = "";
            lastLoadColourFileName_         = "";
            lastCreateCharacterFileName_    = "";
            lastCreateColourFileName_       = "";
            lastCreateOutputDirectory_      = "";
            lastCreateOutputFileName_       = "";
            lastCreateOutputFilter_         = "";
            lastLoadProgramDirectory_       = "";
            lastLoadProgramFileName_        = "";
            lastLoadProgramFilter_          = "";

            extractDetailsNumberOfCharacters_     = numberOfCharacters;
            extractDetailsInvertUpperCharacters_  = false;

            saveDetailsNumberOfCharacters_        = numberOfCharacters;
            saveDetailsInvertUpperCharacters_     = false;
            // 1024 bytes is 128 characters of eight bytes, a full set.
            saveDetailsFileSize_                  = 1024;
            saveDetailsOffset_                    = 0;

            cbxOutputFormat.SelectedIndex = udgQsFormatIndex;
        
            programData_ = null;
        
            // The editor starts with no undo history before the first character is selected in
            // CharacterDesigner_Load.
            CharacterEditor.ClearHistory();
            EnableControls(true);
        }

        public static int FormWidth
        {
            get
            {
                return 650;
            }
        }

        public static int FormHeight
        {
            get
            {
                return 752;
            }
        }

        /// <summary>
        /// Hooks the selector and editor events, restores settings, then shows character 0.
        /// </summary>
        private void CharacterDesigner_Load(object sender, EventArgs e)
        {
            CharacterSelector.ConfigureEvents(CharacterEntryEventHandler);
            CharacterEditor.CharacterEdited += CharacterEditorEventHandler;
        
            // The editor is disabled while settings load. If restoring the target raises
            // cbxTarget_SelectedIndexChanged, that handler treats a disabled editor as start-up,
            // skips its change prompts and resets all data.
            CharacterEditor.Enabled = false;
            LoadSettings();
            CharacterEditor.Enabled = true;
        
            characterCode_ = 0;
            SelectCurrentCharacter();
        }

        private void cbxShowColours_CheckedChanged(object sender, EventArgs e)
        {
            CharacterSelector.ShowColours = cbxShowColours.Checked;
        }

        /// <summary>
        /// Routes selector commands to the matching handler. Commands not listed are ignored.
        /// </summary>
        public void CharacterEntryEventHandler(CharacterEntryNS.SelectionEventArgs e)
        {
            switch (e.Command)
            {
                case CharacterEntryNS.SelectionEventArgs.CommandType.Selected:
                    {   
                        EntrySelected(e.CharacterCode);
                        break;
                    }

                case CharacterEntryNS.SelectionEventArgs.CommandType.Modified:
                    {
                        EntryModified(e.CharacterCode);
                        break;
                    }

                case CharacterEntryNS.SelectionEventArgs.CommandType.CreateInvertedCharacters:
                    {
                        CreateInvertedCharacters(e.CharacterCode);
                        break;
                    }
            }
        }

        /// <summary>
        /// Overwrites the other half of the character set with the half that contains
        /// characterCode, with pixels inverted and colours copied. Clicking code 10 copies 0 to 63
        /// into 64 to 127, and clicking 70 copies 64 to 127 into 0 to 63.
        /// </summary>
        private void CreateInvertedCharacters(int characterCode)
        {
            bool lastEntrySelected = characterCode_ == characterCode;

            // Pending edits matter only when the clicked character is the one in the editor.
            // Committing first makes those edits part of the source that is copied.
            if (lastEntrySelected && CharacterEditor.UncommittedChanges)
            {
                DialogResult result = CentredMessageBox.Show(this, 
                                                             "The selected character has been modified." +
                                                             Environment.NewLine + Environment.NewLine +
                                                             "Do you wish to commit the changes?",
                                                             "Create Inverted Characters",
                                                             MessageBoxButtons.YesNoCancel,
                                                             MessageBoxIcon.Question);

                if (result == DialogResult.Cancel)
                {
                    return;
                }

                if (result == DialogResult.Yes)
                {
                    CommitChanges();
                }

                CharacterEditor.ClearUncommittedChangesFlag();
            }

            // Codes below 64 ask about overwriting the "inverted" characters, and the others about
            // the "non-inverted" ones, naming the destination half.
            string area = characterCode < 64 ? "" : "non-";

            DialogResult result2 = CentredMessageBox.Show(this,
                                                          "Are you sure you wish to overwrite the " + area + "inverted characters?",
                                                          "Create Inverted Characters",
                                                          MessageBoxButtons.YesNoCancel,
                                                          MessageBoxIcon.Question);

            // Both No and Cancel abandon the copy.
            if (result2 != DialogResult.Yes)
            {
                return;
            }

            // The snapshot is taken once, before any destination is written. Sources and
            // destinations never overlap, so the copy does not read its own output.
            List<CharacterSelector.EntryDetails> entryDetails = CharacterSelector.GetEntryDetails();

            int sourceIndex      = characterCode < 64 ? 0  : 64;
            int destinationIndex = characterCode < 64 ? 64 : 0;

            for (int i = 0; i < numberOfCharacters / 2; ++i)
            {
                CharacterSelector.SetColourData(destinationIndex, entryDetails[sourceIndex].InkData, entryDetails[sourceIndex].PaperData);
                CharacterSelector.SetPixelData(destinationIndex, entryDetails[sourceIndex].PixelData);
                // The pixels are inverted only after the copy, so each destination holds the
                // source pattern with every bit flipped.
                CharacterSelector.InvertPixelData(destinationIndex);
                
                ++sourceIndex;
                ++destinationIndex;
            }

            // True only when the selected character lies in the destination half. For example,
            // with 5 selected and 70 clicked, 0 to 63 is rewritten and the editor must reload 5.
            if ((characterCode_ < 64) != (characterCode < 64))
            {
                SelectCurrentCharacter();   // The selected character has been overwritten
            }
        }

        /// <summary>
        /// Resets one character to its default through the selector. If it is the one being edited
        /// with pending changes, Yes commits them and clears the flag before the reset, and No or
        /// Cancel abandons the reset.
        /// </summary>
        private void EntryModified(int characterCode)
        {
            bool lastEntrySelected = characterCode_ == characterCode;

            if (lastEntrySelected && CharacterEditor.UncommittedChanges)
            {
                DialogResult result = CentredMessageBox.Show(this, 
                                                             "The selected character has been modified." +
                                                             Environment.NewLine + Environment.NewLine +
                                                             "Are you sure you wish to overwrite the changes?",
                                                             "Modify Character",
                                                             MessageBoxButtons.YesNoCancel,
                                                             MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                {
                    return;
                }

                CommitChanges();

                CharacterEditor.ClearUncommittedChangesFlag();
            }

            CharacterSelector.ResetToDefaultCharacter(characterCode);

            // The editor is reloaded only when it shows the reset character, so its view matches
            // the restored definition.
            if (lastEntrySelected)
            {
                characterCode_ = characterCode;
                SelectCurrentCharacter();
            }
        }

        /// <summary>
        /// Switches the editor to another character. Cancel keeps the current one, No drops the
        /// pending edits, and Yes commits them first.
        /// </summary>
        private void EntrySelected(int characterCode)
        {
            if (characterCode == characterCode_)
            {
                // Clicking the selected character again only refreshes the description label,
                // leaving editor contents and undo history alone.
                DrawDescription();
                return;
            }

            if (CharacterEditor.UncommittedChanges)
            {
                DialogResult result = CentredMessageBox.Show(this, 
                                                             "The selected character has been modified." +
                                                             Environment.NewLine + Environment.NewLine +
                                                             "Do you wish to commit the changes?",
                                                             "Select Character",
                                                             MessageBoxButtons.YesNoCancel,
                                                             MessageBoxIcon.Question);

                if (result == DialogResult.Cancel)
                {
                    return;
                }

                if (result == DialogResult.Yes)
                {
                    CommitChanges();
                }

                CharacterEditor.ClearUncommittedChangesFlag();
            }

            characterCode_ = characterCode;
            SelectCurrentCharacter();
        }
        
        /// <summary>
        /// Handles editor commands. Commit writes the working copy back to the selector. Reload
        /// restores it from the selector, and when edits are pending it asks before discarding
        /// them.
        /// </summary>
        public void CharacterEditorEventHandler(CharacterEditorNS.CharacterEditedEventArgs e)
        {
            switch (e.Command)
            {
                case CharacterEditorNS.CharacterEditedEventArgs.CommandType.CommitChanges:
                    {
                        CommitChanges();
                        CharacterEditor.ClearUncommittedChangesFlag();
                        break;
                    }

                case CharacterEditorNS.CharacterEditedEventArgs.CommandType.Reload:
                    {
                        if (CharacterEditor.UncommittedChanges)
                        {
                            DialogResult result = CentredMessageBox.Show(this, 
                                                                         "The selected character has been modified." +
                                                                         Environment.NewLine + Environment.NewLine +
                                                                         "Do you wish to discard the changes?",
                                                                         "Reload Character",
                                                                         MessageBoxButtons.YesNo,
                                                                         MessageBoxIcon.Question);

                            if (result == DialogResult.No)
                            {
                                return;
                            }
                        }

                        SelectCurrentCharacter();
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies the editor's pixels and colours into the selector's current entry, which
        /// SelectCurrentCharacter set to characterCode_. Any other entry selected in between would
        /// receive the data instead.
        /// </summary>
        private void CommitChanges()
        {
            CharacterSelector.PixelData = CharacterEditor.PixelData;
            CharacterSelector.InkData   = CharacterEditor.InkData;
            CharacterSelector.PaperData = CharacterEditor.PaperData;
            CharacterEditor.ClearUncommittedChangesFlag();
        }

        /// <summary>
        /// The editor is filled between StartCommand and ClearCommand, and the change flag and
        /// history are cleared afterwards. Loading a character therefore never appears as an edit
        /// or an undo step.
        /// </summary>
        private void SelectCurrentCharacter()
        {
            CharacterEditor.StartCommand();
            CharacterSelector.SelectEntry(characterCode_);
            
            // When the selector reports multi-line colours, the editor's CellColours mode is
            // switched off.
            if (CharacterSelector.MultiLineColours)
            {
                CharacterEditor.CellColours = false;
            }

            CharacterEditor.Title       = "Character Code: " + characterCode_.ToString();
            CharacterEditor.PixelData   = CharacterSelector.PixelData;
            CharacterEditor.InkData     = CharacterSelector.InkData;
            CharacterEditor.PaperData   = CharacterSelector.PaperData;
            CharacterEditor.Redraw();

            DrawDescription();
            CharacterEditor.ClearUncommittedChangesFlag();
            CharacterEditor.ClearCommand();
            CharacterEditor.ClearHistory();
        }

        /// <summary>
        /// Shows the code and the selector's description of the current entry.
        /// </summary>
        private void DrawDescription()
        {
            lblCharacterCode.Text = "Character Code: " + characterCode_.ToString() + "  \"" + CharacterSelector.Description + "\"";
        }

        /// <summary>
        /// Other controls are disabled while the dialog is open. The chosen filter is remembered
        /// per target, and it decides .chr or binary parsing in LoadCharacterFile.
        /// </summary>
        private void btnLoadCharacterFile_Click(object sender, EventArgs e)
        {
            EnableControls(false);

            OpenFileDialog dlg    = new OpenFileDialog();

            dlg.Title             = "Select Character Definition File";
            dlg.Filter            = "Character Definition File (*.chr)|*.chr|Binary Character File (*.*)|*.*";
            dlg.FilterIndex       = TargetZX80() ? lastLoadCharacterFileIndexZX80_ : lastLoadCharacterFileIndexZX81_;

            dlg.CheckFileExists   = true;
            dlg.Multiselect       = false;
            dlg.DereferenceLinks  = true;

            dlg.InitialDirectory  = TargetZX80() ? lastLoadCharacterDirectoryZX80_ : lastLoadCharacterDirectoryZX81_;
            dlg.FileName          = lastLoadCharacterFileName_;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (TargetZX80())
                {
                    lastLoadCharacterFileIndexZX80_ = dlg.FilterIndex;
                }
                else
                {
                    lastLoadCharacterFileIndexZX81_ = dlg.FilterIndex;
                }
                
                LoadCharacterFile(dlg.FileName, dlg.FilterIndex);
            }

            EnableControls(true);
        }

        /// <summary>
        /// Loads character patterns from a .chr file, when filterIndex is filterIndexCharacter, or
        /// from a binary file. It asks about remapping and descriptions, then writes the patterns
        /// into the selector. The folder is remembered before loading, so it sticks even when the
        /// load fails or is cancelled.
        /// </summary>
        private void LoadCharacterFile(string fileName, int filterIndex)
        {
            if (TargetZX80())
            {
                lastLoadCharacterDirectoryZX80_ = Path.GetDirectoryName(fileName);
            }
            else
            {
                lastLoadCharacterDirectoryZX81_ = Path.GetDirectoryName(fileName);
            }

            CharacterDataLoader loader = new CharacterDataLoader();
            CharacterDataLoader.Status status;
            
            if (filterIndex == filterIndexCharacter)
            {
                status = loader.LoadChrFile(fileName);
            }
            else
            {
                int offset;
                
                Result result = GetExtractionDetails(fileName,
                                                     out offset);

                // Failure has already shown its own message, and Cancel needs none, so both simply
                // stop here.
                if (result != Result.Success)
                {
                    return;
                }

                status = loader.LoadBinaryFile(fileName,
                                               offset,
                                               extractDetailsNumberOfCharacters_,
                                               extractDetailsInvertUpperCharacters_);
            }

            if (status != CharacterDataLoader.Status.Success)
            {
                CentredMessageBox.Show(this,
                                       "Could not load the selected character file." +
                                       Environment.NewLine + Environment.NewLine + loader.ErrorMessage,
                                       "Load Character Definition File",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                return;
            }

            // A binary file names no computer. The remap question therefore comes up only for .chr
            // files whose computer differs from the selected target.
            int computerIndex = loader.Computer == "ZX80" ? zx80Index : zx81Index;
            bool targetChanged = filterIndex == filterIndexCharacter && computerIndex != cbxTarget.SelectedIndex;

            DialogResult remapResult;

            if (targetChanged)
            {
                remapResult = CentredMessageBox.Show(this,
                                                     "The character file is for the " + loader.Computer +
                                                     " and so the character definitions will be remapped." +
                                                     "\n\nDo you wish to continue?",
                                                     "Load Character Definition File",
                                                     MessageBoxButtons.YesNo,
                                                     MessageBoxIcon.Question);
                if (remapResult == DialogResult.No)
                {
                    return;
                }
            }

            // Asked for every successful load. For a binary file every description is empty, so
            // answering Yes clears the descriptions of the loaded codes.
            remapResult = CentredMessageBox.Show(this,
                                                 "Do you wish to import character descriptions from this file?",
                                                 "Load Character Definition File",
                                                 MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Question);

            bool useDescriptions = remapResult == DialogResult.Yes;

            // The loaded file's name and folder become the defaults for the next character save.
            lastLoadCharacterFileName_ = Path.GetFileName(fileName);

            if (TargetZX80())
            {
                lastCreateCharacterDirectoryZX80_ = lastLoadCharacterDirectoryZX80_;
            }
            else
            {
                lastCreateCharacterDirectoryZX81_ = lastLoadCharacterDirectoryZX81_;
            }

            lastCreateCharacterFileName_    = lastLoadCharacterFileName_;

            tbxCharacterDescription.Text = loader.Description;
            cbxOutputCharacterLoader.Checked = true;

            // All pixels revert to default first, so characters the file leaves out end up with
            // their default patterns rather than earlier edits.
            CharacterSelector.ResetToDefaultPixels();

            if (useDescriptions)
            {
                CharacterSelector.ResetToDefaultDescriptions();
            }

            List<CharacterDataEntry> characterData = loader.CharacterData;

            foreach (CharacterDataEntry entry in characterData)
            {
                byte characterIndex = entry.CharacterCode;
                byte[] pixelData    = entry.PixelData;

                if (targetChanged)
                {
                    // Codes are translated from the file's computer to the current target through
                    // the selector.
                    characterIndex = CharacterSelector.RemapCharacterCode(characterIndex, loader.Computer);
                }

                CharacterSelector.SetPixelData(characterIndex, pixelData);

                if (useDescriptions)
                {
                    // Index 0 takes the text before the first '|' in the entry's description.
                    string description = ExtractDescription(0, entry.Description);
                    CharacterSelector.SetDescription(characterIndex, description);
                }
            }

            // Refreshes the editor from the new data without asking about pending edits.
            SelectCurrentCharacter();
        }

        /// <summary>
        /// Checks the binary file's size and asks for the offset, character count and inversion.
        /// The count and inversion are kept for the next time.
        /// </summary>
        private Result GetExtractionDetails(string fileName, out int offset)
        {
            offset = 0;

            FileInfo info = new FileInfo(fileName);
            long fileSize = info.Length;

            // Only whole multiples of 1024 bytes up to 8192 pass. 2048 is accepted and 1500 or
            // 9216 are rejected. A zero-length file passes here, but LoadBinaryFile then rejects
            // it because it cannot hold the requested bytes.
            if (fileSize % 1024 != 0 || fileSize > 8192)
            {
                CentredMessageBox.Show(this, 
                                       "The file does not meet the criteria for a binary character data file." +
                                       "\n\nIt must be a multiple of 1K up to a maximum size of 8K.",
                                       "Load Character Data Error",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                return Result.Failure;
            }

            BinaryLoadDetails dlg              = new BinaryLoadDetails();
            dlg.FileSize                       = fileSize;
            dlg.NumberOfCharacters             = extractDetailsNumberOfCharacters_;
            dlg.InvertUpperCharacters          = extractDetailsInvertUpperCharacters_;
            DialogResult result                = dlg.ShowDialog();

            if (result == DialogResult.Cancel)
            {
                return Result.Cancel;
            }

            // AddressOffset is the byte position LoadBinaryFile starts reading from.
            offset                             = dlg.AddressOffset;
            extractDetailsNumberOfCharacters_  = dlg.NumberOfCharacters;
            extractDetailsInvertUpperCharacters_ = dlg.InvertUpperCharacters;

            return Result.Success;
        }

        /// <summary>
        /// Other controls are disabled while the colour file dialog is open, and LoadColourFile
        /// does the work.
        /// </summary>
        private void btnLoadColourFile_Click(object sender, EventArgs e)
        {
            EnableControls(false);

            OpenFileDialog dlg    = new OpenFileDialog();

            dlg.Title             = "Select Colour Definition File";
            dlg.Filter            = "Colour Definition File (*.col)|*.col";
            dlg.FilterIndex       = 0;

            dlg.CheckFileExists   = true;
            dlg.Multiselect       = false;
            dlg.DereferenceLinks  = true;

            dlg.InitialDirectory  = TargetZX80() ? lastLoadColourDirectoryZX80_ : lastLoadColourDirectoryZX81_;
            dlg.FileName          = lastLoadColourFileName_;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadColourFile(dlg.FileName);
            }
        
            EnableControls(true);
        }

        /// <summary>
        /// Loads a colour definition file, asks about remapping and descriptions, and applies each
        /// run of colours to the selector. The target is always compared, because colour files name
        /// their computer.
        /// </summary>
        private void LoadColourFile(string fileName)
        {
            if (TargetZX80())
            {
                lastLoadColourDirectoryZX80_ = Path.GetDirectoryName(fileName);
            }
            else
            {
                lastLoadColourDirectoryZX81_ = Path.GetDirectoryName(fileName);
            }

            ColourDataLoader loader = new ColourDataLoader();
            ColourDataLoader.Status status = loader.LoadFile(fileName);

            if (status != ColourDataLoader.Status.Success)
            {
                CentredMessageBox.Show(this,
                                       "Could not load the selected colour file." +
                                       Environment.NewLine + Environment.NewLine + loader.ErrorMessage,
                                       "Load Colour Definition File",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                
                return;
            }

            int computerIndex = loader.Computer == "ZX80" ? zx80Index : zx81Index;
            bool targetChanged = computerIndex != cbxTarget.SelectedIndex;

            DialogResult result;

            if (targetChanged)
            {
                result = CentredMessageBox.Show(this,
                                                "The colour file is for the " + loader.Computer +
                                                " and so the colour definitions will be remapped." +
                                                "\n\nDo you wish to continue?",
                                                "Load Colour Definition File",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
            }

            result = CentredMessageBox.Show(this,
                                            "Do you wish to import character descriptions from this file?",
                                            "Load Colour Definition File",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);

            bool useDescriptions = result == DialogResult.Yes;

            lastLoadColourFileName_ = Path.GetFileName(fileName);

            if (TargetZX80())
            {
                lastCreateColourDirectoryZX80_ = lastLoadColourDirectoryZX80_;
            }
            else
            {
                lastCreateColourDirectoryZX81_ = lastLoadColourDirectoryZX81_;
            }

            lastCreateColourFileName_       = lastLoadColourFileName_;
            cbxOutputColourLoader.Checked   = true;

            // Every existing colour is removed before the file's runs are applied, so characters
            // the file leaves out do not keep earlier colours.
            CharacterSelector.ClearAllColours();
            // The file's border colour selects the matching entry in cbxBorder, whose positions
            // are colour values.
            cbxBorder.SelectedIndex = loader.BorderColour;

            List<ColourDataEntry> colourData = loader.ColourData;
        
            tbxColourDescription.Text = loader.Description;

            CharacterSelector.RemoveAllColours();

            foreach (ColourDataEntry entry in colourData)
            {
                byte quantity = entry.Quantity;
                byte[] inkData = entry.InkColours;
                byte[] paperData = entry.PaperColours;

                // An entry covers quantity consecutive codes from Index. Index 20 with quantity 3
                // sets 20, 21 and 22, and the sum is cast to byte.
                for (byte i = 0; i < quantity; ++i)
                {
                    byte characterIndex = (byte) (entry.Index + i);

                    if (targetChanged)
                    {
                        characterIndex = CharacterSelector.RemapCharacterCode(characterIndex, loader.Computer);
                    }

                    CharacterSelector.SetColourData(characterIndex, inkData, paperData);

                    if (useDescriptions)
                    {
                        // The i-th part of a '|'-separated description goes to the i-th character
                        // of the run. For "A | B | C", code 21 gets "B".
                        string description = ExtractDescription(i, entry.Description);

                        // ExtractColourData writes "Default colours" as the description of the
                        // leading all-character entry. Skipping it stops a reloaded file from
                        // stamping that text over every description.
                        if (description != "Default colours")
                        {
                            CharacterSelector.SetDescription(characterIndex, description);
                        }
                    }
                }
            }
        
            SelectCurrentCharacter();
        }

        /// <summary>
        /// Picks the index-th part of a '|'-separated description, trimmed. When there are fewer
        /// parts, the last one is returned without trimming, so "A|B" with index 3 gives "B".
        /// </summary>
        private string ExtractDescription(int index, string descriptionText)
        {
            // Split multiline descriptions
            string[] text = descriptionText.Split('|');
            
            if (index < text.Length)
            {
                return text[index].Trim();
            }

            return text[text.Length - 1];
        }

        /// <summary>
        /// Enables or disables the controls used during a load, save or dialog. Some states ignore
        /// the flag. The discard button and program output checkbox follow whether a program path
        /// is shown, and the create button follows whether any output option is ticked.
        /// </summary>
        private void EnableControls(bool enabled)
        {
            btnCreateCharacterFile.Enabled  = enabled;
            btnLoadCharacterFile.Enabled    = enabled;
            btnCreateColourFile.Enabled     = enabled;
            btnLoadColourFile.Enabled       = enabled;
            btnLoadProgramFile.Enabled      = enabled;

            btnDiscardProgramFile.Enabled   = tbxProgramFile.Text.Length != 0;

            cbxShowColours.Enabled = enabled;
            lblCharacterCode.Enabled = enabled;
            gbxCharacterDefinitionDetails.Enabled = enabled;
            gbxColourDefinitionDetails.Enabled = enabled;
            gbxProgramDetails.Enabled = enabled;
            gbxControls.Enabled = enabled;
            gbxReset.Enabled = enabled;
            gbxCreate.Enabled = enabled;
            cbxOutputFormat.Enabled = cbxOutputCharacterLoader.Checked && enabled;
            cbxIRegister.Enabled = (cbxOutputCharacterLoader.Checked && enabled && cbxOutputFormat.Text != "QS");
            CharacterEditor.Enabled = enabled;
            cbxOutputProgramFile.Enabled = tbxProgramFile.Text.Length != 0;
            btnCreateProgram.Enabled = (cbxOutputCharacterLoader.Checked || cbxOutputColourLoader.Checked || cbxOutputProgramFile.Checked);
        }

        /// <summary>
        /// Paints each colour combo item as a solid block whose colour comes from the item index,
        /// so positions 0 to 15 are colour values.
        /// </summary>
        private void cbxColour_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g   = e.Graphics;
            Rectangle r  = e.Bounds;

            if (e.Index >= 0)
            {
                Brush b = new SolidBrush(GetColour(e.Index));
                g.FillRectangle(b, r);
                b.Dispose();
            }
        }

        /// <summary>
        /// Bits 0 to 2 switch blue, red and green on at 170, and bit 3 lifts every switched-on
        /// channel to 255. 0x4 gives (0, 170, 0), 0xB gives (255, 0, 255), 0 gives black and 0xF
        /// white.
        /// </summary>
        private Color GetColour(int colourValue)
        {
            int blue   =  (colourValue & 0x0001);
            int red    = ((colourValue & 0x0002) >> 1);
            int green  = ((colourValue & 0x0004) >> 2);
            int bright = ((colourValue & 0x0008) >> 3);

            int b = blue  * (170 + bright * 85);
            int r = red   * (170 + bright * 85);
            int g = green * (170 + bright * 85);
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Copies the current character's colours to every other character after an optional
        /// commit. Because the copy reads the selector, uncommitted editor colours are not what
        /// gets replicated.
        /// </summary>
        private void btnReplicateAllColours_Click(object sender, EventArgs e)
        {
            string title = "Replicate Colours";
            CommitChangesIfRequested(title);
        
            DialogResult result = CentredMessageBox.Show(this,
                                                         "Are you sure you wish to replicate this character's colours across all characters?",
                                                         title,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }
        
            // The flag is cleared before SelectCurrentCharacter reloads the editor, so edits
            // declined at the commit prompt are dropped.
            CharacterEditor.ClearUncommittedChangesFlag();

            for (int i = 0; i < numberOfCharacters; ++i)
            {
                if (i != characterCode_)
                {
                    CharacterSelector.SetColourData(i, CharacterSelector.InkData, CharacterSelector.PaperData);
                }
            }

            SelectCurrentCharacter();
        }

        /// <summary>
        /// Sets every character's pixels to all zeros after an optional commit and a confirmation.
        /// </summary>
        private void btnClearAllPixels_Click(object sender, EventArgs e)
        {
            string title = "Reset Character Pixels";
            CommitChangesIfRequested(title);
        
            DialogResult result = CentredMessageBox.Show(this,
                                                         "Are you sure you wish to clear the pixel definitions for all characters?",
                                                         title,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }
        
            CharacterEditor.ClearUncommittedChangesFlag();

            byte[] pixelData = new byte[numberOfLines];
            for (int i = 0; i < numberOfLines; ++i)
            {
                pixelData[i] = 0;
            }

            for (int i = 0; i < numberOfCharacters; ++i)
            {
                CharacterSelector.SetPixelData(i, pixelData);
            }

            SelectCurrentCharacter();
        }

        /// <summary>
        /// Restores default pixels for all characters, optionally with default descriptions. The
        /// character file description is cleared, since the set no longer comes from a file.
        /// </summary>
        private void btnDefaultAllPixels_Click(object sender, EventArgs e)
        {
            string title = "Restore Default Characters";
            CommitChangesIfRequested(title);
        
            DialogResult result = CentredMessageBox.Show(this,
                                                         "Are you sure you wish to restore all characters to their default pixel definitions?",
                                                         title,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            result = CentredMessageBox.Show(this,
                                            "Do you wish to reset all descriptions back to their defaults?",
                                            title,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);

            bool resetDescriptions = result == DialogResult.Yes;

            CharacterEditor.ClearUncommittedChangesFlag();
            
            tbxCharacterDescription.Text = "";
            
            CharacterSelector.ResetToDefaultPixels();

            if (resetDescriptions)
            {
                CharacterSelector.ResetToDefaultDescriptions();
            }

            SelectCurrentCharacter();
            
            EnableControls(true);
        }

        /// <summary>
        /// No prompt is shown. Reloading the editor afterwards replaces any uncommitted edits with
        /// the refreshed entry.
        /// </summary>
        private void btnInvertAllPixels_Click(object sender, EventArgs e)
        {
            CharacterSelector.InvertAllPixels();
            SelectCurrentCharacter();
        }

        /// <summary>
        /// No prompt is shown. Reloading the editor afterwards replaces any uncommitted edits with
        /// the refreshed entry.
        /// </summary>
        private void btnSwapAllColours_Click(object sender, EventArgs e)
        {
            CharacterSelector.SwapAllColours();
            SelectCurrentCharacter();
        }

        /// <summary>
        /// Settings are written whether or not the close is cancelled.
        /// </summary>
        private void CharacterDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = CentredMessageBox.Show(this,
                                                         "Are you sure you wish to exit?",
                                                         "Exit Program",
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question);

            if (result == DialogResult.No)
            {
                e.Cancel = true;
            }

            SaveSettings();
        }

        /// <summary>
        /// Returns every character to the standard colour scheme and a bright white border after an
        /// optional commit, optionally resetting descriptions as well.
        /// </summary>
        private void btnRemoveAllColours_Click(object sender, EventArgs e)
        {
            string title = "Remove Colours";
            CommitChangesIfRequested(title);
        
            DialogResult result = CentredMessageBox.Show(this,
                                                         "Are you sure you wish to set all colours to black ink on bright white paper?",
                                                         title,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            result = CentredMessageBox.Show(this,
                                            "Do you wish to reset all descriptions back to their defaults?",
                                            title,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);

            bool resetDescriptions = result == DialogResult.Yes;
            
            CharacterEditor.ClearUncommittedChangesFlag();
            
            tbxColourDescription.Text = "";
            
            cbxBorder.SelectedIndex = BrightWhite;

            CharacterSelector.RemoveAllColours();
            
            if (resetDescriptions)
            {
                CharacterSelector.ResetToDefaultDescriptions();
            }

            SelectCurrentCharacter();
            
            EnableControls(true);
        }

        /// <summary>
        /// Offers Yes or No only, without Cancel. No leaves the editor's change flag set, and the
        /// callers clear it before they reload the editor.
        /// </summary>
        private void CommitChangesIfRequested(string title)
        {
            if (CharacterEditor.UncommittedChanges)
            {
                DialogResult result = CentredMessageBox.Show(this, 
                                                             "The selected character has been modified." +
                                                             Environment.NewLine + Environment.NewLine +
                                                             "Do you wish to commit the changes?",
                                                             title,
                                                             MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    CommitChanges();
                }
            }
        }

        /// <summary>
        /// Applies a new target, first discarding any program file after confirmation. It then
        /// resets or remaps the character set depending on whether anything has changed and on the
        /// answers given.
        /// </summary>
        private void cbxTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting cbxTarget.Text back to the old target to undo a refusal raises this event
            // again. With the index matching targetIndex_, that repeat returns at once.
            if (CharacterEditor.Enabled && targetIndex_ == cbxTarget.SelectedIndex)
            {
                return;
            }

            bool remap = false;
            // A disabled editor means settings are still loading at start-up. In that case no
            // questions are asked and all data is reset to defaults.
            bool defaultAllChars = !CharacterEditor.Enabled;

            DialogResult result;

            // Program files belong to one target, so a loaded one must go before the target can
            // change.
            if (tbxProgramFile.Text != "")
            {
                result = CentredMessageBox.Show(this,
                                                "The program file will be discarded." +
                                                "\n\nDo you wish to continue?",
                                                "Change Target Type",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question);

                // A refusal puts the combo box back on the other target, which is the one in use
                // before this change.
                if (result == DialogResult.No)
                {
                    if (TargetZX80())
                    {
                        cbxTarget.Text = "ZX81";
                        return;
                    }

                    cbxTarget.Text = "ZX80";
                    return;
                }

                programData_ = null;
                tbxProgramFile.Text = "";
                tbxProgramFileName.Text = "";
                lastCreateOutputFileName_ = "";
                cbxOutputProgramFile.Checked = false;
            }

            if (CharacterEditor.Enabled)
            {
                List<CharacterSelector.EntryDetails> entryDetails = CharacterSelector.GetEntryDetails();

                bool characterPixelsChanged = HaveCharacterPixelsChanged(entryDetails);

                byte[] inkData, paperData;
                bool coloursChanged = HaveCharacterColoursChanged(entryDetails, out inkData, out paperData);

                bool charactersChanged = characterPixelsChanged || coloursChanged;

                // With nothing changed, the user may reset to defaults. Declining leads on to the
                // remap question.
                if (!charactersChanged)
                {
                    result = CentredMessageBox.Show(this,
                                                    "There are no changed characters." + 
                                                    "\n\nDo you wish to reset to default character pixel and colour definitions?",
                                                    "Change Target Type",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question);

                    defaultAllChars = result == DialogResult.Yes;
                }
                
                if (!defaultAllChars)
                {
                    result = CentredMessageBox.Show(this,
                                                    "There are changed characters." + 
                                                    "\n\nDo you wish to remap the characters?",
                                                    "Change Target Type",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question);

                    remap = result == DialogResult.Yes;
                }
            }

            // The index is stored before SetComputer runs, so events raised while the target
            // switches see it as already applied.
            targetIndex_ = cbxTarget.SelectedIndex;

            if (targetIndex_ == zx80Index)
            {
                CharacterSelector.SetComputer(CharacterSelector.ComputerType.ZX80, remap);
                PopulateZX80FormatOptions();
            }
            else
            {
                CharacterSelector.SetComputer(CharacterSelector.ComputerType.ZX81, remap);
                PopulateZX81FormatOptions();
            }

            // The reset runs after SetComputer, so the defaults restored are those of the new
            // target.
            if (defaultAllChars)
            {
                ResetAllData();
            }
        }

        private void PopulateZX80FormatOptions()
        {
            cbxOutputFormat.Items.Clear();
            cbxOutputFormat.Items.Add("Chr128");
            cbxOutputFormat.SelectedIndex = 0;
        }

        private void PopulateZX81FormatOptions()
        {
            cbxOutputFormat.Items.Clear();
            cbxOutputFormat.Items.Add("QS");
            cbxOutputFormat.Items.Add("Chr64");
            cbxOutputFormat.Items.Add("Chr128");
            cbxOutputFormat.SelectedIndex = udgQsFormatIndex;
        }

        /// <summary>
        /// Saves the character set as a .chr definition file or a binary file. It refuses when no
        /// character differs from its default pattern, and it remembers the folder and filter per
        /// target.
        /// </summary>
        private void btnCreateCharacterFile_Click(object sender, EventArgs e)
        {
            EnableControls(false);

            CommitChangesIfRequested("Save Character Definition File");
        
            List<CharacterSelector.EntryDetails> entryDetails = CharacterSelector.GetEntryDetails();
            bool characterPixelsChanged = HaveCharacterPixelsChanged(entryDetails);

            if (!characterPixelsChanged)
            {
                CentredMessageBox.Show(this,
                                       "There aren't any non-standard character definitions to save.",
                                       "Save Character Definition File",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                EnableControls(true);
                return;
            }

            SaveFileDialog dlg    = new SaveFileDialog();

            dlg.Title             = "Save Character Definition File";
            dlg.Filter            = "Character Definition File (*.chr)|*.chr|Binary Character File (*.bin)|*.bin";
            dlg.FilterIndex       = TargetZX80() ? lastSaveCharacterFileIndexZX80_ : lastSaveCharacterFileIndexZX81_;

            dlg.AddExtension      = true;
            dlg.CheckPathExists   = true;
            dlg.DereferenceLinks  = true;
            dlg.ValidateNames     = true;

            dlg.InitialDirectory  = TargetZX80() ? lastCreateCharacterDirectoryZX80_ : lastCreateCharacterDirectoryZX81_;
            dlg.OverwritePrompt   = true;
            dlg.RestoreDirectory  = false;
            dlg.FileName          = lastCreateCharacterFileName_;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (TargetZX80())
                {
                    lastCreateCharacterDirectoryZX80_ = Path.GetDirectoryName(dlg.FileName);
                    lastSaveCharacterFileIndexZX80_   = dlg.FilterIndex;
                }
                else
                {
                    lastCreateCharacterDirectoryZX81_ = Path.GetDirectoryName(dlg.FileName);
                    lastSaveCharacterFileIndexZX81_   = dlg.FilterIndex;
                }

                lastCreateCharacterFileName_    = Path.GetFileName(dlg.FileName);     

                CharacterDataFileSaver saver = new CharacterDataFileSaver();

                CentredMessageBox.PrepToCenterMessageBoxOnForm(this);
        
                CharacterDataFileSaver.Status status;
                string errorDetails = ""; 
                
                if (dlg.FilterIndex == filterIndexCharacter)
                {
                    // The include-unchanged question comes up only when some characters still have
                    // default patterns. Cancel abandons the save.
                    bool includeUnchanged = false;

                    bool haveAllCharacterPixelsChanged = HaveAllCharacterPixelsChanged(entryDetails);

                    if (!haveAllCharacterPixelsChanged)
                    {
                        DialogResult response =
                            CentredMessageBox.Show(this,
                                                   "Do you wish to include definitions for all characters" + 
                                                   " that have not changed from their default patterns?",
                                                   "Save Character Definition File",
                                                   MessageBoxButtons.YesNoCancel,
                                                   MessageBoxIcon.Warning);
                        if (response == DialogResult.Cancel)
                        {
                            EnableControls(true);
                            return;
                        }

                        includeUnchanged = response == DialogResult.Yes;
                    }

                    status = saver.SaveCharacterFile(dlg.FileName,
                                                     tbxCharacterDescription.Text,
                                                     cbxTarget.Text,
                                                     entryDetails,
                                                     includeUnchanged,
                                                     ref errorDetails);
                }
                else
                {
                    int offset;
                    
                    // Only Cancel stops the save, because GetSaveBinaryDetails returns nothing
                    // else that is not success.
                    Result result = GetSaveBinaryDetails(out offset);
                    
                    if (result == Result.Cancel)
                    {
                        EnableControls(true);
                        return;
                    }

                    status = saver.SaveBinaryFile(dlg.FileName,
                                                  entryDetails,
                                                  saveDetailsFileSize_,
                                                  offset,
                                                  saveDetailsNumberOfCharacters_,
                                                  saveDetailsInvertUpperCharacters_,
                                                  ref errorDetails);
                }

                if (status != CharacterDataFileSaver.Status.Success)
                {
                    CentredMessageBox.Show(this,
                                           "Could not save the character file." +
                                           "\n\n" + errorDetails,
                                           "Save Character Definition File",
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Error);
                }
            }

            EnableControls(true);
        }

        /// <summary>
        /// Shows the binary save dialog prefilled with the session's previous answers and stores
        /// the new ones. The saver receives AddressOffset, while Offset is only remembered to
        /// prefill the dialog next time.
        /// </summary>
        private Result GetSaveBinaryDetails(out int offset)
        {
            offset = 0;
            
            BinarySaveDetails dlg              = new BinarySaveDetails();
            dlg.FileSize                       = saveDetailsFileSize_;
            dlg.Offset                         = saveDetailsOffset_;
            dlg.NumberOfCharacters             = saveDetailsNumberOfCharacters_;
            dlg.InvertUpperCharacters          = saveDetailsInvertUpperCharacters_;
            DialogResult result                = dlg.ShowDialog();

            if (result == DialogResult.Cancel)
            {
                return Result.Cancel;
            }

            offset                             = dlg.AddressOffset;
            saveDetailsFileSize_               = dlg.FileSize;
            saveDetailsOffset_                 = dlg.Offset;
            saveDetailsNumberOfCharacters_     = dlg.NumberOfCharacters;
            saveDetailsInvertUpperCharacters_  = dlg.InvertUpperCharacters;

            return Result.Success;
        }

        /// <summary>
        /// Saves the colour scheme as a .col file. It refuses when the set still has the standard
        /// scheme, and it uses the most common colours found by HaveCharacterColoursChanged as the
        /// default entry.
        /// </summary>
        private void btnCreateColourFile_Click(object sender, EventArgs e)
        {
            EnableControls(false);

            CommitChangesIfRequested("Save Colour Definition File");
        
            List<CharacterSelector.EntryDetails> entryDetails = CharacterSelector.GetEntryDetails();

            byte[] inkData, paperData;
            bool coloursChanged = HaveCharacterColoursChanged(entryDetails, out inkData, out paperData);

            if (!coloursChanged)
            {
                CentredMessageBox.Show(this,
                                       "There aren't any non-standard colour definitions to save.",
                                       "Save Colour Definition File",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                EnableControls(true);
                return;
            }
        
            SaveFileDialog dlg    = new SaveFileDialog();

            dlg.Title             = "Save Colour Definition File";
            dlg.Filter            = "Colour Definition File (*.col)|*.col";

            dlg.AddExtension      = true;
            dlg.CheckPathExists   = true;
            dlg.DereferenceLinks  = true;
            dlg.ValidateNames     = true;

            dlg.InitialDirectory  = TargetZX80() ? lastCreateColourDirectoryZX80_ : lastCreateColourDirectoryZX81_;
            dlg.OverwritePrompt   = true;
            dlg.RestoreDirectory  = false;
            dlg.FileName          = lastCreateColourFileName_;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (TargetZX80())
                {
                    lastCreateColourDirectoryZX80_ = Path.GetDirectoryName(dlg.FileName);  
                }
                else
                {
                    lastCreateColourDirectoryZX81_ = Path.GetDirectoryName(dlg.FileName);  
                }

                lastCreateColourFileName_    = Path.GetFileName(dlg.FileName);     

                List<ColourEntry> colourData = ExtractColourData(entryDetails, inkData, paperData);

                ColourDataFileSaver saver = new ColourDataFileSaver();

                CentredMessageBox.PrepToCenterMessageBoxOnForm(this);
                ColourDataFileSaver.Status status = saver.Save("Save Colour Definition File",
                                                               dlg.FileName,
                                                               tbxColourDescription.Text,
                                                               cbxTarget.Text,
                                                               cbxBorder.SelectedIndex,
                                                               ref colourData);

                if (status != ColourDataFileSaver.Status.Success)
                {
                    CentredMessageBox.Show(this,
                                           "Could not save the colour file.",
                                           "Save Colour Definition File",
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Error);
                }
            }

            EnableControls(true);
        }

        /// <summary>
        /// Builds the list of colour runs. The first entry covers all 128 characters with the most
        /// common colours, and the rest are runs of consecutive characters whose colours differ
        /// from those. For example, with codes 10 to 12 red and 13 default, one entry has code 10
        /// and quantity 3, and the scan resumes at 13.
        /// </summary>
        private List<ColourEntry> ExtractColourData(List<CharacterSelector.EntryDetails> entryDetails, byte[] inkData, byte[] paperData)
        {
            List<ColourEntry> colourData = new List<ColourEntry>();

            ColourEntry entry;
            
            entry.characterCode = 0;
            entry.description   = "Default colours";
            entry.quantity      = numberOfCharacters;
            entry.inkData       = inkData;
            entry.paperData     = paperData;
            colourData.Add(entry);

            int characterCode = 0;

            while (characterCode < numberOfCharacters)
            {
                CharacterSelector.EntryDetails current           = entryDetails[characterCode];
                
                bool coloursMatch                                = DoColoursMatch(current,
                                                                                  ref inkData,
                                                                                  ref paperData);
                if (!coloursMatch)
                {
                    string currentDescription;
                    
                    int quantity                                 = GetColourRun(entryDetails,
                                                                                characterCode,
                                                                                out currentDescription);

                    entry.characterCode                          = characterCode;
                    entry.description                            = currentDescription;
                    entry.quantity                               = quantity;
                    entry.inkData                                = entryDetails[characterCode].InkData;
                    entry.paperData                              = entryDetails[characterCode].PaperData;

                    colourData.Add(entry);

                    // Together with the increment below, this skips the rest of the run: code 10
                    // with quantity 3 moves to 10 + 2 + 1 = 13.
                    characterCode                               += quantity - 1;
                }

                ++characterCode;
            }
            
            return colourData;
        }

        /// <summary>
        /// True when all eight ink and paper rows equal the given arrays. The ref arrays are only
        /// read.
        /// </summary>
        private bool DoColoursMatch(CharacterSelector.EntryDetails entry, ref byte[] inkData, ref byte[] paperData)
        {
            bool match = true;
                    
            for (int i = 0; i < numberOfLines; ++i)
            {
                if (entry.InkData[i] != inkData[i] || entry.PaperData[i] != paperData[i])
                {
                    match = false;
                    break;
                }
            }

            return match;
        }

        /// <summary>
        /// Counts consecutive characters from code with exactly the same colours as it, at least 1,
        /// and joins their descriptions with " | ". That is the separator ExtractDescription splits
        /// on when the file is loaded back.
        /// </summary>
        private int GetColourRun(List<CharacterSelector.EntryDetails> entryDetails, int code, out string outputDescription)
        {
            int noOfItems = 1;

            outputDescription = entryDetails[code].Description;
            byte[] currentInks = entryDetails[code].InkData;
            byte[] currentPapers = entryDetails[code].PaperData;

            for (int i = code + 1; i < numberOfCharacters; ++i)
            {
                bool coloursMatch = DoColoursMatch(entryDetails[i],
                                                   ref currentInks,
                                                   ref currentPapers);

                if (!coloursMatch)
                {
                    break;
                }

                outputDescription += " | " + entryDetails[i].Description;
                ++noOfItems;
            }

            return noOfItems;
        }

        /// <summary>
        /// True when at least one character's pixels differ from the default, and false for an
        /// empty list.
        /// </summary>
        private bool HaveCharacterPixelsChanged(List<CharacterSelector.EntryDetails> entryDetails)
        {
            bool changed = false;
                
            foreach (CharacterSelector.EntryDetails entry in entryDetails)
            {
                if (entry.PixelsChanged)
                {
                    changed = true;
                    break;
                }
            }

            return changed;
        }

        /// <summary>
        /// True when every character's pixels differ from the default. An empty list also gives
        /// true.
        /// </summary>
        private bool HaveAllCharacterPixelsChanged(List<CharacterSelector.EntryDetails> entryDetails)
        {
            bool changed = true;
                
            foreach (CharacterSelector.EntryDetails entry in entryDetails)
            {
                if (!entry.PixelsChanged)
                {
                    changed = false;
                    break;
                }
            }

            return changed;
        }

        /// <summary>
        /// Reports colours as unchanged only when all 128 characters share one colour set, every
        /// row of it is black ink on bright white paper, and the border is bright white. The most
        /// common colours are returned through the out arrays either way.
        /// </summary>
        private bool HaveCharacterColoursChanged(List<CharacterSelector.EntryDetails> entryDetails, out byte[] inkData, out byte[] paperData)
        {
            bool changed = true;

            int mostCommonColours = FindMostCommonColours(entryDetails, out inkData, out paperData);

            if (mostCommonColours == numberOfCharacters)
            {
                changed = false;

                for (int i = 0; i < numberOfLines; ++i)
                {
                    if (inkData[i] != Black || paperData[i] != BrightWhite)
                    {
                        changed = true;
                        break;
                    }
                }

                if (cbxBorder.SelectedIndex != BrightWhite)
                {
                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Counts each distinct colour combination and returns the size of the largest group,
        /// copying its colours into the out arrays. Entry 0 seeds the count, so the list must not
        /// be empty.
        /// </summary>
        private int FindMostCommonColours(List<CharacterSelector.EntryDetails> entryDetails, out byte[] inkData, out byte[] paperData)
        {
            int mostCommonColoursQuantity = 0;

            inkData   = new byte[numberOfLines];
            paperData = new byte[numberOfLines];
            
            List<ColourDetails> colourDetails = new List<ColourDetails>();

            {
                ColourDetails details;
                    
                details.InkData   = new byte[numberOfLines];
                details.PaperData = new byte[numberOfLines];

                entryDetails[0].InkData.CopyTo(details.InkData, 0);
                entryDetails[0].PaperData.CopyTo(details.PaperData, 0);
                details.Quantity = 1;

                colourDetails.Add(details);

                mostCommonColoursQuantity = 1;

                entryDetails[0].InkData.CopyTo(inkData, 0);
                entryDetails[0].PaperData.CopyTo(paperData, 0);
            }
            
            for (int i = 1; i < entryDetails.Count; ++i)
            {
                bool foundEntry = false;
                
                for (int j = 0; j < colourDetails.Count; ++j)
                {
                    ColourDetails details = colourDetails[j];
                    
                    bool coloursMatch = DoColoursMatch(details,
                                                       entryDetails[i]);
                    
                    if (coloursMatch)
                    {
                        foundEntry = true;

                        details.Quantity += 1;

                        // A later group replaces the leader only when strictly larger. With 0 to
                        // 63 in colour A and 64 to 127 in colour B, both reach 64, but A got there
                        // first and wins.
                        if (details.Quantity > mostCommonColoursQuantity)
                        {
                            mostCommonColoursQuantity = details.Quantity;

                            details.InkData.CopyTo(inkData, 0);
                            details.PaperData.CopyTo(paperData, 0);
                        }

                        // ColourDetails is a struct, so details is a copy, and the new count is
                        // lost unless written back into the list.
                        colourDetails[j] = details;
                    }
                }

                if (!foundEntry)
                {
                    ColourDetails details;
                    
                    details.InkData   = new byte[numberOfLines];
                    details.PaperData = new byte[numberOfLines];
    
                    entryDetails[i].InkData.CopyTo(details.InkData, 0);
                    entryDetails[i].PaperData.CopyTo(details.PaperData, 0);
                    details.Quantity = 1;

                    colourDetails.Add(details);
                }
            }

            return mostCommonColoursQuantity;
        }

        /// <summary>
        /// Compares the eight ink and paper rows of a counted combination with one character's
        /// colours.
        /// </summary>
        private bool DoColoursMatch(ColourDetails entry1, CharacterSelector.EntryDetails entry2)
        {
            bool match = true;
                    
            for (int k = 0; k < numberOfLines; ++k)
            {
                if (entry1.InkData[k] != entry2.InkData[k] ||
                    entry1.PaperData[k] != entry2.PaperData[k])
                {
                    match = false;
                    break;
                }
            }

            return match;
        }

        /// <summary>
        /// Offers a copy effect whenever the drag carries a file path. The extension is checked
        /// only on drop.
        /// </summary>
        private void CharacterDesigner_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            if (files != null && files.Length > 0)
            {
                string filePath;

                if (GetDraggedFile(e, out filePath))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Routes a dropped file by its upper-cased extension: .COL to colours, .CHR to characters,
        /// .O only for ZX80 and .P or .P81 only for ZX81. Any other extension is loaded as a binary
        /// character file. Only the first file is used.
        /// </summary>
        private void CharacterDesigner_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            if (files != null && files.Length > 0)
            {
                string filePath = files[0];
                string extension = Path.GetExtension(filePath.ToUpper());
            
                switch (extension)
                {
                    case ".COL":
                    {
                        ColourFile_DragDrop(e);

                        break;
                    }

                    case ".CHR":        
                    {
                        CharacterFile_DragDrop(e);

                        break;
                    }

                    case ".O":
                    {
                        if (!TargetZX80())
                        {
                            e.Effect = DragDropEffects.None;
                            CentredMessageBox.Show(this,
                                                   "Program file not applicable to the " + cbxTarget.Text,
                                                   "Load Program Flile",
                                                   MessageBoxButtons.OK,
                                                   MessageBoxIcon.Warning);
                            return;
                        }

                        ProgramFile_DragDrop(e);
                        break;
                    }

                    case ".P":
                    case ".P81":
                    {
                        if (cbxTarget.Text != "ZX81")
                        {
                            e.Effect = DragDropEffects.None;
                            CentredMessageBox.Show(this,
                                                   "Program file not applicable to the " + cbxTarget.Text,
                                                   "Load Program Flile",
                                                   MessageBoxButtons.OK,
                                                   MessageBoxIcon.Warning);
                            return;
                        }

                        ProgramFile_DragDrop(e);
                        break;
                    }

                    default:
                    {
                        CharacterFile_DragDrop(e);
                        break;
                    }
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Takes the first dragged path and reports whether it is non-empty.
        /// </summary>
        private bool GetDraggedFile(DragEventArgs e, out string filePath)
        {
            filePath = "";

            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            if (files.Length > 0)
            {
                filePath = files[0];
            }

            return filePath.Length != 0;
        }

        /// <summary>
        /// Picks the .chr parser for a .CHR extension in any letter case, and the binary path, with
        /// its size checks and dialog, otherwise.
        /// </summary>
        private void CharacterFile_DragDrop(DragEventArgs e)
        {
            string file;
            
            if (GetDraggedFile(e, out file))
            {
                string extension = Path.GetExtension(file).ToUpper();
                int filterIndex = (extension == ".CHR") ? filterIndexCharacter : filterIndexBinary;
                
                LoadCharacterFile(file, filterIndex);

                EnableControls(true);
            }
        }
        
        private void ColourFile_DragDrop(DragEventArgs e)
        {
            string file;
            
            if (GetDraggedFile(e, out file))
            {
                LoadColourFile(file);

                EnableControls(true);
            }
        }

        private void ProgramFile_DragDrop(DragEventArgs e)
        {
            string file;
            
            if (GetDraggedFile(e, out file))
            {
                LoadProgramFile(file);

                EnableControls(true);
            }
        }

        /// <summary>
        /// Closing the main window ends the whole application.
        /// </summary>
        private void CharacterDesigner_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void btnResetAllData_Click(object sender, EventArgs e)
        {
            DialogResult result = CentredMessageBox.Show(this,
                                                         "Are you sure you wish to reset all data to its defaults?",
                                                         "Reset All Data",
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            ResetAllData();
        }

        /// <summary>
        /// Restores default pixels, colours, border and descriptions, clears both file descriptions
        /// and reselects character 0, without asking about pending edits. Any program file stays
        /// attached.
        /// </summary>
        private void ResetAllData()
        { 
            CharacterEditor.ClearUncommittedChangesFlag();

            tbxCharacterDescription.Text = "";
            tbxColourDescription.Text = "";

            CharacterSelector.ResetToDefaultPixels();

            cbxBorder.SelectedIndex = BrightWhite;

            CharacterSelector.RemoveAllColours();

            CharacterSelector.ResetToDefaultDescriptions();

            characterCode_ = 0;
            SelectCurrentCharacter();

            EnableControls(true);
        }

        private void btnCreateOutput_Click(object sender, EventArgs e)
        {
            EnableControls(false);
        
            bool includeAllCharacterDefinitions = false;

            List<CharacterSelector.EntryDetails> entryDetails = CharacterSelector.GetEntryDetails();

            // The include question comes up only for character loader output when some characters
            // still have default patterns. Cancel abandons the whole operation.
            if (cbxOutputCharacterLoader.Checked && !HaveAllCharacterPixelsChanged(entryDetails))
            {
                DialogResult response =
                    CentredMessageBox.Show(this,
                                           "Do you wish to include pixel definitions for all unchanged characters?",
                                           "Create Output",
                                           MessageBoxButtons.YesNoCancel,
                                           MessageBoxIcon.Question);
                if (response == DialogResult.Cancel)
                {
                    EnableControls(true);
                    return;
                }

                includeAllCharacterDefinitions = response == DialogResult.Yes;
            }

            SaveFileDialog dlg = new SaveFileDialog();
            ConfigureOutputFileDialog(dlg);

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                EnableControls(true);
                return;
            }

            string fileName = dlg.FileName;
            
            // Filter strings alternate display name and pattern, so FilterIndex 2 maps to element
            // 2, the second display name. Whether the output is a ZX81 file depends on that name
            // containing "ZX81".
            string[] filterStrings = dlg.Filter.Split('|');
            string filterString = filterStrings[(dlg.FilterIndex - 1) * 2];
            bool zx81File = filterString.Contains("ZX81");

            // The display name is remembered so ConfigureOutputFileDialog can preselect the same
            // filter through FindFilterIndex next time.
            lastCreateOutputFilter_ = filterString;
            
            lastCreateOutputDirectory_ = Path.GetDirectoryName(fileName);
            lastCreateOutputFileName_  = Path.GetFileName(fileName);

            byte[] charData = ConstructCharacterData(entryDetails, includeAllCharacterDefinitions);
            byte[] colourData = ConstructColourData(entryDetails);

            ProgramCreator creator = new ProgramCreator();

            byte iRegister = cbxOutputFormat.Text == "QS" ? (byte)0 : byte.Parse(cbxIRegister.Text);

            ProgramCreator.Status result = creator.CreateOutput(fileName,
                                                                tbxProgramFileName.Text,
                                                                zx81File,
                                                                cbxOutputCharacterLoader.Checked,
                                                                cbxOutputColourLoader.Checked,
                                                                cbxOutputProgramFile.Checked,
                                                                charData,
                                                                colourData,
                                                                programData_,
                                                                cbxOutputFormat.Text,
                                                                iRegister);

            if (result != ProgramCreator.Status.Success)
            {
                CentredMessageBox.Show(this,
                                       "Failed to create output program file." +
                                       Environment.NewLine + Environment.NewLine + creator.ErrorDetails,
                                       "Create Output Program",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
            }

            EnableControls(true);
        }

        /// <summary>
        /// Emits, for each included character, its code and then its eight pixel rows, ending with
        /// a byte of 128, which no character code reaches. Chr64 format leaves out codes 64 and up.
        /// With nothing changed and unchanged entries excluded, the result is just [128].
        /// </summary>
        private byte[] ConstructCharacterData(List<CharacterSelector.EntryDetails> entryDetails, bool includeUnchangedEntries)
        {
            List<byte> charData = new List<byte>();
            bool characterPixelsChanged = HaveCharacterPixelsChanged(entryDetails);

            if (characterPixelsChanged || includeUnchangedEntries)
            {
                foreach (CharacterSelector.EntryDetails entry in entryDetails)
                {
                        if (entry.CharacterCode < 64 || cbxOutputFormat.Text == "QS" || cbxOutputFormat.Text == "Chr128")
                        {
                            if ( entry.PixelsChanged || includeUnchangedEntries)
                            {
                                charData.Add((byte)entry.CharacterCode);
                                
                                for (int i = 0; i < numberOfLines; ++i)
                                {
                                    // Invert upper area characters.
                                    if (entry.CharacterCode < 64)
                                    {
                                        charData.Add(entry.PixelData[i]);
                                    }
                                    else
                                    {
                                        // Code 65 with a row of 0x3C is written as 255 - 60 = 195
                                        // (0xC3).
                                        charData.Add((byte)(255 - entry.PixelData[i]));
                                    }
                                }
                            }
                        }
                }
            }

            charData.Add((byte)numberOfCharacters);

            return charData.ToArray();
        }

        /// <summary>
        /// Emits each colour run as its start code, its length and eight bytes with paper in the
        /// high nibble and ink in the low nibble. The block ends with 128 plus the border colour.
        /// Paper 15 with ink 0 packs to 0xF0, and a border of 15 gives a final byte of 143.
        /// </summary>
        private byte[] ConstructColourData(List<CharacterSelector.EntryDetails> entryDetails)
        {
            List<byte> colourData = new List<byte>();

            byte[] inkData, paperData;
            bool coloursChanged = HaveCharacterColoursChanged(entryDetails, out inkData, out paperData);

            if (coloursChanged)
            {
                List<ColourEntry> colourEntries = ExtractColourData(entryDetails, inkData, paperData);
            
                foreach (ColourEntry entry in colourEntries)
                {
                    colourData.Add((byte)entry.characterCode);
                    colourData.Add((byte)entry.quantity);

                    for (int i = 0; i < numberOfLines; ++i)
                    {
                        byte data = (byte)((entry.paperData[i] << 4) + entry.inkData[i]);
                        colourData.Add(data);
                    }
                }
            }
            else
            {
                // An unchanged scheme is written as a single run of all 128 characters. The
                // colours come from the most common set, which here is always black on bright
                // white.
                colourData.Add((byte)0);
                colourData.Add((byte)numberOfCharacters);

                for (int i = 0; i < numberOfLines; ++i)
                {
                    byte data = (byte)((paperData[i] << 4) + inkData[i]);
                    colourData.Add(data);
                }
            }

            colourData.Add((byte)(numberOfCharacters + cbxBorder.SelectedIndex));
            
            return colourData.ToArray();
        }

        /// <summary>
        /// Prepares the output save dialog. Combining two loaders, or a program with a loader,
        /// offers only a .tzx tape file for the target, and any other combination also offers the
        /// target's program file types. The filter is preselected from the last one used.
        /// </summary>
        private void ConfigureOutputFileDialog(SaveFileDialog dlg)  
        {
            dlg.Title             = "Create Output Program File";

            dlg.AddExtension      = true;
            dlg.CheckPathExists   = true;
            dlg.DereferenceLinks  = true;
            dlg.ValidateNames     = true;

            dlg.InitialDirectory  = lastCreateOutputDirectory_;
            dlg.FileName          = lastCreateOutputFileName_;
            dlg.OverwritePrompt   = true;
            dlg.RestoreDirectory  = false;

            if (TargetZX80())
            {
                if ((cbxOutputCharacterLoader.Checked && cbxOutputColourLoader.Checked) ||
                    (cbxOutputProgramFile.Checked && (cbxOutputCharacterLoader.Checked || cbxOutputColourLoader.Checked)))
                {
                    ConfigureSaveDialogTZX80(dlg);
                }
                else
                {
                    ConfigureSaveDialogTZXandO(dlg);
                }
            }
            else
            {
                if ((cbxOutputCharacterLoader.Checked && cbxOutputColourLoader.Checked) ||
                    (cbxOutputProgramFile.Checked && (cbxOutputCharacterLoader.Checked || cbxOutputColourLoader.Checked)))
                {
                    ConfigureSaveDialogTZX81(dlg);
                }
                else
                {
                    ConfigureSaveDialogTZXandPandP81(dlg);
                }
            }

            string fileExt = "";
            dlg.FilterIndex = FindFilterIndex(dlg.Filter, lastCreateOutputFilter_, out fileExt);
            dlg.DefaultExt = fileExt;
        }

        /// <summary>
        /// Returns the 1-based position of the filter whose display name equals lastFilter, and its
        /// extension with the leading "*." removed ("*.p81" gives "p81"). When nothing matches it
        /// returns 1 and an empty extension.
        /// </summary>
        private int FindFilterIndex(string filterString, string lastFilter, out string fileExt)
        {
            int found = 1;
            fileExt = "";

            string[] filts = filterString.Split('|');

            for (int i = 0; i < filts.Length; i += 2)
            {
                if (filts[i] == lastFilter)
                {
                    found = (i / 2) + 1;
                    fileExt = filts[i + 1].Substring(2);
                    break;
                }
            }

            return found;
        }

        private void ConfigureSaveDialogTZXandO(SaveFileDialog dlg)
        {
            ConfigureSaveDialogTZX80(dlg);
            dlg.Filter += (FilterSeparator(dlg.Filter)) + "ZX80 Program File (*.o)|*.o";
        }

        private void ConfigureSaveDialogTZXandPandP81(SaveFileDialog dlg)
        {
            ConfigureSaveDialogTZX81(dlg);
            dlg.Filter += (FilterSeparator(dlg.Filter)) + "ZX81 Nameless Program File (*.p)|*.p|ZX81 Named Program File (*.p81)|*.p81";
        }

        private void ConfigureSaveDialogTZX80(SaveFileDialog dlg)
        {
            dlg.Filter = dlg.Filter + (FilterSeparator(dlg.Filter)) + "ZX80 ZX-Tape File (*.tzx)|*.tzx";
        }

        private void ConfigureSaveDialogTZX81(SaveFileDialog dlg)
        {
            dlg.Filter = dlg.Filter + (FilterSeparator(dlg.Filter)) + "ZX81 ZX-Tape File (*.tzx)|*.tzx";
        }

        private string ToTitleCase(string text)
        {
            System.Globalization.TextInfo ti = new System.Globalization.CultureInfo("en-US",false).TextInfo;
            return ti.ToTitleCase(text.ToLower());
        }

        /// <summary>
        /// Keeps filter text free of a leading '|' when the first pair is appended to an empty
        /// filter.
        /// </summary>
        private string FilterSeparator(string filter)
        {
            if (filter.Length == 0)
            {
                return "";
            }

            return "|";
        }

        /// <summary>
        /// Starts the program file dialog from the last loaded path and loads the file on OK.
        /// </summary>
        private void btnLoadProgramFile_Click(object sender, EventArgs e)
        {
            EnableControls(false);

            string filePath = Path.Combine(lastLoadProgramDirectory_, lastLoadProgramFileName_);
            bool fileSelected = SelectProgramFile(ref filePath);
                
            if (fileSelected)
            {
                LoadProgramFile(filePath);
            }

            EnableControls(true);
        }

        /// <summary>
        /// Detaches the program after confirmation, clearing its path, name and output option along
        /// with the remembered output file name.
        /// </summary>
        private void btnDiscardProgramFile_Click(object sender, EventArgs e)
        {
            EnableControls(false);

            string title = "Discard Program Data";
            CommitChangesIfRequested(title);
        
            DialogResult result = CentredMessageBox.Show(this, "Are you sure you wish to discard the program data?",
                                                         title,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                programData_ = null;
                tbxProgramFile.Text = "";
                tbxProgramFileName.Text = "";
                lastCreateOutputFileName_ = "";
                cbxOutputProgramFile.Checked = false;
            }

            EnableControls(true);
        }

        /// <summary>
        /// Loads a program through ProgramData. On success it shows the path scrolled to its end
        /// and the program's name, and ticks program output. The remembered output name is cleared
        /// so the next output dialog does not propose a name tied to the old program.
        /// </summary>
        private void LoadProgramFile(string filePath)
        {
            ProgramData loader = new ProgramData();
            ProgramData.Status status = loader.LoadFile(filePath);

            if (status != ProgramData.Status.Success)
            {
                MessageBox.Show(loader.ErrorMessage,
                                "Load Program Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                return;
            }

            programData_ = loader.Data;
            tbxProgramFile.Text = filePath;
            tbxProgramFile.SelectionStart = tbxProgramFile.Text.Length;
            tbxProgramFileName.Text = loader.FileName;
            lastCreateOutputFileName_ = "";
            cbxOutputProgramFile.Checked = true;
        }

        /// <summary>
        /// Shows the program open dialog with the target's file types, preselecting the last filter
        /// used. The default extension follows that filter, or "p" or "o" when none matched. On OK
        /// it stores the filter's display name, folder and file name.
        /// </summary>
        private bool SelectProgramFile(ref string filePath)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Title = "Select Program File";
            
            string dfltExt;
            if (cbxTarget.Text == "ZX81")
            {
                dlg.Filter = "ZX81 Nameless Program File (*.p)|*.p|ZX81 Named Program File (*.p81)|*.p81";
                dfltExt = "p";
            }
            else
            {
                dlg.Filter = "ZX80 Program File (*.o)|*.o";
                dfltExt = "o";
            }

            string lastExt;
            dlg.FilterIndex = FindFilterIndex(dlg.Filter, lastLoadProgramFilter_, out lastExt);
            dlg.DefaultExt = lastExt.Length > 0 ? lastExt : dfltExt;

            dlg.CheckFileExists = true;
            dlg.Multiselect = false;
            dlg.DereferenceLinks = true;

            dlg.AddExtension = true;
            dlg.ValidateNames = true;
            dlg.FileName = lastLoadProgramFileName_;
            dlg.InitialDirectory  = lastLoadProgramDirectory_;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            filePath = dlg.FileName;

            string[] filters = dlg.Filter.Split('|');
            lastLoadProgramFilter_ = filters[(dlg.FilterIndex - 1) * 2];

            lastLoadProgramDirectory_ = Path.GetDirectoryName(dlg.FileName);
            lastLoadProgramFileName_ = Path.GetFileName(dlg.FileName);

            return true;
        }

        private void cbxOutputFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            lastCreateOutputFileName_ = "";
            UpdateOutputOptions();
        }

        /// <summary>
        /// The target is read from the combo box text, so every target test follows what that box
        /// shows.
        /// </summary>
        private bool TargetZX80()
        {
            return cbxTarget.Text == "ZX80";
        }

        private void UpdateOutputOptions()
        {
            string currentIReg = cbxIRegister.Text;
            cbxIRegister.Items.Clear();

            if (TargetZX80())
            {
                LoadZX80RegisterValues(currentIReg);
            }
            else
            {
                LoadZX81RegisterValues();
            }

            EnableControls(true);
        }

        /// <summary>
        /// ZX80 values step by 4 up to 252, from 192 (16 values) or, with the colour loader, from
        /// 196 (15 values). A previous value not in the new list falls back to the first one.
        /// </summary>
        private void LoadZX80RegisterValues(string currentIReg)
        {
            int colouredUdgStart = cbxOutputColourLoader.Checked ? 196 : 192;

            for (int i = colouredUdgStart; i < 256; i += 4)
            {
                cbxIRegister.Items.Add(i.ToString());
            }

            if (cbxIRegister.Items.Contains(currentIReg))
            {
                cbxIRegister.Text = currentIReg;
            }
            else
            {
                cbxIRegister.Text = colouredUdgStart.ToString();
            }

            cbxIRegister.Enabled = true;
            lblIRegister.Enabled = true;
        }

        /// <summary>
        /// QS has no value, so it shows "-" and disables the choice. Chr64 offers the even values
        /// 32 to 62, defaulting to 48. Chr128 offers 33, 37 and so on to 61, defaulting to 49.
        /// </summary>
        private void LoadZX81RegisterValues()
        {
            switch (cbxOutputFormat.SelectedIndex)
            {
                case udgQsFormatIndex:
                {
                    cbxIRegister.Items.Add("-");
                    cbxIRegister.SelectedIndex = 0;
                    cbxIRegister.Enabled = false;
                    lblIRegister.Enabled = false;
                    break;
                }

                case udgChr64FormatIndex:
                {
                    for (int i = 32; i < 64; i += 2)
                    {
                        cbxIRegister.Items.Add(i.ToString());
                    }

                    cbxIRegister.Text = "48";
                    cbxIRegister.Enabled = true;
                    lblIRegister.Enabled = true;
                    break;
                }

                case udgChr128FormatIndex:
                {
                    for (int i = 33; i < 64; i += 4)
                    {
                        cbxIRegister.Items.Add(i.ToString());
                    }

                    cbxIRegister.Text = "49";
                    cbxIRegister.Enabled = true;
                    lblIRegister.Enabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Changing the output combination changes the filters offered in
        /// ConfigureOutputFileDialog, so the remembered output name and filter are dropped.
        /// </summary>
        private void cbxOutputCharacterLoader_CheckedChanged(object sender, EventArgs e)
        {
            lastCreateOutputFileName_ = "";
            lastCreateOutputFilter_ = "";
            EnableControls(true);
        }

        private void cbxOutputColourLoader_CheckedChanged(object sender, EventArgs e)
        {
            lastCreateOutputFileName_ = "";
            lastCreateOutputFilter_ = "";
            UpdateOutputOptions();
        }

        private void cbxOutputProgramFile_CheckedChanged(object sender, EventArgs e)
        {
            lastCreateOutputFileName_ = "";
            lastCreateOutputFilter_ = "";
            EnableControls(true);
        }

        /// <summary>
        /// Shows the format information window for the current target while the main controls are
        /// disabled.
        /// </summary>
        private void pbxInfo_Click(object sender, EventArgs e)
        {
            EnableControls(false);

            if (cbxTarget.Text == "ZX81")
            {
                FormatInfoFormZX81 form = new FormatInfoFormZX81();
                form.ShowDialog();
            }
            else
            {
                FormatInfoFormZX80 form = new FormatInfoFormZX80();
                form.ShowDialog();
            }

            EnableControls(true);
        }

        /// <summary>
        /// Returns the settings folder under the user's local application data, creating it when
        /// missing.
        /// </summary>
        private string GetUserDataPath()
        {
            string folder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            folder = Path.Combine(folder, @"Examplesoft\Chroma Program Enhancement Creator");

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            return folder;
        }

        private void SaveSettings()
        {
            string userFolder = GetUserDataPath();

            WritePrivateProfileString("Settings", "Target", cbxTarget.Text, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "CellColours", CharacterEditor.CellColours.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "AutoCommit", CharacterEditor.AutoCommit.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "BorderColourIndex", cbxBorder.SelectedIndex.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "OutputFormat", cbxOutputFormat.Text, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "IRegisterIndex", cbxIRegister.SelectedIndex.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "OutputCharacterLoader", cbxOutputCharacterLoader.Checked.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "OutputColourLoader", cbxOutputColourLoader.Checked.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "ShowColours", cbxShowColours.Checked.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "LoadCharacterDirectoryZX80", lastLoadCharacterDirectoryZX80_, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "LoadCharacterDirectoryZX81", lastLoadCharacterDirectoryZX81_, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "LoadColourDirectoryZX80", lastLoadColourDirectoryZX80_, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "LoadColourDirectoryZX81", lastLoadColourDirectoryZX81_, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "CreateCharacterDirectoryZX80", lastCreateCharacterDirectoryZX80_, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "CreateCharacterDirectoryZX81", lastCreateCharacterDirectoryZX81_, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "CreateColourDirectoryZX80", lastCreateColourDirectoryZX80_, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "CreateColourDirectoryZX81", lastCreateColourDirectoryZX81_, userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "LoadCharacterFileIndexZX80", lastLoadCharacterFileIndexZX80_.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "LoadCharacterFileIndexZX81", lastLoadCharacterFileIndexZX81_.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "SaveCharacterFileIndexZX80", lastSaveCharacterFileIndexZX80_.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
            WritePrivateProfileString("Settings", "SaveCharacterFileIndexZX81", lastSaveCharacterFileIndexZX81_.ToString(), userFolder + @"\" + SETTINGS_FILE_NAME);
        }

        /// <summary>
        /// Reads each setting with a default for a missing key. Booleans count as true only for
        /// "TRUE" in any case, and numeric keys go through int.Parse. The target comes first so its
        /// change handler runs before the output options are set.
        /// </summary>
        private void LoadSettings()
        {
            int stringSize           = 1024;
            StringBuilder returnedValue = new StringBuilder(stringSize);

            string userFolder = GetUserDataPath();

            // Setting the target text may raise cbxTarget_SelectedIndexChanged. That handler
            // rebuilds the format list, so the output format read below lands in the target's
            // list.
            GetPrivateProfileString("Settings", "Target", "ZX81", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            cbxTarget.Text                   = returnedValue.ToString();
            GetPrivateProfileString("Settings", "CellColours", "false", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            CharacterEditor.CellColours      = returnedValue.ToString().ToUpper().Equals("TRUE");
            GetPrivateProfileString("Settings", "AutoCommit", "false", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            CharacterEditor.AutoCommit       = returnedValue.ToString().ToUpper().Equals("TRUE");
            GetPrivateProfileString("Settings", "BorderColourIndex", "15", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            cbxBorder.SelectedIndex          = int.Parse(returnedValue.ToString());
            GetPrivateProfileString("Settings", "OutputFormat", "Chr128", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            cbxOutputFormat.Text             = returnedValue.ToString();
            GetPrivateProfileString("Settings", "OutputCharacterLoader", "true", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            cbxOutputCharacterLoader.Checked = returnedValue.ToString().ToUpper().Equals("TRUE");
            GetPrivateProfileString("Settings", "OutputColourLoader", "true", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            cbxOutputColourLoader.Checked    = returnedValue.ToString().ToUpper().Equals("TRUE");
            GetPrivateProfileString("Settings", "IRegisterIndex", "0", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            cbxIRegister.SelectedIndex       = int.Parse(returnedValue.ToString());
            GetPrivateProfileString("Settings", "ShowColours", "true", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            cbxShowColours.Checked           = returnedValue.ToString().ToUpper().Equals("TRUE");
            GetPrivateProfileString("Settings", "LoadCharacterDirectoryZX80", "", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastLoadCharacterDirectoryZX80_  = returnedValue.ToString();
            GetPrivateProfileString("Settings", "LoadCharacterDirectoryZX81", "", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastLoadCharacterDirectoryZX81_  = returnedValue.ToString();
            GetPrivateProfileString("Settings", "LoadColourDirectoryZX80", "", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastLoadColourDirectoryZX80_     = returnedValue.ToString();
            GetPrivateProfileString("Settings", "LoadColourDirectoryZX81", "", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastLoadColourDirectoryZX81_     = returnedValue.ToString();
            GetPrivateProfileString("Settings", "CreateCharacterDirectoryZX80", "", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastCreateCharacterDirectoryZX80_ = returnedValue.ToString();
            GetPrivateProfileString("Settings", "CreateCharacterDirectoryZX81", "", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastCreateCharacterDirectoryZX81_ = returnedValue.ToString();
            GetPrivateProfileString("Settings", "CreateColourDirectoryZX80", "", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastCreateColourDirectoryZX80_    = returnedValue.ToString();
            GetPrivateProfileString("Settings", "CreateColourDirectoryZX81", "", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastCreateColourDirectoryZX81_    = returnedValue.ToString();
            GetPrivateProfileString("Settings", "LoadCharacterFileIndexZX80", "1", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastLoadCharacterFileIndexZX80_   = int.Parse(returnedValue.ToString());
            GetPrivateProfileString("Settings", "LoadCharacterFileIndexZX81", "1", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastLoadCharacterFileIndexZX81_   = int.Parse(returnedValue.ToString());
            GetPrivateProfileString("Settings", "SaveCharacterFileIndexZX80", "1", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastSaveCharacterFileIndexZX80_   = int.Parse(returnedValue.ToString());
            GetPrivateProfileString("Settings", "SaveCharacterFileIndexZX81", "1", returnedValue, stringSize, userFolder + @"\" + SETTINGS_FILE_NAME);
            lastSaveCharacterFileIndexZX81_   = int.Parse(returnedValue.ToString());
        }
    }
}
