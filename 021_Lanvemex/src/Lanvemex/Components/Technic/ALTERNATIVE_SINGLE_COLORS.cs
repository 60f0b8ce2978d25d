using Lanvemex.Components.Data;

namespace Lanvemex.Components.Technic
{
   /// <summary>
   /// The alternative single colours that stand for a multicolour during the vision optimization.
   /// </summary>
   public static class ALTERNATIVE_SINGLE_COLORS
   {
      /// <summary>
      /// The "none" entry, taken for unused or defect positions (shown black): the empty key.
      /// </summary>
      public static readonly Key16 none_UnusedDefect_Black = Key16.Empty;
   }
}
