/*
 * Replaces the base's fixed file size with a 1K to 8K list, so the offset limit follows the chosen
 * size. FileSize and Offset carry values in before the dialog is shown and the choices out after
 * OK.
 */
using System;
using System.Windows.Forms;

namespace CharacterDesignerNS
{
    // Asks how to lay out a binary character file being saved, starting with its size (1K to 8K).
    public class BinarySaveDetails : BinaryDetails
    {
        private const int kilobyte                    = 1024;

        private readonly ComboBox cbxFileSize;

        public BinarySaveDetails()
        {
            cbxFileSize = NewList(10, "1K", "2K", "3K", "4K", "5K", "6K", "7K", "8K");
            Build("Store the upper 64 characters inverted", NewLabel("File size:", 12), cbxFileSize);
        }

        public int FileSize
        {
            get
            {
                return (int) fileSize_;
            }
            set
            {
                fileSize_ = value;
            }
        }

        // The offset remembered between uses of the dialog.
        public int Offset
        {
            get
            {
                return AddressOffset;
            }
            set
            {
                AddressOffset = value;
            }
        }

        protected override long SelectedFileSize()
        {
            // Index 0 gives 1024 bytes; index 7 gives 8192.
            return (cbxFileSize.SelectedIndex + 1) * kilobyte;
        }

        protected override void OnLoad(EventArgs e)
        {
            // FileSize must be a multiple of 1024 from 1K to 8K; for example, 4096 selects index
            // 3. It is set before base.OnLoad so the offset limit uses the chosen size.
            cbxFileSize.SelectedIndex = FileSize / kilobyte - 1;
            base.OnLoad(e);
        }
    }
}
