/*
 * Finds where tagged line segments cross, using exact rational arithmetic and a sweep over sorted
 * event points. CalculateAllIntersections collects and sorts the segment endpoints. It then
 * repeatedly takes the smaller of the next endpoint and the smallest queued intersection point,
 * and updates a status skip list of the segments at that point. That list is ordered by an
 * EventComparer whose shared P_sweep must be set to the current point before any status lookup or
 * insertion. Whenever two segments become neighbours, Interect_process_segments tests them,
 * records a crossing when their tags differ, and queues the meeting point as an event whose
 * payload is the first entry of the pair. Pending events of pairs that stop being neighbours are
 * parked in a table keyed by the pair, so they are attached again instead of being queued twice.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Infrastructure.Graphics;

using Lanvemex.Infrastructure.Datastructures;
using Lanvemex.Infrastructure.Numbers;
using EventElementID = Lanvemex.Infrastructure.Datastructures.SortedSequenceSkipList<Lanvemex.Infrastructure.Graphics.BigRatVector2d, object>.ElementID;
using StatusElementID = Lanvemex.Infrastructure.Datastructures.SortedSequenceSkipList<Lanvemex.Infrastructure.Graphics.TaggedBigRatLineSegment2d<int>, Lanvemex.Infrastructure.Datastructures.SortedSequenceSkipList<Lanvemex.Infrastructure.Graphics.BigRatVector2d, object>.ElementID>.ElementID;

namespace Lanvemex.Components.Infrastructure.Algorithms.IntLines
{
    public static class CalculateTaggedIntersectionsBigRatFast
    {
        /// <summary>
        /// Called with a total and a position: during the input scan with the segment count and the
        /// index, and during the sweep with the X extent of the input and the sweep's X offset from
        /// its minimum, both cast through float to int.
        /// </summary>
        public delegate void ProgressCallback(int MaxnumSteps, int currentStep);

        /// <summary>
        /// Orders segments only relative to the current sweep point P_sweep. A comparison is
        /// non-zero only when one side is that point or a segment starting at it, and is 0
        /// otherwise, so callers must set P_sweep before each status operation.
        /// </summary>
        private sealed class EventComparer : IComparer<TaggedBigRatLineSegment2d<int>>
        {
            /// <summary>
            /// Set by the main loop to each event point before the status structure is searched or
            /// changed.
            /// </summary>
            public BigRatVector2d P_sweep;

            public EventComparer()
            {
            }

            public bool PointsEqual(BigRatVector2d p, BigRatVector2d q)
            {
                // Exact equality of both coordinates, with no tolerance.
                return (p.X == q.X) && (p.Y == q.Y);
            }

            //  Order a point and a segment according to sweep line
            public int PointSegmComp(TaggedBigRatLineSegment2d<int> si, BigRatVector2d p)
            {
                //  Compute cross products
                BigRational x0 = si.Start.X - p.X;
                BigRational y0 = si.Start.Y - p.Y;

                // The sign of cs2 - cs1 is the cross product of (Dx, Dy) with (x0, y0), and 0
                // means p lies on the line through Start with that direction. Example: Start
                // (0,0), Dx 1, Dy 1 and p (0,1) give x0 0, y0 -1, cs1 0, cs2 -1, so -1 is
                // returned.
                BigRational cs1 = si.Dy * x0;
                BigRational cs2 = si.Dx * y0;
                if (cs1 < cs2)
                {
                    return 1;
                }
                if (cs1 > cs2)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Breaks ties between lines through the same point by cross-multiplying Dy and Dx
            /// instead of dividing; returns 1 when si.Dy*sj.Dx is the smaller product. Example: si
            /// with Dy 1, Dx 2 and sj with Dy 1, Dx 1 give m1 1, m2 2, so the result is 1.
            /// </summary>
            public int SegmentALTB(
                TaggedBigRatLineSegment2d<int> si,
                TaggedBigRatLineSegment2d<int> sj)
            {
                try
                {
                    BigRational Ai = si.Dy;
                    BigRational Aj = sj.Dy;
                    BigRational Bi = si.Dx;
                    BigRational Bj = sj.Dx;

                    BigRational m1 = Ai * Bj;
                    BigRational m2 = Aj * Bi;
                    if (m1 < m2)
                    {
                        return 1;
                    }
                    if (m1 > m2)
                    {
                        return -1;
                    }
                    return 0;
                }
                catch (OverflowException ex)
                {
                    // An overflow is logged and treated as equal slopes, so the pair then compares
                    // as 0.
                    Helper.WriteMessage("Overflow in SegmentALTB: " + ex);
                }
                return 0;
            }

            public int Compare(TaggedBigRatLineSegment2d<int> s1, TaggedBigRatLineSegment2d<int> s2)
            {
                // When s1 starts at the sweep point, the result is that point's side of s2, or the
                // slope order when the point lies on s2's line; the s2 branch mirrors this with
                // the side negated. If neither segment starts at P_sweep, the pair compares equal,
                // so this ordering is only meaningful for a segment that begins at the sweep
                // point.
                if (PointsEqual(this.P_sweep, s1.Start))
                {
                    int value2 = PointSegmComp(s2, s1.Start);
                    if (value2 == 0)
                    {
                        return SegmentALTB(s1, s2);
                    }
                    else
                    {
                        return value2;
                    }
                }
                else if (PointsEqual(this.P_sweep, s2.Start))
                {
                    int value2 = PointSegmComp(s1, s2.Start);
                    if (value2 == 0)
                    {
                        // Slopes are compared in the same argument order in both branches; only
                        // the side result is negated.
                        return SegmentALTB(s1, s2);
                    }
                    else
                    {
                        return -value2;
                    }
                }
                return 0;
            }

            /// <summary>
            /// Gives the sweep point's side of s, as Search_skip_list needs; any other point
            /// compares as 0.
            /// </summary>
            public int Compare(BigRatVector2d p, TaggedBigRatLineSegment2d<int> s)
            {
                if (PointsEqual(this.P_sweep, p))
                {
                    return PointSegmComp(s, this.P_sweep);
                }
                return 0;
            }
        }

        // The status structure holds the segments crossing the sweep line, ordered along it.
        // The payload of each entry is the pending intersection event with its neighbour.
        private sealed class LineStatusTree : SortedSequenceSkipList<TaggedBigRatLineSegment2d<int>, EventElementID>
        {
            public LineStatusTree(IComparer<TaggedBigRatLineSegment2d<int>> comparer) : base(comparer)
            {
            }

            /// <summary>
            /// Returns the status entry whose segment passes through key (comparison 0), or null
            /// when the descent falls below level 0 without a match.
            /// </summary>
            public ElementID Search_skip_list(BigRatVector2d key)
            {
                int foundLevel;
                var toRet = Search_skip_list(key, out foundLevel);
                if (foundLevel >= 0)
                    return toRet;
                else
                    return null;
            }

            /// <summary>
            /// Skip-list descent from the header, top level first. At each level it steps forward
            /// while the key lies beyond the next entry (result above 0), then drops a level; a 0
            /// result ends the whole search with r still at that level.
            /// </summary>
            private ElementID Search_skip_list(BigRatVector2d key, out int r)
            {
                ElementID save = this.header;
                ElementID x = null;
                int cmpRes = 0;

                for (r = this.level; r >= 0; r--)
                {
                    x = save.Forward[r];
                    while (r == x.Level)
                    {
                        if (comp == null)
                        {
                            // With no comparer it stops in the debugger and treats the key as
                            // lying before every entry.
                            Debugger.Break();
                            cmpRes = -1;
                        }
                        else
                        {
                            // Only an EventComparer can compare a point with a segment; any other
                            // comparer leaves cmpRes at its earlier value.
                            EventComparer comp2 = comp as EventComparer;
                            if (comp2 != null)
                                cmpRes = comp2.Compare(key, x.Key);
                        }

                        if (cmpRes <= 0)
                        {
                            break;
                        }
                        save = x;
                        x = save.Forward[r];
                    }
                    if (cmpRes == 0)//found
                        break;
                }
                return x;
            }
        }

        // The event queue holds the intersection points still to be processed.
        // The payload of each event is the status structure entry that produced it.
        private sealed class EventsSkipList : SortedSequenceSkipList<BigRatVector2d, object>
        {
            public EventsSkipList(IComparer<BigRatVector2d> comparer) : base(comparer)
            { }
        }

        /// <summary>
        /// Maps a CompKEY pair number to the pending intersection event of two segments that are no
        /// longer neighbours, so the event is attached again when they next become neighbours
        /// instead of being inserted a second time.
        /// </summary>
        private sealed class IntersectionsTable : Dictionary<long, EventElementID>
        {
            public IntersectionsTable()
            {
            }
        }

        /// <summary>
        /// Returns intersections.Count, or 0 with an empty list when there are no segments or only
        /// zero-length ones.
        /// </summary>
        public static Int64 CalculateAllIntersections(List<TaggedBigRatLineSegment2d<int>> lineSegments, out List<TaggedBigRatIntersection2d> intersections, ProgressCallback cb)
        {
            EventComparer comp = new EventComparer();
            intersections = new List<TaggedBigRatIntersection2d>();
            LineStatusTree LSS;                   /* Status Structure */
            EventsSkipList EQdata_struc;          /* Event queue     */
            IntersectionsTable ITtable;           /* All previous intersections */
            StatusElementID before, before_before, temp, filamEL;
            int counter;

            if (lineSegments.Count == 0)
                return 0;

            // The event queue gets no comparer, while the status gets comp, so its order follows
            // P_sweep.
            EQdata_struc = new EventsSkipList(null);
            LSS = new LineStatusTree(comp);
            ITtable = new IntersectionsTable();

            int nextSegmentId = 0;
            // Bounds start inverted at the int range extremes so the first real point replaces
            // them.
            BigRational Xmin = new BigRational(int.MaxValue),
                Xmax = new BigRational(int.MinValue),
                Ymin = new BigRational(int.MaxValue),
                Ymax = new BigRational(int.MinValue);

            int numberOfSegments = lineSegments.Count;
            int factor = 2;//two end points per segment
            // At most two event slots per segment; eventSegments runs parallel and lists the
            // segments starting at each point.
            BigRatVector2d[] eventPoints = new BigRatVector2d[factor * numberOfSegments];/* Array of events  */
            List<TaggedBigRatLineSegment2d<int>>[] eventSegments = new List<TaggedBigRatLineSegment2d<int>>[factor * numberOfSegments];/* Array of intersecting segments */

            int numevents = 0;                  /* Number of events */
            // lastEvent holds the previous segment's end; when the next segment starts there, as
            // in a connected polyline, its start is not stored twice.
            BigRatVector2d lastEvent = new BigRatVector2d(new BigRational(int.MaxValue), new BigRational(int.MaxValue));

            int skippedSegments = 0;

            for (int i = 0; i < numberOfSegments; i += 1)
            {
                // Progress is reported every 64 segments, at indexes 0, 64, 128 and so on.
                if ((i & 0x0003f) == 0 && cb != null)
                    cb(numberOfSegments, i);
                TaggedBigRatLineSegment2d<int> test = lineSegments[i];
                // Zero-length segments get no events and no ID.
                if (test.Start == test.End) //special case: zero length
                    continue;
                // skippedSegments counts the segments kept; after the loop it is the number of IDs
                // given out and the multiplier in CompKEY.
                skippedSegments++;
                BigRatVector2d minp = test.Start, maxp = test.End;
                if (lastEvent != minp)
                {
                    eventPoints[numevents] = minp;
                    numevents++;
                }
                eventPoints[numevents] = maxp;
                numevents++;
                lastEvent = maxp;
                // Segments are stored with P0 as the smaller point, so a reversed input is rebuilt
                // with its ends and tags swapped. Each segment is listed at its start event.
                if (minp.CompareTo(maxp) > 0)
                {
                    // EndTag and StartTag are passed swapped so each tag stays with its point; the
                    // start event of the rebuilt segment is the slot of maxp, numevents - 1.
                    var newSeg = new TaggedBigRatLineSegment2d<int>(maxp, minp, ref nextSegmentId, test.Tag, test.EndTag, test.StartTag);
                    // ID_Number is the 0-based index among kept segments.
                    newSeg.ID_Number = skippedSegments - 1;
                    Xmin = BigRational.Min(Xmin, maxp.X);
                    Xmax = BigRational.Max(Xmax, minp.X);
                    if (eventSegments[numevents - 1] == null)
                        eventSegments[numevents - 1] = new List<TaggedBigRatLineSegment2d<int>>();
                    eventSegments[numevents - 1].Add(newSeg);//the segment is going in the reverse order

                }
                else
                {
                    // The caller's segment object itself is stored, so its ID_Number is changed in
                    // place. Its start slot is numevents - 2, which, when the start was not
                    // stored, is the previous segment's end, the same point.
                    var newSeg = test;
                    newSeg.ID_Number = skippedSegments - 1;
                    Xmin = BigRational.Min(Xmin, minp.X);
                    Xmax = BigRational.Max(Xmax, maxp.X);
                    if (eventSegments[numevents - 2] == null)
                        eventSegments[numevents - 2] = new List<TaggedBigRatLineSegment2d<int>>();
                    eventSegments[numevents - 2].Add(newSeg);//the segment is going in the correct order

                }
                // Y bounds use both ends, since either may be the smaller.
                Ymin = BigRational.Min(Ymin, minp.Y);
                Ymax = BigRational.Max(Ymax, minp.Y);
                Ymin = BigRational.Min(Ymin, maxp.Y);
                Ymax = BigRational.Max(Ymax, maxp.Y);
            }


            if (numevents == 0)
                return 0;

            // Sorts the points and the parallel segment lists together over the filled part, using
            // BigRatVector2d's own ordering.
            Array.Sort<BigRatVector2d, List<TaggedBigRatLineSegment2d<int>>>(eventPoints, eventSegments, 0, numevents);

            // merge equal event points
            int shift = 1;
            // shift is the write position. Example: points A, A, B with lists L1, null, L2 become
            // A, B with L1, L2; lists for equal points are concatenated into the first non-null
            // one.
            for (int k = 1; k < numevents; k += 1)
            {
                if (eventPoints[shift - 1] != eventPoints[k])
                {
                    eventPoints[shift] = eventPoints[k];
                    eventSegments[shift] = eventSegments[k];
                    shift++;
                }
                else
                {
                    if (eventSegments[shift - 1] == null)
                        eventSegments[shift - 1] = eventSegments[k];
                    else if (eventSegments[k] != null)
                    {
                        eventSegments[shift - 1].AddRange(eventSegments[k]);
                    }
                }
            }
            numevents = shift;

            if ((Xmin > Xmax) || (Ymin > Ymax))
                return 0;

            /* Calculate a bounding box for the sentinel segments */
            int factor2 = 4;//for segments amplitude

            // bounffct2 becomes the smallest power of 4 at or above every absolute coordinate.
            // Example: extremes -10 and 7 give 1, 4, 16, so 16.
            int bounffct2 = 1;
            while ((BigRational.Abs(Xmin) > bounffct2) ||
                (BigRational.Abs(Ymin) > bounffct2) || (BigRational.Abs(Xmax) > bounffct2) ||
                (BigRational.Abs(Ymax) > bounffct2))
            {
                bounffct2 = bounffct2 * factor2;
            }

            /* Status structure entry of each segment, stored at its end event */
            StatusElementID[] eventStatusElements = new StatusElementID[numevents];

            // Reports the X extent as the total for the sweep phase.
            if (cb != null)
                cb((int)(float)(Xmax - Xmin), 0);

            //initialization of the sentinel segments 1 and 2
            TaggedBigRatLineSegment2d<int> s1 = new TaggedBigRatLineSegment2d<int>(
                new BigRatVector2d(new BigRational(-bounffct2), new BigRational(-bounffct2)),
                new BigRatVector2d(new BigRational(bounffct2), new BigRational(-bounffct2)), 0, LineSegmentTag.None, LineSegmentTag.None);
            // s1 and s2 are horizontal at y = -bounffct2 and y = +bounffct2 and span the box, so
            // every input segment lies between them in the status.
            TaggedBigRatLineSegment2d<int> s2 = new TaggedBigRatLineSegment2d<int>(
                new BigRatVector2d(new BigRational(-bounffct2), new BigRational(bounffct2)),
                new BigRatVector2d(new BigRational(bounffct2), new BigRational(bounffct2)), 0, LineSegmentTag.None, LineSegmentTag.None);

            // Both sentinels start at x = -bounffct2, and the comparer only orders segments
            // starting at P_sweep, so it is set to s1's start before they are inserted.
            comp.P_sweep = s1.Start;

            //insertion of segments 1 and 2
            LSS.Insert(s2, null);
            LSS.Insert(s1, null);

            List<TaggedBigRatLineSegment2d<int>> currentSegmentsToInsert;

            counter = 0;
            int currentTimeQueueEvent = 0;
            // Each pass handles one point: the smaller of the next endpoint event and the smallest
            // queued intersection, or both together when they are equal.
            while ((currentTimeQueueEvent < numevents) || (!EQdata_struc.IsEmpty()))
            {
                currentSegmentsToInsert = null;
                // Null when the queue is empty.
                EventElementID currentLSSElementIDToRemove = EQdata_struc.Min();
                bool needRevisit = false;

                //get the current point
                if (currentTimeQueueEvent < numevents)
                {
                    BigRatVector2d event1Point = eventPoints[currentTimeQueueEvent];
                    if (currentLSSElementIDToRemove != null)
                    {
                        BigRatVector2d min_node = EQdata_struc.Key(currentLSSElementIDToRemove);
                        // An endpoint strictly before the queue minimum is handled alone.
                        // Otherwise the intersection comes first, and the starting segments of an
                        // equal endpoint are handled in the same pass.
                        if (event1Point.CompareTo(min_node) < 0)
                        {
                            comp.P_sweep = event1Point;//the next event
                            currentSegmentsToInsert = eventSegments[currentTimeQueueEvent];
                            needRevisit = false;
                        }
                        else
                        {
                            comp.P_sweep = min_node;//the next event
                            needRevisit = true;
                            if (event1Point == min_node)
                            {
                                currentSegmentsToInsert = eventSegments[currentTimeQueueEvent];
                            }
                        }
                    }
                    else
                    {
                        comp.P_sweep = event1Point;//the next event
                        currentSegmentsToInsert = eventSegments[currentTimeQueueEvent];
                        needRevisit = false;
                    }
                }
                else
                {
                    comp.P_sweep = EQdata_struc.Key(currentLSSElementIDToRemove);//the next event
                    needRevisit = true;
                }

                counter++;
                // Progress is reported every 50000 passes, as the sweep's X offset from Xmin.
                if (counter == 50000)
                {
                    counter = 0;
                    if (cb != null)
                        cb((int)(float)(Xmax - Xmin),
                                (int)(float)(comp.P_sweep.X - Xmin));
                }

                // For an intersection, the queue entry's payload is the status entry that
                // scheduled it. For an endpoint, it is the entry of a segment ending there,
                // recorded when that segment was inserted.
                if (needRevisit)
                {
                    before = (StatusElementID)EQdata_struc.Value(currentLSSElementIDToRemove);
                }
                else
                {
                    before = eventStatusElements[currentTimeQueueEvent];
                }
                if (before == null)//not found
                {
                    // Fallback search for a segment through the point; null means nothing passes
                    // through it, so only insertions happen.
                    before = LSS.Search_skip_list(comp.P_sweep);
                }

                before_before = null;
                temp = null;
                filamEL = null;

                /* Remove or reset the segments passing through the current point */
                if (before != null)
                {
                    // Entries whose payload is this event pass through the point. Walking up stops
                    // at the first entry with another payload, the top one of that run.
                    if (needRevisit)
                    {
                        //advance to get the top.
                        while (LSS.Value(before) == currentLSSElementIDToRemove)
                        {
                            before = LSS.Succ(before);
                        }
                    }
                    // before_before is the first entry above the run; it is not removed and bounds
                    // the reversal from above.
                    before_before = LSS.Succ(before);
                    // The top entry's pending event with before_before would be lost once they
                    // stop being neighbours, so it is parked in ITtable under their pair key.
                    EventElementID pendingEvent = LSS.Value(before);
                    if (pendingEvent != null)
                    {
                        TaggedBigRatLineSegment2d<int> SegBe = LSS.Key(before);
                        TaggedBigRatLineSegment2d<int> SegBb = LSS.Key(before_before);
                        long key_intersectionswl = CompKEY(SegBe, SegBb, skippedSegments);
                        // Remove then Add replaces an existing entry, since Dictionary.Add throws
                        // on a duplicate key.
                        if (ITtable.ContainsKey(key_intersectionswl))
                        {
                            ITtable.Remove(key_intersectionswl);
                        }
                        ITtable.Add(key_intersectionswl, pendingEvent);
                    }
                    bool again;
                    // Walks down the run: segments ending here are deleted, and the rest lose
                    // their payload. For an endpoint event the loop runs once.
                    do
                    {
                        TaggedBigRatLineSegment2d<int> seg = LSS.Key(before);
                        if (comp.PointsEqual(comp.P_sweep, seg.End))//the segment ends here
                        {
                            StatusElementID toDel = LSS.Pred(before);
                            LSS.DelItem(before);
                            before = toDel;
                        }
                        else
                        {
                            LSS.ChangeValue(before, null);
                            before = LSS.Pred(before);
                        }
                        again = needRevisit && (LSS.Value(before) == currentLSSElementIDToRemove);
                    } while (again);
                    // temp is the entry just below the run, and filamEL is the lowest surviving
                    // segment through the point.
                    temp = before;
                    filamEL = LSS.Succ(temp);
                    // If segments continue past the point, their order flips there, so the range
                    // from filamEL up to the entry below before_before is reversed.
                    if (filamEL != before_before)
                    {
                        StatusElementID collidingFilamEL = LSS.Pred(before_before);
                        LSS.ReverseItems(filamEL, collidingFilamEL);
                    }
                }
                if (currentSegmentsToInsert != null)
                {
                    foreach (TaggedBigRatLineSegment2d<int> segment in currentSegmentsToInsert)
                    {
                        TaggedBigRatLineSegment2d<int> compSegment = null;
                        before = null;

                        // Shortcut: if the new segment is at or below temp's successor and
                        // compares equal to temp, the successor becomes the insertion point and
                        // partner; otherwise Locate supplies both.
                        if (temp != null)
                        {
                            StatusElementID beforeNext = LSS.Succ(temp);
                            TaggedBigRatLineSegment2d<int> nextSegment = LSS.Key(beforeNext);
                            int sn1 = comp.Compare(segment, nextSegment);
                            if (sn1 <= 0)
                            {
                                TaggedBigRatLineSegment2d<int> compSeg2 = LSS.Key(temp);
                                int sn2 = comp.Compare(segment, compSeg2);
                                if (sn2 == 0)
                                {
                                    before = beforeNext;
                                    compSegment = nextSegment;
                                }
                            }
                        }
                        if (before == null)
                        {
                            before = LSS.Locate(segment);
                            compSegment = LSS.Key(before);
                        }

                        // A non-zero result means the new segment is not collinear with its
                        // partner at the sweep point, so it is inserted with no payload.
                        if (comp.Compare(segment, compSegment) != 0)
                        {
                            before = LSS.InsertAt(before, segment, null);

                            // Its end is among the remaining events, and the entry is stored there
                            // so the end event finds it without a search.
                            int r = Array.BinarySearch<BigRatVector2d>(eventPoints, currentTimeQueueEvent, numevents - currentTimeQueueEvent, segment.End);
                            eventStatusElements[r] = before;
                            // When nothing was removed at this point, neighbours are taken from
                            // the first inserted segment so the intersection step below still
                            // runs.
                            if (before_before == null)
                            {
                                before_before = LSS.Succ(before);
                                temp = LSS.Pred(before);
                                filamEL = before_before;
                            }
                        }
                        else
                        {
                            // collinear overlap: keep the part that goes beyond the existing segment
                            BigRatVector2d INP1 = compSegment.End;
                            BigRatVector2d INP2 = segment.End;
                            // Example: existing (0,0)-(4,4) and new (0,0)-(6,6) give the piece
                            // (4,4)-(6,6), queued at event (4,4) and inserted when the sweep
                            // reaches it. A new segment no longer than the existing one is
                            // dropped.
                            if (INP1.CompareTo(INP2) < 0)
                            {
                                int r2 = Array.BinarySearch<BigRatVector2d>(eventPoints, currentTimeQueueEvent, numevents - currentTimeQueueEvent, INP1);
                                // The piece carries the segment's Tag but LineSegmentTag.None at
                                // both ends.
                                TaggedBigRatLineSegment2d<int> newEventSegment = new TaggedBigRatLineSegment2d<int>(INP1, INP2, ref nextSegmentId, segment.Tag, LineSegmentTag.None, LineSegmentTag.None);
                                if (eventSegments[r2] == null)
                                    eventSegments[r2] = new List<TaggedBigRatLineSegment2d<int>>();
                                eventSegments[r2].Add(newEventSegment);
                            }
                        }
                    }
                }

                /* Intersections are calculated and added to the event structure (EQ)*/
                if (temp != null)
                {
                    // temp's old payload was its event with its previous successor; it is parked
                    // in ITtable and cleared before temp is tested against its new successor.
                    EventElementID pendingEvent = LSS.Value(temp);
                    if (pendingEvent != null)
                    {
                        TaggedBigRatLineSegment2d<int> SegBe = LSS.Key(temp);
                        TaggedBigRatLineSegment2d<int> SegBb = LSS.Key(filamEL);
                        long key_intersectionswl = CompKEY(SegBe, SegBb, skippedSegments);
                        if (ITtable.ContainsKey(key_intersectionswl))
                        {
                            ITtable.Remove(key_intersectionswl);
                        }
                        ITtable.Add(key_intersectionswl, pendingEvent);
                        LSS.ChangeValue(temp, null);
                    }
                    // First new neighbour pair: temp and the entry above it.
                    Interect_process_segments(EQdata_struc, LSS, ITtable, temp, comp,
                        skippedSegments, ref intersections);

                    // Second pair: the top entry below before_before together with before_before;
                    // skipped when that entry is temp, meaning nothing lies between them.
                    before = LSS.Pred(before_before);

                    if (before != temp)
                    {
                        Interect_process_segments(EQdata_struc, LSS, ITtable, before, comp,
                            skippedSegments, ref intersections);
                    }
                }

                if (needRevisit)
                {
                    // When the endpoint event equals this intersection it was handled in this pass
                    // as well, so both are consumed.
                    if (currentTimeQueueEvent < numevents && eventPoints[currentTimeQueueEvent] == EQdata_struc.Key(currentLSSElementIDToRemove))
                    {
                        currentTimeQueueEvent += 1;
                    }
                    EQdata_struc.DelItem(currentLSSElementIDToRemove);
                }
                else
                {
                    currentTimeQueueEvent += 1;
                }
            }

            return intersections.Count;
        }

        /// <summary>
        /// For IDs in 0..numberOfSegments-1 the key is unique per ordered pair. Example: n = 10
        /// with IDs 3 and 7 gives 37, while 7 and 3 gives 73.
        /// </summary>
        private static long CompKEY(TaggedBigRatLineSegment2d<int> a, TaggedBigRatLineSegment2d<int> b, int numberOfSegments)
        {
            return ((long)a.ID_Number) * numberOfSegments + b.ID_Number;//uniquely identifies the pair of segments
        }

        // Intersects the segment of the given status entry with its neighbour and schedules the intersection event
        private static void Interect_process_segments(
        EventsSkipList Sklip,
        LineStatusTree Stat,
        IntersectionsTable IT,
        StatusElementID current,
        EventComparer comparer,
        int numberOfSegments,
        ref List<TaggedBigRatIntersection2d> list)
        {
            StatusElementID Ins_nerp1 = Stat.Succ(current);
            TaggedBigRatLineSegment2d<int> SegBe = Stat.Key(current);
            TaggedBigRatLineSegment2d<int> SegBb = Stat.Key(Ins_nerp1);
            EventElementID key_pre;
            BigRatVector2d intersectionPoint = new BigRatVector2d();
            float t1 = 0, t2 = 0;

            // An event is made only when SegBb's end lies on the non-positive side of SegBe and
            // SegBe's end on the non-negative side of SegBb.
            if (comparer.PointSegmComp(SegBe, SegBb.End) <= 0)
            {
                if (comparer.PointSegmComp(SegBb, SegBe.End) >= 0)
                {
                    long key = CompKEY(SegBe, SegBb, numberOfSegments);
                    if (IT.ContainsKey(key))
                    {
                        // the intersection was already found before, reuse its event
                        key_pre = IT[key];
                        Stat.ChangeValue(current, key_pre);
                        // The table entry is removed once attached again, so it is reused only
                        // once.
                        IT.Remove(key);
                        return;
                    }
                    // t1 and t2 are passed into the result as Intersection_of_lines computes them.
                    SegBe.Intersection_of_lines(SegBb, out intersectionPoint, out t1, out t2);
                    // Only pairs with different tags are reported; same-tag pairs still get an
                    // event below, so their order in the status is updated at the meeting point.
                    if (SegBe.Tag != SegBb.Tag)
                    {
                        // A computed point equal to an end of each segment is a touch, not a
                        // crossing. Example: (0,0)-(2,2) and (2,2)-(4,0) meeting at (2,2) are not
                        // recorded.
                        bool isCrossing = true;
                        if (intersectionPoint == SegBe.End)
                        {
                            if (intersectionPoint == SegBb.End)
                            {
                                isCrossing = false;
                            }
                            else if (intersectionPoint == SegBb.Start)
                            {
                                isCrossing = false;
                            }
                        }
                        else if (intersectionPoint == SegBe.Start)
                        {
                            if (intersectionPoint == SegBb.End)
                            {
                                isCrossing = false;
                            }
                            else if (intersectionPoint == SegBb.Start)
                            {
                                isCrossing = false;
                            }
                        }
                        if (isCrossing)
                        {
                            // Recorded when the event is scheduled, not when it is later
                            // processed.
                            list.Add(new TaggedBigRatIntersection2d(intersectionPoint, SegBe.Tag, SegBb.Tag, t1, t2));
                        }
                    }
                    // A point behind the sweep stops in the debugger but is still queued.
                    if (intersectionPoint.X < comparer.P_sweep.X)
                    {
                        Debugger.Break();
                    }
                    // The queue entry's payload is current, and current's payload is the new
                    // event, linking the two structures both ways.
                    Stat.ChangeValue(current, Sklip.Insert(intersectionPoint, current));
                }
            }
        }
    }
}
