/*
 * Loads the ZX80 and ZX81 character-set bitmaps from this assembly's CharacterSet resources the
 * first time each is requested, and caches each one in a static field so later reads return the
 * same Bitmap object.
 */
using System.Drawing;
using System.Resources;

namespace CharacterEntryNS
{
	/// <summary>
	/// The Sinclair character sets: one bitmap per computer, 16x16 pixels per
	/// character, codes 0-63 in the top row and codes 128-191 in the row below.
	/// The bitmaps are blank placeholders for the Sinclair fonts.
	/// </summary>
	internal static class CharacterSet
	{
		private static ResourceManager resourceManager_ = new ResourceManager("CharacterEntryNS.CharacterSet", typeof(CharacterSet).Assembly);
		private static Bitmap zx80CharacterSet_;
		private static Bitmap zx81CharacterSet_;

		internal static Bitmap ZX80CharacterSet
		{
			get
			{
				// The null check makes the resource load happen once; later reads reuse the cached
				// Bitmap.
				if(zx80CharacterSet_==null)
					zx80CharacterSet_ = (Bitmap)resourceManager_.GetObject("ZX80CharacterSet");
				return zx80CharacterSet_;
			}
		}
		internal static Bitmap ZX81CharacterSet
		{
			get
			{
				if(zx81CharacterSet_==null)
					zx81CharacterSet_ = (Bitmap)resourceManager_.GetObject("ZX81CharacterSet");
				return zx81CharacterSet_;
			}
		}
	}
}
