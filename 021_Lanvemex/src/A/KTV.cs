/*
 * Provides the helper objects behind KTV's grading-point queries. Small selector and predicate
 * classes each capture one value (a key, a size, a point pair) and test lines, shapes or
 * dimensionings against it. Three lazy sequences walk the other grading points of a point's fabric
 * piece. Each sequence keeps its owning KTV and its inputs in public fields, which must be set
 * before enumeration. The loop runs only while the sequence is iterated, and each GetEnumerator
 * call reads the piece's grading points again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shapes;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	internal sealed partial class KTV : IGradingPointBusiness
	{
		internal sealed partial class bn
		{
			/// <summary>
			/// Keys a line by the control point under its start shape point, not by the line's own
			/// Key.
			/// </summary>
			internal Key16 SelectStartKey(ITableItemShapeLineViewModel line)
			{
				return line.StartShapePoint.ControlPoint.Key;
			}

			internal bool IsDimensioningShape(ITableItemShapeLineViewModel line)
			{
				return line.UserShape.ShapeType == ShapeType.Dimensioning;
			}

			/// <summary>
			/// The result depends on the view model's own GetHashCode, so two distinct line objects
			/// group apart unless that method is overridden.
			/// </summary>
			internal int SelectHashCode(ITableItemShapeLineViewModel line)
			{
				return line.GetHashCode();
			}

			/// <summary>
			/// Returns the same start-point key as SelectStartKey.
			/// </summary>
			internal Key16 SelectStartKeyForGrouping(ITableItemShapeLineViewModel line)
			{
				return line.StartShapePoint.ControlPoint.Key;
			}

			internal bool IsDimensioningShapeForGrouping(ITableItemShapeLineViewModel line)
			{
				return line.UserShape.ShapeType == ShapeType.Dimensioning;
			}

			internal int SelectHashCodeForGrouping(ITableItemShapeLineViewModel line)
			{
				return line.GetHashCode();
			}

			internal Key16 SelectStartKeyForLookup(ITableItemShapeLineViewModel line)
			{
				return line.StartShapePoint.ControlPoint.Key;
			}

			/// <summary>
			/// A point is rejected only when it is both inactive and has partners; any point with
			/// no partners passes whatever its IsActive value.
			/// </summary>
			internal bool IsActiveOrUnpartnered(ITableItemGradingPointViewModel gradingPoint)
			{
				return gradingPoint.IsActive || gradingPoint.HasNoPartners;
			}
		}

		/// <summary>
		/// Compares against the line's own Key, unlike the start-point selectors in bn, using
		/// Key16.Equals.
		/// </summary>
		private sealed class PreviousShapeLineKeyMatch
		{
			public Key16 prevShapeLineKey;

			internal bool Matches(ITableItemShapeLineViewModel line)
			{
				Key16 key = line.Key;
				return key.Equals(prevShapeLineKey);
			}
		}

		private sealed class PreviousMainKeyMatch
		{
			public Key16 previousMainKey;

			internal bool Matches(ITableItemShapeLineViewModel line)
			{
				Key16 key = line.Key;
				return key.Equals(previousMainKey);
			}
		}

		/// <summary>
		/// Matches on orientation plus an endpoint pair in either order. For example, with source
		/// key A and target key B, a dimensioning running B to A matches just as A to B does,
		/// provided IsHorizontal agrees.
		/// </summary>
		private sealed class ControlDimensioningMatch
		{
			public bool isHorizontal;

			public ITableItemGradingPointViewModel sourceGradingPoint;

			public ITableItemGradingPointViewModel targetGradingPoint;

			internal bool Matches(ITableItemControlDimensioningViewModel dimensioning)
			{
				return dimensioning.IsHorizontal == isHorizontal
					&& ((dimensioning.OLGPStart.Key == sourceGradingPoint.Key.Key && dimensioning.OLGPEnd.Key == targetGradingPoint.Key.Key)
						|| (dimensioning.OLGPStart.Key == targetGradingPoint.Key.Key && dimensioning.OLGPEnd.Key == sourceGradingPoint.Key.Key));
			}
		}

		/// <summary>
		/// Uses reference identity, so a different size object with equal contents does not match.
		/// </summary>
		private sealed class CurrentSizeShapeFilter
		{
			public IShapeSizeItemViewModel currentSize;

			internal bool Matches(ISingleShapeViewModel shape)
			{
				return (object)shape.Size == (object)currentSize;
			}
		}

		private sealed class CurrentSizeShapeSelector
		{
			public IShapeSizeItemViewModel currentSize;

			internal bool Matches(ISingleShapeViewModel shape)
			{
				return (object)shape.Size == (object)currentSize;
			}
		}

		private sealed class DimensionedEndPointsEnumerable : IEnumerable<ITableItemGradingPointViewModel>
		{
			public KTV owner;

			public ITableItemGradingPointViewModel sourceGradingPoint;

			public bool isHorizontal;

			public DimensionedEndPointsEnumerable(int state)
			{
			}

			public IEnumerator<ITableItemGradingPointViewModel> GetEnumerator()
			{
				return Enumerate(owner, sourceGradingPoint, isHorizontal);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// Yields every other point in the source's fabric piece that is tied to the source on
			/// the requested axis, in the piece's own order.
			/// </summary>
			private static IEnumerator<ITableItemGradingPointViewModel> Enumerate(KTV business, ITableItemGradingPointViewModel source, bool horizontal)
			{
				// Built once per enumeration, before the loop, and reused as the fallback
				// membership test for every candidate.
				List<ITableItemGradingPointViewModel> dimensionedPoints = business.acux(source, horizontal);
				foreach (ITableItemGradingPointViewModel possibleEndPoint in source.ParentFabricPiece.GradingPoints)
				{
					if ((object)possibleEndPoint == (object)source)
					{
						continue;
					}
					// This is looked up again for each candidate, and GetDimensionings always
					// receives the source rather than the candidate.
					KTV partBusiness = business.asi.GradingPointBusiness;
					IList<ITableItemDimensioningViewModel> dimensionings = partBusiness.GetDimensionings(source);
					// A concrete dimensioning counts when its axis matches and it joins source and
					// candidate in either direction.
					if (dimensionings.Any(dimensioning => dimensioning.ConcreteDimensionings.Any(concrete => IsBetween(concrete, source, possibleEndPoint, horizontal))))
					{
						yield return possibleEndPoint;
					}
					else if (dimensionedPoints.Contains(possibleEndPoint))
					{
						// Because this is an else branch, a candidate that passes both tests is
						// still yielded only once.
						yield return possibleEndPoint;
					}
				}
			}

			private static bool IsBetween(IConcreteDimensioningViewModel concrete, ITableItemGradingPointViewModel source, ITableItemGradingPointViewModel possibleEndPoint, bool horizontal)
			{
				return concrete.Dimensioning.IsHorizontal == horizontal
					&& ((concrete.OLGPStart.Key == source.Key.Key && concrete.OLGPEnd.Key == possibleEndPoint.Key.Key)
						|| (concrete.OLGPStart.Key == possibleEndPoint.Key.Key && concrete.OLGPEnd.Key == source.Key.Key));
			}
		}

		private sealed class DependentGradingPointsEnumerable : IEnumerable<ITableItemGradingPointViewModel>
		{
			public ITableItemGradingPointViewModel gradingPoint;

			public KTV owner;

			public bool orderFromHorizontal;

			public DependentGradingPointsEnumerable(int state)
			{
			}

			public IEnumerator<ITableItemGradingPointViewModel> GetEnumerator()
			{
				return Enumerate(owner, gradingPoint, orderFromHorizontal);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// An empty sequence results when the point is null or its reference grading point is
			/// fixed; otherwise each other point of the same piece is tested with AreDependent.
			/// </summary>
			private static IEnumerator<ITableItemGradingPointViewModel> Enumerate(KTV business, ITableItemGradingPointViewModel point, bool horizontal)
			{
				if (point == null)
				{
					yield break;
				}
				ITableItemRefGradingPoint refGradingPoint = point.RefGradingPoint;
				// A fixed reference point ends the sequence before any sibling is examined, so it
				// never reports dependents.
				if (refGradingPoint.IsFixed)
				{
					yield break;
				}
				foreach (ITableItemGradingPointViewModel other in point.ParentFabricPiece.GradingPoints)
				{
					if ((object)other == (object)point)
					{
						continue;
					}
					if (business.AreDependent(point, other, horizontal))
					{
						yield return other;
					}
				}
			}
		}

		private sealed class ConnectedGradingPointsEnumerable : IEnumerable<ITableItemGradingPointViewModel>
		{
			public ITableItemGradingPointViewModel gradingPoint;

			public KTV owner;

			public ConnectedGradingPointsEnumerable(int state)
			{
			}

			public IEnumerator<ITableItemGradingPointViewModel> GetEnumerator()
			{
				return Enumerate(owner, gradingPoint);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// Unlike the dependency walk, there is no null guard here, so the point must be
			/// non-null before iteration starts.
			/// </summary>
			private static IEnumerator<ITableItemGradingPointViewModel> Enumerate(KTV business, ITableItemGradingPointViewModel point)
			{
				foreach (ITableItemGradingPointViewModel other in point.ParentFabricPiece.GradingPoints)
				{
					if ((object)other == (object)point)
					{
						continue;
					}
					// ArePartners takes the query point first and the sibling second, in that
					// argument order.
					if (business.ArePartners(point, other))
					{
						yield return other;
					}
				}
			}
		}

		private sealed partial class KRV : IEnumerable<ITableItemGradingPointViewModel>, IEnumerable, IEnumerator<ITableItemGradingPointViewModel>, IDisposable, IEnumerator
		{
			private int state;

			private ITableItemGradingPointViewModel current;

			private int initialThreadId;

			private bool orderFromHorizontal;

			public bool orderFromHorizontalArgument;

			public KTV owner;

			private ITableItemGradingPointViewModel startPoint;

			public ITableItemGradingPointViewModel startPointArgument;

			private ITableItemGradingPointViewModel referencePoint;

			public ITableItemGradingPointViewModel referencePointArgument;

			private GradingPointDependencyOrientation orientation;

			private FixedDirectionType fixedDirection;

			private IShapeSizeItemViewModel currentSize;

			private ITableItemRefPositionInfoBaseViewModel startRefPosition;

			private ITableItemRefPositionInfoBaseViewModel endRefPosition;

			private List<ITableItemGradingPointViewModel> candidates;

			private IEnumerator<ITableItemGradingPointViewModel> enumerator;

			/// <summary>
			/// Stores the starting state and the creating thread's managed id together when the
			/// object is built.
			/// </summary>
			public KRV(int initialState)
			{
				state = initialState;
				initialThreadId = Environment.CurrentManagedThreadId;
			}

			void IDisposable.Dispose()
			{
				// AH is called only in states -3 and 1; in any other state Dispose does nothing.
				if (state == -3 || state == 1)
				{
					AH();
				}
			}
		}
	}
}
