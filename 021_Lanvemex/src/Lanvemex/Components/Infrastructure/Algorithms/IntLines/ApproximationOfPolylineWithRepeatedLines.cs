/*
 * Fits a polyline with a chain of integer step vectors, chosen from a supplied set, in which each
 * vector repeats several times in a row. The constructor runs Prepare, which orders, shifts and
 * mirrors the points and keeps the nonzero vectors, then BuildBoundaries, which records where the
 * polyline crosses each grid row and column, then seeds a bucket queue at the start state. Run is
 * a shortest-path search over states (row, column, segment count, vector index), with costs stored
 * in the shared grid. GetResult then asks FindBestEnd for the cheapest state near the target,
 * walks back from it to build runs of repeated vectors, and restores the signs that Prepare
 * removed. Callers use the constructor, then Run, then GetResult.
 */
using System.Collections.Generic;
using Lanvemex.Infrastructure.Graphics;

namespace Lanvemex.Components.Infrastructure.Algorithms.IntLines
{
	public class ApproximationOfPolylineWithRepeatedLines
	{
		/// <summary>
		/// Per-cell search data: costs and nodes are both indexed [segment, line]. The cell at the
		/// start position is built in Initialize, and the others are built in Run the first time a
		/// move reaches them.
		/// </summary>
		private sealed class Cell
		{
			internal ushort[,] costs;

			internal Node[,] nodes;
			internal Cell(int numSlice, int rayCount)
			{
				costs = new ushort[numSlice, rayCount];
				nodes = new Node[numSlice, rayCount];
				// Every costs entry receives the same starting value. Run overwrites an entry only
				// when the stored value is greater than the new one, so this starting value
				// decides which costs can ever be stored.
				for (int i = A.CUJ.J(438952); i < A.VTY.J(costs, A.CUJ.J(438976)); i += A.CUJ.J(438972))
				{
					for (int j = A.CUJ.J(438956); j < A.VTY.J(costs, A.CUJ.J(438968)); j += A.CUJ.J(438964))
					{
						A.ZPR.J(costs, i, j, (ushort)A.CUJ.J(438960));
					}
				}
			}
		}
		/// <summary>
		/// One search state plus its links in a circular doubly linked list. The same object moves
		/// between a cost bucket and the free list instead of being reallocated.
		/// </summary>
		private sealed class Node
		{
			/// <summary>
			/// Reads the static grid, so the cell at row, column must exist. A lineIndex equal to
			/// one special value reads a fixed entry instead of (segmentIndex, lineIndex).
			/// </summary>
			internal ushort Cost
			{
				get
				{
					if (lineIndex == A.CUJ.J(438884))
					{
						return A.FPR.J(grid[row][column].costs, A.CUJ.J(438888), A.CUJ.J(438892));
					}
					return A.FPR.J(grid[row][column].costs, segmentIndex, lineIndex);
				}
			}
			internal Node previous;

			internal Node next;

			internal ushort row;

			internal ushort column;

			internal short lineIndex;

			internal short segmentIndex;
			/// <summary>
			/// Splices this node out but leaves its own previous and next unchanged. A second call
			/// before either neighbour changes therefore writes the same links again.
			/// </summary>
			internal Node Unlink()
			{
				previous.next = next;
				next.previous = previous;
				return this;
			}

			/// <summary>
			/// tPoint must already sit in a circular list. When tPoint is a sentinel, this node
			/// becomes the sentinel's previous, that is, the tail.
			/// </summary>
			internal void InsertBefore(Node tPoint)
			{
				next = tPoint;
				previous = tPoint.previous;
				previous.next = this;
				next.previous = this;
			}
		}
		/// <summary>
		/// Each buckets entry is a self-linked sentinel, and the array index is the cost. freeList
		/// is a sentinel holding released nodes.
		/// </summary>
		private sealed class BucketQueue
		{
			private Node freeList;

			private Node[] buckets;

			private int currentBucket;
			internal BucketQueue()
			{
				freeList = new Node();
				freeList.row = (ushort)A.CUJ.J(438904);
				freeList.column = (ushort)A.CUJ.J(438908);
				freeList.lineIndex = (short)A.CUJ.J(438912);
				freeList.segmentIndex = (short)A.CUJ.J(438916);
				// A sentinel pointing to itself is how emptiness is detected, by checking previous
				// == itself.
				freeList.previous = freeList;
				freeList.next = freeList;
				buckets = new Node[A.CUJ.J(438920)];
				for (int i = A.CUJ.J(438924); i < buckets.Length; i += A.CUJ.J(438944))
				{
					buckets[i] = new Node();
					buckets[i].row = (ushort)A.CUJ.J(438928);
					buckets[i].column = (ushort)A.CUJ.J(438932);
					buckets[i].lineIndex = (short)A.CUJ.J(438936);
					buckets[i].segmentIndex = (short)A.CUJ.J(438940);
					buckets[i].previous = buckets[i];
					buckets[i].next = buckets[i];
				}
				currentBucket = A.CUJ.J(438948);
			}

			/// <summary>
			/// The cost is used directly as the bucket index, so it must be below buckets.Length.
			/// Cost is read at this moment, which is why Run stores the new cost in the cell before
			/// calling this.
			/// </summary>
			internal void Enqueue(Node ps)
			{
				ushort cost = ps.Cost;
				ps.InsertBefore(buckets[cost]);
			}
			/// <summary>
			/// currentBucket only ever moves upward, so a node enqueued below it is never returned.
			/// Taking the sentinel's previous returns the most recently enqueued node, so equal
			/// costs come out last-in first-out.
			/// </summary>
			internal Node Dequeue()
			{
				Node node = buckets[currentBucket];
				while (node.previous == node)
				{
					if (currentBucket == A.CUJ.J(438896))
					{
						return null;
					}
					currentBucket += A.CUJ.J(438900);
					node = buckets[currentBucket];
				}
				return node.previous.Unlink();
			}
			/// <summary>
			/// Run pairs this with Enqueue to move a node into a lower bucket after its cost drops.
			/// </summary>
			internal void Remove(Node ps)
			{
				ps.Unlink();
			}
			/// <summary>
			/// Reused nodes keep their old fields, so the caller must set row, column, lineIndex
			/// and segmentIndex itself.
			/// </summary>
			internal Node Allocate()
			{
				if (freeList.previous != freeList)
				{
					return freeList.previous.Unlink();
				}
				return new Node();
			}

			internal void Release(Node ps)
			{
				ps.Unlink();
				ps.InsertBefore(freeList);
			}
		}
		/// <summary>
		/// One run of the result: the vector, how many times it repeats, and an index field.
		/// </summary>
		public struct RepeatedIntVector2d
		{
			public IntVector2d line;

			public int repeatCount;

			public int originalIndex;
		}
		/// <summary>
		/// Static, so every Initialize call replaces the grid seen by all instances and by
		/// Node.Cost.
		/// </summary>
		private static Cell[][] grid;

		private BucketQueue queue;

		/// <summary>
		/// Integer part of the polyline's end point after Prepare's shifting. Run stops when it
		/// dequeues this cell.
		/// </summary>
		private int targetColumn;

		private int targetRow;

		private int columnCount;

		private int rowCount;

		private FloatVector2d[] inputPoints;

		private FloatVector2d[] polyline;

		private IntVector2d[] inputLines;

		private IntVector2d[] lines;

		private int lineCount;

		private int maxLineCount;

		private bool flipX;

		private bool reverseOrder;

		private bool negateResultX;

		private bool negateResultY;

		/// <summary>
		/// rowBoundary[r] is the polyline's x at grid row r, and columnBoundary[c] is its y at grid
		/// column c.
		/// </summary>
		private float[] rowBoundary;

		private float[] columnBoundary;
		public ApproximationOfPolylineWithRepeatedLines(FloatVector2d[] points, IntVector2d[] validLines, int maxNumLines)
		{
			Initialize(points, validLines, maxNumLines);
		}

		/// <summary>
		/// Computes the cross product of direction pointOnPlan with tPoint − qPoint and compares it
		/// to a threshold. For direction (1,0) and a difference of (0,1) the value is 1, while
		/// IsOutsideRight gives −1 for the same input.
		/// </summary>
		private bool IsOutsideLeft(FloatVector2d tPoint, FloatVector2d qPoint, FloatVector2d pointOnPlan)
		{
			FloatVector2d difference = default(FloatVector2d);
			A.DPR.J(ref difference, tPoint.X - qPoint.X, tPoint.Y - qPoint.Y);
			return (0f - pointOnPlan.Y) * difference.X + pointOnPlan.X * difference.Y > A.CUJ.acqt(16572);
		}

		private bool IsOutsideRight(FloatVector2d tPoint, FloatVector2d qPoint, FloatVector2d pointOnPlan)
		{
			FloatVector2d difference = default(FloatVector2d);
			A.DPR.J(ref difference, tPoint.X - qPoint.X, tPoint.Y - qPoint.Y);
			return pointOnPlan.Y * difference.X - pointOnPlan.X * difference.Y > A.CUJ.acqt(16580);
		}

		/// <summary>
		/// Orthogonal projection onto the line through qPoint with direction pointOnPlan. For
		/// q=(0,0), p=(2,0) and t=(3,4): dot = 6 and p·p = 4, so the result is (0,0) + 1.5·(2,0) =
		/// (3,0). A zero direction makes num2 zero.
		/// </summary>
		private void Project(FloatVector2d tPoint, FloatVector2d qPoint, FloatVector2d pointOnPlan, out FloatVector2d projection)
		{
			FloatVector2d difference = default(FloatVector2d);
			A.DPR.J(ref difference, tPoint.X - qPoint.X, tPoint.Y - qPoint.Y);
			float num = pointOnPlan.X * difference.X + pointOnPlan.Y * difference.Y;
			float num2 = pointOnPlan.X * pointOnPlan.X + pointOnPlan.Y * pointOnPlan.Y;
			float x = qPoint.X + num / num2 * pointOnPlan.X;
			float y = qPoint.Y + num / num2 * pointOnPlan.Y;
			projection = new FloatVector2d(x, y);
		}

		/// <summary>
		/// Among vectors passing the X test it keeps the smallest Y/X, and among those passing the
		/// Y test the smallest X/Y. For (2,1) and (1,3), if both pass, rightBottom = (2,1) (0.5
		/// &lt; 3) and leftTop = (1,3) (0.33 &lt; 2). The marker comparison makes the first
		/// qualifying vector the initial pick.
		/// </summary>
		private void GetExtremeLines(out FloatVector2d leftTop, out FloatVector2d rightBottom)
		{
			leftTop = new FloatVector2d(A.CUJ.acqs(16588), A.CUJ.acqs(16592));
			rightBottom = new FloatVector2d(A.CUJ.acqs(16596), A.CUJ.acqs(16600));
			IntVector2d[] array = lines;
			for (int i = A.CUJ.J(16604); i < array.Length; i += A.CUJ.J(16624))
			{
				IntVector2d intVector2d = array[i];
				if (intVector2d.X > A.CUJ.J(16608))
				{
					double num = (double)intVector2d.Y / intVector2d.X;
					if (rightBottom.X == A.CUJ.acqs(16612) || (double)(rightBottom.Y / rightBottom.X) > num)
					{
						rightBottom.X = intVector2d.X;
						rightBottom.Y = intVector2d.Y;
					}
				}
				if (intVector2d.Y > A.CUJ.J(16616))
				{
					double num2 = (double)intVector2d.X / intVector2d.Y;
					if (leftTop.Y == A.CUJ.acqs(16620) || (double)(leftTop.X / leftTop.Y) > num2)
					{
						leftTop.X = intVector2d.X;
						leftTop.Y = intVector2d.Y;
					}
				}
			}
		}

		/// <summary>
		/// Keeps points inside the wedge bounded by the two extreme directions, projecting any that
		/// lie outside onto the nearer bounding line.
		/// </summary>
		internal void ClipToExtremeLines(ref List<FloatVector2d> points)
		{
			GetExtremeLines(out var leftTop, out var rightBottom);
			FloatVector2d differenceVector = default(FloatVector2d);
			A.DPR.J(ref differenceVector, A.CUJ.acqs(16628), A.CUJ.acqs(16632));
			FloatVector2d floatVector2d = A.KCR.J(points, A.QCR.J(points) - A.CUJ.J(16636));
			// If the end point falls outside a bounding direction, it is projected onto it and
			// lines is replaced by a new array set to that direction, so later steps see only that
			// vector.
			if (IsOutsideLeft(floatVector2d, differenceVector, leftTop))
			{
				Project(floatVector2d, differenceVector, leftTop, out floatVector2d);
				lines = new IntVector2d[A.CUJ.J(16640)];
				lines[A.CUJ.J(16644)] = new IntVector2d((int)leftTop.X, (int)leftTop.Y);
				lineCount = A.CUJ.J(16648);
			}
			if (IsOutsideRight(floatVector2d, differenceVector, rightBottom))
			{
				Project(floatVector2d, differenceVector, rightBottom, out floatVector2d);
				lines = new IntVector2d[A.CUJ.J(16652)];
				lines[A.CUJ.J(16656)] = new IntVector2d((int)rightBottom.X, (int)rightBottom.Y);
				lineCount = A.CUJ.J(16660);
			}
			A.JPR.J(points, A.QCR.J(points) - A.CUJ.J(16664), floatVector2d);
			int num = A.CUJ.J(16668);
			// Each pass takes one point from the front as an apex and clamps the points between
			// the two extreme directions. It then takes the mirrored point from the back and
			// clamps again with the two directions swapped, since they point the other way as seen
			// from the end.
			while (num < A.QCR.J(points) / A.CUJ.J(16704))
			{
				differenceVector = A.KCR.J(points, num);
				for (int i = A.CUJ.J(16672); i < A.QCR.J(points) - A.CUJ.J(16680); i += A.CUJ.J(16676))
				{
					FloatVector2d tPoint = A.KCR.J(points, i);
					if (IsOutsideLeft(tPoint, differenceVector, leftTop))
					{
						Project(tPoint, differenceVector, leftTop, out tPoint);
					}
					if (IsOutsideRight(tPoint, differenceVector, rightBottom))
					{
						Project(tPoint, differenceVector, rightBottom, out tPoint);
					}
					A.JPR.J(points, i, tPoint);
				}
				FloatVector2d qPoint = A.KCR.J(points, A.QCR.J(points) - A.CUJ.J(16684) - num);
				for (int j = A.CUJ.J(16688); j < A.QCR.J(points) - A.CUJ.J(16696); j += A.CUJ.J(16692))
				{
					FloatVector2d tPoint2 = A.KCR.J(points, j);
					if (IsOutsideLeft(tPoint2, qPoint, rightBottom))
					{
						Project(tPoint2, qPoint, rightBottom, out tPoint2);
					}
					if (IsOutsideRight(tPoint2, qPoint, leftTop))
					{
						Project(tPoint2, qPoint, leftTop, out tPoint2);
					}
					A.JPR.J(points, j, tPoint2);
				}
				num += A.CUJ.J(16700);
			}
		}

		/// <summary>
		/// Scans polyline to set targetColumn and targetRow, then sizes the grid so it extends past
		/// the target by a part of the largest vector extent.
		/// </summary>
		internal void BuildBoundaries(out float[] row, out float[] column)
		{
			double num = A.CUJ.acqt(16708);
			double num2 = A.CUJ.acqt(16716);
			for (int i = A.CUJ.J(16724); i < polyline.Length; i += A.CUJ.J(16728))
			{
				num = A.SCR.J(num, polyline[i].X);
				num2 = A.SCR.J(num2, polyline[i].Y);
			}
			GetMaxLineExtent(out var xMax, out var yMax);
			targetColumn = (int)num;
			targetRow = (int)num2;
			columnCount = targetColumn + xMax / A.CUJ.J(16732) + A.CUJ.J(16736);
			rowCount = targetRow + yMax / A.CUJ.J(16740) + A.CUJ.J(16744);
			row = new float[rowCount];
			column = new float[columnCount];
			for (int j = A.CUJ.J(16748); j < row.Length; j += A.CUJ.J(16792))
			{
				bool flag = (byte)A.CUJ.J(16752) != 0;
				// For each integer row j, a segment whose Y range contains j gives x by
				// interpolation. For the segment (0,0)–(4,2) and j=1: 0 + (1−0)·4/2 = 2. Only
				// segments with rising Y match, and a later match overwrites an earlier one. A
				// near-flat segment gives its start x.
				for (int k = A.CUJ.J(16756); k < polyline.Length - A.CUJ.J(16788); k += A.CUJ.J(16784))
				{
					if (j >= polyline[k].Y && j <= polyline[k + A.CUJ.J(16760)].Y)
					{
						double num3 = polyline[k + A.CUJ.J(16764)].X - polyline[k].X;
						double num4 = polyline[k + A.CUJ.J(16768)].Y - polyline[k].Y;
						double num5 = polyline[k].X;
						double num6 = polyline[k].Y;
						flag = (byte)A.CUJ.J(16772) != 0;
						if (A.FCR.J(num4) > A.CUJ.acqt(16776))
						{
							row[j] = (float)num5 + (j - (float)num6) * (float)num3 / (float)num4;
						}
						else
						{
							row[j] = (float)num5;
						}
					}
				}
				// When flag stays false, no segment covered this row and the row falls back to
				// targetColumn.
				if (!flag)
				{
					row[j] = targetColumn;
				}
			}
			// Same as the row pass with X and Y swapped, giving y at each integer column and
			// falling back to targetRow.
			for (int l = A.CUJ.J(16796); l < column.Length; l += A.CUJ.J(16840))
			{
				bool flag2 = (byte)A.CUJ.J(16800) != 0;
				for (int m = A.CUJ.J(16804); m < polyline.Length - A.CUJ.J(16836); m += A.CUJ.J(16832))
				{
					if (l >= polyline[m].X && l <= polyline[m + A.CUJ.J(16808)].X)
					{
						double num7 = polyline[m + A.CUJ.J(16812)].X - polyline[m].X;
						double num8 = polyline[m + A.CUJ.J(16816)].Y - polyline[m].Y;
						double num9 = polyline[m].X;
						double num10 = polyline[m].Y;
						flag2 = (byte)A.CUJ.J(16820) != 0;
						if (A.FCR.J(num7) > A.CUJ.acqt(16824))
						{
							column[l] = (float)num10 + (l - (float)num9) * (float)num8 / (float)num7;
						}
						else
						{
							column[l] = (float)num10;
						}
					}
				}
				if (!flag2)
				{
					column[l] = targetRow;
				}
			}
		}
		private void GetMaxLineExtent(out int xMax, out int yMax)
		{
			xMax = A.CUJ.J(16844);
			yMax = A.CUJ.J(16848);
			IntVector2d[] array = lines;
			for (int i = A.CUJ.J(16852); i < array.Length; i += A.CUJ.J(16856))
			{
				IntVector2d intVector2d = array[i];
				xMax = A.LCR.J(xMax, intVector2d.X);
				yMax = A.LCR.J(yMax, intVector2d.Y);
			}
		}

		/// <summary>
		/// Returns false for null input, too few points, no nonzero vectors, or identical start and
		/// end points after ordering.
		/// </summary>
		private bool Prepare()
		{
			if (inputPoints == null || inputLines == null)
			{
				return A.CUJ.J(16860) != 0;
			}
			if (inputPoints.Length < A.CUJ.J(16864) || inputLines.Length == 0)
			{
				return A.CUJ.J(16868) != 0;
			}
			lineCount = A.CUJ.J(16872);
			// Nonzero vectors are counted first so lines can be sized exactly, then copied through
			// a helper in a second pass.
			for (int i = A.CUJ.J(16876); i < inputLines.Length; i += A.CUJ.J(16884))
			{
				if (inputLines[i].X != 0 || inputLines[i].Y != 0)
				{
					lineCount += A.CUJ.J(16880);
				}
			}
			if (lineCount == 0)
			{
				return A.CUJ.J(16888) != 0;
			}
			lines = new IntVector2d[lineCount];
			int num = A.CUJ.J(16892);
			for (int i = A.CUJ.J(16896); i < inputLines.Length; i += A.CUJ.J(16904))
			{
				if (inputLines[i].X != 0 || inputLines[i].Y != 0)
				{
					lines[num] = new IntVector2d(A.RPR.J(inputLines[i].X), A.RPR.J(inputLines[i].Y));
					num += A.CUJ.J(16900);
				}
			}
			float x = inputPoints[A.CUJ.J(16908)].X;
			float y = inputPoints[A.CUJ.J(16912)].Y;
			float x2 = inputPoints[inputPoints.Length - A.CUJ.J(16916)].X;
			float y2 = inputPoints[inputPoints.Length - A.CUJ.J(16920)].Y;
			// The overall direction from the first to the last input point sets reverseOrder and
			// the result sign flags, which GetResult undoes at the end.
			if (y2 - y < A.CUJ.acqs(16924))
			{
				reverseOrder = A.CUJ.J(16928) != 0;
				negateResultY = A.CUJ.J(16932) != 0;
			}
			if (x2 - x < A.CUJ.acqs(16936))
			{
				negateResultX = A.CUJ.J(16940) != 0;
			}
			List<FloatVector2d> points = A.UCR.J();
			for (int i = A.CUJ.J(16944); i < inputPoints.Length; i += A.CUJ.J(16952))
			{
				FloatVector2d floatVector2d = inputPoints[i];
				if (reverseOrder)
				{
					A.YPR.J(points, A.CUJ.J(16948), floatVector2d);
				}
				else
				{
					A.GCR.J(points, floatVector2d);
				}
			}
			x = A.KCR.J(points, A.CUJ.J(16956)).X;
			y = A.KCR.J(points, A.CUJ.J(16960)).Y;
			x2 = A.KCR.J(points, A.QCR.J(points) - A.CUJ.J(16964)).X;
			y2 = A.KCR.J(points, A.QCR.J(points) - A.CUJ.J(16968)).Y;
			if (x2 - x < A.CUJ.acqs(16972))
			{
				flipX = A.CUJ.J(16976) != 0;
			}
			if (x == x2 && y == y2)
			{
				return A.CUJ.J(16980) != 0;
			}
			// Shifts points so the first one is the origin, mirroring X when flipX is set. With a
			// start of (5,2), the point (3,4) becomes (−(3−5), 2) = (2,2).
			for (int j = A.CUJ.J(16984); j < A.QCR.J(points); j += A.CUJ.J(16988))
			{
				if (flipX)
				{
					A.JPR.J(points, j, new FloatVector2d(0f - (A.KCR.J(points, j).X - x), A.KCR.J(points, j).Y - y));
				}
				else
				{
					A.JPR.J(points, j, new FloatVector2d(A.KCR.J(points, j).X - x, A.KCR.J(points, j).Y - y));
				}
			}
			int k = A.CUJ.J(16992);
			// The endpoints are never tested. A point is dropped when it lies outside its
			// neighbours' X or Y order or repeats a neighbour, and continue skips the increment so
			// the same index is checked again.
			while (k < A.QCR.J(points) - A.CUJ.J(17032))
			{
				if (A.KCR.J(points, k).X < A.KCR.J(points, k - A.CUJ.J(16996)).X || A.KCR.J(points, k).Y < A.KCR.J(points, k - A.CUJ.J(17000)).Y || A.KCR.J(points, k).X > A.KCR.J(points, k + A.CUJ.J(17004)).X || A.KCR.J(points, k).Y > A.KCR.J(points, k + A.CUJ.J(17008)).Y)
				{
					A.MCR.J(points, k);
					continue;
				}
				if (A.KCR.J(points, k).X == A.KCR.J(points, k - A.CUJ.J(17012)).X && A.KCR.J(points, k).Y == A.KCR.J(points, k - A.CUJ.J(17016)).Y)
				{
					A.MCR.J(points, k);
					continue;
				}
				if (A.KCR.J(points, k).X == A.KCR.J(points, k + A.CUJ.J(17020)).X && A.KCR.J(points, k).Y == A.KCR.J(points, k + A.CUJ.J(17024)).Y)
				{
					A.MCR.J(points, k);
					continue;
				}
				k += A.CUJ.J(17028);
			}
			ClipToExtremeLines(ref points);
			polyline = A.ICR.J(points);
			// ClipToExtremeLines may have replaced lines, so lineCount is reread here.
			lineCount = lines.Length;
			return A.CUJ.J(17036) != 0;
		}

		/// <summary>
		/// The constructor ignores the return value. When Prepare fails, queue is not created and
		/// grid is not rebuilt, so Run depends on Prepare succeeding.
		/// </summary>
		private bool Initialize(FloatVector2d[] points, IntVector2d[] validLines, int maxNumLines)
		{
			inputPoints = points;
			inputLines = validLines;
			maxLineCount = maxNumLines;
			if (!Prepare())
			{
				return A.CUJ.J(17040) != 0;
			}
			BuildBoundaries(out rowBoundary, out columnBoundary);
			grid = new Cell[rowCount][];
			queue = new BucketQueue();
			for (ushort num = (ushort)A.CUJ.J(17044); num < rowCount; num = (ushort)(num + A.CUJ.J(17048)))
			{
				grid[num] = new Cell[columnCount];
			}
			// Seeds the start cell and its node so the first Dequeue in Run returns the start
			// state.
			grid[A.CUJ.J(17052)][A.CUJ.J(17056)] = new Cell(maxLineCount, lineCount);
			A.ZPR.J(grid[A.CUJ.J(17060)][A.CUJ.J(17064)].costs, A.CUJ.J(17068), A.CUJ.J(17072), (ushort)A.CUJ.J(17076));
			Node node = new Node();
			node.row = (ushort)A.CUJ.J(17080);
			node.column = (ushort)A.CUJ.J(17084);
			node.lineIndex = (short)A.CUJ.J(17088);
			node.segmentIndex = (short)A.CUJ.J(17092);
			A.NPR.J(grid[A.CUJ.J(17096)][A.CUJ.J(17100)].nodes, A.CUJ.J(17104), A.CUJ.J(17108), node);
			queue.Enqueue(node);
			return A.CUJ.J(17112) != 0;
		}

		/// <summary>
		/// Returns a counter that grows once for each move that passes the grid bounds checks.
		/// </summary>
		public long Run()
		{
			long num = A.CUJ.J(17116);
			int num2 = grid.Length;
			int num3 = grid[A.CUJ.J(17120)].Length;
			Node node = queue.Dequeue();
			while (node != null)
			{
				ushort row = node.row;
				ushort column = node.column;
				short lineIndex = node.lineIndex;
				short segmentIndex = node.segmentIndex;
				// Dequeue has already unlinked this node and nothing has changed since, so
				// Release's own Unlink rewrites the same links before the node joins the free
				// list.
				queue.Release(node);
				// When row equals targetRow, this breaks exactly when column equals targetColumn.
				if ((row != targetRow ? A.CUJ.J(17124) : (column == targetColumn ? 1 : 0)) != 0)
				{
					break;
				}
				Cell cell = grid[row][column];
				ushort cost;
				if (lineIndex == A.CUJ.J(17128))
				{
					A.NPR.J(cell.nodes, A.CUJ.J(17132), A.CUJ.J(17136), null);
					cost = A.FPR.J(cell.costs, A.CUJ.J(17140), A.CUJ.J(17144));
				}
				else
				{
					A.NPR.J(cell.nodes, segmentIndex, lineIndex, null);
					cost = A.FPR.J(cell.costs, segmentIndex, lineIndex);
				}
				for (short num5 = (short)A.CUJ.J(17148); num5 < lineCount; num5 = (short)(num5 + A.CUJ.J(17172)))
				{
					IntVector2d intVector2d = lines[num5];
					// The sum is cast to ushort, so a negative offset wraps to a large value that
					// the range test then rejects.
					ushort num6 = (ushort)(row + intVector2d.Y);
					if (num6 >= num2)
					{
						continue;
					}
					ushort num7 = (ushort)(column + intVector2d.X);
					if (num7 < A.CUJ.J(17152) || num7 >= num3)
					{
						continue;
					}
					// The move's cost comes from how far the new cell lies from the polyline: the
					// smaller of the horizontal gap to the row's crossing and the vertical gap to
					// the column's crossing, made positive, scaled and truncated.
					float num8 = rowBoundary[num6];
					float num9 = columnBoundary[num7];
					float num10 = A.KLY.J(num7 - num8);
					float num11 = A.KLY.J(num6 - num9);
					float num12 = ((!(num10 < num11)) ? num11 : num10);
					if (num12 < A.CUJ.acqs(17156))
					{
						num12 = 0f - num12;
					}
					ushort num13 = (ushort)(num12 * A.CUJ.acqs(17160));
					Cell cell2 = grid[num6][num7];
					if (cell2 == null)
					{
						cell2 = (grid[num6][num7] = new Cell(maxLineCount, lineCount));
					}
					// Switching to a different vector than the one that reached this state starts
					// a new segment, and states that reach maxLineCount segments are dropped.
					short num14 = segmentIndex;
					if (num5 != lineIndex)
					{
						num14 = (short)(num14 + A.CUJ.J(17164));
					}
					if (num14 < maxLineCount)
					{
						ushort num15 = A.FPR.J(cell2.costs, num14, num5);
						ushort val = A.TPR.J(cost, num13);
						// A cheaper cost is stored first because Enqueue reads it. A node already
						// queued for this state is moved to its new bucket instead of being
						// duplicated.
						if (num15 > val)
						{
							A.ZPR.J(cell2.costs, num14, num5, val);
							if (A.EPR.J(cell2.nodes, num14, num5) == null)
							{
								Node next = queue.Allocate();
								A.NPR.J(cell2.nodes, num14, num5, next);
								next.row = num6;
								next.column = num7;
								next.lineIndex = num5;
								next.segmentIndex = num14;
								queue.Enqueue(next);
							}
							else
							{
								Node next = A.EPR.J(cell2.nodes, num14, num5);
								queue.Remove(next);
								queue.Enqueue(next);
							}
						}
					}
					num += A.CUJ.J(17168);
				}
				node = queue.Dequeue();
			}
			return num;
		}

		/// <summary>
		/// Returns false with res null when FindBestEnd finds no acceptable end. approximationError
		/// is the end state's cost.
		/// </summary>
		public bool GetResult(out RepeatedIntVector2d[] res, out float approximationError)
		{
			res = null;
			approximationError = A.CUJ.acqs(17176);
			if (!FindBestEnd(out var column, out var row, out var lineIndex, out var segmentCount))
			{
				return A.CUJ.J(17180) != 0;
			}
			ushort num5 = row;
			ushort num6 = column;
			ushort num7 = lineIndex;
			int num8 = segmentCount - A.CUJ.J(17184);
			ushort num9 = A.FPR.J(grid[row][column].costs, segmentCount - A.CUJ.J(17188), lineIndex);
			approximationError = num9;
			IntVector2d intVector2d = lines[num7];
			res = new RepeatedIntVector2d[segmentCount];
			res[num8].line = intVector2d;
			res[num8].repeatCount = A.CUJ.J(17192);
			res[num8].originalIndex = A.CUJ.J(17196);
			// Steps backward by the current vector, counting repeats, until the origin is reached.
			while (num5 != 0 || num6 != 0)
			{
				int num10 = num5 - intVector2d.Y;
				int num11 = num6 - intVector2d.X;
				res[num8].repeatCount += A.CUJ.J(17200);
				if (num10 == 0 && num11 == 0)
				{
					break;
				}
				Cell cell = grid[num10][num11];
				ushort num12 = A.FPR.J(cell.costs, num8, num7);
				// A higher stored cost in the previous cell for the same segment and vector means
				// the current run began here. The walk then moves to the previous segment and
				// picks its vector with cost at most the current one. Because the comparison is
				// <=, the highest index wins among equal costs.
				if (num12 > num9)
				{
					num8 -= A.CUJ.J(17204);
					num12 = num9;
					for (ushort num13 = (ushort)A.CUJ.J(17208); num13 < lineCount; num13 = (ushort)(num13 + A.CUJ.J(17212)))
					{
						if (A.FPR.J(cell.costs, num8, num13) <= num12)
						{
							num12 = A.FPR.J(cell.costs, num8, num13);
							num7 = num13;
						}
					}
					intVector2d = lines[num7];
					res[num8].line = intVector2d;
					res[num8].repeatCount = A.CUJ.J(17216);
				}
				num5 = (ushort)num10;
				num6 = (ushort)num11;
				num9 = num12;
			}
			// Only the last entry gets originalIndex here, and other entries keep the struct
			// default. The sign flips restore the directions Prepare mirrored.
			if (negateResultX)
			{
				for (int i = A.CUJ.J(17220); i < res.Length; i += A.CUJ.J(17224))
				{
					res[i].line.X = -res[i].line.X;
				}
			}
			if (negateResultY)
			{
				for (int j = A.CUJ.J(17228); j < res.Length; j += A.CUJ.J(17232))
				{
					res[j].line.Y = -res[j].line.Y;
				}
			}
			return A.CUJ.J(17236) != 0;
		}

		/// <summary>
		/// Searches square rings of growing radius i around the target and keeps the best state by
		/// cost and distance.
		/// </summary>
		internal bool FindBestEnd(out ushort column, out ushort row, out ushort lineIndex, out ushort segmentCount)
		{
			column = (ushort)A.CUJ.J(17240);
			row = (ushort)A.CUJ.J(17244);
			lineIndex = (ushort)A.CUJ.J(17248);
			segmentCount = (ushort)A.CUJ.J(17252);
			double num = A.CUJ.acqt(17256);
			ushort num2 = (ushort)A.CUJ.J(17264);
			for (int i = A.CUJ.J(17268); i <= A.LCR.J(targetColumn, targetRow); i += A.CUJ.J(17456))
			{
				// Once the ring radius reaches the best distance found, no farther cell can
				// improve it.
				if (i >= num)
				{
					break;
				}
				int num3 = targetColumn - i;
				int num4 = targetRow - i;
				int num5 = targetColumn + i;
				int num6 = targetRow + i;
				if (num3 >= A.CUJ.J(17272))
				{
					// Scans the left ring column from row targetRow − i up to the grid's last row,
					// skipping cells Run never reached.
					for (int j = A.LCR.J(num4, A.CUJ.J(17276)); j < rowCount; j += A.CUJ.J(17316))
					{
						Cell cell = grid[j][num3];
						if (cell == null)
						{
							continue;
						}
						double num7 = A.YNY.J((j - targetRow) * (j - targetRow) + (num3 - targetColumn) * (num3 - targetColumn));
						if (num7 <= num)
						{
							for (int num8 = maxLineCount - A.CUJ.J(17280); num8 >= A.CUJ.J(17312); num8 -= A.CUJ.J(17308))
							{
								for (ushort num9 = (ushort)A.CUJ.J(17284); num9 < lineCount; num9 = (ushort)(num9 + A.CUJ.J(17304)))
								{
									// Replaces the current best on a strictly lower cost or on a
									// distance test combined with a cost test. num2 and num track
									// the best cost and distance.
									if ((A.FPR.J(cell.costs, num8, num9) < num2 ? A.CUJ.J(17300) : (!(num7 < num) ? A.CUJ.J(17296) : (((A.FPR.J(cell.costs, num8, num9) == A.CUJ.J(17288) ? 1 : 0) == A.CUJ.J(17292)) ? 1 : 0))) != 0)
									{
										num2 = A.FPR.J(cell.costs, num8, num9);
										lineIndex = num9;
										segmentCount = (ushort)num8;
										column = (ushort)num3;
										row = (ushort)j;
										num = num7;
									}
								}
							}
						}
					}
				}
				// Same scan on the right ring column.
				if (num5 < columnCount)
				{
					for (int k = A.LCR.J(num4, A.CUJ.J(17320)); k < rowCount; k += A.CUJ.J(17360))
					{
						Cell cell2 = grid[k][num5];
						if (cell2 == null)
						{
							continue;
						}
						double num10 = A.YNY.J((k - targetRow) * (k - targetRow) + (num5 - targetColumn) * (num5 - targetColumn));
						if (num10 <= num)
						{
							for (int num11 = maxLineCount - A.CUJ.J(17324); num11 >= A.CUJ.J(17356); num11 -= A.CUJ.J(17352))
							{
								for (ushort num12 = (ushort)A.CUJ.J(17328); num12 < lineCount; num12 = (ushort)(num12 + A.CUJ.J(17348)))
								{
									if ((A.FPR.J(cell2.costs, num11, num12) < num2 ? A.CUJ.J(17344) : (!(num10 < num) ? A.CUJ.J(17340) : (((A.FPR.J(cell2.costs, num11, num12) == A.CUJ.J(17332) ? 1 : 0) == A.CUJ.J(17336)) ? 1 : 0))) != 0)
									{
										num2 = A.FPR.J(cell2.costs, num11, num12);
										lineIndex = num12;
										segmentCount = (ushort)num11;
										column = (ushort)num5;
										row = (ushort)k;
										num = num10;
									}
								}
							}
						}
					}
				}
				// Same scan along the top ring row, by column.
				if (num4 >= A.CUJ.J(17364))
				{
					for (int l = A.LCR.J(num3, A.CUJ.J(17368)); l < columnCount; l += A.CUJ.J(17408))
					{
						Cell cell3 = grid[num4][l];
						if (cell3 == null)
						{
							continue;
						}
						double num13 = A.YNY.J((l - targetColumn) * (l - targetColumn) + (num4 - targetRow) * (num4 - targetRow));
						if (num13 <= num)
						{
							for (int num14 = maxLineCount - A.CUJ.J(17372); num14 >= A.CUJ.J(17404); num14 -= A.CUJ.J(17400))
							{
								for (ushort num15 = (ushort)A.CUJ.J(17376); num15 < lineCount; num15 = (ushort)(num15 + A.CUJ.J(17396)))
								{
									if ((A.FPR.J(cell3.costs, num14, num15) < num2 ? A.CUJ.J(17392) : (!(num13 < num) ? A.CUJ.J(17388) : (((A.FPR.J(cell3.costs, num14, num15) == A.CUJ.J(17380) ? 1 : 0) == A.CUJ.J(17384)) ? 1 : 0))) != 0)
									{
										num2 = A.FPR.J(cell3.costs, num14, num15);
										lineIndex = num15;
										segmentCount = (ushort)num14;
										column = (ushort)l;
										row = (ushort)num4;
										num = num13;
									}
								}
							}
						}
					}
				}
				// Same scan along the bottom ring row.
				if (num6 < rowCount)
				{
					for (int m = A.LCR.J(num3, A.CUJ.J(17412)); m < columnCount; m += A.CUJ.J(17452))
					{
						Cell cell4 = grid[num6][m];
						if (cell4 == null)
						{
							continue;
						}
						double num16 = A.YNY.J((m - targetColumn) * (m - targetColumn) + (num6 - targetRow) * (num6 - targetRow));
						if (num16 <= num)
						{
							for (int num17 = maxLineCount - A.CUJ.J(17416); num17 >= A.CUJ.J(17448); num17 -= A.CUJ.J(17444))
							{
								for (ushort num18 = (ushort)A.CUJ.J(17420); num18 < lineCount; num18 = (ushort)(num18 + A.CUJ.J(17440)))
								{
									if ((A.FPR.J(cell4.costs, num17, num18) < num2 ? A.CUJ.J(17436) : (!(num16 < num) ? A.CUJ.J(17432) : (((A.FPR.J(cell4.costs, num17, num18) == A.CUJ.J(17424) ? 1 : 0) == A.CUJ.J(17428)) ? 1 : 0))) != 0)
									{
										num2 = A.FPR.J(cell4.costs, num17, num18);
										lineIndex = num18;
										segmentCount = (ushort)num17;
										column = (ushort)m;
										row = (ushort)num6;
										num = num16;
									}
								}
							}
						}
					}
				}
			}
			// Converts the stored segment index into the count GetResult uses to size its array.
			segmentCount = (ushort)(segmentCount + A.CUJ.J(17460));
			return num < A.CUJ.acqt(17464);
		}
	}
}
