/*
 * Converts a character to its ZX80 code: space is 0, the quote 1, and anything else, uppercased,
 * is 12 plus its place in the table, so 'A' at place 26 gives 38; a character not in the table
 * gets the code of '?', 15.
 */
namespace CharacterMapDataNS
{
   static class ZX80Info
   {
      // The characters of codes 12 to 63; codes 0 and 1 are the space and the quote, codes 2 to 11 are block graphics
      private const string characters = "\u00A3$:?()-+*/=><;,.0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
      private const int firstCharacterCode = 12;

      #region Public Methods

      public static byte ZX80Character(char character)
      {
         if (character == ' ')
         {
            return 0;
         }

         if (character == '"')
         {
            return 1;
         }

         int index = characters.IndexOf(char.ToUpperInvariant(character));

         if (index < 0)
         {
            index = characters.IndexOf('?');
         }

         return (byte)(firstCharacterCode + index);
      }

      #endregion
   }
}
