/*
 * Loads the editor's button images from the assembly's embedded resources on first use and caches
 * them by name. Every property passes its own name to GetBitmap, which looks in the dictionary
 * first and asks the ResourceManager only when the name is absent. Each image is therefore read
 * once per process, and later calls return the same Bitmap object. Each command has a normal image
 * and a Disabled image, kept as separate resources and fetched independently.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace CharacterEditorNS
{
	/// <summary>
	/// The editor's button images, 19x19 pixels each. The images are blank placeholders.
	/// </summary>
	internal static class Icons
	{
		/// <summary>
		/// Base name of the embedded resource set. GetObject looks names up in this set, so each
		/// property's string must match a resource entry name exactly, including case.
		/// </summary>
		private static ResourceManager resourceManager_ = new ResourceManager("CharacterEditorNS.Icons", typeof(Icons).Assembly);
		/// <summary>
		/// Name-to-image cache filled by GetBitmap. Entries are never removed, so images stay alive
		/// for the life of the program.
		/// </summary>
		private static Dictionary<string, Bitmap> bitmaps_ = new Dictionary<string, Bitmap>();

		/// <summary>
		/// Returns the shared cached Bitmap. A caller that disposes it or draws on it changes what
		/// every later caller gets, so copy the image before altering it.
		/// </summary>
		private static Bitmap GetBitmap(string name)
		{
			Bitmap bitmap;
			if (!bitmaps_.TryGetValue(name, out bitmap))
			{
				// GetObject returns null when no resource has this name. The cast then yields null
				// rather than throwing, and that null is cached and returned like an image.
				bitmap = (Bitmap)resourceManager_.GetObject(name);
				// Storing under the name also covers the null case, so a missing image is looked
				// up only once.
				bitmaps_[name] = bitmap;
			}
			return bitmap;
		}

		/// <summary>
		/// Each getter calls GetBitmap afresh, but after the first call this is only a dictionary
		/// lookup.
		/// </summary>
		internal static Bitmap CommitChanges { get { return GetBitmap("CommitChanges"); } }
		/// <summary>
		/// Disabled variants are separate resources rather than greyed copies made at run time.
		/// Adding a command therefore means adding two resource entries and two properties.
		/// </summary>
		internal static Bitmap CommitChangesDisabled { get { return GetBitmap("CommitChangesDisabled"); } }
		internal static Bitmap Copy { get { return GetBitmap("Copy"); } }
		internal static Bitmap CopyDisabled { get { return GetBitmap("CopyDisabled"); } }
		internal static Bitmap Flip { get { return GetBitmap("Flip"); } }
		internal static Bitmap FlipDisabled { get { return GetBitmap("FlipDisabled"); } }
		internal static Bitmap Invert { get { return GetBitmap("Invert"); } }
		internal static Bitmap InvertDisabled { get { return GetBitmap("InvertDisabled"); } }
		internal static Bitmap Mirror { get { return GetBitmap("Mirror"); } }
		internal static Bitmap MirrorDisabled { get { return GetBitmap("MirrorDisabled"); } }
		internal static Bitmap Paste { get { return GetBitmap("Paste"); } }
		internal static Bitmap PasteDisabled { get { return GetBitmap("PasteDisabled"); } }
		internal static Bitmap Redo { get { return GetBitmap("Redo"); } }
		internal static Bitmap RedoDisabled { get { return GetBitmap("RedoDisabled"); } }
		internal static Bitmap Reload { get { return GetBitmap("Reload"); } }
		internal static Bitmap ReloadDisabled { get { return GetBitmap("ReloadDisabled"); } }
		internal static Bitmap RemoveColours { get { return GetBitmap("RemoveColours"); } }
		internal static Bitmap RemoveColoursDisabled { get { return GetBitmap("RemoveColoursDisabled"); } }
		internal static Bitmap RemovePixels { get { return GetBitmap("RemovePixels"); } }
		internal static Bitmap RemovePixelsDisabled { get { return GetBitmap("RemovePixelsDisabled"); } }
		internal static Bitmap ResetBorderBottom { get { return GetBitmap("ResetBorderBottom"); } }
		internal static Bitmap ResetBorderBottomDisabled { get { return GetBitmap("ResetBorderBottomDisabled"); } }
		internal static Bitmap ResetBorderLeft { get { return GetBitmap("ResetBorderLeft"); } }
		internal static Bitmap ResetBorderLeftDisabled { get { return GetBitmap("ResetBorderLeftDisabled"); } }
		internal static Bitmap ResetBorderRight { get { return GetBitmap("ResetBorderRight"); } }
		internal static Bitmap ResetBorderRightDisabled { get { return GetBitmap("ResetBorderRightDisabled"); } }
		internal static Bitmap ResetBorderTop { get { return GetBitmap("ResetBorderTop"); } }
		internal static Bitmap ResetBorderTopDisabled { get { return GetBitmap("ResetBorderTopDisabled"); } }
		internal static Bitmap RotateLeft { get { return GetBitmap("RotateLeft"); } }
		internal static Bitmap RotateLeftDisabled { get { return GetBitmap("RotateLeftDisabled"); } }
		internal static Bitmap RotateRight { get { return GetBitmap("RotateRight"); } }
		internal static Bitmap RotateRightDisabled { get { return GetBitmap("RotateRightDisabled"); } }
		internal static Bitmap ScrollDown { get { return GetBitmap("ScrollDown"); } }
		internal static Bitmap ScrollDownDisabled { get { return GetBitmap("ScrollDownDisabled"); } }
		internal static Bitmap ScrollDownLeft { get { return GetBitmap("ScrollDownLeft"); } }
		internal static Bitmap ScrollDownLeftDisabled { get { return GetBitmap("ScrollDownLeftDisabled"); } }
		internal static Bitmap ScrollDownRight { get { return GetBitmap("ScrollDownRight"); } }
		internal static Bitmap ScrollDownRightDisabled { get { return GetBitmap("ScrollDownRightDisabled"); } }
		internal static Bitmap ScrollLeft { get { return GetBitmap("ScrollLeft"); } }
		internal static Bitmap ScrollLeftDisabled { get { return GetBitmap("ScrollLeftDisabled"); } }
		internal static Bitmap ScrollRight { get { return GetBitmap("ScrollRight"); } }
		internal static Bitmap ScrollRightDisabled { get { return GetBitmap("ScrollRightDisabled"); } }
		internal static Bitmap ScrollUp { get { return GetBitmap("ScrollUp"); } }
		internal static Bitmap ScrollUpDisabled { get { return GetBitmap("ScrollUpDisabled"); } }
		internal static Bitmap ScrollUpLeft { get { return GetBitmap("ScrollUpLeft"); } }
		internal static Bitmap ScrollUpLeftDisabled { get { return GetBitmap("ScrollUpLeftDisabled"); } }
		internal static Bitmap ScrollUpRight { get { return GetBitmap("ScrollUpRight"); } }
		internal static Bitmap ScrollUpRightDisabled { get { return GetBitmap("ScrollUpRightDisabled"); } }
		internal static Bitmap SetBorderBottom { get { return GetBitmap("SetBorderBottom"); } }
		internal static Bitmap SetBorderBottomDisabled { get { return GetBitmap("SetBorderBottomDisabled"); } }
		internal static Bitmap SetBorderLeft { get { return GetBitmap("SetBorderLeft"); } }
		internal static Bitmap SetBorderLeftDisabled { get { return GetBitmap("SetBorderLeftDisabled"); } }
		internal static Bitmap SetBorderRight { get { return GetBitmap("SetBorderRight"); } }
		internal static Bitmap SetBorderRightDisabled { get { return GetBitmap("SetBorderRightDisabled"); } }
		internal static Bitmap SetBorderTop { get { return GetBitmap("SetBorderTop"); } }
		internal static Bitmap SetBorderTopDisabled { get { return GetBitmap("SetBorderTopDisabled"); } }
		internal static Bitmap SwapColours { get { return GetBitmap("SwapColours"); } }
		internal static Bitmap SwapColoursDisabled { get { return GetBitmap("SwapColoursDisabled"); } }
		/// <summary>
		/// Each property name is repeated as its resource string, so renaming one means changing
		/// both.
		/// </summary>
		internal static Bitmap Undo { get { return GetBitmap("Undo"); } }
		internal static Bitmap UndoDisabled { get { return GetBitmap("UndoDisabled"); } }
	}
}
