using CharacterEntryNS;
using CharacterSelectorNS;
using Xunit;

namespace ChromaProgramEnhancementCreator.Tests
{
	public class SelectorTests
	{
		[Fact]
		public void Smoke()
		{
			CharacterSelector selector = new CharacterSelector();
			Assert.Equal(new byte[8], selector.PixelData);
		}
	}
}
