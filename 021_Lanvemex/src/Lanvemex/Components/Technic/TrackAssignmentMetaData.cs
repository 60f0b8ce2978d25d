/*
 * Plain record of a track number, an index on that track, and a base position.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Technic
{
   public class TrackAssignmentMetaData
   {
      public int Track;
      public int IndexOnTrack;
      public ITableItemYcEnums.Baseposition BasePosition;
   }
}
