/*
 * Drives the real main window without showing it. The form is constructed and its Load handler is
 * run by hand. Private controls and handlers are then reached through reflection, and handlers are
 * invoked with a null sender, as a click would. The tests follow an edit from the selector into
 * the editor and back, a program file dropped on the window, and settings written by SaveSettings
 * and then read by a second window's Load. The constructor points XDG_DATA_HOME at an emptied
 * temporary folder so every test starts with no settings file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CharacterDesignerNS;
using CharacterEditorNS;
using CharacterEntryNS;
using CharacterSelectorNS;
using Xunit;

namespace ChromaProgramEnhancementCreator.Tests
{
	// The main window with its selector and editor joined, and its settings file.
	public class DesignerTests
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		public DesignerTests()
		{
			// The settings file goes to the local application data folder: keep it out of the user's own
			string dataFolder = Path.Combine(Path.GetTempPath(), "chroma-designer-tests");
			// The folder is emptied first so settings saved by an earlier run cannot be read back.
			if (Directory.Exists(dataFolder))
				Directory.Delete(dataFolder, true);
			Directory.CreateDirectory(dataFolder);
			// On Unix, .NET takes the local application data folder from XDG_DATA_HOME.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataFolder);
		}

		private static T Get<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Private).GetValue(owner);
		}

		private static void Call(object owner, string name)
		{
			// The (object, EventArgs) signature picks the event-handler form of the method.
			owner.GetType().GetMethod(name, Private, null, new[] { typeof(object), typeof(EventArgs) }, null).Invoke(owner, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Runs the action and answers the message box that it shows with the button of the given text
		/// </summary>
		private static void Answering(string answer, Action action)
		{
			bool answered = false;
			// A Windows Forms timer ticks on the UI thread only while a message loop pumps; the
			// modal box's own loop does that while action waits.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += (sender, e) =>
			{
				// Any visible open form with a button of that text is taken as the box; clicking
				// the button closes the box so action can return.
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<Button>().Any(b => b.Text == answer));
				if (box == null)
					return;
				timer.Stop();
				box.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
				answered = true;
			};
			timer.Start();
			action();
			// The timer is stopped so it cannot click a later box. If no box appeared, answered
			// stays false and the test fails.
			timer.Stop();
			Assert.True(answered);
		}

		private static CharacterDesigner OpenDesigner()
		{
			CharacterDesigner designer = new CharacterDesigner();
			// Load is run by hand because the form is never shown.
			Call(designer, "CharacterDesigner_Load");
			return designer;
		}

		[Fact]
		public void SelectingACharacterEditsItAndCommittingPutsTheEditBack()
		{
			byte[] pattern = { 0x18, 0x3C, 0x7E, 0xFF, 0x81, 0x42, 0x24, 0x18 };
			byte[] ink = { 1, 2, 3, 4, 5, 6, 7, 0 };
			using (CharacterDesigner designer = OpenDesigner())
			{
				CharacterSelector selector = Get<CharacterSelector>(designer, "CharacterSelector");
				CharacterEditor editor = Get<CharacterEditor>(designer, "CharacterEditor");
				selector.SetPixelData(38, pattern);
				selector.SetColourData(38, ink, ink);

				// Clicking an entry loads its pixels and colours into the editor.
				Call(selector.Controls[38], "CharacterEntry_Click");
				Assert.Equal(pattern, editor.PixelData);
				Assert.Equal(ink, editor.InkData);
				Assert.Equal("Character Code: 38  \"A\"", Get<Label>(designer, "lblCharacterCode").Text);

				Call(editor, "btnInvert_Click");
				// The inversion lives only in the editor until it is committed, so the selector
				// still holds the old pattern.
				Assert.Equal(pattern, selector.GetEntryDetails()[38].PixelData);
				Answering("No", () => Call(selector.Controls[38], "tsmiReset_Click"));	// keep the edit: no reset
				Assert.True(editor.UncommittedChanges);
				Assert.Equal(pattern, selector.GetEntryDetails()[38].PixelData);
				Call(editor, "btnCommitChanges_Click");
				// Each row is inverted, so 0x18 becomes 0xE7.
				Assert.Equal(new byte[] { 0xE7, 0xC3, 0x81, 0x00, 0x7E, 0xBD, 0xDB, 0xE7 }, selector.GetEntryDetails()[38].PixelData);
				Assert.False(editor.UncommittedChanges);
			}
		}

		[Fact]
		public void DroppingAProgramFileLoadsItForOutput()
		{
			string path = Path.Combine(Path.GetTempPath(), "dropped.p81");
			byte[] image = new byte[120];
			image[0] = 1;
			// Bit 7 is set on the name's last byte to end it; the 120 bytes after it are what must
			// arrive as programData_.
			File.WriteAllBytes(path, new byte[] { 41, 46, 53 + 128 }.Concat(image).ToArray());	// named "DIP"
			using (CharacterDesigner designer = OpenDesigner())
			{
				// The drop carries file-drop data holding a list of one path.
				DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
				designer.GetType().GetMethod("CharacterDesigner_DragDrop", Private).Invoke(designer, new object[] { null, drop });

				Assert.Equal("DIP", Get<TextBox>(designer, "tbxProgramFileName").Text);
				Assert.Equal(image, Get<byte[]>(designer, "programData_"));
				Assert.True(Get<CheckBox>(designer, "cbxOutputProgramFile").Checked);
			}
		}

		[Theory]
		[InlineData("ZX80", "Chr128", "204", "Quote")]
		[InlineData("ZX81", "Chr64", "42", "Top Left Black")]
		public void SettingsSavedAtExitComeBackAtTheNextStart(string target, string format, string iRegister, string description)
		{
			using (CharacterDesigner designer = OpenDesigner())
			{
				CharacterEditor editor = Get<CharacterEditor>(designer, "CharacterEditor");
				editor.Enabled = false;	// as at load: change the target without the remapping questions
				Get<ComboBox>(designer, "cbxTarget").Text = target;
				editor.Enabled = true;
				Get<ComboBox>(designer, "cbxOutputFormat").Text = format;
				Get<CheckBox>(designer, "cbxOutputColourLoader").Checked = false;
				Get<ComboBox>(designer, "cbxIRegister").Text = iRegister;
				Get<ComboBox>(designer, "cbxBorder").SelectedIndex = 3;
				Get<CheckBox>(designer, "cbxShowColours").Checked = false;
				editor.AutoCommit = true;
				designer.GetType().GetField("lastLoadColourDirectoryZX80_", Private).SetValue(designer, "/some where");
				// SaveSettings is called directly, as at exit, because the window is only disposed
				// here.
				designer.GetType().GetMethod("SaveSettings", Private).Invoke(designer, null);
			}

			using (CharacterDesigner designer = OpenDesigner())
			{
				Assert.Equal(target, Get<ComboBox>(designer, "cbxTarget").Text);
				Assert.Equal(iRegister, Get<ComboBox>(designer, "cbxIRegister").Text);
				// Code 1's default description differs by target, so it shows the target came back
				// and set the character descriptions.
				Assert.Equal(description, Get<CharacterSelector>(designer, "CharacterSelector").GetEntryDetails()[1].Description);
				Assert.Equal(3, Get<ComboBox>(designer, "cbxBorder").SelectedIndex);
				Assert.False(Get<CheckBox>(designer, "cbxShowColours").Checked);
				Assert.True(Get<CharacterEditor>(designer, "CharacterEditor").AutoCommit);
				Assert.Equal("/some where", Get<string>(designer, "lastLoadColourDirectoryZX80_"));
			}
		}
	}
}
