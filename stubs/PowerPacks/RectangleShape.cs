// Stand-in for the Microsoft.VisualBasic.PowerPacks RectangleShape class, which is
// not served as a package: it holds only the FillColor the character editor reads.
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
	public class RectangleShape
	{
		/// <summary>
		/// Setting this only stores the colour, unlike PowerPacks, whose shape repaints itself when
		/// FillColor changes.
		/// </summary>
		public Color FillColor { get; set; }
	}
}
