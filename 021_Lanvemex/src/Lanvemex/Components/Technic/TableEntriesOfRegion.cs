/*
 * Holds the keys of a region, grouped by table kind, plus a separate set of other keys.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;

namespace Lanvemex.Components.Technic
{
   public class TableEntriesOfRegion
   {
      /// <summary>
      /// The constructor leaves both collections null, so callers must create them first.
      /// </summary>
      public Dictionary<TableKind, HashSet<Key16>> allKeys;
      public HashSet<FKey16> allKeKeys;

      //=========================================================================
      public TableEntriesOfRegion()
      {
      }
   }

}
