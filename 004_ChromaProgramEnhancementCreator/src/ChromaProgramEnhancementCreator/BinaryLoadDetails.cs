using System;
using System.Drawing;
using System.Windows.Forms;

namespace CharacterDesignerNS
{
    // Asks where the character patterns lie in a binary file being loaded: the byte
    // offset, 64 or 128 characters, and whether the upper 64 are stored inverted.
    public class BinaryLoadDetails : Form
    {
        private const int numberOfLines               = 8;

        private long fileSize_                        = 1024;
        private int offset_                           = 0;
        private int numberOfCharacters_               = 128;
        private bool invertUpperCharacters_           = false;

        private Label lblFileSize;
        private NumericUpDown nudOffset;
        private ComboBox cbxNumberOfCharacters;
        private CheckBox cbxInvertUpperCharacters;

        public BinaryLoadDetails()
        {
            InitializeComponent();
        }

        public long FileSize
        {
            set
            {
                fileSize_ = value;
            }
        }

        public int AddressOffset
        {
            get
            {
                return offset_;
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

            lblFileSize = new Label();
            lblFileSize.Location = new Point(12, 12);
            lblFileSize.Size = new Size(316, 20);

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
            cbxNumberOfCharacters.SelectedIndexChanged += new EventHandler(cbxNumberOfCharacters_SelectedIndexChanged);

            cbxInvertUpperCharacters = new CheckBox();
            cbxInvertUpperCharacters.Text = "The upper 64 characters are stored inverted";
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

            Controls.AddRange(new Control[] { lblFileSize, lblOffset, nudOffset, lblNumberOfCharacters,
                                              cbxNumberOfCharacters, cbxInvertUpperCharacters, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Load += new EventHandler(BinaryLoadDetails_Load);
        }

        private void BinaryLoadDetails_Load(object sender, EventArgs e)
        {
            lblFileSize.Text = "File size: " + fileSize_ + " bytes";
            cbxNumberOfCharacters.SelectedIndex = numberOfCharacters_ == 64 ? 0 : 1;
            cbxInvertUpperCharacters.Checked = invertUpperCharacters_;
            UpdateControls();
            nudOffset.Value = Math.Min(Math.Max(offset_, 0), (int) nudOffset.Maximum);
        }

        private void cbxNumberOfCharacters_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private int SelectedNumberOfCharacters()
        {
            return cbxNumberOfCharacters.SelectedIndex == 0 ? 64 : 128;
        }

        private void UpdateControls()
        {
            int numberOfCharacters = SelectedNumberOfCharacters();

            nudOffset.Maximum = Math.Max(0, fileSize_ - numberOfCharacters * numberOfLines);
            cbxInvertUpperCharacters.Enabled = numberOfCharacters == 128;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Character patterns start on a character boundary.
            offset_                = (int) nudOffset.Value / numberOfLines * numberOfLines;
            numberOfCharacters_    = SelectedNumberOfCharacters();
            invertUpperCharacters_ = numberOfCharacters_ == 128 && cbxInvertUpperCharacters.Checked;

            DialogResult = DialogResult.OK;
        }
    }
}
