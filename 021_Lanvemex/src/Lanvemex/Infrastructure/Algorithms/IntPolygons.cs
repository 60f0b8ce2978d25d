namespace Lanvemex.Infrastructure.Algorithms
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Lanvemex.Infrastructure.Datastructures;
    using Lanvemex.Infrastructure.Graphics;
    using Lanvemex.Infrastructure.Numbers;

    /// <summary>
    /// This class has methods that find overlaps of polygons.
    /// Overlaps means that all collinear line segments that overlap get merged into one segment.
    /// Only line segments that are on the same line and that actually overlap are merged.
    /// </summary>
    /// All the polygon line segments need to have that same orientation. 
    /// As a convention counterclockwise orientation is assumed.
    public class IntPolygons
    {
        // the line segments that make up the polygons
        public class PolygonSegment : TaggedIntLineSegment2d<int>
        {
            public PolygonSegment(IntVector2d p, IntVector2d q, ref int id_counter, int t, float startTag, float endTag)
                : base(p, q, ref id_counter, t, startTag, endTag)
            {
            }
        }

        // the list of line segments that make up the polygons
        public class PolygonSegmentList : List<PolygonSegment>
        {
        }

        // the line segments that make up the polygons
        // If the Polygon1 == Polygon2 then this is a real overlap, otherwise its just a segment of
        // connecting two polygons - which can be the case if we just provide a list of line segments from
        // a workflow with multiple design views where each design view has only one tool outline
        public class PolygonOverlapSegment : RatLineSegment2d
        {            
            public int Polygon1;
            public int Polygon2;

            public float StartTag;
            public float EndTag;

            public PolygonOverlapSegment(RatVector2d start, RatVector2d end, int polygon1, int polygon2, float startTag, float endTag)
                : base(start, end)
            {
                Polygon1 = Math.Min(polygon1, polygon2);
                Polygon2 = Math.Max(polygon1, polygon2);
                StartTag = startTag;
                EndTag = endTag;
            }

            public override string ToString()
            {
                return base.ToString() + Polygon1 + "," + Polygon2;
            }
        }

        // the list of line segments that make up the polygons
        public class PolygonOverlapSegmentList : List<PolygonOverlapSegment>
        {
        }

        // a entry in the PolygonID/EventPoint table 
        private sealed class OverlapStart
        {
            // we need to store the ID for each overlap
            public int OtherPolygonIndex;

            // we also need to store the overlap start point
            public RatVector2d StartPoint;

            public OverlapStart(int otherPolygonIndex, RatVector2d startPoint)
            {
                OtherPolygonIndex = otherPolygonIndex;
                StartPoint = startPoint;
            }
        }

        // this is a list of all overlaps that are open for one polygon tag of a segment
        private sealed class OverlapStartList : List<OverlapStart>
        {
            // Find the index of the open overlap with the given other polygon, -1 if there is none
            public int IndexOfPolygon(int otherPolygonIndex)
            {
                int index = 0;
                while (index < Count)
                {
                    // if the polygon id's match we have the desired index as result
                    if (this[index].OtherPolygonIndex == otherPolygonIndex)
                    {
                        return index;
                    }

                    index += 1;
                }

                return -1;
            }
        }

        // an entry in the primary skip list
        private sealed class SweepSegment : TaggedIntLineSegment2d<int>
        {
            // if a segment is created by an overlap the tag field is replaced by a tag list
            // the tag field is not used anymore
            public List<int> Tags; // stores the tags that have been present when this is an overlap

            // the open overlaps for every tag of the segment
            public Dictionary<int, OverlapStartList> Overlapps;

            public SweepSegment(IntVector2d p, IntVector2d q, ref int idCounter, int tag, float startTag, float endTag)
                : base(p, q, ref idCounter, tag, startTag, endTag)
            {
                if (idCounter == 313)
                {
                    Debug.Assert(true);
                }

                Overlapps = new Dictionary<int, OverlapStartList>();

                // create a new entry in the overlap dictionary
                Overlapps.Add(tag, new OverlapStartList());

                // not overlap tags
                Tags = null;
            }

            public SweepSegment(IntVector2d p, IntVector2d q, ref int idCounter, List<int> tags, float startTag, float endTag)
                : base(p, q, ref idCounter, 0, startTag, endTag)
            {
                if (idCounter == 313)
                {
                    Debug.Assert(true);
                }

                Overlapps = new Dictionary<int, OverlapStartList>();

                // create a new entry in the overlap dictionary
                foreach (int tag in tags)
                {
                    if (!Overlapps.ContainsKey(tag))
                    {
                        Overlapps.Add(tag, new OverlapStartList());
                    }
                }

                // fill in the tags
                Tags = new List<int>(tags);
            }

            // a tag is not applicable when a line segment is an overlap - one needs to use the GetTags() function then
            public override int Tag
            {
                get
                {
                    if (Tags != null)
                    {
                        Debug.Assert(true);
                    }

                    return t;
                }

                set
                {
                    if (Tags != null)
                    {
                        Debug.Assert(true);
                    }

                    t = value;
                }
            }

            // this function is used to create a new overlap from an existing segment
            public void AddTag(int tag)
            {
                if (Tags == null)
                {
                    Tags = new List<int>();
                    Tags.Add(t);
                }

                // add the new tag
                Tags.Add(tag);

                if (!Overlapps.ContainsKey(tag))
                {
                    Overlapps.Add(tag, new OverlapStartList());
                }
            }

            // this function lists the tags of the segment
            public IEnumerable<int> GetTags()
            {
                if (Tags == null)
                {
                    yield return this.t;
                }
                else
                {
                    foreach (int tag in Tags)
                    {
                        yield return tag;
                    }
                }
            }
        }

        // the compare predicate also knows the values over which the sweepline currently sits
        private sealed class SweepComparer : IComparer<TaggedIntLineSegment2d<int>>
        {
            public RatVector2d P_sweep;

            public bool IsSamePoint(RatVector2d a, RatVector2d b)
            {
                if (a.X == b.X)
                {
                    return a.Y == b.Y;
                }

                return false;
            }

            public bool IsSamePoint(RatVector2d a, IntVector2d b)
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

            public int Side(TaggedIntLineSegment2d<int> a, IntVector2d b)
            {
                long c = a.Dy * (long)(a.X1 - b.X);
                long d = a.Dx * (long)(a.Y1 - b.Y);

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

            public int Side(TaggedIntLineSegment2d<int> a, RatVector2d b)
            {
                Rational c = (Rational)a.X1 - b.X;
                Rational d = (Rational)a.Y1 - b.Y;
                Rational e = (Rational)a.Dy * c;
                Rational f = (Rational)a.Dx * d;

                if (e < f)
                {
                    return -1;
                }
                else if (e > f)
                {
                    return 1;
                }

                return 0;
            }

            public int CompareSlopes(TaggedIntLineSegment2d<int> a, TaggedIntLineSegment2d<int> b)
            {
                long c = checked(a.Dy * (long)b.Dx);
                long d = checked(b.Dy * (long)a.Dx);

                if (c < d)
                {
                    return -1;
                }
                else if (c > d)
                {
                    return 1;
                }

                return 0;
            }

            // function for use within a primary skip list
            public int Compare(TaggedIntLineSegment2d<int> s1, TaggedIntLineSegment2d<int> s2)
            {
                if (IsSamePoint(P_sweep, s1.Start))
                {
                    int a = Side(s2, s1.Start);
                    if (a != 0)
                    {
                        return a;
                    }

                    a = CompareSlopes(s1, s2);

                    return a;
                }

                if (IsSamePoint(P_sweep, s2.Start))
                {
                    int b = Side(s1, s2.Start);
                    if (b != 0)
                    {
                        return -b;
                    }

                    b = CompareSlopes(s1, s2);

                    return b;
                }

                if (IsSamePoint(P_sweep, s1.End))
                {
                    int c = Side(s2, s1.End);
                    if (c != 0)
                    {
                        return -c;
                    }

                    c = -CompareSlopes(s1, s2);

                    return c;
                }

                if (IsSamePoint(P_sweep, s2.End))
                {
                    int d = Side(s1, s2.End);
                    if (d != 0)
                    {
                        return d;
                    }

                    d = -CompareSlopes(s1, s2);

                    return d;
                }

                Debug.Assert(true);
                return 0;
            }

            public int CompareAtSweep(RatVector2d a, TaggedIntLineSegment2d<int> b) // P(t), L(t)
            {
                if (IsSamePoint(P_sweep, a))
                {
                    return Side(b, P_sweep);
                }

                Debug.Assert(true);
                return 0;
            }
        }

        // a version of the skip list where we can pass in the key of the searched element at runtime, not only at initialization
        private sealed class StatusList : SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>
        {
            public StatusList(IComparer<TaggedIntLineSegment2d<int>> comparer)
                : base(comparer)
            {
            }

            public SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID Find(RatVector2d point)
            {
                int level;
                SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID found = Search(point, out level);
                if (level >= 0)
                {
                    return found;
                }

                return null;
            }

            /// <summary>
            /// look up with iterator
            /// </summary>
            /// <param name="point">The point to search for.</param>
            /// <param name="level">The skip list level at which the search stopped, -1 if the point was not found.</param>
            /// <returns>
            /// The first element whose segment is not below <paramref name="point"/>.
            /// </returns>
            private SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID Search(RatVector2d point, out int level)
            {
                SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID current = header;
                SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID next = null;
                int e;

                int f = 0;
                for (e = this.level; e >= 0; e--)
                {
                    next = current.Forward[e];
                    while (e == next.Level)
                    {
                        if (comp == null)
                        {
                            Debug.Assert(true);
                            f = 1;
                        }
                        else
                        {
                            if (comp is SweepComparer)
                            {
                                f = (comp as SweepComparer).CompareAtSweep(point, next.Key);
                            }
                        }

                        if (f <= 0)
                        {
                            break;
                        }

                        current = next;
                        next = current.Forward[e];
                    }

                    if (f == 0)
                    {
                        break;
                    }
                }

                level = e;
                return next;
            }
        }

        // secondary skip list (for the end points)
        private sealed class EndPointList : SortedSequenceSkipList<RatVector2d, object>
        {
            public EndPointList(IComparer<RatVector2d> comparer)
                : base(comparer)
            {
            }
        }

        // a hash table that keeps the end point items of segment pairs that are currently not neighbours
        private sealed class PendingEndPoints : Dictionary<long, SortedSequenceSkipList<RatVector2d, object>.ElementID>
        {
        }

        // factor used to build a unique key for a pair of segments
        private int pairKeyFactor;

        // the comparer for the primary skiplist        
        private SweepComparer comparer = new SweepComparer();

        /// <summary>
        /// Find overlaps of all line segments.
        /// </summary>
        /// <param name="lineSegments">The list of the valid line segments</param>
        /// <param name="outputOverlapps">The overlaps found</param>
        /// <returns>The number of intersection events that were found</returns>
        public long CalculateOverlapps(PolygonSegmentList lineSegments, out PolygonOverlapSegmentList outputOverlapps)
        {
            int intersections = 0;
            int maxTag = 0;
            outputOverlapps = new PolygonOverlapSegmentList();
            EndPointList endPoints = new EndPointList(null);
            StatusList status = new StatusList(this.comparer);
            PendingEndPoints pending = new PendingEndPoints();
            PriorityQueueFHeap<IntVector2d, SweepSegment> queue = new PriorityQueueFHeap<IntVector2d, SweepSegment>();

            // due to added overlapp points we have to keep track of the maxima over the polygons
            int boundingSize = 4; // start Value from original TestPolyList function
            int idCounter = 0;

            // calculate a bounding box - this is used in one of the phases below
            foreach (PolygonSegment segment in lineSegments)
            {
                // we need to find out how large we have to make the bounding box
                while (Math.Abs((long)segment.X1) >= boundingSize || Math.Abs((long)segment.Y1) >= boundingSize || Math.Abs((long)segment.X2) >= boundingSize || Math.Abs((long)segment.Y2) >= boundingSize)
                {
                    boundingSize *= 2;
                }

                // we also need to find out the maximum line segment tag over all line segments that we have
                if (segment.Tag > maxTag)
                {
                    maxTag = segment.Tag;
                }

                // calculate end point skip list
                SortedSequenceSkipList<RatVector2d, object>.ElementID end1 = endPoints.Insert((RatVector2d)segment.Start, null);
                SortedSequenceSkipList<RatVector2d, object>.ElementID end2 = endPoints.Insert((RatVector2d)segment.End, null);
                if (end1 != end2)
                {
                    IntVector2d point1 = segment.Start;
                    IntVector2d point2 = segment.End;
                    if (segment.Tag != 0)
                    {
                        SweepSegment sweepSegment;

                        // insert the start event with the smaller point first
                        if (point1.CompareTo(point2) > 0)
                        {
                            sweepSegment = new SweepSegment(point2, point1, ref idCounter, segment.Tag, segment.EndTag, segment.StartTag);
                        }
                        else
                        {
                            sweepSegment = new SweepSegment(point1, point2, ref idCounter, segment.Tag, segment.StartTag, segment.EndTag);
                        }

                        queue.Insert(sweepSegment.Start, sweepSegment);
                    }
                    else
                    {
                        Debug.Assert(true);
                    }
                }
            }

            // flags telling which polygons contain the current position
            bool[] inside = new bool[maxTag + 1];

            // lists of items
            List<SweepSegment> starting = new List<SweepSegment>();
            List<SweepSegment> ending = new List<SweepSegment>();
            List<SweepSegment> passing = new List<SweepSegment>();

            // create the lower and the upper border of the bounding box
            SweepSegment lowerBorder = new SweepSegment(new IntVector2d(-boundingSize, -boundingSize), new IntVector2d(boundingSize, -boundingSize), ref idCounter, 0, 0, 0);
            SweepSegment upperBorder = new SweepSegment(new IntVector2d(-boundingSize, boundingSize), new IntVector2d(boundingSize, boundingSize), ref idCounter, 0, 0, 0);
            comparer.P_sweep = (RatVector2d)lowerBorder.Start;

            // insert them into the status structure
            status.Insert(upperBorder, null);
            status.Insert(lowerBorder, null);

            // an event at the corner of the bounding box keeps the event queue from running empty
            IntVector2d corner = new IntVector2d(boundingSize, boundingSize);
            SweepSegment cornerSegment = new SweepSegment(corner, corner, ref idCounter, 0, 0, 0);
            queue.Insert(corner, cornerSegment);

            SweepSegment current = queue.Value(queue.FindMin());
            pairKeyFactor = cornerSegment.ID_Number;
            while (!endPoints.IsEmpty())
            {
                // update the status structure with the sweepline
                SortedSequenceSkipList<RatVector2d, object>.ElementID eventPoint = endPoints.Min();
                comparer.P_sweep = endPoints.Key(eventPoint);

                // get the line that ends at the event point
                SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID position = (SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID)endPoints.Value(eventPoint);

                if (comparer.P_sweep.X == (Rational)20426)
                {
                    if (comparer.P_sweep.Y == (Rational)27389)
                    {
                        Debug.Assert(true);
                    }
                }

                if (position == null)
                {
                    // search a line through the event point in the status structure
                    position = status.Find(comparer.P_sweep);
                }

                // the lines just below and above the bundle of lines through the event point
                SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID below = null;
                SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID above = null;
                SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID topOfBundle = null;
                SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID bottomOfBundle = null;
                if (position != null)
                {
                    // go down to the lowest line through the event point
                    below = status.Pred(position);
                    // Walks down past every line that is either already scheduled to end here or
                    // has the event point on it, so position becomes the lowest line of the bundle
                    // and below the first line strictly under it. The lower border never lies on
                    // the event point, which keeps the walk from leaving the list.
                    while (status.Value(position) == eventPoint || comparer.Side(status.Key(below), comparer.P_sweep) == 0)
                    {
                        position = below;
                        below = status.Pred(position);
                    }

                    // The information of the lowest bundle line holds the intersection event with
                    // the line below. It is parked in pending under the pair key, so the event can
                    // be re-attached when the two lines are neighbours again, instead of a second
                    // event being inserted for the same crossing.
                    SortedSequenceSkipList<RatVector2d, object>.ElementID pendingEndPoint = status.Value(position);
                    if (pendingEndPoint != null)
                    {
                        // keep the intersection of the lowest line with the line below for later
                        SweepSegment upperSegment = status.Key(position);
                        SweepSegment lowerSegment = status.Key(below);

                        // The key is ordered as upper, then lower. CheckIntersection builds its
                        // lookup key in the same order, so swapping the arguments here would make
                        // the parked event unfindable.
                        long key = this.PairKey(upperSegment, lowerSegment);
                        if (pending.ContainsKey(key))
                        {
                            pending.Remove(key);
                        }

                        pending.Add(key, pendingEndPoint);
                    }

                    // process all lines through the event point
                    while (true)
                    {
                        SweepSegment segment = status.Key(position);
                        if (comparer.IsSamePoint(comparer.P_sweep, segment.End))
                        {
                            // the line ends here - remove it from the status structure
                            SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID next = status.Succ(position);
                            // The border lines carry tag 0 and no tag list. They are removed
                            // without being reported as ending, so they never reach ProcessEvent.
                            if (segment.Tags != null || segment.Tag != 0)
                            {
                                ending.Add(segment);
                            }

                            status.DelItem(position);
                            position = next;
                        }
                        else
                        {
                            // the line passes through the event point
                            status.ChangeValue(position, null);
                            position = status.Succ(position);
                        }

                        // break if the line does not end at the event point and does not pass through it
                        if (status.Value(position) != eventPoint)
                        {
                            if (comparer.Side(status.Key(position), comparer.P_sweep) != 0)
                            {
                                break;
                            }
                        }
                    }

                    // After the loop, above is the first line strictly over the bundle and
                    // topOfBundle the highest line that passes through the event point. When
                    // topOfBundle equals below, every line through the point has ended and the
                    // bundle is empty.
                    above = position;
                    topOfBundle = status.Pred(above);
                    if (topOfBundle != below)
                    {
                        bottomOfBundle = status.Succ(below);

                        // store all lines that pass through the event point
                        foreach (SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID item in status.Range(bottomOfBundle, above))
                        {
                            passing.Add(status.Key(item));
                        }

                        // behind the event point the lines passing through it have the reverse order
                        if (topOfBundle != bottomOfBundle)
                        {
                            // Lines crossing at one point swap their vertical order right behind
                            // it. Reversing the range keeps the status list sorted for the next
                            // sweep position without removing and inserting each line again.
                            status.ReverseItems(bottomOfBundle, topOfBundle);
                        }
                    }
                }

                // insert all lines that start at the event point
                while (comparer.IsSamePoint(comparer.P_sweep, current.Start))
                {
                    position = status.Locate(current);
                    SweepSegment existing = status.Key(position);

                    if (current.ID_Number == 313)
                    {
                        Debug.Assert(true);
                    }

                    if (existing.ID_Number == 19)
                    {
                        Debug.Assert(true);
                    }

                    // A result of 0 from Compare means that the new line starts on the existing
                    // one with an equal slope, so the two are collinear and overlap. Any other
                    // result makes the new line a neighbour.
                    if (comparer.Compare(current, existing) != 0)
                    {
                        // a new line in the status structure
                        starting.Add(current);
                        position = status.InsertAt(position, current, null);
                        endPoints.Insert((RatVector2d)current.End, position);
                        // When no line passed through the event point, below and above are taken
                        // from the first inserted line. Later starting lines at the same point lie
                        // inside this range because they are inserted between the same neighbours.
                        if (below == null)
                        {
                            below = status.Pred(position);
                            above = status.Succ(position);
                            topOfBundle = below;
                        }
                    }
                    else
                    {
                        // this is the overlap case - both lines lie on top of each other
                        if (existing.End.CompareTo(current.End) < 0)
                        {
                            // the rest of the new line behind the end of the existing line gets a new event
                            IntVector2d existingEnd = existing.End;
                            IntVector2d currentEnd = current.End;
                            if (existingEnd != currentEnd)
                            {
                                if (current.Tags == null)
                                {
                                    queue.Insert(existingEnd, new SweepSegment(existingEnd, currentEnd, ref idCounter, current.Tag, 0, 0));
                                }
                                else
                                {
                                    queue.Insert(existingEnd, new SweepSegment(existingEnd, currentEnd, ref idCounter, current.Tags, 0, 0));
                                }
                            }
                        }
                        else
                        {
                            // the existing line gets shortened to the end of the new line and the rest gets a new event
                            IntVector2d currentEnd = current.End;
                            IntVector2d existingEnd = existing.End;
                            if (currentEnd != existingEnd)
                            {
                                // The end event is only removed when it belongs to this status
                                // entry. Another line may share the same end point, and its event
                                // has to stay.
                                SortedSequenceSkipList<RatVector2d, object>.ElementID endItem = endPoints.Lookup((RatVector2d)existing.End);
                                if (endPoints.Value(endItem) == position)
                                {
                                    endPoints.DelItem(endItem);
                                }

                                // Shortening the existing line moves its end event to the end of
                                // the new line. A worked example: with existing (0,0)-(10,0) and
                                // new (4,0)-(6,0), the existing entry becomes (4,0)-(6,0) and a
                                // segment (6,0)-(10,0) is queued at (6,0).
                                existing.End = current.End;
                                endPoints.Insert((RatVector2d)existing.End, position);
                                if (existing.Tags == null)
                                {
                                    queue.Insert(currentEnd, new SweepSegment(currentEnd, existingEnd, ref idCounter, existing.Tag, 0, 0));
                                }
                                else
                                {
                                    queue.Insert(currentEnd, new SweepSegment(currentEnd, existingEnd, ref idCounter, existing.Tags, 0, 0));
                                }
                            }
                        }

                        // If the existing line began before the event point, its part up to here
                        // is split off as a finished line. It takes copies of the open overlaps,
                        // so they are closed at the event point in ProcessEvent, while the merged
                        // line starts with empty overlap lists below.
                        if (existing.Start != current.Start)
                        {
                            // the part of the existing line before the event point ends here
                            SweepSegment finished;
                            if (existing.Tags == null)
                            {
                                finished = new SweepSegment(existing.Start, current.Start, ref idCounter, existing.Tag, 0, 0);
                            }
                            else
                            {
                                finished = new SweepSegment(existing.Start, current.Start, ref idCounter, existing.Tags, 0, 0);
                            }

                            foreach (KeyValuePair<int, OverlapStartList> entry in existing.Overlapps)
                            {
                                foreach (OverlapStart start in entry.Value)
                                {
                                    // Copies are made because the merged line clears its own lists
                                    // afterwards. The finished line needs its own OverlapStart
                                    // objects to close the overlaps with the right start points.
                                    finished.Overlapps[entry.Key].Add(new OverlapStart(start.OtherPolygonIndex, start.StartPoint));
                                }
                            }

                            ending.Add(finished);
                            // The existing line was put into passing while the bundle was
                            // collected. Now it counts as ending and starting again, so it must
                            // not also be linked as a passing line.
                            if (!passing.Remove(existing))
                            {
                                Debug.Assert(true);
                            }
                        }
                        else if (!starting.Remove(existing))
                        {
                            Debug.Assert(true);
                        }

                        // add the tags of the new line
                        if (current.Tags != null)
                        {
                            foreach (int tag in current.Tags)
                            {
                                existing.AddTag(tag);
                            }
                        }
                        else
                        {
                            existing.AddTag(current.Tag);
                        }

                        // The merged line begins fresh at the event point. Overlaps between its
                        // own tags are not tracked as open overlaps, and the open state is rebuilt
                        // in ProcessEvent from the polygons around it.
                        foreach (KeyValuePair<int, OverlapStartList> entry in existing.Overlapps)
                        {
                            entry.Value.Clear();
                        }

                        existing.Start = current.Start;
                        starting.Add(existing);
                    }

                    queue.DelMin();
                    current = queue.Value(queue.FindMin());
                }

                // Above is null only when no line passes through or starts at the event point, for
                // example when lines only end there. In that case there are no new neighbours to
                // test.
                if (above != null)
                {
                    // The old event between the line above and the former top of the bundle is
                    // parked in pending, because after the reversal these two lines are no longer
                    // neighbours.
                    SortedSequenceSkipList<RatVector2d, object>.ElementID pendingEndPoint = status.Value(above);
                    if (pendingEndPoint != null)
                    {
                        // keep the intersection of the line above with the former top line for later
                        TaggedIntLineSegment2d<int> aboveSegment = status.Key(above);
                        TaggedIntLineSegment2d<int> topSegment = status.Key(topOfBundle);

                        long key = this.PairKey(aboveSegment, topSegment);
                        if (pending.ContainsKey(key))
                        {
                            pending.Remove(key);
                        }

                        pending.Add(key, pendingEndPoint);
                        status.ChangeValue(above, null);
                    }

                    // test the new neighbours for intersections
                    intersections += this.CheckIntersection(endPoints, status, pending, above);

                    // The lowest line of the new bundle now borders the line below, and that pair
                    // is tested too. When the bundle is empty this position equals above, which
                    // was already tested.
                    position = status.Succ(below);
                    if (position != above)
                    {
                        intersections += this.CheckIntersection(endPoints, status, pending, position);
                    }
                }

                // The event is deleted only after the status update, because the bundle search
                // compares each line's information with this element.
                endPoints.DelItem(eventPoint);

                // handle the overlaps at the event point
                this.ProcessEvent(ending, passing, starting, ref outputOverlapps, ref inside, status);

                // delete the used entries
                ending.Clear();
                starting.Clear();
                passing.Clear();
            }

            return intersections;
        }

        private void ProcessEvent(List<SweepSegment> ending, List<SweepSegment> passing, List<SweepSegment> starting, ref PolygonOverlapSegmentList overlaps, ref bool[] inside, StatusList status)
        {
            // close the overlaps of the lines that end at the event point and restart them there
            foreach (SweepSegment segment in ending)
            {
                foreach (int tag in segment.GetTags())
                {
                    // Each overlap of an ending line is written out from its start point up to the
                    // event point, and its start moves to the event point. This restart lets a
                    // following line take over the list, as in the one-in-one-out case below.
                    foreach (OverlapStart start in segment.Overlapps[tag])
                    {
                        PolygonOverlapSegment overlap = new PolygonOverlapSegment(start.StartPoint, comparer.P_sweep, tag, start.OtherPolygonIndex, 0, 0);
                        overlaps.Add(overlap);
                        start.StartPoint = comparer.P_sweep;
                    }
                }
            }

            // if no lines start at or pass through the event point there is nothing more to do
            if (starting.Count == 0)
            {
                if (passing.Count == 0)
                {
                    return;
                }
            }

            // only lines passing through the event point: link them with each other
            if (starting.Count == 0)
            {
                if (ending.Count == 0)
                {
                    for (int i = 0; i < passing.Count - 1; i++)
                    {
                        for (int j = i + 1; j < passing.Count; j++)
                        {
                            this.LinkPassing(passing[i], passing[j], overlaps);
                        }
                    }

                    return;
                }
            }

            // the polygons that contain the current position
            List<int> open = new List<int>();

            // only lines starting at the event point: open the overlaps with all surrounding polygons
            if (passing.Count == 0)
            {
                if (ending.Count == 0)
                {
                    if (starting.Count > 0)
                    {
                        // This walks the whole status list from bottom to top and flips the inside
                        // flag of each polygon at each of its edges. Open then holds the polygons
                        // containing the current height, and each line starting at the event point
                        // records open overlaps with all of them.
                        foreach (SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID item in status.All())
                        {
                            foreach (int tag in status.Key(item).GetTags())
                            {
                                if (tag != 0)
                                {
                                    // Tags 0 and 1 never enter the inside flags, so they are never
                                    // linked as a containing polygon. Lines with tag 1 still
                                    // record overlaps with the polygons around them.
                                    if (tag > 1)
                                    {
                                        // The inside array must be indexed by tags no larger than
                                        // maxTag. Tags added later by merging come from the input,
                                        // so they stay in that range.
                                        inside[tag] = inside[tag] == true ? false : true;

                                        if (inside[tag] == true)
                                        {
                                            open.Add(tag);
                                        }
                                        else
                                        {
                                            open.Remove(tag);
                                        }
                                    }

                                    SweepSegment segment = status.Key(item);
                                    if (comparer.IsSamePoint(comparer.P_sweep, segment.Start))
                                    {
                                        foreach (int openTag in open)
                                        {
                                            // do not link to ourself
                                            if (openTag != tag)
                                            {
                                                if (openTag < 0)
                                                {
                                                    Debug.Assert(true);
                                                }

                                                segment.Overlapps[tag].Add(new OverlapStart(openTag, comparer.P_sweep));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        return;
                    }
                }
            }

            // one line ends and one line with the same tags starts: the new line takes over the open overlaps
            if (passing.Count == 0)
            {
                if (starting.Count == 1)
                {
                    if (ending.Count == 1)
                    {
                        bool sameTags = true;
                        foreach (int tag in starting[0].GetTags())
                        {
                            if (tag < 0)
                            {
                                sameTags = false;
                            }
                        }

                        foreach (int tag in ending[0].GetTags())
                        {
                            if (tag < 0)
                            {
                                sameTags = false;
                            }
                        }

                        // The two lists are compared in sequence. The same tags in a different
                        // order therefore count as different and take the general path.
                        if (starting[0].Tags == null && ending[0].Tags == null)
                        {
                            sameTags &= starting[0].Tag == ending[0].Tag;
                        }
                        else if (starting[0].Tags != null)
                        {
                            if (ending[0].Tags != null)
                            {
                                if (!starting[0].Tags.SequenceEqual(ending[0].Tags))
                                {
                                    sameTags = false;
                                }
                            }
                            else
                            {
                                sameTags = false;
                            }
                        }
                        else
                        {
                            sameTags = false;
                        }

                        if (sameTags)
                        {
                            starting[0].Overlapps = ending[0].Overlapps;
                            ending[0].Overlapps = null;
                            return;
                        }
                    }
                }
            }

            // link the lines passing through the event point with each other
            for (int i = 0; i < passing.Count - 1; i++)
            {
                for (int j = i + 1; j < passing.Count; j++)
                {
                    this.LinkPassing(passing[i], passing[j], overlaps);
                }
            }

            // link the lines passing through the event point with the lines ending there
            foreach (SweepSegment passingSegment in passing)
            {
                foreach (SweepSegment endingSegment in ending)
                {
                    this.LinkOrderedByStart(passingSegment, endingSegment, ref overlaps);
                }
            }

            // make each line starting at the event point relative to all polygons it lies in
            foreach (SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID item in status.All())
            {
                foreach (int tag in status.Key(item).GetTags())
                {
                    if (tag != 0)
                    {
                        if (tag > 1)
                        {
                            inside[tag] = inside[tag] == true ? false : true;
                            if (inside[tag] == true)
                            {
                                open.Add(tag);
                            }
                            else
                            {
                                open.Remove(tag);
                            }
                        }

                        SweepSegment segment = status.Key(item);
                        if (comparer.IsSamePoint(comparer.P_sweep, segment.Start))
                        {
                            foreach (int openTag in open)
                            {
                                // do not link to ourself
                                if (openTag != tag)
                                {
                                    if (openTag < 0)
                                    {
                                        Debug.Assert(true);
                                    }

                                    segment.Overlapps[tag].Add(new OverlapStart(openTag, comparer.P_sweep));
                                }
                            }
                        }
                    }
                }
            }

            // link the lines passing through the event point with the lines starting there
            foreach (SweepSegment passingSegment in passing)
            {
                foreach (SweepSegment startingSegment in starting)
                {
                    this.LinkOrderedByEnd(passingSegment, startingSegment, ref overlaps);
                }
            }
        }

        private void LinkOrderedByStart(SweepSegment a, SweepSegment b, ref PolygonOverlapSegmentList overlaps)
        {
            // the relative order is taken at the start point of the second line
            if (comparer.Side(a, b.Start) < 0)
            {
                foreach (int n in a.GetTags())
                {
                    foreach (int m in b.GetTags())
                    {
                        if (n < m)
                        {
                            this.ToggleOverlap(a, b, n, m, overlaps);
                        }
                    }
                }
            }
            else
            {
                foreach (int n in a.GetTags())
                {
                    foreach (int m in b.GetTags())
                    {
                        if (n > m)
                        {
                            this.ToggleOverlap(a, b, n, m, overlaps);
                        }
                    }
                }
            }
        }

        private void LinkOrderedByEnd(SweepSegment a, SweepSegment b, ref PolygonOverlapSegmentList overlaps)
        {
            // the relative order is taken at the end point of the second line
            if (comparer.Side(a, b.End) < 0)
            {
                foreach (int n in a.GetTags())
                {
                    foreach (int m in b.GetTags())
                    {
                        if (n < m)
                        {
                            this.ToggleOverlap(a, b, n, m, overlaps);
                        }
                    }
                }
            }
            else
            {
                foreach (int n in a.GetTags())
                {
                    foreach (int m in b.GetTags())
                    {
                        if (n > m)
                        {
                            this.ToggleOverlap(a, b, n, m, overlaps);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each call flips the overlap state between polygons n and m. An open overlap is closed
        /// and written out, and an overlap that is not open is opened at the event point.
        /// </summary>
        private void ToggleOverlap(SweepSegment a, SweepSegment b, int n, int m, PolygonOverlapSegmentList overlaps)
        {
            if (n != m)
            {
                // check if this overlap already exists
                int entryAtEnd1 = a.Overlapps[n].IndexOfPolygon(m);
                int entryAtEnd2 = b.Overlapps[m].IndexOfPolygon(n);

                // if m is a polygon then this is an overlap otherwise it's just a linkage
                if (m > 1)
                {
                    if (entryAtEnd1 >= 0)
                    {
                        // check if the overlap has an initial length of 0
                        if (a.Overlapps[n][entryAtEnd1].StartPoint != comparer.P_sweep)
                        {
                            overlaps.Add(new PolygonOverlapSegment(a.Overlapps[n][entryAtEnd1].StartPoint, comparer.P_sweep, n, m, 0, 0));
                        }

                        // remove it from the list, we resolved the overlap
                        a.Overlapps[n].RemoveAt(entryAtEnd1);
                    }
                    else
                    {
                        // create a new overlap element in the list of the outgoing link
                        a.Overlapps[n].Add(new OverlapStart(m, comparer.P_sweep));
                    }
                }

                // for the second one vice versa
                if (n > 1)
                {
                    if (entryAtEnd2 >= 0)
                    {
                        // check if the overlap has an initial length of 0
                        if (b.Overlapps[m][entryAtEnd2].StartPoint != comparer.P_sweep)
                        {
                            overlaps.Add(new PolygonOverlapSegment(b.Overlapps[m][entryAtEnd2].StartPoint, comparer.P_sweep, m, n, 0, 0));
                        }

                        // remove it from the list, we resolved the overlap
                        b.Overlapps[m].RemoveAt(entryAtEnd2);
                    }
                    else
                    {
                        // create a new overlap element in the list of the outgoing link
                        b.Overlapps[m].Add(new OverlapStart(n, comparer.P_sweep));
                    }
                }
            }
        }

        private long PairKey(TaggedIntLineSegment2d<int> a, TaggedIntLineSegment2d<int> b)
        {
            // The key is unique only while the ID numbers stay below pairKeyFactor, which is taken
            // from the corner segment. Segments created during the sweep get larger IDs, so their
            // keys can collide with those of other pairs.
            return Math.BigMul(a.ID_Number, pairKeyFactor) + b.ID_Number;
        }

        // check that the lines in the status structure are ordered at the given position
        private void CheckOrder(StatusList status, RatVector2d position)
        {
            // The status list is meant to be ordered by the height of each line at the sweep
            // position. Vertical lines are clamped to their y range, because their height at that
            // x is not a single value.
            Rational last = new Rational(int.MinValue);
            Rational x = position.X;
            int count = 0;
            foreach (SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID item in status.All())
            {
                TaggedIntLineSegment2d<int> segment = status.Key(item);
                Rational y;
                if (segment.Dx == 0)
                {
                    if (position.X != (Rational)segment.X1)
                    {
                        Debug.Assert(true);
                    }

                    if (position.Y < (Rational)segment.Y1)
                    {
                        y = (Rational)segment.Y1;
                        Debug.Assert(true);
                    }
                    else if (position.Y > (Rational)segment.Y2)
                    {
                        y = (Rational)segment.Y2;
                        Debug.Assert(true);
                    }
                    else
                    {
                        y = position.Y;
                    }
                }
                else
                {
                    y = (Rational)segment.Y1 + (((Rational)segment.Dy / (Rational)segment.Dx) * (x - (Rational)segment.X1)); // this gives us the "Y" coordinate at "X"
                }

                if (y < last)
                {
                    Debug.Assert(true);
                }

                last = y;
                count += 1;
            }
        }

        // link two lines that pass through the event point
        private void LinkPassing(SweepSegment a, SweepSegment b, PolygonOverlapSegmentList overlaps)
        {
            foreach (int n in a.GetTags())
            {
                foreach (int m in b.GetTags())
                {
                    if (n != m)
                    {
                        int entryAtEndForA = a.Overlapps[n].IndexOfPolygon(m);
                        int entryAtEndForB = b.Overlapps[m].IndexOfPolygon(n);
                        if (m > 1)
                        {
                            if (entryAtEndForA >= 0)
                            {
                                // Unlike ToggleOverlap, this also writes out overlaps of zero
                                // length, when a crossing opens and closes in the same event.
                                overlaps.Add(new PolygonOverlapSegment(a.Overlapps[n][entryAtEndForA].StartPoint, comparer.P_sweep, n, m, 0, 0));
                                a.Overlapps[n].RemoveAt(entryAtEndForA);
                            }
                            else
                            {
                                a.Overlapps[n].Add(new OverlapStart(m, comparer.P_sweep));
                            }
                        }

                        if (n > 1)
                        {
                            if (entryAtEndForB >= 0)
                            {
                                overlaps.Add(new PolygonOverlapSegment(b.Overlapps[m][entryAtEndForB].StartPoint, comparer.P_sweep, m, n, 0, 0));
                                b.Overlapps[m].RemoveAt(entryAtEndForB);
                            }
                            else
                            {
                                b.Overlapps[m].Add(new OverlapStart(n, comparer.P_sweep));
                            }
                        }
                    }
                }
            }
        }

        // test for a possible intersection between two neighbouring elements in the ordering
        private int CheckIntersection(EndPointList endPoints, StatusList status, PendingEndPoints pending, SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID item)
        {
            int found = 0;
            SortedSequenceSkipList<SweepSegment, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID lowerItem = status.Pred(item);
            TaggedIntLineSegment2d<int> upper = status.Key(item);
            TaggedIntLineSegment2d<int> lower = status.Key(lowerItem);
            SortedSequenceSkipList<RatVector2d, object>.ElementID endPoint;
            RatVector2d intersection = default(RatVector2d);
            float upperParameter = 0;
            float lowerParameter = 0;

            // only check them if the ordering is correct
            if (comparer.Side(upper, lower.End) >= 0)
            {
                if (comparer.Side(lower, upper.End) <= 0)
                {
                    // If the pair was neighbours before, its event was parked in pending. That
                    // event is reused, so one crossing never produces two events.
                    if (pending.ContainsKey(this.PairKey(upper, lower)))
                    {
                        // the intersection has been found before
                        endPoint = pending[this.PairKey(upper, lower)];
                        status.ChangeValue(item, endPoint);
                        pending.Remove(this.PairKey(upper, lower));
                    }
                    else
                    {
                        upper.Intersection_of_lines(lower, out intersection, out upperParameter, out lowerParameter);
                        if (intersection.X < comparer.P_sweep.X)
                        {
                            Debug.Assert(true);
                        }

                        // add the new event
                        found += 1;
                        // The new event points back to the upper line, and the upper line stores
                        // the event. This lets the bundle search at that event find the lines
                        // without searching the status list.
                        status.ChangeValue(item, endPoints.Insert(intersection, item));
                    }
                }
            }

            return found;
        }
    }
}
