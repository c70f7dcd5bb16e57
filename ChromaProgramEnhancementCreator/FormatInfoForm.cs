/*
 * Lays out in code an information dialog explaining one computer's output options: a read-only
 * scrolling text box with an OK button below it. The two subclasses supply only the computer name
 * and the text, and they use \n to separate paragraphs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CharacterDesignerNS
{
    /// <summary>
    /// The information dialog behind the "i" picture: what the output options mean for a computer.
    /// </summary>
    public class FormatInfoForm : Form
    {
        /// <summary>
        /// Protected, so a dialog comes only from a subclass that supplies the text; CenterParent
        /// takes effect when the form is shown with an owner.
        /// </summary>
        protected FormatInfoForm(string computer, string information)
        {
            Text            = computer + " Output Formats";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox     = false;
            MinimizeBox     = false;
            ShowInTaskbar   = false;
            StartPosition   = FormStartPosition.CenterParent;
            ClientSize      = new Size(520, 400);

            TextBox text    = new TextBox();
            text.Multiline  = true;
            text.ReadOnly   = true;
            text.ScrollBars = ScrollBars.Vertical;
            // The replacement is needed because a Windows TextBox breaks lines only at CR LF, so
            // bare \n would not start new lines.
            text.Text       = information.Replace("\n", Environment.NewLine);
            // The box fills 500 x 345 of the 520 x 400 client area, and the OK button sits below
            // it, sharing its right edge at 510.
            text.SetBounds(10, 10, 500, 345);
            Controls.Add(text);

            Button ok       = new Button();
            ok.Text         = "OK";
            // DialogResult.OK closes the form when it is shown as a dialog; as both AcceptButton
            // and CancelButton, it makes Enter and Escape close it too.
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(435, 365, 75, 25);
            Controls.Add(ok);
            AcceptButton    = ok;
            CancelButton    = ok;
        }
    }

    public class FormatInfoFormZX81 : FormatInfoForm
    {
        /// <summary>
        /// Each \n becomes a line break and each \n\n a blank line between the sections.
        /// </summary>
        public FormatInfoFormZX81() : base("ZX81",
            "Output\n" +
            "The character loader copies the redefined characters into the pattern table of the chosen format. " +
            "The colour loader fills the Chroma 81 colour table at $C000 (eight attribute bytes per character, " +
            "paper in the high four bits and ink in the low four), sets the border colour and switches on " +
            "character code colour mode through port $7FEF. Each loader then LOADs the next program.\n\n" +
            "Formats\n" +
            "QS: the Quicksilva character board, RAM at $8400-$87FF: the 64 normal characters at $8400 and the " +
            "64 inverse characters, stored inverted, at $8600. The board is switched on by hand; the I register " +
            "is not used.\n" +
            "Chr64: 64 user-defined characters in the 8K RAM at $2000-$3FFF. The I register (32 to 62, even) " +
            "selects the page that holds the patterns; inverse characters are shown inverted.\n" +
            "Chr128: 128 user-defined characters. An odd I register (33 to 61, in steps of 4) selects 128 " +
            "character mode; the inverse characters have their own patterns 512 bytes after the normal ones.\n\n" +
            "Files\n" +
            ".p: a program without a name. .p81: a program preceded by its name. .tzx: a tape file that can " +
            "hold the character loader, the colour loader and the program one after another; it is the only " +
            "choice when more than one of them is output.")
        {
        }
    }

    public class FormatInfoFormZX80 : FormatInfoForm
    {
        /// <summary>
        /// The same layout as the ZX81 text, with a single Format section.
        /// </summary>
        public FormatInfoFormZX80() : base("ZX80",
            "Output\n" +
            "The character loader copies the redefined characters into the pattern table. The colour loader " +
            "fills the Chroma 80 colour table at $C000 (eight attribute bytes per character, paper in the high " +
            "four bits and ink in the low four), sets the border colour and switches on character code colour " +
            "mode through port $7FEF.\n\n" +
            "Format\n" +
            "Chr128: 128 user-defined characters, whose pattern table starts at the I register value times 256. " +
            "The I register can be 192 to 252 in steps of 4; when a colour loader is output too it starts at 196, " +
            "leaving $C000-$C3FF to the colour table.\n\n" +
            "Files\n" +
            ".o: a program file (a ZX80 program carries no name). .tzx: a tape file that can hold the character " +
            "loader, the colour loader and the program one after another; it is the only choice when more than " +
            "one of them is output.")
        {
        }
    }
}
