using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Technic
{
   /// <summary>
   /// informations that are necessary to incorporate a yarn carrier range during the vision optimization
   /// </summary>
   public class YcRangeInfo
   {
      /// <summary>a new class to store used color informations</summary>
      public class UsedColorInfo
      {
         /// <summary>the color(pattern color or singleColor if color is not a heavy color)</summary>
         public ushort PatternColor;
         /// <summary>the ALTERNATIVE SINGLE COLOR of the multicolor</summary>
         public ushort SingleColor;
         /// <summary>the range where the color is presetted</summary>
         public Span<int> Span;

         /// <summary>constructor</summary>
         public UsedColorInfo() { }

         /// <summary>another constructor to simplify creation of a used color item</summary>
         public UsedColorInfo( ushort patternColor, ushort singleColor, int startPos, int cntPos )
         {
            this.PatternColor = patternColor;
            this.SingleColor = singleColor;
            this.Span = new Span<int>() { Start = startPos, Count = cntPos };
         }
      }

      /// <summary>a new class to store neighbour informations</summary>
      public class NeighborInfo
      {
         /// <summary>color</summary>
         public ushort color;
         /// <summary>reverseYarnCarrier condition</summary>
         public bool isOutside;
         /// <summary>knitoutCarrierLine condition</summary>
         public bool isBorder;
         /// <summary>yarnCarrierOver condition</summary>
         public bool isSpickel;
      }

      /// <summary>direction of the yarn carrier driving to the start of the range</summary>
      public IControlDataEnums.CarriageDirection? Direction;
      /// <summary>span of the yarn carrier range</summary>
      public Span<int> Span;
      /// <summary>neighbor information on logic left side</summary>
      public NeighborInfo LeftNeighbor;
      /// <summary>neighbor information on logic right side</summary>
      public NeighborInfo RightNeighbor;
      /// <summary>true if a direction is forced and cannot be influenced by the vision yarn carrier direction optimization</summary>
      public bool IsForcedDirection;
      /// <summary>true if knit out routine should be applied for this range</summary>
      public bool DoKnitOut;
      /// <summary>the color(s) used in this range</summary>
      public HashSet<UsedColorInfo> UsedColors;
      /// <summary>the table entry to be used for the color</summary>
      public ITableItemColorParameter CPTableEntry;
      /// <summary>the direction for final knit out of this range</summary>
      public IControlDataEnums.CarriageDirection? DirectionForKnitOut;
      /// <summary>the last position on which the yarn carrier transfers to</summary>
      public int KnitOutToPosition;
      /// <summary>true if left IntarsiaBraidBinding should be ignored</summary>
      public bool IntarsiaBindingSuppressedLeft;
      /// <summary>true if right IntarsiaBraidBinding should be ignored</summary>
      public bool IntarsiaBindingSuppressedRight;
      /// <summary>pattern color of the clock (represented by the ALTERNATIVE SINGLE COLOR)</summary>
      public ushort SingleMainColor;
      /// <summary>true if the data structure is a valid one</summary>
      public bool IsValid;

      /// <summary>constructor</summary>
      public YcRangeInfo( ushort mainColor, int startPos, int cntPos )
      {
         this.SingleMainColor = mainColor;

         // Span is inclusive on both ends: positions Start to Start+Count-1, so Start 10 with
         // Count 5 covers 10..14.
         this.Span = new Span<int>() { Start = startPos, Count = cntPos };
         this.Direction = null;
         this.IsForcedDirection = false;
         this.DoKnitOut = false;
         this.IsValid = false;

         this.LeftNeighbor = new NeighborInfo();
         this.RightNeighbor = new NeighborInfo();

         this.UsedColors = new HashSet<UsedColorInfo>();

         this.CPTableEntry = null;
         this.DirectionForKnitOut = null;
         // -1 marks that no knit-out target position has been set yet.
         this.KnitOutToPosition = -1;
         this.IntarsiaBindingSuppressedLeft = false;
         this.IntarsiaBindingSuppressedRight = false;
      }

      /// <summary>
      /// copy the data of this info set to another one
      /// </summary>
      public bool CopyDataTo( YcRangeInfo dstYcRangeInfo, int fromPos, int toPos )
      {
         // Data is only merged between ranges of the same main colour; otherwise nothing on the
         // destination is touched and false is returned.
         if( this.SingleMainColor != dstYcRangeInfo.SingleMainColor )
         {
            return false;
         }

         // Clamp the requested stretch to this range, so fromPos 3 and toPos 50 on a range 10..14
         // become 10..14.
         fromPos = System.Math.Max( fromPos, this.Span.Start );
         toPos = System.Math.Min( toPos, this.Span.Start + this.Span.Count - 1 );

         dstYcRangeInfo.Direction = Direction;
         dstYcRangeInfo.IsForcedDirection = IsForcedDirection;
         dstYcRangeInfo.IsValid = IsValid;

         // take knitOut informations
         if( ( this.Direction == IControlDataEnums.CarriageDirection.LeftToRight && this.Span.Start + this.Span.Count - 1 == toPos && dstYcRangeInfo.Span.Start + dstYcRangeInfo.Span.Count - 1 == toPos ) ||
             ( this.Direction == IControlDataEnums.CarriageDirection.RightToLeft && this.Span.Start == fromPos && dstYcRangeInfo.Span.Start == fromPos ) )
         {
            // Knit-out data is only carried over when the copied stretch ends where the carrier
            // finishes: the right end for LeftToRight, the left end for RightToLeft, and only when
            // the destination already ends there too.
            dstYcRangeInfo.DoKnitOut = this.DoKnitOut;
            dstYcRangeInfo.DirectionForKnitOut = this.DirectionForKnitOut;
            dstYcRangeInfo.KnitOutToPosition = this.KnitOutToPosition;
            dstYcRangeInfo.CPTableEntry = this.CPTableEntry;
         }

         // take information of new left neighbor
         if( dstYcRangeInfo.Span.Start >= fromPos )
         {
            // If the copied stretch starts at this range's own start, the real left neighbour is
            // inherited; otherwise the neighbour is the colour just left of fromPos inside this
            // range.
            if( Span.Start == fromPos )
            {
               dstYcRangeInfo.LeftNeighbor.color = LeftNeighbor.color;
               dstYcRangeInfo.LeftNeighbor.isBorder = LeftNeighbor.isBorder;
               dstYcRangeInfo.LeftNeighbor.isOutside = LeftNeighbor.isOutside;
               dstYcRangeInfo.LeftNeighbor.isSpickel = LeftNeighbor.isSpickel;
               dstYcRangeInfo.IntarsiaBindingSuppressedLeft = IntarsiaBindingSuppressedLeft;
            }
            else
            {
               var leftColor = UsedColors.FirstOrDefault( a => a.Span.Start <= fromPos - 1 && a.Span.Start + a.Span.Count - 1 >= fromPos - 1 );
               // No colour covers fromPos-1, so the neighbour falls back to the unused/defect
               // colour key.
               dstYcRangeInfo.LeftNeighbor.color = ( leftColor == null ) ? ALTERNATIVE_SINGLE_COLORS.none_UnusedDefect_Black.Key : leftColor.PatternColor;
               dstYcRangeInfo.LeftNeighbor.isBorder = false;
               dstYcRangeInfo.LeftNeighbor.isOutside = false;
               dstYcRangeInfo.LeftNeighbor.isSpickel = false;
               dstYcRangeInfo.IntarsiaBindingSuppressedLeft = false;
            }
         }

         //take information of new right neighbor
         if( dstYcRangeInfo.Span.Start + dstYcRangeInfo.Span.Count - 1 <= toPos )
         {
            // Mirror of the left side: inherit the real right neighbour only when toPos is this
            // range's end, else take the colour at toPos+1.
            if( Span.Start + Span.Count - 1 == toPos )
            {
               dstYcRangeInfo.RightNeighbor.color = RightNeighbor.color;
               dstYcRangeInfo.RightNeighbor.isBorder = RightNeighbor.isBorder;
               dstYcRangeInfo.RightNeighbor.isOutside = RightNeighbor.isOutside;
               dstYcRangeInfo.RightNeighbor.isSpickel = RightNeighbor.isSpickel;
               dstYcRangeInfo.IntarsiaBindingSuppressedRight = IntarsiaBindingSuppressedRight;
            }
            else
            {
               var rightColor = UsedColors.FirstOrDefault( a => a.Span.Start <= toPos + 1 && a.Span.Start + a.Span.Count - 1 >= toPos + 1 );
               dstYcRangeInfo.RightNeighbor.color = ( rightColor == null ) ? ALTERNATIVE_SINGLE_COLORS.none_UnusedDefect_Black.Key : rightColor.PatternColor;
               dstYcRangeInfo.RightNeighbor.isBorder = false;
               dstYcRangeInfo.RightNeighbor.isOutside = false;
               dstYcRangeInfo.RightNeighbor.isSpickel = false;
               dstYcRangeInfo.IntarsiaBindingSuppressedRight = false;
            }
         }

         // Keep the old end before Start is moved, so Count can be recomputed to keep the same
         // right edge.
         int newToPos = dstYcRangeInfo.Span.Start + dstYcRangeInfo.Span.Count - 1;

         if( dstYcRangeInfo.Span.Start > fromPos )
         {
            //needed enlargement of left boundary
            dstYcRangeInfo.Span.Start = fromPos;
            // With the old end 20 and fromPos 12, Count becomes 20-12+1 = 9, covering 12..20.
            dstYcRangeInfo.Span.Count = newToPos - fromPos + 1;
         }

         if( newToPos < toPos )
         {
            //needed enlargement of right boundary
            dstYcRangeInfo.Span.Count = toPos - dstYcRangeInfo.Span.Start + 1;
         }

         // Each colour of this range that touches [fromPos, toPos] is written into the
         // destination, clipped to that window.
         var neighbourInfos = UsedColors.Where( a => a.Span.Start <= toPos && a.Span.Start + a.Span.Count - 1 >= fromPos );
         foreach( var neighbourInfo in neighbourInfos )
         {
            //determine start of area in which to remove current neighbour color
            int neighbourInfoStart = neighbourInfo.Span.Start;
            int neighbourInfoEnd = neighbourInfo.Span.Start + neighbourInfo.Span.Count - 1;
            int workingStart = System.Math.Max( neighbourInfoStart, fromPos );
            int workingEnd = System.Math.Min( neighbourInfoEnd, toPos );

            // Destination colours overlapping the working window are taken as a list first,
            // because the loop adds to UsedColors while iterating.
            List<YcRangeInfo.UsedColorInfo> matchingColors = dstYcRangeInfo.UsedColors.Where( a => a.Span.Start <= workingEnd && a.Span.Start + a.Span.Count - 1 >= workingStart ).ToList();
            List<YcRangeInfo.UsedColorInfo> safetyNet = new List<UsedColorInfo>();
            bool samePositionsAdded = false;
            foreach( YcRangeInfo.UsedColorInfo stationaryNeighbour in matchingColors )
            {
               int stationaryNeighbourStart = stationaryNeighbour.Span.Start;
               int stationaryNeighbourEnd = stationaryNeighbour.Span.Start + stationaryNeighbour.Span.Count - 1;

               // A destination entry of the same colour, or any entry once the window was merged
               // into another colour, is cut back so the window is not covered twice.
               if( (stationaryNeighbour.PatternColor == neighbourInfo.PatternColor ) || samePositionsAdded )
               {
                  if( stationaryNeighbourStart >= workingStart && stationaryNeighbourEnd <= workingEnd )
                  {
                     //is completly included, mark for remove
                     safetyNet.Add( stationaryNeighbour );
                  }
                  else if( stationaryNeighbourStart < workingStart && stationaryNeighbourEnd <= workingEnd )
                  {
                     //overlapped at stationaryNeigbourEnd
                     stationaryNeighbour.Span.Count = workingStart - stationaryNeighbourStart;
                  }
                  else if( stationaryNeighbourStart >= workingStart && stationaryNeighbourEnd > workingEnd )
                  {
                     //overlapped at stationaryNeigbourStart
                     stationaryNeighbour.Span.Start = workingEnd + 1;
                     stationaryNeighbour.Span.Count = stationaryNeighbourEnd - stationaryNeighbour.Span.Start + 1;
                  }
                  else if( stationaryNeighbourStart < workingStart && stationaryNeighbourEnd > workingEnd )
                  {
                     //neighbour is splitted in two pieces
                     //remove the start of stationary
                     stationaryNeighbour.Span.Count = workingStart - stationaryNeighbourStart;
                     //generate a new object for the end of stationary
                     int splittedEnd = workingEnd + 1;
                     // The window lies strictly inside this entry, so the entry keeps its left
                     // part and a new entry holds the part after workingEnd.
                     YcRangeInfo.UsedColorInfo additionalStartColorInfo = new UsedColorInfo( stationaryNeighbour.PatternColor, stationaryNeighbour.SingleColor, splittedEnd, stationaryNeighbourEnd - splittedEnd + 1 );
                     dstYcRangeInfo.UsedColors.Add( additionalStartColorInfo );
                  }
               }
               else
               {
                  // A different colour already occupies part of the window; it is stretched over
                  // the whole window and takes it over, so no new entry is added below. The colour
                  // that entry reports is kept, not neighbourInfo's.
                  workingStart = System.Math.Min( stationaryNeighbourStart, workingStart );
                  workingEnd = System.Math.Max( stationaryNeighbourEnd, workingEnd );
                  stationaryNeighbour.Span.Start = workingStart;
                  stationaryNeighbour.Span.Count = workingEnd - workingStart + 1;
                  samePositionsAdded = true;
               }
            }

            if( !samePositionsAdded )
            {
               var newStationaryNeighbour = new UsedColorInfo( neighbourInfo.PatternColor, neighbourInfo.SingleColor, workingStart, workingEnd - workingStart + 1 );
               dstYcRangeInfo.UsedColors.Add( newStationaryNeighbour );
            }
            // Removal is deferred until after the loop so the list being iterated is not changed
            // under it.
            foreach( var removableNeighbour in safetyNet )
            {
               dstYcRangeInfo.UsedColors.Remove( removableNeighbour );
            }
         }

         return true;
      }

      /// <summary>
      /// removes the data of this info from the working range
      /// neighbours are NOT replaced
      /// </summary>
      public bool RemoveData( int fromPos, int toPos )
      {
         // The removed stretch covers the whole range, so everything resets to the same empty
         // state the constructor sets up, and Span becomes 0/0.
         if( fromPos <= this.Span.Start && toPos >= this.Span.Start + this.Span.Count - 1 )
         {
            //the old range to be removed is larger than the info's range
            this.IsValid = false;
            this.Span.Start = 0;
            this.Span.Count = 0;
            this.Direction = null;
            this.IsForcedDirection = false;
            this.DoKnitOut = false;
            this.LeftNeighbor = new NeighborInfo();
            this.RightNeighbor = new NeighborInfo();
            this.UsedColors.Clear();
            this.CPTableEntry = null;
            this.DirectionForKnitOut = null;
            this.KnitOutToPosition = -1;
            this.IntarsiaBindingSuppressedLeft = false;
            this.IntarsiaBindingSuppressedRight = false;

            return true;
         }

         int endPos = this.Span.Start + this.Span.Count - 1;

         // remove knitOut informations
         if( ( ( this.Direction == IControlDataEnums.CarriageDirection.LeftToRight && ( toPos >= endPos ) ) ||
             ( this.Direction == IControlDataEnums.CarriageDirection.RightToLeft && ( fromPos <= this.Span.Start ) ) ) )
         {
            this.DoKnitOut = false;
            this.DirectionForKnitOut = null;
            this.KnitOutToPosition = -1;
            this.CPTableEntry = null;
         }

         // Remove information to left border of deleted interval
         if( fromPos <= this.Span.Start )
         {
            // Cutting from the left: the range now starts right after toPos, and the new left
            // neighbour is the colour that sat at toPos.
            this.Span.Start = toPos + 1;
            this.Span.Count = endPos - this.Span.Start + 1;
            // First() throws if no colour entry covers toPos, so UsedColors must cover every
            // position of the range.
            this.LeftNeighbor.color = this.UsedColors.Where( a => a.Span.Start <= toPos && a.Span.Start + a.Span.Count - 1 >= toPos ).First().PatternColor;
            this.LeftNeighbor.isBorder = false;
            this.LeftNeighbor.isOutside = false;
            this.LeftNeighbor.isSpickel = false;
            this.IntarsiaBindingSuppressedLeft = false;
         }

         // Remove information to right border of deleted interval
         if( toPos >= endPos )
         {
            // Cutting from the right: the range now ends just before fromPos, and the colour at
            // fromPos becomes the right neighbour.
            endPos = fromPos - 1;
            this.Span.Count = endPos - this.Span.Start + 1;
            this.RightNeighbor.color = this.UsedColors.Where( a => a.Span.Start <= fromPos && a.Span.Start + a.Span.Count - 1 >= fromPos ).First().PatternColor;
            this.RightNeighbor.isBorder = false;
            this.RightNeighbor.isOutside = false;
            this.RightNeighbor.isSpickel = false;
            this.IntarsiaBindingSuppressedRight = false;
         }

         // Remove colors in the interval
         List<YcRangeInfo.UsedColorInfo> safetyNet = new List<YcRangeInfo.UsedColorInfo>();
         // The overlapping entries are taken into a list first, because a split adds a new entry
         // to UsedColors inside the loop.
         var inifiteColorsInfos = UsedColors.Where( a => a.Span.Start <= toPos && a.Span.Start + a.Span.Count - 1 >= fromPos ).ToList();
         foreach( var filiteColorsInfo in inifiteColorsInfos )
         {
            int infiniteColorsStart = filiteColorsInfo.Span.Start;
            int infiniteColorsEnd = filiteColorsInfo.Span.Start + filiteColorsInfo.Span.Count - 1;
            if( infiniteColorsStart >= fromPos && infiniteColorsEnd <= toPos )
            {
               //is completly included, mark for remove
               safetyNet.Add( filiteColorsInfo );
            }
            else if( infiniteColorsStart < fromPos && infiniteColorsEnd <= toPos )
            {
               //overlapped at fromPos
               filiteColorsInfo.Span.Count = fromPos - infiniteColorsStart;
            }
            else if( infiniteColorsStart >= fromPos && infiniteColorsEnd > toPos )
            {
               //overlapped at toPos
               filiteColorsInfo.Span.Start = toPos + 1;
               filiteColorsInfo.Span.Count = infiniteColorsEnd - filiteColorsInfo.Span.Start + 1;
            }
            else if( infiniteColorsStart < fromPos && infiniteColorsEnd > toPos )
            {
               //neighbour is splitted in two pieces
               //remove the start of stationary
               filiteColorsInfo.Span.Count = fromPos - infiniteColorsStart;
               //generate a new object for the end of stationary
               int splittedEnd = toPos + 1;
               // The entry reaches over both sides of the cut: it keeps the part before fromPos,
               // and a new entry gets toPos+1 up to its old end.
               YcRangeInfo.UsedColorInfo additionalStartColorInfo = new UsedColorInfo( filiteColorsInfo.PatternColor, filiteColorsInfo.SingleColor, splittedEnd, infiniteColorsEnd - splittedEnd + 1 );
               this.UsedColors.Add( additionalStartColorInfo );
            }
         }

         // Fully covered entries are removed only after the loop, so the list being iterated is
         // not changed under it.
         foreach( var removableNeighbour in safetyNet )
         {
            this.UsedColors.Remove( removableNeighbour );
         }

         return true;
      }
   }
}
