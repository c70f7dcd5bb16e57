/*
 * Builds the binary character file dialogs. BinaryDetails lays out the shared controls once a
 * subclass calls Build with its checkbox text and file size row, and it reads the file size
 * through SelectedFileSize. OnLoad copies the properties into the controls. Each list change
 * recomputes the largest allowed offset from the file size and character count, and OK copies the
 * choices back with the offset rounded down to a multiple of 8. BinaryLoadDetails supplies a fixed
 * size through its FileSize setter, which must be set before the dialog loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CharacterDesignerNS
{
    // The binary character file dialogs: a file size row given by each, then the byte
    // offset of the patterns, 64 or 128 characters and whether the upper 64 are inverted.
    public class BinaryDetails : Form
    {
        private const int numberOfLines               = 8;

        protected long fileSize_;

        private NumericUpDown nudOffset;
        private ComboBox cbxNumberOfCharacters;
        private CheckBox cbxInvertUpperCharacters;

        public int AddressOffset { get; protected set; }
        public int NumberOfCharacters { get; set; } = 128;
        public bool InvertUpperCharacters { get; set; }

        /// <summary>
        /// Must run before the form loads, since OnLoad uses the controls it creates.
        /// </summary>
        protected void Build(string invertText, params Control[] fileSizeRow)
        {
            Text            = "Binary Character File Details";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition   = FormStartPosition.CenterParent;
            MaximizeBox     = false;
            MinimizeBox     = false;
            ShowInTaskbar   = false;
            ClientSize      = new Size(340, 170);

            // Steps of 512 bytes; OK still accepts typed values and rounds them to a multiple of
            // 8.
            nudOffset = new NumericUpDown { Bounds = new Rectangle(228, 40, 100, 20), Increment = 512 };
            cbxNumberOfCharacters = NewList(70, "64", "128");
            cbxInvertUpperCharacters = new CheckBox { Text = invertText, Bounds = new Rectangle(12, 100, 316, 20) };

            Button btnOK = new Button { Text = "OK", Bounds = new Rectangle(172, 135, 75, 23) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(253, 135, 75, 23) };
            btnOK.Click += new EventHandler(btnOK_Click);

            Controls.AddRange(fileSizeRow);
            Controls.AddRange(new Control[] { NewLabel("Offset of the character data (bytes):", 42), nudOffset,
                                              NewLabel("Number of characters:", 72), cbxNumberOfCharacters,
                                              cbxInvertUpperCharacters, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        protected static Label NewLabel(string text, int y)
        {
            return new Label { Text = text, Bounds = new Rectangle(12, y, 210, 20) };
        }

        /// <summary>
        /// Every list made here recomputes the offset limit when it changes, so a subclass's own
        /// list, such as a file size list, updates the limit too.
        /// </summary>
        protected ComboBox NewList(int y, params object[] items)
        {
            ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(228, y, 100, 21) };
            list.Items.AddRange(items);
            list.SelectedIndexChanged += new EventHandler(List_SelectedIndexChanged);
            return list;
        }

        protected virtual long SelectedFileSize()
        {
            return fileSize_;
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged, which sets nudOffset.Maximum. This
        /// must come before the Value assignment, because NumericUpDown throws when Value exceeds
        /// Maximum (100 by default); an AddressOffset above the computed limit throws as well.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            cbxNumberOfCharacters.SelectedIndex = NumberOfCharacters == 64 ? 0 : 1;
            cbxInvertUpperCharacters.Checked    = InvertUpperCharacters;
            nudOffset.Value                     = AddressOffset;
            base.OnLoad(e);
        }

        private int SelectedNumberOfCharacters()
        {
            return cbxNumberOfCharacters.SelectedIndex == 0 ? 64 : 128;
        }

        /// <summary>
        /// For example, a 2048-byte file with 128 characters allows offsets up to 2048 - 1024 =
        /// 1024; a file smaller than the patterns gives 0. Inversion applies only to the upper 64
        /// characters, so the checkbox is disabled for 64 characters.
        /// </summary>
        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            nudOffset.Maximum = Math.Max(0, SelectedFileSize() - SelectedNumberOfCharacters() * numberOfLines);
            cbxInvertUpperCharacters.Enabled = SelectedNumberOfCharacters() == 128;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Character patterns start on a character boundary.
            fileSize_             = SelectedFileSize();
            // Integer division drops the remainder; for example, 1037 becomes 1032.
            AddressOffset         = (int) nudOffset.Value / numberOfLines * numberOfLines;
            NumberOfCharacters    = SelectedNumberOfCharacters();
            // Choosing 64 characters always clears the flag, even if the box was ticked earlier.
            InvertUpperCharacters = NumberOfCharacters == 128 && cbxInvertUpperCharacters.Checked;
            DialogResult          = DialogResult.OK;
        }
    }

    // Asks where the character patterns lie in a binary file being loaded.
    public class BinaryLoadDetails : BinaryDetails
    {
        private readonly Label lblFileSize = new Label { Bounds = new Rectangle(12, 12, 316, 20) };

        public BinaryLoadDetails()
        {
            Build("The upper 64 characters are stored inverted", lblFileSize);
        }

        public long FileSize
        {
            set
            {
                fileSize_        = value;
                lblFileSize.Text = "File size: " + value + " bytes";
            }
        }
    }
}
