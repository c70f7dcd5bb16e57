/*
 * Tests the character selector control through its public methods, with entry clicks raised by
 * invoking the entry's private click handler. Selection events are collected by a handler passed
 * to ConfigureEvents, so the tests can check which character codes are reported and when. Entries
 * are read back by position from GetEntryDetails, whose index differs from the character code in
 * the upper half of the set: entry 75 holds code 139 and entry 69 holds code 133.
 */
using System.Collections.Generic;
using System.Reflection;
using CharacterEntryNS;
using CharacterSelectorNS;
using Xunit;

namespace ChromaProgramEnhancementCreator.Tests
{
	public class SelectorTests
	{
		/// <summary>
		/// Ink and Paper differ on every row, and inverting Pattern's first row 0x18 gives 0xE7,
		/// the value the inversion checks look for.
		/// </summary>
		private static readonly byte[] Pattern = { 0x18, 0x3C, 0x7E, 0xFF, 0x81, 0x42, 0x24, 0x18 };
		private static readonly byte[] Ink = { 1, 2, 3, 4, 5, 6, 7, 8 };
		private static readonly byte[] Paper = { 9, 10, 11, 12, 13, 14, 15, 0 };

		private static void Click(CharacterSelector selector, int index)
		{
			CharacterEntry entry = (CharacterEntry)selector.Controls[index];
			// CharacterEntry_Click is private, so reflection calls it with a null sender and null
			// arguments; the test relies on that method name.
			typeof(CharacterEntry).GetMethod("CharacterEntry_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entry, new object[] { null, null });
		}

		[Fact]
		public void ClickingAnEntrySelectsItAndTheSelectorHandsBackItsData()
		{
			CharacterSelector selector = new CharacterSelector();
			List<SelectionEventArgs> events = new List<SelectionEventArgs>();
			selector.ConfigureEvents(e => events.Add(e));
			selector.SetPixelData(139, Pattern);
			selector.SetColourData(139, Ink, Paper);

			// Entry 75 holds code 139, so the one event reports 139.
			Click(selector, 75);
			Click(selector, 0);	// already selected: no event

			SelectionEventArgs selected = Assert.Single(events);
			Assert.Equal(139, selected.CharacterCode);
			Assert.Equal(SelectionEventArgs.CommandType.Selected, selected.Command);

			// Clicking only raises the event; the selector's current data comes from calling
			// SelectEntry with the reported code.
			selector.SelectEntry(selected.CharacterCode);
			Assert.Equal(Pattern, selector.PixelData);
			Assert.Equal(Ink, selector.InkData);
			Assert.Equal(Paper, selector.PaperData);
			Assert.Equal("Inverse Quote", selector.Description);
			Assert.True(selector.MultiLineColours);

			// GetEntryDetails is indexed by entry position, so index 75 is code 139; entry 74 was
			// never set and must report no changes.
			CharacterSelector.EntryDetails details = selector.GetEntryDetails()[75];
			Assert.Equal(75, details.CharacterCode);
			Assert.True(details.PixelsChanged);
			Assert.True(details.ColoursChanged);
			Assert.False(selector.GetEntryDetails()[74].PixelsChanged || selector.GetEntryDetails()[74].ColoursChanged);
		}

		[Theory]
		[InlineData(1, "ZX80", 11)]		// quote
		[InlineData(11, "ZX81", 1)]
		[InlineData(3, "ZX80", 67)]		// a block graphic that is the inverse of another on the ZX81
		[InlineData(65, "ZX80", 75)]	// inverse quote
		[InlineData(18, "ZX80", 22)]	// minus
		[InlineData(22, "ZX81", 18)]
		[InlineData(38, "ZX81", 38)]	// A is the same on both
		public void RemapCharacterCodeTranslatesBetweenTheComputers(byte code, string fromComputer, byte expected)
		{
			// The code is translated from fromComputer's numbering to the other computer's, and
			// the pairs work both ways: quote is 1 on the ZX80 and 11 on the ZX81.
			Assert.Equal(expected, new CharacterSelector().RemapCharacterCode(code, fromComputer));
		}

		[Fact]
		public void SetComputerWithRemapMovesDefinitionsColoursAndDescriptions()
		{
			CharacterSelector selector = new CharacterSelector();
			List<int> selections = new List<int>();
			selector.ConfigureEvents(e =>	// as the designer does: the selection follows each event
			{
				selections.Add(e.CharacterCode);
				selector.SelectEntry(e.CharacterCode);
			});
			selector.SetPixelData(11, Pattern);
			selector.SetColourData(11, Ink, Paper);
			selector.SetDescription(11, "My quote");

			// Switching without remapping leaves every entry's data in place and raises no event.
			selector.SetComputer(CharacterSelector.ComputerType.ZX80, false);
			Assert.Equal(Pattern, selector.GetEntryDetails()[11].PixelData);
			Assert.Empty(selections);

			selector.SetComputer(CharacterSelector.ComputerType.ZX81, false);
			selector.SelectEntry(139);
			// Switching with remapping moves entry 11's pixels, colours and description to entry
			// 1, the ZX80 quote.
			selector.SetComputer(CharacterSelector.ComputerType.ZX80, true);
			CharacterSelector.EntryDetails quote = selector.GetEntryDetails()[1];
			Assert.Equal(Pattern, quote.PixelData);
			Assert.Equal(Ink, quote.InkData);
			Assert.Equal(Paper, quote.PaperData);
			Assert.Equal("My quote", quote.Description);
			Assert.Equal(new List<int> { 11, 139 }, selections);	// the editor reloads the selected character's new data

			selector.SetComputer(CharacterSelector.ComputerType.ZX81, true);
			// Remapping back returns the data and description to entry 11, so the round trip loses
			// nothing.
			Assert.Equal(Pattern, selector.GetEntryDetails()[11].PixelData);
			Assert.Equal("My quote", selector.GetEntryDetails()[11].Description);
		}

		[Theory]
		[InlineData(CharacterSelector.ComputerType.ZX81, 1, "Top Left Black")]
		[InlineData(CharacterSelector.ComputerType.ZX81, 20, "=")]
		[InlineData(CharacterSelector.ComputerType.ZX80, 1, "Quote")]
		[InlineData(CharacterSelector.ComputerType.ZX80, 20, "*")]
		[InlineData(CharacterSelector.ComputerType.ZX80, 127, "Inverse Z")]
		public void DefaultDescriptionsFollowTheComputer(CharacterSelector.ComputerType computer, int index, string description)
		{
			CharacterSelector selector = new CharacterSelector();
			// The reset overwrites the changed description with the defaults of the computer set
			// last.
			selector.SetDescription(index, "changed");
			selector.SetComputer(computer, false);
			selector.ResetToDefaultDescriptions();
			Assert.Equal(description, selector.GetEntryDetails()[index].Description);
		}

		[Fact]
		public void WholeSetOperationsInvertSwapAndReset()
		{
			CharacterSelector selector = new CharacterSelector();
			selector.SetPixelData(5, Pattern);
			selector.SetColourData(5, Ink, Paper);
			selector.SetDescription(5, "changed");

			// Inversion and swapping act on every entry, whether it was set or not.
			selector.InvertAllPixels();
			selector.SwapAllColours();
			List<CharacterSelector.EntryDetails> details = selector.GetEntryDetails();
			Assert.Equal(0xE7, details[5].PixelData[0]);
			Assert.Equal(Paper, details[5].InkData);
			Assert.Equal(Ink, details[5].PaperData);
			// Entry 6 was never set, so all 255 after inversion and ink of 15 after the swap mean
			// its default pixels are 0 and its default paper is 15 on every row.
			Assert.Equal(new byte[] { 255, 255, 255, 255, 255, 255, 255, 255 }, details[6].PixelData);
			Assert.Equal(new byte[] { 15, 15, 15, 15, 15, 15, 15, 15 }, details[6].InkData);

			// Removing colours and resetting pixels clear the change flags but leave descriptions
			// alone.
			selector.RemoveAllColours();
			Assert.False(selector.GetEntryDetails()[5].ColoursChanged);
			selector.ResetToDefaultPixels();
			Assert.False(selector.GetEntryDetails()[6].PixelsChanged);
			Assert.Equal("changed", selector.GetEntryDetails()[5].Description);

			selector.SetPixelData(133, Pattern);
			// Code 133 is entry 69, so the inverted row appears there.
			selector.InvertPixelData(133);
			Assert.Equal(0xE7, selector.GetEntryDetails()[69].PixelData[0]);

			selector.SetPixelData(5, Pattern);
			// Resetting one character restores both its pixels and its default description.
			selector.ResetToDefaultCharacter(5);
			Assert.False(selector.GetEntryDetails()[5].PixelsChanged);
			Assert.Equal("Left Black", selector.GetEntryDetails()[5].Description);
		}
	}
}
