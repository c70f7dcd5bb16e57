/*
 * Converts between characters and ZX81 codes. ZX81Character works like the ZX80 version, but the
 * table starts at code 11 and holds the quote, so 'A' gives 11 + 27 = 38 and an unknown character
 * the code of '?', 15. ASCIICharacter reverses it: 0 is a space, and codes 1 to 10 or above 63
 * fall outside the table and give '?'.
 */
namespace CharacterMapDataNS
{
   static class ZX81Info
   {
      // The characters of codes 11 to 63; code 0 is the space and codes 1 to 10 are block graphics
      private const string characters = "\"\u00A3$:?()><=+-*/;,.0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
      private const int firstCharacterCode = 11;

      #region Public Methods

      public static byte ZX81Character(char character)
      {
         if (character == ' ')
         {
            return 0;
         }

         int index = characters.IndexOf(char.ToUpperInvariant(character));

         if (index < 0)
         {
            index = characters.IndexOf('?');
         }

         return (byte)(firstCharacterCode + index);
      }

      public static char ASCIICharacter(byte zx81Character)
      {
         if (zx81Character == 0)
         {
            return ' ';
         }

         int index = zx81Character - firstCharacterCode;

         if (index < 0 || index >= characters.Length)
         {
            return '?';
         }

         return characters[index];
      }

      #endregion
   }
}
