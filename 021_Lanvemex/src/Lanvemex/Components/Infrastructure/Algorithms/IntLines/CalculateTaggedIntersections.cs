/*
 * Finds the points where integer line segments with different tags cross, by sweeping over a
 * sorted event queue of endpoints and intersection points. Input segments are first oriented so
 * that start precedes end and queued by start point, and their endpoints fill the event queue; two
 * horizontal bounding lines go into the status structure. Each event removes the segments ending
 * there, reverses the order of those passing through, inserts those starting there, and tests only
 * the newly adjacent neighbours through ComputeIntersection, which schedules new intersection
 * events. The comparer's P_sweep is shared state that must be set to the current event before any
 * status-structure call, since segment order depends on it. Pending intersection events of pairs
 * that stop being adjacent are parked by pair key and reused rather than recomputed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Infrastructure.Numbers;
using Lanvemex.Infrastructure.Datastructures;
using Lanvemex.Infrastructure.Graphics;

namespace Lanvemex.Components.Infrastructure.Algorithms.IntLines
{
    /// <summary>
    /// Describes methods for computing all intersections from a sequence of line-segments
    /// at once, using a sweeping plane along the y-axis.
    /// At the end of the sweeping, all intersections are known.
    /// </summary>
    public static class CalculateTaggedIntersections
    {
        /// <summary>
        /// The sweep calls this first with the segment count and loop index, and afterwards with
        /// the x span of all segments and the sweep's offset into that span.
        /// </summary>
        public delegate void ProgressCallback(int MaxnumSteps, int currentStep);

        #region CalculateAllIntersections

        /// <summary>
        /// Calculates all intersections between a set of line-segments.
        /// </summary>
        /// <param name="lineSegments">The set of line-segments, tagged with an ID of type int.</param>
        /// <param name="intersections">
        /// Holds the rational intersection points after the function
        /// is completed.
        /// </param>
        /// <param name="cb">Callback to update loading progress bar.</param>
        /// <returns>The number of intersections found.</returns>
        public static long CalculateAllIntersections(List<TaggedIntLineSegment2d<int>> lineSegments, out List<TaggedRatIntersection2d> intersections, ProgressCallback cb)
        {
            // create status and event queue representation
            SegmentComparerIntTagSpecific comp = new SegmentComparerIntTagSpecific();
            // Collects only the crossings reported by ComputeIntersection, so same-tag crossings
            // and pure endpoint contacts never appear here.
            intersections = new List<TaggedRatIntersection2d>();
            // Event queue: each key is an endpoint or intersection point. A non-null value is a
            // status item to start from, and a null value makes the event handler search the
            // status structure for a segment through the point.
            EndpointQueue endpoints = new EndpointQueue(null);
            // Status structure of segments crossing the sweep, ordered by the comparer; each value
            // is the event of the segment's intersection with its successor, or null.
            StatusStructureDictIntTagSpecific Q = new StatusStructureDictIntTagSpecific(comp);
            // Holds intersection events of segment pairs that are no longer adjacent, so the same
            // event is reused if the pair meets again.
            IntersectionItemDictionary intersectionItems = new IntersectionItemDictionary();
            // Hands out segments in order of their start point, so each one is inserted into the
            // status structure exactly when the sweep reaches its start.
            PriorityQueueFHeap<IntVector2d, TaggedIntLineSegment2d<int>> pQ = new PriorityQueueFHeap<IntVector2d, TaggedIntLineSegment2d<int>>();

            // pre-calculate as much as possible
            int enlargeConst = 1024;
            // Passed by ref to every new segment's constructor; the ID it produces feeds PairKey.
            int nextId = 0;
            int minCoord = int.MaxValue;
            int maxCoord = int.MinValue;
            int count = lineSegments.Count;
            for (int i = 0; i < count; i++)
            {
                // progress callback
                if ((i & 1023) == 0)
                {
                    if (cb != null)
                        cb(count, i);
                }
                TaggedIntLineSegment2d<int> s = lineSegments[i];
                while (Math.Abs((long)s.Start.X) > enlargeConst
                    || Math.Abs((long)s.Start.Y) > enlargeConst
                    || Math.Abs((long)s.End.X) > enlargeConst
                    || Math.Abs((long)s.End.Y) > enlargeConst)
                {
                    enlargeConst *= 2;
                }

                // Lookup-or-insert gives shared endpoints one event, so if start and end resolve
                // to the same element, the segment has zero length and is skipped.
                SortedSequenceSkipList<RatVector2d, object>.ElementID v1 = endpoints.Lookup((RatVector2d)s.Start) ?? endpoints.Insert((RatVector2d)s.Start, null);
                SortedSequenceSkipList<RatVector2d, object>.ElementID v2 = endpoints.Lookup((RatVector2d)s.End) ?? endpoints.Insert((RatVector2d)s.End, null);
                if (v1 == v2)
                    continue; // is a point
                IntVector2d start = s.Start;
                IntVector2d end = s.End;
                // Reversing the segment swaps StartTag and EndTag as well, so each tag stays with
                // its own point while Tag is kept.
                if (start.CompareTo(end) > 0)
                {
                    var s2 = new TaggedIntLineSegment2d<int>(end, start, ref nextId, s.Tag, s.EndTag, s.StartTag);
                    minCoord = Math.Min(minCoord, end.X);
                    maxCoord = Math.Max(maxCoord, start.X);
                    pQ.Insert(s2.Start, s2);
                }
                else
                {
                    var s2 = new TaggedIntLineSegment2d<int>(start, end, ref nextId, s.Tag, s.StartTag, s.EndTag);
                    minCoord = Math.Min(minCoord, start.X);
                    maxCoord = Math.Max(maxCoord, end.X);
                    pQ.Insert(s2.Start, s2);
                }
            }
            // From here on, progress is measured along the x range between minCoord and maxCoord.
            if (cb != null)
                cb(maxCoord - minCoord, 0);
            // define two horizontal lines, one above and one below everything
            TaggedIntLineSegment2d<int> bottomLine = new TaggedIntLineSegment2d<int>(
                new IntVector2d(-enlargeConst, -enlargeConst),
                new IntVector2d(enlargeConst, -enlargeConst),
                2,
                TaggedIntLineSegment2d<int>.TaggedIntentTypes.Up,
                TaggedIntLineSegment2d<int>.TaggedIntentTypes.Down);
            TaggedIntLineSegment2d<int> topLine = new TaggedIntLineSegment2d<int>(
                new IntVector2d(-enlargeConst, enlargeConst),
                new IntVector2d(enlargeConst, enlargeConst),
                3,
                TaggedIntLineSegment2d<int>.TaggedIntentTypes.Down,
                TaggedIntLineSegment2d<int>.TaggedIntentTypes.Up);

            // insert these 2 lines into the status structure
            comp.P_sweep = (RatVector2d)bottomLine.Start;
            if (Q.Lookup(topLine) == null) Q.Insert(topLine, null);
            if (Q.Lookup(bottomLine) == null) Q.Insert(bottomLine, null);

            // initialize the segment queue with a sentinel
            IntVector2d pos = new IntVector2d(enlargeConst, enlargeConst); // very top right corner
            // A zero-length sentinel at the top right corner keeps pQ non-empty, so FindMin and
            // Value still have an element after the last real segment is taken.
            TaggedIntLineSegment2d<int> sL2 = new TaggedIntLineSegment2d<int>(pos, pos, ref nextId, 4, TaggedIntLineSegment2d<int>.TaggedIntentTypes.Up, TaggedIntLineSegment2d<int>.TaggedIntentTypes.Down);

            pQ.Insert(pos, sL2);

            TaggedIntLineSegment2d<int> event0Element = pQ.Value(pQ.FindMin());

            // statistics variables
            int segmentCount = sL2.ID_Number;
            int tmp = 0;

            // Proceed with the plane sweeping
            while (!endpoints.IsEmpty())
            {
                // Set the current sweep-line position.
                SortedSequenceSkipList<RatVector2d, object>.ElementID theEvent = endpoints.Min();
                // Must come before any status-structure call, since Compare and
                // CompareToSweepPoint only work relative to P_sweep.
                comp.P_sweep = endpoints.Key(theEvent);

                // Update the progress status bar.
                tmp += 1;
                // Reports progress every 1000 events, as the sweep's x offset from minCoord.
                if (tmp == 1000)
                {
                    tmp = 0;
                    if (cb != null)
                        cb(maxCoord - minCoord, comp.P_sweep.X.ToInt32(null) - minCoord);
                }

                // Process the current event in the event queue.
                SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID qIt = (SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID)endpoints.Value(theEvent);
                // With no stored item, any segment through the sweep point serves as a start for
                // the walks below; null means no segment passes through it.
                if (qIt == null)
                {
                    qIt = Q.Lookup(comp.P_sweep);
                }
                SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID succ = null;
                SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID pred = null;
                SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID first = null;
                if (qIt != null)
                {
                    // walk up to the topmost segment passing through the event
                    while (Q.Value(qIt) == theEvent)
                    {
                        qIt = Q.Succ(qIt);
                    }
                    // succ is the first segment above the bundle and stays fixed for the rest of
                    // this event.
                    succ = Q.Succ(qIt);
                    // The topmost bundle segment may hold a pending event with succ; it is parked
                    // so the pair can reuse it when they become adjacent again. Remove precedes
                    // Add because Dictionary.Add throws on an existing key.
                    SortedSequenceSkipList<RatVector2d, object>.ElementID predEventIt = Q.Value(qIt);
                    if (predEventIt != null)
                    {
                        TaggedIntLineSegment2d<int> s = Q.Key(qIt);
                        TaggedIntLineSegment2d<int> sSucc = Q.Key(succ);

                        long pairKey = PairKey(s, sSucc, segmentCount);
                        if (intersectionItems.ContainsKey(pairKey))
                        {
                            intersectionItems.Remove(pairKey);
                        }
                        intersectionItems.Add(pairKey, predEventIt);
                    }

                    // walk down, removing the segments that end at the event
                    SortedSequenceSkipList<RatVector2d, object>.ElementID qItEvent;
                    // Walking down, segments ending here are deleted, and the others have their
                    // value cleared because their intersection with the successor is being
                    // consumed. The walk stops at the first segment whose value is not this event.
                    do
                    {
                        TaggedIntLineSegment2d<int> s = Q.Key(qIt);
                        if (comp.AreEqual(comp.P_sweep, s.End))
                        {
                            SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID previous = Q.Pred(qIt);
                            Q.DelItem(qIt);
                            qIt = previous;
                        }
                        else
                        {
                            Q.ChangeValue(qIt, null);
                            qIt = Q.Pred(qIt);
                        }
                        qItEvent = Q.Value(qIt);
                    } while (qItEvent == theEvent);
                    // pred is the segment directly below the bundle; first is the lowest segment
                    // still passing through the point, or succ when none remains.
                    pred = qIt;
                    first = Q.Succ(pred);
                    if (first != succ)
                    {
                        // the segments passing through the event change their order
                        SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID last = Q.Pred(succ);
                        // Segments meeting at one point swap their vertical order after it, so the
                        // whole block between first and last is reversed.
                        Q.ReverseItems(first, last);
                    }
                }

                // insert all segments starting at the event
                while (comp.AreEqual(comp.P_sweep, event0Element.Start))
                {
                    qIt = Q.Locate(event0Element);
                    TaggedIntLineSegment2d<int> located = Q.Key(qIt);

                    // A comparison of 0 means the new segment starts at the same point with the
                    // same slope as the located one, so the two overlap.
                    if (comp.Compare(event0Element, located) != 0)
                    {
                        // insert into Q
                        qIt = Q.InsertAt(qIt, event0Element, null);
                        // Only records the end as an event if no event exists at that point yet.
                        if (endpoints.Lookup((RatVector2d)event0Element.End) == null) endpoints.Insert((RatVector2d)event0Element.End, qIt);

                        // succ is still null only when no segment passed through the point; pred,
                        // succ and first are then taken around the first inserted segment.
                        if (succ == null)
                        {
                            // initialize
                            succ = Q.Succ(qIt);
                            pred = Q.Pred(qIt);
                            first = succ;
                        }
                    }
                    else
                    {
                        // overlapping segments: only the remaining part is kept
                        IntVector2d locatedEnd = located.End;
                        IntVector2d end = event0Element.End;
                        if (locatedEnd.CompareTo(end) < 0)
                        {
                            pQ.Insert(locatedEnd, new TaggedIntLineSegment2d<int>(locatedEnd, end, ref nextId, event0Element.Tag, TaggedIntLineSegment2d<int>.TaggedIntentTypes.Up, TaggedIntLineSegment2d<int>.TaggedIntentTypes.Down));
                        }
                    }
                    // Removes the handled segment and peeks at the next; the sentinel keeps the
                    // peek defined.
                    pQ.DelMin();
                    event0Element = pQ.Value(pQ.FindMin());
                }

                // Compute all critical intersections.
                if (pred != null)
                {
                    // pred is about to get a new successor, so its pending event with the old one
                    // is parked and its value cleared.
                    SortedSequenceSkipList<RatVector2d, object>.ElementID predEvent = Q.Value(pred);
                    if (predEvent != null)
                    {
                        TaggedIntLineSegment2d<int> ti1 = Q.Key(pred);
                        TaggedIntLineSegment2d<int> ti2 = Q.Key(first);

                        long pairKey = PairKey(ti1, ti2, segmentCount);
                        if (intersectionItems.ContainsKey(pairKey))
                        {
                            intersectionItems.Remove(pairKey);
                        }
                        intersectionItems.Add(pairKey, predEvent);
                        Q.ChangeValue(pred, null);
                    }
                    // Tests pred against its new successor, then the topmost segment of the bundle
                    // against succ; the second test is skipped when nothing lies between pred and
                    // succ, since that pair was just tested.
                    ComputeIntersection(endpoints, Q, intersectionItems, pred, comp, segmentCount, ref intersections);
                    qIt = Q.Pred(succ);
                    if (qIt != pred)
                    {
                        ComputeIntersection(endpoints, Q, intersectionItems, qIt, comp, segmentCount, ref intersections);
                    }
                }
                // The event is removed only after processing, so Min returns the next point on the
                // next pass.
                endpoints.DelItem(theEvent);
            }

            // Counts only the reported crossings, not the events processed.
            return intersections.LongCount();
        }

        /// <summary>
        /// Unique key for a pair of segments, derived from their ID numbers.
        /// </summary>
        private static long PairKey(TaggedIntLineSegment2d<int> s1, TaggedIntLineSegment2d<int> s2, int segmentCount)
        {
            // BigMul forms the product in long, so large IDs cannot overflow int. Example: IDs 7
            // and 9 with segmentCount 100 give 709. The order of the pair matters: (9, 7) gives
            // 907.
            return Math.BigMul(s1.ID_Number, segmentCount) + s2.ID_Number;
        }

        /// <summary>
        /// Computes the intersection of the segment at the given item with its successor
        /// in the status structure and registers it as an event.
        /// </summary>
        /// <param name="endpoints">The event queue.</param>
        /// <param name="Q">The status structure.</param>
        /// <param name="intersectionItems">Events of intersections that were already computed.</param>
        /// <param name="item">The item of the lower segment.</param>
        /// <param name="comp">The comparer holding the sweep position.</param>
        /// <param name="segmentCount">Number used to build the pair key of two segments.</param>
        /// <param name="intersections">List of all determined intersections.</param>
        private static void ComputeIntersection(
            EndpointQueue endpoints,
            StatusStructureDictIntTagSpecific Q,
            IntersectionItemDictionary intersectionItems,
            SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID item,
            SegmentComparerIntTagSpecific comp,
            int segmentCount,
            ref List<TaggedRatIntersection2d> intersections)
        {
            // item's segment lies below succ's in the status structure; only this adjacent pair is
            // tested.
            SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID succ = Q.Succ(item);
            TaggedIntLineSegment2d<int> s1 = Q.Key(item);
            TaggedIntLineSegment2d<int> s2 = Q.Key(succ);
            RatVector2d intPoint = new RatVector2d();
            float param1 = 0, param2 = 0;

            // Orientation is the sign of the cross product of a's direction with (b - a.Start),
            // positive when b lies to the left. The lines cross at or ahead of the sweep only when
            // s2 ends on or right of s1 and s1 ends on or left of s2.
            if (comp.Orientation(s1, s2.End) <= 0)
            {
                if (comp.Orientation(s2, s1.End) >= 0)
                {
                    // A pair parked earlier already has its event, so it is reattached to item and
                    // removed from the cache instead of being computed again.
                    long pairKey = PairKey(s1, s2, segmentCount);
                    if (intersectionItems.ContainsKey(pairKey)) // is the Pairing already there?
                    {
                        Q.ChangeValue(item, intersectionItems[pairKey]);
                        intersectionItems.Remove(pairKey);
                        return;
                    }

                    // Produces the exact rational point and the two line parameters reported with
                    // it.
                    s1.Intersection_of_lines(s2, out intPoint, out param1, out param2);
                    // Same-tag crossings are not reported, but they still get an event below, so
                    // the two segments swap order when the sweep reaches the point.
                    if (s1.Tag != s2.Tag)
                    {
                        // segments only touching at their endpoints are not reported
                        bool isIntersection = true;
                        // Only contacts where an endpoint of one segment meets an endpoint of the
                        // other are dropped; an endpoint touching the other segment's interior is
                        // still reported.
                        if (intPoint == s1.End)
                        {
                            if (intPoint == s2.End)
                            {
                                isIntersection = false;
                            }
                            else if (intPoint == s2.Start)
                            {
                                isIntersection = false;
                            }
                        }
                        else if (intPoint == s1.Start)
                        {
                            if (intPoint == s2.End)
                            {
                                isIntersection = false;
                            }
                            else if (intPoint == s2.Start)
                            {
                                isIntersection = false;
                            }
                        }
                        if (isIntersection)
                        {
                            intersections.Add(new TaggedRatIntersection2d(intPoint, s1.Tag, s2.Tag, param1, param2));
                        }
                    }
                    // An intersection with x below the sweep point's x breaks into an attached
                    // debugger; execution then continues.
                    if (intPoint.X < comp.P_sweep.X)
                    {
                        Debugger.Break();
                    }
                    // An existing event at the same point is reused, so all segments crossing
                    // there share one event, which the walks in the main loop rely on to find the
                    // bundle.
                    Q.ChangeValue(item, endpoints.Lookup(intPoint) ?? endpoints.Insert(intPoint, item));
                }
            }
        }

        #endregion

        /// <summary>
        /// Orders the segments in the status structure relative to the current sweep position.
        /// </summary>
        private sealed class SegmentComparerIntTagSpecific : IComparer<TaggedIntLineSegment2d<int>>
        {
            /// <summary>
            /// Mutable sweep position that every comparison depends on; the main loop reassigns it
            /// for each event.
            /// </summary>
            public RatVector2d P_sweep;

            public SegmentComparerIntTagSpecific()
            {
            }

            /// <summary>
            /// Exact rational comparison of both coordinates.
            /// </summary>
            public bool AreEqual(RatVector2d a, RatVector2d b)
            {
                if (a.X == b.X)
                {
                    return a.Y == b.Y;
                }
                return false;
            }

            /// <summary>
            /// Only a rational with denominator 1 on both axes can match an integer point.
            /// </summary>
            public bool AreEqual(RatVector2d a, IntVector2d b)
            {
                if (a.X.Denominator != 1)
                {
                    return false;
                }
                if (a.Y.Denominator != 1)
                {
                    return false;
                }
                if (a.X.Numerator == b.X)
                {
                    return a.Y.Numerator == b.Y;
                }
                return false;
            }

            /// <summary>
            /// Uses long products, so integer differences of int coordinates are multiplied without
            /// int overflow.
            /// </summary>
            public int Orientation(TaggedIntLineSegment2d<int> a, IntVector2d b)
            {
                long c = DeltaY(a) * (long)(a.Start.X - b.X);
                long d = DeltaX(a) * (long)(a.Start.Y - b.Y);
                if (c < d)
                {
                    return -1;
                }
                if (c > d)
                {
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Same sign rule as the integer overload, computed in exact rational arithmetic for
            /// intersection points.
            /// </summary>
            public int Orientation(TaggedIntLineSegment2d<int> a, RatVector2d b)
            {
                Rational c = (Rational)a.Start.X - b.X;
                Rational d = (Rational)a.Start.Y - b.Y;
                Rational e = (Rational)DeltaY(a) * c;
                Rational f = (Rational)DeltaX(a) * d;
                if (e < f)
                {
                    return -1;
                }
                if (e > f)
                {
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Compares dy_a*dx_b with dy_b*dx_a. Example: a with dx 2 and dy 2 against b with dx 3
            /// and dy 0 gives 6 against 0, so the result is 1.
            /// </summary>
            public int CompareSlopes(TaggedIntLineSegment2d<int> a, TaggedIntLineSegment2d<int> b)
            {
                // The products are taken in long, so two int differences cannot overflow them.
                long c = checked((long)DeltaY(a) * DeltaX(b));
                long d = checked((long)DeltaY(b) * DeltaX(a));
                if (c < d)
                {
                    return -1;
                }
                if (c > d)
                {
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Requires one of the segments to start at the sweep point and orders it by which side
            /// of the other segment that start lies on. When the start lies on the other segment,
            /// slope decides. If neither start is at the sweep point, it breaks into the debugger
            /// and returns 0.
            /// </summary>
            public int Compare(TaggedIntLineSegment2d<int> s1, TaggedIntLineSegment2d<int> s2)
            {
                if (AreEqual(P_sweep, s1.Start))
                {
                    int a = Orientation(s2, s1.Start);
                    if (a == 0)
                    {
                        return CompareSlopes(s1, s2);
                    }
                    return a;
                }
                if (AreEqual(P_sweep, s2.Start))
                {
                    int b = Orientation(s1, s2.Start);
                    if (b == 0)
                    {
                        return CompareSlopes(s1, s2);
                    }
                    // Negated because the roles are swapped: here s2's start is tested against s1.
                    return -b;
                }
                Debugger.Break();
                return 0;
            }

            /// <summary>
            /// Only defined when point equals P_sweep; the result is 0 when the segment passes
            /// through the sweep point, which is what Lookup searches for.
            /// </summary>
            public int CompareToSweepPoint(RatVector2d point, TaggedIntLineSegment2d<int> segment)
            {
                if (AreEqual(P_sweep, point))
                {
                    return Orientation(segment, P_sweep);
                }
                Debugger.Break();
                return 0;
            }

            private static int DeltaX(TaggedIntLineSegment2d<int> s)
            {
                return s.End.X - s.Start.X;
            }

            private static int DeltaY(TaggedIntLineSegment2d<int> s)
            {
                return s.End.Y - s.Start.Y;
            }
        }

        /// <summary>
        /// Status structure holding the segments crossing the sweep line.
        /// </summary>
        private sealed class StatusStructureDictIntTagSpecific : SortedSequenceSkipList<TaggedIntLineSegment2d<int>, SortedSequenceSkipList<RatVector2d, object>.ElementID>
        {
            /// <summary>
            /// The comparer passed in must be a SegmentComparerIntTagSpecific for the point search
            /// in Find to make comparisons.
            /// </summary>
            public StatusStructureDictIntTagSpecific(IComparer<TaggedIntLineSegment2d<int>> comparer) : base(comparer)
            {
            }

            /// <summary>
            /// Finds a segment passing through the given point, or null.
            /// </summary>
            public ElementID Lookup(RatVector2d point)
            {
                // foundLevel is -1 when the level loop ran out without a match, so only a
                // non-negative level means a segment through the point was found.
                int foundLevel;
                ElementID item = Find(point, out foundLevel);
                if (foundLevel >= 0)
                {
                    return item;
                }
                return null;
            }

            /// <summary>
            /// Skip-list descent from the top level over inherited base members. It advances while
            /// the point lies to the left of the next segment (cmp &gt; 0) and stops all levels as
            /// soon as a segment passes through the point (cmp == 0).
            /// </summary>
            private ElementID Find(RatVector2d point, out int foundLevel)
            {
                ElementID current = header;
                ElementID next = null;
                int lvl;
                int cmp = -1;
                for (lvl = level; lvl >= 0; lvl--)
                {
                    next = current.Forward[lvl];
                    while (lvl == next.Level)
                    {
                        if (comp == null)
                        {
                            Debugger.Break();
                            cmp = -1;
                        }
                        else
                        {
                            SegmentComparerIntTagSpecific sweepComparer = comp as SegmentComparerIntTagSpecific;
                            if (sweepComparer != null)
                            {
                                cmp = sweepComparer.CompareToSweepPoint(point, next.Key);
                            }
                        }
                        if (cmp <= 0)
                        {
                            break;
                        }
                        current = next;
                        next = current.Forward[lvl];
                    }
                    if (cmp == 0)
                    {
                        break;
                    }
                }
                // After a full descent lvl is -1; after an early break it is the level where the
                // match occurred.
                foundLevel = lvl;
                return next;
            }
        }

        /// <summary>
        /// Event queue of endpoints and intersection points.
        /// </summary>
        private sealed class EndpointQueue : SortedSequenceSkipList<RatVector2d, object>
        {
            /// <summary>
            /// A null comparer is handed to the base list, which decides the event ordering.
            /// </summary>
            public EndpointQueue(IComparer<RatVector2d> comparer) : base(comparer)
            {
            }
        }

        /// <summary>
        /// Intersection events already computed, keyed by segment pair.
        /// </summary>
        private sealed class IntersectionItemDictionary : Dictionary<long, SortedSequenceSkipList<RatVector2d, object>.ElementID>
        {
            /// <summary>
            /// Maps a PairKey value to the event item of that pair's intersection.
            /// </summary>
            public IntersectionItemDictionary()
            {
            }
        }
    }
}
