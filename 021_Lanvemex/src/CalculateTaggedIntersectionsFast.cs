/*
 * Finds crossing points between integer line segments with a plane sweep in lexicographic point
 * order. Segment endpoints are sorted and merged into a point array, computed crossings go into a
 * sorted event list, and a skip list holds the segments cut by the sweep in order. Each pass takes
 * the next endpoint or event, sets the sweep point shared with the comparer, removes segments
 * ending there, reverses segments crossing there, inserts segments starting there, and tests only
 * the newly adjacent pairs. Pending events of pairs that stop being adjacent are parked in a
 * dictionary keyed by pair ids, so they are reused rather than found again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Lanvemex.Infrastructure.Datastructures;
using Lanvemex.Infrastructure.Graphics;
using Lanvemex.Infrastructure.Numbers;

namespace
Lanvemex.Components.Infrastructure.Algorithms.IntLines {
	public static class CalculateTaggedIntersectionsFast {
		/// <summary>
		/// Returns the number of reported crossings, or 0 when the list is empty or all segments
		/// have zero length. cb, when not null, gets (segment count, index) while the input is
		/// read, then (x extent, sweep x offset from minx).
		/// </summary>
		public static long CalculateAllIntersections(List<TaggedIntLineSegment2d<Int32>> lineSegments,
				out List<TaggedRatIntersection2d> intersections, ProgressCallback cb) {
			var lineComp = new LineComparer();
			intersections= new List<TaggedRatIntersection2d>();
			if(lineSegments.Count== 0) {
				return 0;
			}
			
			// events - intersection points found so far. Sorted lex.
			var events = new MyRBTree(null);
			// sweepline
			var sweepline = new SweepStatus(lineComp);
			// map between pairs of segments and already found intersection points
			var pairNumbers= new MyDict();

			//  prepare sorted endpoints
			int maxBits= 1;
			Int32 minx= Int32.MaxValue;
			Int32 maxX= Int32.MinValue;
			Int32 miny= Int32.MaxValue;
			Int32 maxY= Int32.MinValue;
			
			// Each segment adds at most two points. pts and leftSegs are parallel arrays:
			// leftSegs[i] holds the segments whose lexicographically smaller end is pts[i].
			int numEvents = lineSegments.Count * 2;
			var pts= new IntVector2d[numEvents];
			var leftSegs= new List<TaggedIntLineSegment2d<Int32>>[numEvents];

			int p= 0;
			// A segment's start is not written again when it equals the previous segment's end, as
			// in a connected polyline. Other duplicates are merged after sorting.
			IntVector2d lastPoint= new IntVector2d(Int32.MinValue, Int32.MinValue);
			int curLineID = 0;
			for(int ii= 0; ii < lineSegments.Count; ++ii) {
				// Runs on indices that are multiples of 4096, including 0.
				if((ii & 0xfff) == 0 && cb != null) {
					cb(lineSegments.Count, ii);
				}
				
				var curSeg= lineSegments[ii];
				if(curSeg.Start != curSeg.End) {
					curLineID++;
					var startPoint= curSeg.Start;
					var endPoint= curSeg.End;
					// calc number of points
					if(lastPoint != startPoint) {
						pts[p++]= startPoint;
					}
					pts[p++]= endPoint;
					lastPoint= endPoint;

					// store tagged smallest line segment
					if(startPoint.CompareTo(endPoint) > 0) {
						// if isn't sorted lex we swap its endpoints
						var ttls= new TaggedIntLineSegment2d<Int32>(endPoint, startPoint,
														curSeg.Tag, curSeg.EndTag, curSeg.StartTag);
						// The copy has its endpoints and end tags swapped, so Start is the
						// lexicographically smaller end. It is filed under p - 1, the point just
						// written, which is its new start.
						ttls.ID_Number = curLineID - 1; // calc ids start at 0
						minx= Math.Min(minx, endPoint.X);
						maxX= Math.Max(maxX, startPoint.X);
						if(leftSegs[p - 1] == null) {
							leftSegs[p - 1]= new List<TaggedIntLineSegment2d<Int32>>();
						}
						leftSegs[p - 1].Add(ttls);
					} else {
						// The id is written on the object from the input list itself.
						curSeg.ID_Number= curLineID - 1;
						minx= Math.Min(minx, startPoint.X);
						maxX= Math.Max(maxX, endPoint.X);
						// p - 2 holds the start either because it was just written or, when it was
						// skipped, because the previous end written there equals it.
						if(leftSegs[p - 2] == null) {
							leftSegs[p - 2]= new List<TaggedIntLineSegment2d<Int32>>();
						}
						leftSegs[p - 2].Add(curSeg);
					}
					//create bounding box of all line segments
					miny= Math.Min(miny, startPoint.Y);
					maxY= Math.Max(maxY, startPoint.Y);
					miny= Math.Min(miny, endPoint.Y);
					maxY= Math.Max(maxY, endPoint.Y);
				}
			}

			if(p == 0) {
				return 0; // no segments greater 0 left
			}
			
			// Sorts the points and moves each leftSegs list along with its point.
			Array.Sort(pts, leftSegs, 0, p);
			// Compacts the points in place so each point occurs once, appending a duplicate's
			// segment lists to the kept entry. For example, points (0,0),(0,0),(1,2) leave p = 2.
			int pi2= 1;
			for(int pi= 1; pi < p; ++pi) {
				if(pts[pi2 - 1] != pts[pi]) {
					pts[pi2]=pts[pi];
					leftSegs[pi2]= leftSegs[pi];
					pi2++;
				} else {
					// merge segments starting at equal points
					if(leftSegs[pi2 - 1] == null) {
						leftSegs[pi2 - 1]= leftSegs[pi];
					} else if(leftSegs[pi] != null) {
						leftSegs[pi2 - 1].AddRange(leftSegs[pi]);
					}
				}
			}
			p= pi2;
				

			if((minx > maxX) || (miny > maxY)) {
				return -1; // no valid bbox, all lines are degenerate.
			}
			// find a power of 2 bounding all coordinates
			int tmax= 1 << 10;
			// Doubles tmax from 1024 until it exceeds the absolute value of every bounding-box
			// coordinate. The long casts keep Math.Abs from throwing on Int32.MinValue. For
			// coordinates in [-1500, 900], tmax ends at 2048.
			try {
				while((Math.Abs((long)minx) >= tmax)
					|| (Math.Abs((long)miny) >= tmax) 
					|| (Math.Abs((long)maxX) >= tmax) 
					|| (Math.Abs((long)maxY) >= tmax)) {
					tmax <<= 1;
				}
			} catch {
			}
			

			// Indexed like pts. For a point, it holds the status node of a segment ending there,
			// so that node is found without a search when the point is processed.
			var nodeRefs = new SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID[p];
			if(cb != null) {
				cb(maxX - minx, 0);
			}

			//create sentinel segments above and below all segments
			var highSeg= new TaggedIntLineSegment2d<Int32>(new IntVector2d(-tmax, -tmax), new IntVector2d(tmax, -tmax),
											0, -1, -2);
			// Horizontal sentinels at y = -tmax and y = tmax lie beyond every input coordinate and
			// are never reached as ends, so Succ and Pred on a real segment find a neighbour.
			var lowSeg= new TaggedIntLineSegment2d<Int32>(new IntVector2d(-tmax, tmax), new IntVector2d(tmax, tmax), 
											0, -3, -4);
			// Must be set before inserting, because the comparer only orders a pair in which one
			// segment starts at _sweep.
			lineComp._sweep= new RatVector2d(highSeg.Start); 

			var highid= sweepline.Insert(lowSeg, null);

			var lowid= sweepline.Insert(highSeg, null);

			int numEvents2= 0;

			int curPoint= 0;
			// Each pass handles the smaller of the next unprocessed point and the smallest pending
			// event. When both are equal, the pass is an event that also inserts the point's
			// starting segments, and both are consumed at the end.
			while((curPoint < p) || !events.IsEmpty()) {

				List<TaggedIntLineSegment2d<Int32>> curleftSegs= null;
				var curEvent= events.Min();
				bool thereIsAnEvent= true;
				if(curPoint < p) {
					IntVector2d curpt= pts[curPoint];
					if(curEvent != null) {
						var evpt= events.Key(curEvent);
						if(curpt < evpt) {
							lineComp._sweep= new RatVector2d(curpt);
							curleftSegs= leftSegs[curPoint];
							thereIsAnEvent= false;
						} else {
							lineComp._sweep= evpt;
							thereIsAnEvent= true;
							if(curpt == evpt) {
								curleftSegs= leftSegs[curPoint];
							}
						}
					} else {
						lineComp._sweep= new RatVector2d(curpt);
						curleftSegs= leftSegs[curPoint];
						thereIsAnEvent= false;
					}
				} else {
					lineComp._sweep= events.Key(curEvent);
					thereIsAnEvent= true;
				}
	
				
				// Calls cb every 4096 passes.
				numEvents2++;
				if(numEvents2 == 4096) {
					numEvents2= 0;
					if(cb != null) {
						cb(maxX - minx, lineComp._sweep.X.ToInt32(null) - minx);
					}
				}
				
				// 1. Find the sweepline node at the current point
				SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID curID;
				// An event stores the status node that precedes its partner in the pair that
				// produced it. An endpoint uses the node recorded when a segment ending there was
				// inserted. Failing both, the status is searched for a segment through the sweep
				// point.
				if(thereIsAnEvent) {
					curID= (SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID) events.Value(curEvent);
				} else {
					curID= nodeRefs[curPoint];
				}
				if(curID == null) {
					curID= sweepline.FindIDForSegment(lineComp._sweep);
				}

				// 2. Remove segments ending at the current intersection point, swap their order.
				SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID curLow = null;
				SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID tmp2 = null;
				SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID tmp1 = null;
				if(curID != null) {
					if(thereIsAnEvent) {
						// Nodes whose value is this event form the bundle of segments meeting
						// here. This walks to the last of them, and curLow becomes the first
						// segment after the bundle.
						while(sweepline.Value(curID) == curEvent) {
							curID= sweepline.Succ(curID);
						}
					}
					curLow= sweepline.Succ(curID);
										
					// A pending event between the bundle's last segment and curLow is parked under
					// the pair's key, because the reversal below separates them.
					var key0= sweepline.Value(curID);
					if(key0 != null) {
						var lineseg1= sweepline.Key(curID);
						var lineseg2= sweepline.Key(curLow);
						long hash= PackPair(lineseg1, lineseg2, curLineID);
						if(pairNumbers.ContainsKey(hash)) {
							pairNumbers.Remove(hash);
						}
						pairNumbers[hash]= key0;
					}
					// Walks back through the bundle, deleting segments that end at the sweep point
					// and clearing the event link of the rest. For a plain endpoint, the body runs
					// once.
					do {
						var endPointIT= sweepline.Key(curID);
						if(lineComp.Compare(lineComp._sweep, endPointIT.End)) {
							var nodeStart = sweepline.Pred(curID);

							sweepline.DelItem(curID);

							curID = nodeStart;
						} else {
							sweepline.ChangeValue(curID, null);
							curID = sweepline.Pred(curID);
						}
					} while(thereIsAnEvent && (sweepline.Value(curID) == curEvent));
					// tmp2 is the node before the bundle and tmp1 the first survivor. The
					// survivors are reversed, since segments crossing at one point swap order
					// after it. For example, bundle A, B, C with B ending here becomes C, A.
					tmp2= curID;

					tmp1= sweepline.Succ(tmp2);
					if(tmp1 != curLow) {
						var tmp3= sweepline.Pred(curLow);
						sweepline.ReverseItems(tmp1, tmp3);
					}
				}

				// 3. Insert segments starting at the current point
				if(curleftSegs != null) {
					var enm1= curleftSegs.GetEnumerator();
					while(enm1.MoveNext()) {
						var ttls= enm1.Current;
						TaggedIntLineSegment2d<Int32> aboveSegment= null;
						curID= null;
						// If the new segment ranks at or below tmp2's successor and ties with
						// tmp2, that successor is used as the position instead of calling Locate.
						if(tmp2 != null) {
							var abovenode= sweepline.Succ(tmp2);
							var abovesegment= sweepline.Key(abovenode);
							if(lineComp.Compare(ttls, abovesegment) <= 0) {
								var lowersegment= sweepline.Key(tmp2);
								if(lineComp.Compare(ttls, lowersegment) == 0) {
									curID= abovenode;
									aboveSegment= abovesegment;
								}
							}
						}
						if(curID == null) {
							curID= sweepline.Locate(ttls);
							aboveSegment= sweepline.Key(curID);
						}
						// A tie means the new segment starts on the other segment's line with an
						// equal slope, so the two overlap collinearly and the new one is not
						// inserted.
						if(lineComp.Compare(ttls, aboveSegment) != 0) {
							curID= sweepline.InsertAt(curID, ttls, null);
							// The end lies lexicographically after the start, so it is among the
							// unprocessed points. Recording its node lets that end find it
							// directly.
							int index= Array.BinarySearch(pts, curPoint, p - curPoint, ttls.End);
							nodeRefs[index]= curID;
							// When nothing was removed, the first inserted segment's predecessor
							// becomes tmp2, and its successor becomes tmp1 and curLow, so both new
							// adjacencies get tested.
							if(curLow == null) {
								curLow= sweepline.Succ(curID);
								tmp2= sweepline.Pred(curID);
								tmp1= curLow;
							}
						} else {
							// overlapping segment: insert its remaining part at the other segment's end
							var otherEnd= aboveSegment.End;
							var newEnd= ttls.End;
							if(otherEnd.CompareTo(newEnd) < 0) {
								int index= Array.BinarySearch(pts, curPoint, p - curPoint, otherEnd);
								var rest= new TaggedIntLineSegment2d<Int32>(otherEnd, newEnd, ttls.Tag, -5, -6);
								if(leftSegs[index] == null) {
									leftSegs[index]= new List<TaggedIntLineSegment2d<Int32>>();
								}
								leftSegs[index].Add(rest);
							}
						}
					}
				}

				// A pending event between tmp2 and its former neighbour is parked and its link
				// cleared before tmp2's new successor is tested.
				if(tmp2 != null) { 
				// 4. Compare new neighbours
				var key1= sweepline.Value(tmp2);
				if(key1 != null) {
					var seg1= sweepline.Key(tmp2);
					var seg2= sweepline.Key(tmp1);
					long hash= PackPair(seg1, seg2, curLineID);
					if(pairNumbers.ContainsKey(hash)) {
						pairNumbers.Remove(hash);
					}
					pairNumbers[hash]= key1;
					sweepline.ChangeValue(tmp2, null);
				}

				// calculate new intersections at neighbours.
				FindNewEvent(events, sweepline, pairNumbers, tmp2, lineComp, curLineID, ref intersections);
				// The second new adjacency is the segment before curLow paired with curLow. It is
				// skipped when that is the same pair as above.
				var lowersegid= sweepline.Pred(curLow);
				if(lowersegid != tmp2) {
					FindNewEvent(events, sweepline, pairNumbers, lowersegid, lineComp, curLineID, ref intersections);
				}
				}
				
				if(thereIsAnEvent) {
					// An endpoint at the event's position was handled in this pass, so it is
					// consumed too.
					if(pts[curPoint] == events.Key(curEvent)) {
						curPoint++;
					}
					events.DelItem(curEvent);
				} else {
					curPoint++;
				}
			}	
			return intersections.Count;
		}

		/// <summary>
		/// Keys an ordered pair of ids as first * numLines + second, which is unique while ids stay
		/// below numLines. For example, numLines 10 with ids 3 and 7 gives 37, and ids 7 and 3 give
		/// 73.
		/// </summary>
		private static long PackPair(TaggedIntLineSegment2d<int> seg1, TaggedIntLineSegment2d<int> seg2, int numLines) {
			return (long)seg1.ID_Number * numLines + seg2.ID_Number;
		}

		/// <summary>
		/// Orders status segments relative to _sweep, which the sweep loop updates before each
		/// pass.
		/// </summary>
		class LineComparer : IComparer<TaggedIntLineSegment2d<Int32>> {
			public RatVector2d _sweep;
			
			/// <summary>
			/// Lexicographic less-than: x first, then y.
			/// </summary>
			public bool Compare(RatVector2d v1, RatVector2d v2) {
				if(v1.X != v2.X) {
					return v1.X < v2.X;
				}
				return v1.Y < v2.Y;
			}
		
			/// <summary>
			/// Used as the test for whether the sweep point is a segment's end. It is true when v1
			/// cast to int equals v2, and also when either coordinate of v1 equals minus one.
			/// </summary>
			public bool Compare(RatVector2d v1, IntVector2d v2) {
				if(v1.X == Rational.MinusOne) {
					return true;
				}
				if(v1.Y == Rational.MinusOne) {
					return true;
				}
				if((int)v1.X == v2.X) {
					return (int)v1.Y == v2.Y;
				}
				return false;
			}

			/// <summary>
			/// Sign of Dy*(End.X - b.X) against Dx*(End.Y - b.Y), which gives the side of the
			/// segment's line that b lies on; the products are taken in 64 bits. For Dx = Dy = 2,
			/// End (2,2) and b (0,1), 4 against 2 gives 1.
			/// </summary>
			public int Compare(TaggedIntLineSegment2d<int> a, IntVector2d b) {
				long x= (long)a.Dy * (a.End.X - b.X);
				long y= (long)a.Dx * (a.End.Y - b.Y);
				if(x < y) {
					return -1;
				}
				if(x > y) {
					return 1;
				}
				return 0;
			}
		
			/// <summary>
			/// Same side test against a rational point, computed exactly.
			/// </summary>
			public Int32 Compare(TaggedIntLineSegment2d<Int32> ttls, RatVector2d pt) {
				Rational x= (new Rational(ttls.End.X)) - pt.X;
				Rational y= (new Rational(ttls.End.Y)) - pt.Y;
				Rational x1= ttls.Dy * x;
				Rational y1= ttls.Dx * y;
				if(x1 < y1) {
					return -1;
				}
				if(x1 > y1) {
					return 1;
				}
				return 0;
			}
				
			/// <summary>
			/// Cross-multiplies instead of dividing. On overflow, the error is logged and the
			/// slopes count as equal.
			/// </summary>
			public int CompareSlopes(TaggedIntLineSegment2d<int> a, TaggedIntLineSegment2d<int> b) {
				try {
					Int64 x1= checked(a.Dy * b.Dx); 
					Int64 x2= checked(a.Dx * b.Dy); 
					if(x1 < x2) {
						return -1;
					}
					if(x1 > x2) {
						return 1;
					}
					return 0;
				} catch(OverflowException ex) {
					Helper.WriteMessage(ex.ToString() + " Line comparison not working");
				}
				return 0;
			}

			/// <summary>
			/// If s1 starts at the sweep point, the result is the side of that start relative to
			/// s2, with slopes breaking a tie. If only s2 does, the mirrored test is negated.
			/// Otherwise the pair counts as equal.
			/// </summary>
			public int Compare(TaggedIntLineSegment2d<int> s1, TaggedIntLineSegment2d<int> s2) {
				if(Compare(_sweep, s1.Start)) {
					int res1= Compare(s2, s1.Start);
					if(res1 == 0) {
						return CompareSlopes(s1, s2);
					}
					return res1;
				}
				if(Compare(_sweep, s2.Start)) {
					int res= Compare(s1, s2.Start);
					if(res == 0) {
						return CompareSlopes(s1, s2);
					}
					return -res;
				}
				return 0;
			}

			/// <summary>
			/// Side of the sweep point relative to seg, but only when sweep equals _sweep;
			/// otherwise 0.
			/// </summary>
			public int WH(RatVector2d sweep, TaggedIntLineSegment2d<int> seg) {
				if(_sweep == sweep) {
					return Compare(seg, _sweep);
				}
				return 0;
			}
		}

		class SweepStatus : SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID> {
			public SweepStatus(IComparer<TaggedIntLineSegment2d<Int32>> a) : base(a) { }

			/// <summary>
			/// Returns the node whose segment passes through sg, or null when the descent reaches
			/// the bottom without a zero result.
			/// </summary>
			public SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d,
				object>.ElementID>.ElementID FindIDForSegment(RatVector2d sg) {
				int level;
				var ret= FindID(sg, out level);
				if(level >= 0) {
					return ret;
				}
				return null;
			}

			/// <summary>
			/// Descends from the header, advancing along a level while the sweep point lies on the
			/// positive side of the next segment. It stops at the first zero result, leaving level
			/// non-negative.
			/// </summary>
			SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID FindID(
					RatVector2d sg, out int level) {
				var x= header;
				SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID t= null;
				int r= 1;
				for(level = this.level; level >= 0; --level) {
					t= x.Forward[level];
					while(level == t.Level) {
						if(comp == null) {
							Debugger.Break();
							r= 1;
						} else {
							var lc = comp as LineComparer;
							if(lc != null) {
								r= lc.WH(sg, t.Key);
							}
						}
						if(r <= 0) {
							break;
						}
						x= t;
						t= x.Forward[level];
					}
					if(r == 0) {
						break;
					}
				}
				return t;
			}
		}
		
		/// <summary>
		/// Event queue: rational points, each mapped to the status node that produced it.
		/// </summary>
		class MyRBTree : SortedSequenceSkipList<RatVector2d, object> {
			public MyRBTree(IComparer<RatVector2d> a) : base(a) { }
		};
		/// <summary>
		/// Maps a PackPair key to the event parked while that pair was not adjacent.
		/// </summary>
		class MyDict : Dictionary<Int64, SortedSequenceSkipList<RatVector2d, object>.ElementID> { }

		public delegate void ProgressCallback(Int32 MaxnumSteps, Int32 currentStep);

		#region compute intersections
		/// <summary>
		/// Tests node0 against its successor and links node0 to the event at their crossing. It
		/// reuses a parked event for the pair, or an existing event at that point, rather than
		/// adding a duplicate.
		/// </summary>
		private static void FindNewEvent(MyRBTree events, SweepStatus sweepline, MyDict pairNumbers,
				SortedSequenceSkipList<TaggedIntLineSegment2d<Int32>, SortedSequenceSkipList<RatVector2d, object>.ElementID>.ElementID node0,
				LineComparer lineComp, int numLines, ref List<TaggedRatIntersection2d> result) {
			var node1= sweepline.Succ(node0);
			var sg1= sweepline.Key(node0);
			var sg2= sweepline.Key(node1);
			// Needs sg2's end on the non-positive side of sg1 and sg1's end on the non-negative
			// side of sg2; otherwise no event is made.
			if(lineComp.Compare(sg1, sg2.End) <= 0) {
				if(lineComp.Compare(sg2, sg1.End) >= 0) {
					long hash= PackPair(sg1, sg2, numLines);
					// A parked event means this crossing was already handled, so it is relinked
					// and removed from the dictionary.
					if(pairNumbers.ContainsKey(hash)) {
						var x0= pairNumbers[hash];
						sweepline.ChangeValue(node0, x0);
						var x1= pairNumbers.Remove(hash);
						return;
					}
					RatVector2d newpt= default(RatVector2d);
					float lamb1= 0;
					float lamb2= 0;
					bool ret= sg1.Intersection_of_lines(sg2, out newpt, out lamb1, out lamb2);
					// Crossings are only reported between segments with different tags; a point
					// that is an endpoint of both segments is a touch and is not reported.
					if(sg1.Tag != sg2.Tag) {
						bool b1= false;
						if(newpt == sg1.End) {
							if(newpt == sg2.End) {
								b1= true;
							} else {
								if(newpt == sg2.Start) {
									b1= true;
								}
							}
						} else {
							if(newpt == sg1.Start) {
								if(newpt == sg2.End) {
									b1= true;
								} else {
									if(newpt == sg2.Start) {
										b1= true;
									}
								}
							}
						}
						if(!b1) {
							result.Add(new TaggedRatIntersection2d(newpt, sg1.Tag, sg2.Tag, lamb1, lamb2));
						}
					}
					if(newpt.X < lineComp._sweep.X) {
						Debugger.Break();
					}
					// An existing event at newpt is looked up first, so all segments through one
					// point share a single event.
					sweepline.ChangeValue(node0, events.Lookup(newpt) ?? events.Insert(newpt, node0));
				}
			}
		}
		#endregion
	}
}
