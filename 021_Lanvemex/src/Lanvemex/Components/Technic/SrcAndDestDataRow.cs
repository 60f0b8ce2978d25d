/*
 * Holds one row's pattern spans together with the data tied to their positions and main colors:
 * key sets, knit in/out info per main color, and YcRange entries per main color. Moves go through
 * MoveSpansTo or MoveSpanTo. These copy first through CopySpanTo, which takes the span reference,
 * keys, knit info and clipped ranges. They then remove through RemoveSpan, which clears the span
 * entry, keys, info and ranges. The copy has to come first, because removal overwrites the source
 * keys and drops the info and ranges the copy reads. With the only-if-last flag, whether a color's
 * info travels depends on which spans of that color are still listed in BindedPatternSpanList.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Lanvemex.Components.Technic
{
    public partial class SrcAndDestDataRow
    {
        /// <summary>
        /// Membership here gates copying and removing: a span not in this list makes CopySpanTo and
        /// RemoveSpan return false without changing anything.
        /// </summary>
        public IList<BindedPatternSpan> BindedPatternSpanList;
        public bool IsInsertedRow;
        public bool DoRemoveRow;
        public int OriginalRowIndex;
        public int OriginalVisRowNumber;
        public IControlDataEnums.CarriageDirection? OriginalCarriageDirection;
        public IControlDataEnums.CarriageDirection? CalculatedCarriageDirection;
        /// <summary>
        /// The copy and remove methods here replace this array as a whole rather than editing it in
        /// place; null means the row has no info, and each use in this class checks for null first.
        /// </summary>
        private KnitInAndOutInfo[] metaDataKnitOutInfo;
        private INeedleDataKeKey ndKeKey;
        private INeedleDataKeOffsetY ndKeOffsetY;
        private IList<ShapeSpanData> shapeSpans;
        public IList<YcRangeInfo> YcRangesOfRow;
        public bool IsCaSet;

        public SrcAndDestDataRow(int originalRowIndex)
        {
            OriginalRowIndex = originalRowIndex;
            OriginalVisRowNumber = -1;
            BindedPatternSpanList = new List<BindedPatternSpan>();
            IsInsertedRow = false;
            DoRemoveRow = false;
            OriginalCarriageDirection = null;
            CalculatedCarriageDirection = null;
            // Knit info and the key objects start null while the span and range lists start empty;
            // the public setters can still set MetaDataKnitOutInfo or YcRangesOfRow to null, which
            // is why the methods below test them.
            MetaDataKnitOutInfo = null;
            NdKeKey = null;
            NdKeOffsetY = null;
            ShapeSpans = new List<ShapeSpanData>();
            YcRangesOfRow = new List<YcRangeInfo>();
            IsCaSet = false;
        }

        /// <summary>
        /// Knit in/out info.
        /// </summary>
        public KnitInAndOutInfo[] MetaDataKnitOutInfo
        {
            get { return metaDataKnitOutInfo; }
            set { metaDataKnitOutInfo = value; }
        }

        /// <summary>
        /// Key color attributes.
        /// </summary>
        public INeedleDataKeKey NdKeKey
        {
            get { return ndKeKey; }
            set { ndKeKey = value; }
        }

        /// <summary>
        /// Y offsets.
        /// </summary>
        public INeedleDataKeOffsetY NdKeOffsetY
        {
            get { return ndKeOffsetY; }
            set { ndKeOffsetY = value; }
        }

        /// <summary>
        /// Contains the shape spans of the row.
        /// </summary>
        public IList<ShapeSpanData> ShapeSpans
        {
            get { return shapeSpans; }
            set { shapeSpans = value; }
        }

        /// <summary>
        /// Copies all given spans to destData, then removes them here; if the copy reports false,
        /// nothing is removed and the method returns false. RemoveSpans empties moveSpans, so the
        /// caller's list is empty afterwards.
        /// </summary>
        public bool MoveSpansTo(IList<BindedPatternSpan> moveSpans, SrcAndDestDataRow destData, bool moveKnitOutInfoOnlyIfLast)
        {
            if (!CopySpansTo(moveSpans, destData, moveKnitOutInfoOnlyIfLast))
                return false;
            // Snapshot taken before removal, so info dropped from this row by the removal can
            // still be found afterwards.
            var infosBefore = this.MetaDataKnitOutInfo;
            bool removedOk = RemoveSpans(moveSpans, moveKnitOutInfoOnlyIfLast);
            if (infosBefore != null)
            {
                // Info that left this row with the last moved span of its color, but was not
                // copied while a sibling moved span still used that color, goes to the destination.
                var handedOver = infosBefore.Where(p => (this.MetaDataKnitOutInfo == null || !this.MetaDataKnitOutInfo.Contains(p)) &&
                                                        (destData.MetaDataKnitOutInfo == null || !destData.MetaDataKnitOutInfo.Contains(p))).ToArray();
                // Example: moved spans A and B both use color 5, with the flag set; while each is
                // copied the other still counts as a sibling, so neither copies color 5's info,
                // and removing the second one drops it here, which puts it in handedOver.
                if (handedOver.Length > 0)
                    destData.MetaDataKnitOutInfo = (destData.MetaDataKnitOutInfo ?? new KnitInAndOutInfo[0]).Concat(handedOver).ToArray();
            }
            return removedOk;
        }

        /// <summary>
        /// With the flag set, the copy skips a color's info when another span here shares that
        /// color, and the removal keeps it here for the same reason, so the info stays with the
        /// remaining spans.
        /// </summary>
        public bool MoveSpanTo(BindedPatternSpan moveSpan, SrcAndDestDataRow destData, bool moveKnitOutInfoOnlyIfLast)
        {
            if (!CopySpanTo(moveSpan, destData, moveKnitOutInfoOnlyIfLast))
                return false;
            if (!RemoveSpan(moveSpan, moveKnitOutInfoOnlyIfLast))
                return false;
            return true;
        }

        /// <summary>
        /// Returns false if any span is not in this row, but the loop still copies the others;
        /// going backward appends them to destData's list in reverse of their order in copySpans.
        /// </summary>
        public bool CopySpansTo(IList<BindedPatternSpan> copySpans, SrcAndDestDataRow destData, bool copyKnitOutInfoOnlyIfLast)
        {
            bool copiedOk = true;
            // IMPORTANT: We have to handle them in backward direction.
            for (int i = copySpans.Count - 1; 0 <= i; --i)
            {
                if (!CopySpanTo(copySpans.ElementAt(i), destData, copyKnitOutInfoOnlyIfLast))
                    copiedOk = false;
            }
            return copiedOk;
        }

        /// <summary>
        /// Adds the same span object to destData without removing it here, so it sits in both lists
        /// until RemoveSpan runs; Start and Count give the positions passed to PopulateKeys for the
        /// main and extra keys.
        /// </summary>
        public bool CopySpanTo(BindedPatternSpan copySpan, SrcAndDestDataRow destData, bool copyKnitOutInfoOnlyIfLast)
        {
            if (!BindedPatternSpanList.Contains(copySpan))
                return false;

            destData.BindedPatternSpanList.Add(copySpan);

            // Copy the original KeKeys
            PopulateKeys(this.GetKeKeys(), destData.GetKeKeys(), copySpan.Span.Start, copySpan.Span.Count);
            // Copy the extra KeKeys
            PopulateKeys(this.GetExtraKeKeys(), destData.GetExtraKeKeys(), copySpan.Span.Start, copySpan.Span.Count);

            if (this.MetaDataKnitOutInfo != null)
            {
                // Only main colors with an entry in this row's info are handled; a span with
                // colors 3 and 5 but info only for 5 handles just 5, so the FirstOrDefault below
                // finds an entry.
                foreach (var mainColor in copySpan.MainColorKeys.Where(c => this.MetaDataKnitOutInfo.Any(p => p.ColorKey.Key == c.Key)))
                {
                    // The sibling test excludes copySpan because it is still in this row's list at
                    // this point; without the flag, every matching color's info is copied.
                    if ((!copyKnitOutInfoOnlyIfLast) || (!BindedPatternSpanList.Any(bps => bps != copySpan && bps.MainColorKeys.Contains(mainColor))))
                    {
                        var metaKnitInOutInfo = this.MetaDataKnitOutInfo.FirstOrDefault(p => p.ColorKey.Key == mainColor.Key);
                        if (destData.MetaDataKnitOutInfo == null)
                        {
                            destData.MetaDataKnitOutInfo = new KnitInAndOutInfo[0];
                        }
                        destData.MetaDataKnitOutInfo = destData.MetaDataKnitOutInfo.Concat(new[] { metaKnitInOutInfo }).ToArray();
                    }
                }
            }

            if (this.YcRangesOfRow != null)
            {
                // Span ends are inclusive: Start 10 and Count 4 cover positions 10 to 13.
                CopyYcRangesOfSpan(destData, copySpan.MainColorKeys, copySpan.Span.Start, copySpan.Span.Start + copySpan.Span.Count - 1);
            }

            return true;
        }

        public bool RemoveSpans(IList<BindedPatternSpan> spans, bool removeKnitOutInfoOnlyIfLast)
        {
            bool removed = true;
            while (spans.Any())
            {
                // A span with an edge matching a YcRange start or end goes first, otherwise the
                // last one left; the test runs again on each pass against ranges that earlier
                // removals may have changed.
                var span = spans.FirstOrDefault(IsAlignedWithYcRange) ?? spans.Last();
                if (!RemoveSpan(span, removeKnitOutInfoOnlyIfLast))
                    removed = false;
                // Taken off the caller's list even when RemoveSpan failed, so the loop makes one
                // pass per span and the list ends empty.
                spans.Remove(span);
            }
            return removed;
        }

        public bool RemoveSpan(BindedPatternSpan span, bool removeKnitOutInfoOnlyIfLast)
        {
            if (!BindedPatternSpanList.Contains(span))
                return false;

            // Removing the span before the knit info step matters: the last-of-color test below
            // then sees only the other spans, so the info is dropped once none of them uses the
            // color.
            BindedPatternSpanList.Remove(span);

            // The span's positions are passed with the hidden main color for the main keys and the
            // unused index for the extra keys.
            WriteKeysToInvalid(this.GetKeKeys(), span.Span.Start, span.Span.Count, IFavoritesColorMappings.HIDDEN_MAIN_COLOR);
            WriteKeysToInvalid(this.GetExtraKeKeys(), span.Span.Start, span.Span.Count, (ushort)BasePalPairIndices.UNUSED);
            if (this.MetaDataKnitOutInfo != null)
            {
                // The filter reads MetaDataKnitOutInfo anew for each color, so it sees the array
                // as already shrunk by earlier colors; each pass removes one entry, the first with
                // that color key.
                foreach (var mainColor in span.MainColorKeys.Where(c => this.MetaDataKnitOutInfo.Any(p => p.ColorKey.Key == c.Key)))
                {
                    if ((!removeKnitOutInfoOnlyIfLast) || (!BindedPatternSpanList.Any(bps => bps.MainColorKeys.Contains(mainColor))))
                    {
                        var metaKnitInOutInfo = this.MetaDataKnitOutInfo.FirstOrDefault(p => p.ColorKey.Key == mainColor.Key);
                        var remainingInfos = this.MetaDataKnitOutInfo.ToList();
                        var removed = remainingInfos.Remove(metaKnitInOutInfo);
                        this.MetaDataKnitOutInfo = remainingInfos.ToArray();
                    }
                }
            }

            if (this.YcRangesOfRow != null)
            {
                RemoveYcRangesOfSpan(span.MainColorKeys, span.Span.Start, span.Span.Start + span.Span.Count - 1);
            }

            return true;
        }

        /// <summary>
        /// Copy every YcRange of the given main colors which overlaps copiedFromPos-copiedToPos.
        /// The first position is 0, and the last position is in Count - 1.
        /// </summary>
        private void CopyYcRangesOfSpan(SrcAndDestDataRow destData, IEnumerable<Key16> mainColors, 
                                        int copiedFromPos, int copiedToPos)
        {
            // Range ends are inclusive like the span's; the result is materialized first, so
            // adding to the destination's ranges inside the loop cannot disturb the enumeration,
            // even when destData is this row.
            var srcRangesFmPat = this.YcRangesOfRow.Where(yci =>
                                                           mainColors.Contains(new Key16(yci.SingleMainColor)) &&
                                                           copiedFromPos <= yci.Span.Start + yci.Span.Count - 1 && // Overlaps by the copiedFromPos-copiedToPos
                                                           yci.Span.Start <= copiedToPos
                                                           ).ToList();

            // Creates an empty list if it is null
            if (destData.YcRangesOfRow == null)
                destData.YcRangesOfRow = new List<YcRangeInfo>();

            // Both start as the unknown color and stay so for the neighbor update if no range
            // matches; with several matches they hold the colors of the last range processed.
            ushort lftColor = PalPairIdx.UnknownPalPairCol.Key;
            ushort rgtColor = PalPairIdx.UnknownPalPairCol.Key;

            // 1. Copy the ranges corresponding with the main colors of the span,
            // but copy only that range, where inside, so copiedFromPos to copiedToPos.
            foreach (var srcRange in srcRangesFmPat)
            {
                // Take the colors at the left and the right end of the copied part
                int copyFromPos = Math.Max(copiedFromPos, srcRange.Span.Start);
                // Clips the range to the copied part: for part 10 to 13, range 8 to 15 gives 10 to
                // 13 and range 12 to 20 gives 12 to 13.
                int copyToPos = Math.Min(copiedToPos, srcRange.Span.Start + srcRange.Span.Count - 1);
                // UsedColors must cover both clipped ends, as First throws
                // InvalidOperationException when nothing matches.
                lftColor = srcRange.UsedColors.First(
                               uci => uci.Span.Start <= copyFromPos && // Overlaps with copyFromPos
                                      copyFromPos <= uci.Span.Start + uci.Span.Count - 1
                               ).PatternColor;
                rgtColor = srcRange.UsedColors.First(
                               uci => uci.Span.Start <= copyToPos && // Overlaps with copyToPos
                                      copyToPos <= uci.Span.Start + uci.Span.Count - 1
                               ).PatternColor;

                YcRangeInfo ycRange;
                // An existing destination range with the same main color receives the data;
                // otherwise a new one is sized to the clipped part, so 10 to 13 gives Start 10,
                // Count 4.
                if (destData.YcRangesOfRow.Any(cr => cr.SingleMainColor == srcRange.SingleMainColor))
                    ycRange = destData.YcRangesOfRow.First(cr => cr.SingleMainColor == srcRange.SingleMainColor);
                else
                {
                    ycRange = new YcRangeInfo(srcRange.SingleMainColor, copyFromPos, copyToPos - copyFromPos + 1);
                    destData.YcRangesOfRow.Add(ycRange);
                }
                srcRange.CopyDataTo(ycRange, copyFromPos, copyToPos);
            }

            // 2. Update the neighbor colors of the ycRanges next to the copied part
            foreach (var ycCopyDest in destData.YcRangesOfRow
                                               .Where(cr => cr.Span.Start + cr.Span.Count == copiedFromPos))
            {
                // A range ending right before the copied part, such as Start 6, Count 4 for a part
                // starting at 10, gets the left-end color as right neighbor with the border,
                // outside and spickel flags cleared.
                ycCopyDest.RightNeighbor.color = lftColor;
                ycCopyDest.RightNeighbor.isBorder = false;
                ycCopyDest.RightNeighbor.isOutside = false;
                ycCopyDest.RightNeighbor.isSpickel = false;
            }
            foreach (var ycCopyDest in destData.YcRangesOfRow
                                               .Where(cr => cr.Span.Start - 1 == copiedToPos))
            {
                // Likewise a range starting right after the copied part, at 14 for a part ending
                // at 13, gets the right-end color as left neighbor.
                ycCopyDest.LeftNeighbor.color = rgtColor;
                ycCopyDest.LeftNeighbor.isBorder = false;
                ycCopyDest.LeftNeighbor.isOutside = false;
                ycCopyDest.LeftNeighbor.isSpickel = false;
            }
        }

        private void RemoveYcRangesOfSpan(IEnumerable<Key16> mainColors, int removedFromPos, int removedToPos)
        {
            // The list is materialized, so removing from YcRangesOfRow in the loop below does not
            // disturb the enumeration.
            var ycRangesOfSpan = this.YcRangesOfRow.Where(cr =>
                                                               mainColors.Contains(new Key16(cr.SingleMainColor)) &&
                                                               removedFromPos <= cr.Span.Start + cr.Span.Count - 1 && // Overlaps by the removedFromPos-removedToPos
                                                               cr.Span.Start <= removedToPos
                                                               ).ToList();

            for (int i = ycRangesOfSpan.Count - 1; 0 <= i; --i)
            {
                var ycRangeInfo = ycRangesOfSpan[i];
                // For removed part 10 to 13, range 10 to 13 is dropped, ranges 12 to 15 and 8 to
                // 11 get RemoveData for 10 to 13, and range 8 to 20 reaches past both ends,
                // matches neither branch and stays as it is.
                if (removedFromPos <= ycRangeInfo.Span.Start &&
                    ycRangeInfo.Span.Start + ycRangeInfo.Span.Count - 1 <= removedToPos) // Contained by the removedFromPos-removedToPos
                {
                    var removed = this.YcRangesOfRow.Remove(ycRangeInfo);
                }
                else if (removedFromPos <= ycRangeInfo.Span.Start || // Overlaps at one end only
                         ycRangeInfo.Span.Start + ycRangeInfo.Span.Count - 1 <= removedToPos)
                {
                    ycRangeInfo.RemoveData(removedFromPos, removedToPos);
                }
            }
        }

        /// <summary>
        /// A range Start 10, Count 4 and a span Start 12, Count 2 both end before 14, so they count
        /// as aligned; a null range list gives false.
        /// </summary>
        private bool IsAlignedWithYcRange(BindedPatternSpan span)
        {
            if (this.YcRangesOfRow != null)
            {
                return this.YcRangesOfRow.Any(yci => yci.Span.Start == span.Span.Start ||
                                                     yci.Span.Start + yci.Span.Count == span.Span.Start + span.Span.Count);
            }
            return false;
        }
    }
}
