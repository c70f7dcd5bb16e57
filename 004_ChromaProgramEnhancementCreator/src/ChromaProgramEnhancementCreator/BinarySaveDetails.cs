using System;
using System.Drawing;
using System.Windows.Forms;

namespace CharacterDesignerNS
{
    // Asks how to lay out a binary character file being saved: its size (1K to 8K),
    // the byte offset of the patterns in it, 64 or 128 characters, and whether the
    // upper 64 are stored inverted.
    public class BinarySaveDetails : Form
    {
        private const int numberOfLines               = 8;
        private const int kilobyte                    = 1024;
        private const int maximumFileSizeK            = 8;

        private int fileSize_                         = kilobyte;
        private int offset_                           = 0;
        private int numberOfCharacters_               = 128;
        private bool invertUpperCharacters_           = false;

        private ComboBox cbxFileSize;
        private NumericUpDown nudOffset;
        private ComboBox cbxNumberOfCharacters;
        private CheckBox cbxInvertUpperCharacters;

        public BinarySaveDetails()
        {
            InitializeComponent();
        }

        public int FileSize
        {
            get
            {
                return fileSize_;
            }
            set
            {
                fileSize_ = Math.Min(Math.Max(value / kilobyte, 1), maximumFileSizeK) * kilobyte;
            }
        }

        // The byte offset chosen, as remembered between uses of the dialog.
        public int Offset
        {
            get
            {
                return offset_;
            }
            set
            {
                offset_ = Math.Max(value, 0) / numberOfLines * numberOfLines;
            }
        }

        // The byte offset at which the character data is written.
        public int AddressOffset
        {
            get
            {
                return Math.Min(offset_, fileSize_ - numberOfCharacters_ * numberOfLines);
            }
        }

        public int NumberOfCharacters
        {
            get
            {
                return numberOfCharacters_;
            }
            set
            {
                numberOfCharacters_ = value == 64 ? 64 : 128;
            }
        }

        public bool InvertUpperCharacters
        {
            get
            {
                return invertUpperCharacters_;
            }
            set
            {
                invertUpperCharacters_ = value;
            }
        }

        private void InitializeComponent()
        {
            Text            = "Binary Character File Details";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition   = FormStartPosition.CenterParent;
            MaximizeBox     = false;
            MinimizeBox     = false;
            ShowInTaskbar   = false;
            ClientSize      = new Size(340, 170);

            Label lblFileSize = new Label();
            lblFileSize.Text = "File size:";
            lblFileSize.Location = new Point(12, 12);
            lblFileSize.Size = new Size(210, 20);

            cbxFileSize = new ComboBox();
            cbxFileSize.DropDownStyle = ComboBoxStyle.DropDownList;

            for (int size = 1; size <= maximumFileSizeK; ++size)
            {
                cbxFileSize.Items.Add(size + "K");
            }

            cbxFileSize.Location = new Point(228, 10);
            cbxFileSize.Size = new Size(100, 21);
            cbxFileSize.SelectedIndexChanged += new EventHandler(Layout_Changed);

            Label lblOffset = new Label();
            lblOffset.Text = "Offset of the character data (bytes):";
            lblOffset.Location = new Point(12, 42);
            lblOffset.Size = new Size(210, 20);

            nudOffset = new NumericUpDown();
            nudOffset.Location = new Point(228, 40);
            nudOffset.Size = new Size(100, 20);
            nudOffset.Increment = 512;

            Label lblNumberOfCharacters = new Label();
            lblNumberOfCharacters.Text = "Number of characters:";
            lblNumberOfCharacters.Location = new Point(12, 72);
            lblNumberOfCharacters.Size = new Size(210, 20);

            cbxNumberOfCharacters = new ComboBox();
            cbxNumberOfCharacters.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxNumberOfCharacters.Items.AddRange(new object[] { "64", "128" });
            cbxNumberOfCharacters.Location = new Point(228, 70);
            cbxNumberOfCharacters.Size = new Size(100, 21);
            cbxNumberOfCharacters.SelectedIndexChanged += new EventHandler(Layout_Changed);

            cbxInvertUpperCharacters = new CheckBox();
            cbxInvertUpperCharacters.Text = "Store the upper 64 characters inverted";
            cbxInvertUpperCharacters.Location = new Point(12, 100);
            cbxInvertUpperCharacters.Size = new Size(316, 20);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Location = new Point(172, 135);
            btnOK.Size = new Size(75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);

            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(253, 135);
            btnCancel.Size = new Size(75, 23);

            Controls.AddRange(new Control[] { lblFileSize, cbxFileSize, lblOffset, nudOffset, lblNumberOfCharacters,
                                              cbxNumberOfCharacters, cbxInvertUpperCharacters, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Load += new EventHandler(BinarySaveDetails_Load);
        }

        private void BinarySaveDetails_Load(object sender, EventArgs e)
        {
            cbxFileSize.SelectedIndex = fileSize_ / kilobyte - 1;
            cbxNumberOfCharacters.SelectedIndex = numberOfCharacters_ == 64 ? 0 : 1;
            cbxInvertUpperCharacters.Checked = invertUpperCharacters_;
            UpdateControls();
            nudOffset.Value = Math.Min(offset_, (int) nudOffset.Maximum);
        }

        private void Layout_Changed(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private int SelectedFileSize()
        {
            return (cbxFileSize.SelectedIndex + 1) * kilobyte;
        }

        private int SelectedNumberOfCharacters()
        {
            return cbxNumberOfCharacters.SelectedIndex == 0 ? 64 : 128;
        }

        private void UpdateControls()
        {
            int numberOfCharacters = SelectedNumberOfCharacters();

            nudOffset.Maximum = Math.Max(0, SelectedFileSize() - numberOfCharacters * numberOfLines);
            cbxInvertUpperCharacters.Enabled = numberOfCharacters == 128;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Character patterns start on a character boundary.
            fileSize_              = SelectedFileSize();
            offset_                = (int) nudOffset.Value / numberOfLines * numberOfLines;
            numberOfCharacters_    = SelectedNumberOfCharacters();
            invertUpperCharacters_ = numberOfCharacters_ == 128 && cbxInvertUpperCharacters.Checked;

            DialogResult = DialogResult.OK;
        }
    }
}
