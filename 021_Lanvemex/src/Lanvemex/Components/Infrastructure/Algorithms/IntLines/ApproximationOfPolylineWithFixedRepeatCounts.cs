/*
 * Chooses repeat counts for a set of integer step vectors so that, laid end to end from (0, 0),
 * they stay near a float polyline and reach toward its far end. The constructor does all the work:
 * it builds the polyline, prunes it, folds each fixed-count vector into one combined step, and
 * then runs a cheapest-path search over a grid of cells, hands the zero-count vectors to
 * ApproximationOfPolyline along one axis, or copies the input unchanged. The grid search uses a
 * bucketed priority queue of nodes whose costs live in the shared cell grid, then walks back from
 * the best end cell to count how often each vector was used. Run, GetResult and GetRepeatCounts
 * only read the stored outcome.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Infrastructure.Graphics;

namespace Lanvemex.Components.Infrastructure.Algorithms.IntLines {
  public class ApproximationOfPolylineWithFixedRepeatCounts {
    #region static members
    /// <summary>
    /// Grid of cells indexed [y][x], shared by every instance; Node.Cost reads it through this
    /// static field, so each grid search replaces the grid any earlier one left behind.
    /// </summary>
    private static Cell[][] cells;
    #endregion
    #region local members
    /// <summary>
    /// Sum of 100 per evaluated transition in the grid search; stays 0 when the constructor takes a
    /// path other than the grid search.
    /// </summary>
    private long totalDiff;
    /// <summary>
    /// Chosen vector and repeat count per input line, in input order; null when Initialize returned
    /// early or the search found no end cell.
    /// </summary>
    private RepeatedIntVector2d[] bestRepeatedIV;
    /// <summary>
    /// Cost of the chosen end cell, in hundredths of a grid unit summed along the path.
    /// </summary>
    private float bestRse;
    /// <summary>
    /// Set from Initialize's result only after it returns, so it is still false while the search
    /// inside Initialize runs.
    /// </summary>
    private bool failed;
    private BucketQueue priorityQueue;
    /// <summary>
    /// Holds the largest vertex X truncated to int; it is the target column and the fallback value
    /// for rows no segment covers.
    /// </summary>
    private int minx;
    private int miny;
    /// <summary>
    /// Grid column count, sized by PopulateMap to cover the target plus half the widest fixed step
    /// and a margin.
    /// </summary>
    private int width;
    private int height;
    private FloatVector2d[] inputPolyline;
    private FloatVector2d[] allVertices;
    private RepeatedIntVector2d[] validLines;
    /// <summary>
    /// validLines with each positive-count vector multiplied by its count and given count 1, so a
    /// fixed line is taken as one combined step.
    /// </summary>
    private RepeatedIntVector2d[] fixedLines;
    /// <summary>
    /// Number of line slots per cell; equals validLines.Length.
    /// </summary>
    private int retLength;
    /// <summary>
    /// yMap[y] is the polyline's X at row y and xMap[x] its Y at column x; the search measures
    /// deviation against both.
    /// </summary>
    private float[] yMap;
    private float[] xMap;
    #endregion

    #region constructors and (de-)initializers
    /// <summary>
    /// The approximation will produce a polyline starting at (0, 0) and ending at <paramref
    ///   name="destinationPoint"/>.
    /// </summary>
    public ApproximationOfPolylineWithFixedRepeatCounts(IntVector2d destinationPoint,
                                                        FloatVector2d[] relativePoints,
                                                        RepeatedIntVector2d[] validLines) {
      // Vertices run from the origin through each relative point, scaled component-wise by the
      // destination, to the destination itself.
      FloatVector2d[] allVertices;
      if (relativePoints != null) {
        allVertices = new FloatVector2d[relativePoints.Length + 2];
        allVertices[0] = new FloatVector2d(0, 0);
        allVertices[allVertices.Length - 1] = new FloatVector2d(destinationPoint.X, destinationPoint.Y);
        for (int i = 0; i < relativePoints.Length; ++i) {
          // With destination (10, 4) and relative point (0.5, 0.25) the vertex is (5, 1).
          allVertices[i + 1] = new FloatVector2d(destinationPoint.X*relativePoints[i].X,
                                                 destinationPoint.Y*relativePoints[i].Y);
        }
      } else {
        allVertices = new FloatVector2d[2];
        allVertices[0] = new FloatVector2d(0, 0);
        allVertices[1] = new FloatVector2d(destinationPoint.X, destinationPoint.Y);
      }
      var b = Initialize(allVertices, validLines);
      failed = b == false;
    }
    #endregion

    #region methods
    /// <summary>
    /// Sizes the grid and samples the polyline per row and per column by linear interpolation over
    /// each segment. Writes minx, miny, width and height, so it needs allVertices and fixedLines
    /// from Preprocess first.
    /// </summary>
    internal void PopulateMap(out float[] yMap, out float[] xMap) {
      var maxX = 0.0d;
      var maxY = 0.0d;
      for (var i = 0; i < this.allVertices.Length; i++) {
        maxX = Math.Max(maxX, this.allVertices[i].X);
        maxY = Math.Max(maxY, this.allVertices[i].Y);
      }
      int width, height;
      GetFixedRepeatCountBounds(out width, out height);

      this.minx = (int)maxX;
      this.miny = (int)maxY;
      // Example: maxima (10, 6) and widest fixed step 4 by 2 give width 10 + 2 + 1 + 3 = 16 and
      // height 6 + 1 + 1 + 3 = 11.
      this.width = this.minx + width / 2 + 1;
      this.height = this.miny + height / 2 + 1;
      this.width += 3;
      this.height += 3;
      yMap = new float[this.height];
      xMap = new float[this.width];
      for (var y = 0; y < yMap.Length; y++) {
        var hasValue = false;

        for (var i = 0; i < this.allVertices.Length - 1; ++i) {
          // Only segments whose Y rises from vertex i to i + 1 match a row; when several match,
          // the later segment's value stays.
          if (y >= this.allVertices[i].Y && y <= this.allVertices[i + 1].Y) {
            var yDifference = (this.allVertices[i + 1].X - this.allVertices[i].X);
            var xDifference = (this.allVertices[i + 1].Y - this.allVertices[i].Y);
            var x0          = this.allVertices[i].X;
            var y0          = this.allVertices[i].Y;
            hasValue = true;
            if (Math.Abs(xDifference) > 0) {
              // Here yDifference holds the X change and xDifference the Y change; for segment (0,
              // 0) to (4, 2), row 1 gets 0 + 1 * 4 / 2 = 2.
              yMap[y] = (float)x0 + (y - (float)y0) * (float)yDifference / (float)xDifference;
            } else {
              yMap[y] = x0;
            }
          }
        }

        if (!hasValue) {
          yMap[y] = minx;
        }
      }
      for (var x = 0; x < xMap.Length; x++) {
        var hasValue = false;

        for (var i = 0; i < this.allVertices.Length - 1; ++i) {
          if (x >= this.allVertices[i].X && x <= this.allVertices[i + 1].X) {
            var yDifference = (this.allVertices[i + 1].X - this.allVertices[i].X);
            var xDifference = (this.allVertices[i + 1].Y - this.allVertices[i].Y);
            var x0          = this.allVertices[i].X;
            var y0          = this.allVertices[i].Y;
            hasValue = true;
            if (Math.Abs(yDifference) > 0) {
              // Mirror of the row case: segment (0, 0) to (4, 2) gives column 2 the Y value 0 + 2
              // * 2 / 4 = 1; a zero X change keeps y0.
              xMap[x] = (float)y0 + (x - (float)x0) * (float)xDifference / (float)yDifference;
            } else {
              xMap[x] = y0;
            }
          }
        }

        if (!hasValue) {
          xMap[x] = this.miny;
        }
      }
    }

    /// <summary>
    /// Largest X and Y over the fixedLines vectors, never below 0 since both start at 0.
    /// </summary>
    private void GetFixedRepeatCountBounds(out int width, out int height) {
      width = 0;
      height = 0;
      for (var i = 0; i < fixedLines.Length; i++) {
        var repIV = fixedLines[i];
        width = Math.Max(width, repIV.Vector.X);
        height = Math.Max(height, repIV.Vector.Y);
      }
    }
    /// <summary>
    /// Validates the inputs, builds fixedLines, prunes the polyline into allVertices and records
    /// its maxima in minx and miny. Returns false on null, too short or empty input, leaving those
    /// fields as they were.
    /// </summary>
    private bool Preprocess() {
      if ((this.inputPolyline == null) || (this.validLines == null)) {
        return false;
      }
      if (this.inputPolyline.Length < 2 || this.validLines.Length == 0) {
        return false;
      }

      this.retLength = this.validLines.Length;

      if (retLength == 0) {
        return false;
      }

      this.fixedLines = new RepeatedIntVector2d[retLength];

      for (int i = 0; i < this.validLines.Length; ++i) {
        // Example: (2, 1) with count 3 becomes (6, 3) with count 1; zero and negative counts are
        // copied unchanged.
        if (this.validLines[i].RepeatCount > 0) {
          int c = this.validLines[i].RepeatCount;
          this.fixedLines[i] = new RepeatedIntVector2d(new IntVector2d(c*this.validLines[i].Vector.X, c*this.validLines[i].Vector.Y),
                                                       1);
        } else {
          this.fixedLines[i] = this.validLines[i];
        }
      }
      var polylineAsList = new List<FloatVector2d>();
      for (var i = 0; i < this.inputPolyline.Length; ++i) {
        var vertex = this.inputPolyline[i];
        polylineAsList.Add(vertex);
      }
      var s = 1;

      // Vertex s is tested against its neighbours; a removal keeps s, so the vertex that moves
      // into slot s is tested next. The first and last vertices are never removed, and the loop
      // stops before the second-to-last one.
      while (s < polylineAsList.Count - 2) {
        var p1  = polylineAsList[s - 1];
        var pMx = polylineAsList[s];
        var p2  = polylineAsList[s + 1];
        // Drops a vertex outside the box spanned by its two neighbours; (3, 1) between (2, 2) and
        // (5, 4) goes because 1 < 2.
        if (pMx.X < p1.X || pMx.Y < p1.Y || pMx.X > p2.X || pMx.Y > p2.Y) {
          polylineAsList.RemoveAt(s);
        } else if (polylineAsList[s].X == polylineAsList[s - 1].X && polylineAsList[s].Y == polylineAsList[s - 1].Y) {
          polylineAsList.RemoveAt(s);
        } else if (polylineAsList[s].X == polylineAsList[s + 1].X && polylineAsList[s].Y == polylineAsList[s + 1].Y) {
          polylineAsList.RemoveAt(s);
        } else {
          s++;
        }
      }

      this.allVertices = polylineAsList.ToArray();
      this.retLength = this.fixedLines.Length;

      double maxX = 0;
      double maxY = 0;

      for (int i = 0; i < allVertices.Length; i++) {
        maxX = Math.Max(maxX, allVertices[i].X);
        maxY = Math.Max(maxY, allVertices[i].Y);
      }
      this.minx = (int)maxX;
      this.miny = (int)maxY;
      return true;
    }

    /// <summary>
    /// Adds RepeatCount times Vector over all entries; raw input {(2, 1) count 3, (1, 0) count 0}
    /// gives (6, 3).
    /// </summary>
    public static IntVector2d CalculateSumOfFixedRepeatCounts(RepeatedIntVector2d[] rv) {
      IntVector2d load = new IntVector2d();
      load.Zero();
      foreach (RepeatedIntVector2d vector in rv) {
        if (vector.RepeatCount != 0) {
          load = load + vector.RepeatCount * vector.Vector;
        }
      }
      return load;
    }

    /// <summary>
    /// Runs Preprocess, compares the fixed vectors' total with the polyline maxima and picks how
    /// the zero-count vectors get their counts. Returns false only when Preprocess rejects the
    /// input.
    /// </summary>
    private bool Initialize(FloatVector2d[] allVertices, RepeatedIntVector2d[] validLines) {
      this.inputPolyline = allVertices;
      this.validLines = validLines;
      // Vectors of the zero-count entries, or null when every entry has a count.
      IntVector2d[] ints = CreateVariableList(this.validLines);
      if (!Preprocess()) {
        return false;
      }
      var sums = CalculateSumOfFixedRepeatCounts(fixedLines);
      var algorithmType = 0;
      // Type 0 when the total fits both maxima; type 1 when X exceeds and there are free vectors,
      // or both exceed; type 3 when only Y exceeds with free vectors, or only X exceeds without;
      // type 2 when only Y exceeds without free vectors. Total (6, 3), maxima (10, 2), free
      // vectors: type 3.
      if (sums.X <= minx) {
        if (sums.Y <= miny) {
          algorithmType = 0;
        } else {
          if (ints == null) {
            algorithmType = 2;
          } else {
            algorithmType = 3;
          }
        }
      } else {
        if (sums.Y <= miny) {
          if (ints == null) {
            algorithmType = 3;
          } else {
            algorithmType = 1;
          }
        } else {
          algorithmType = 1;
        }
      }
      switch (algorithmType) {
        case 0: {
          // Preprocess runs again inside, rebuilding fixedLines and the maxima before the grid
          // search.
          var s = this.InitializeAndSearch(allVertices, validLines);
          break;
        }
        case 1: {
          var tmpAllVertices = new FloatVector2d[2];
          tmpAllVertices[0] = new FloatVector2d(0, 0);
          tmpAllVertices[1] = new FloatVector2d(this.minx - sums.X, 0);
          // ApproximationOfPolyline covers the horizontal gap from the origin to (minx - sums.X,
          // 0) using the free vectors only.
          var proc = new ApproximationOfPolyline(tmpAllVertices, ints);
          var arr = proc.Run();
          var repCountResults = new int[0];
          var tmp = proc.GetRepeatCounts(out repCountResults);
          bestRepeatedIV = new RepeatedIntVector2d[validLines.Length];
          var k = 0;
          for (var i = 0; i < fixedLines.Length; i++) {
            // Entries with a count keep it; the k-th zero-count entry takes the k-th returned
            // count, in the order CreateVariableList used.
            bestRepeatedIV[i] = validLines[i];
            if (validLines[i].RepeatCount == 0) {
              bestRepeatedIV[i].RepeatCount = repCountResults[k];
              k++;
            }
          }
          break;
        }
        case 2: {
          // Copies validLines entry by entry without assigning any counts.
          this.bestRepeatedIV = new RepeatedIntVector2d[this.validLines.Length];
          for (var i = 0; i < this.validLines.Length; i++) {
            bestRepeatedIV[i] = validLines[i];
          }
          break;
        }
        case 3: {
          var tmpAllVertices = new FloatVector2d[2];
          tmpAllVertices[0] = new FloatVector2d(0, 0);
          // Same as type 1 but along the vertical gap to (0, miny - sums.Y).
          tmpAllVertices[1] = new FloatVector2d(0, this.miny - sums.Y);
          var proc = new ApproximationOfPolyline(tmpAllVertices, ints);
          var tmp = proc.Run();

          var repCounts = new int[0];
          var test = proc.GetRepeatCounts(out repCounts);
          bestRepeatedIV = new RepeatedIntVector2d[validLines.Length];
          var k = 0;
          for (var i = 0; i < validLines.Length; i++) {
            bestRepeatedIV[i] = validLines[i];
            if (validLines[i].RepeatCount == 0) {
              bestRepeatedIV[i].RepeatCount = repCounts[k];
              k++;
            }
          }
          break;
        }
      }
      return true;
    }

    /// <summary>
    /// Returns null rather than an empty array when no entry has RepeatCount 0; Initialize tests
    /// for null.
    /// </summary>
    private static IntVector2d[] CreateVariableList(RepeatedIntVector2d[] validLines) {
      var vars = 0;
      for (var i = 0; i < validLines.Length; ++i) {
        if (validLines[i].RepeatCount == 0) {
          ++vars;
        }
      }

      if (vars == 0) {
        return null;
      }
      var k = 0;
      var variables = new IntVector2d[vars];
      for (var i = 0; i < validLines.Length; ++i) {
        if (validLines[i].RepeatCount == 0) {
          variables[k] = validLines[i].Vector;
          ++k;
        }
      }
      return variables;
    }

    /// <summary>
    /// The grid covers rows 0..height-1 and columns 0..width-1; only cell (0, 0) exists at first,
    /// the rest are created when first reached.
    /// </summary>
    private bool InitializeAndSearch(FloatVector2d[] allVertices, RepeatedIntVector2d[] validLines) {
      this.inputPolyline = allVertices;
      this.validLines = validLines;
      if (!this.Preprocess()) {
        return false;
      }
      PopulateMap(out this.yMap, out this.xMap);
      cells = new Cell[this.height][];
      priorityQueue = new BucketQueue();

      for (var i = 0; i < this.height; ++i) {
        cells[i] = new Cell[this.width];
      }
      // The origin costs 0 in slot 0; the start node's lineIndex -1 maps to that slot wherever it
      // is read.
      cells[0][0] = new Cell(this.retLength);
      cells[0][0].costs[0] = 0;
      var startNode = new Node {
                                 y = 0,
                                 x = 0,
                                 lineIndex = -1,
                                 stepCount = 0
                               };
      cells[0][0].nodes[0] = (startNode);
      this.priorityQueue.Enqueue(startNode);

      this.totalDiff = Search();
      return true;
    }

    /// <summary>
    /// Run the fixed repeatcount algorithm.-
    /// </summary>
    /// <returns>The accumulated weight of the evaluated search steps.</returns>
    public long Run() {
      // Returns the total computed during construction; nothing is rerun here.
      return this.totalDiff;
    }
    /// <summary>
    /// Cheapest-path search over states (cell, line, steps on that line): a dequeued node may step
    /// by its line's vector or move to a later line, paying the new cell's deviation. Lines are
    /// taken in order, a count-1 fixed line must be stepped once before leaving and cannot be
    /// skipped. Ends at the target or an empty queue, then stores the traced result.
    /// </summary>
    private long Search() {
      if (failed) {
        return 0;
      }
      long diff = 0;
      var yMapLength = cells.Length;
      var xMapLength = cells[0].Length;
      var node = priorityQueue.Dequeue();
      while (node != null) {
        var y = node.y;
        var x = node.x;
        var index = node.lineIndex;
        var currentLineIndex = node.stepCount;
        // Fields are copied out first because Release puts the node on the free list, where
        // Allocate may reuse it in this same iteration.
        priorityQueue.Release(node);
        node = null;
        // The search ends at the first node dequeued at the target cell, whatever its line slot.
        if (y == miny && x == minx) {
          break;
        }
        var cell = cells[y][x];
        uint diff2;
        short j;
        // Clearing the slot marks the state as no longer queued, so a later cheaper cost queues a
        // fresh node instead of moving this released one.
        if (index == -1) {
          cell.nodes[0] = null;
          diff2 = cell.costs[0];
          j = 0;
        } else {
          cell.nodes[index] = null;
          diff2 = cell.costs[index];
          j = index;
        }
        var repCnt = this.fixedLines[j].RepeatCount;

        for (var k = j; k < this.retLength; k = (short)(k + 1)) {
          if (repCnt != 0) {
            if (k == j) {
              // Line j already stepped repCnt times, so staying on it is not allowed.
              if (repCnt == currentLineIndex) {
                continue;
              }
            } else {
              // Line j still needs steps, so no later line may be entered.
              if (repCnt != currentLineIndex) {
                break;
              }
            }
          }
          if (k > 0 && fixedLines[k - 1].RepeatCount != 0 && j != k - 1 && j != k) {
            break;
          }
          var v   = this.fixedLines[k].Vector;
          // The ushort cast turns a step below 0 into a large value that the length check rejects.
          var trueY = (ushort)(y + v.Y);
          if (trueY >= yMapLength) {
            continue;
          }
          var trueX = (ushort)(x + v.X);
          if (trueX < 0 || trueX >= xMapLength) {
            continue;
          }
          var x1   = yMap[trueY];
          var x2   = xMap[trueX];
          var dx   = Math.Abs(trueX - x1);
          var dy   = Math.Abs(trueY - x2);
          // Deviation is the smaller of the horizontal gap to the polyline in this row and the
          // vertical gap in this column, in hundredths truncated to uint: gaps 0.5 and 1.2 give d
          // = 50.
          var diff3 = dx < dy ? dx : dy;
          var d = (uint)(diff3 * 100);

          cell = cells[trueY][trueX];
          if (cell == null) {
            cell = cells[trueY][trueX] = new Cell(this.retLength);
          }
          var diff5 = cell.costs[k];
          var diff4 = diff2 + d;
          // A lower cost for (cell, line k) either queues a new node or moves the queued one to
          // its new bucket.
          if (diff4 < diff5) {
            cell.costs[k] = diff4;
            if (cell.nodes[k] == null) {
              node = priorityQueue.Allocate();
              cell.nodes[k] = node;

              node.y = trueY;
              node.x = trueX;
              node.lineIndex = k;
              // stepCount counts consecutive steps on the current line and restarts at 1 on a new
              // line.
              if (k == j) {
                node.stepCount = (ushort)(currentLineIndex + 1);
              } else {
                node.stepCount = 1;
              }
              priorityQueue.Enqueue(node);
            } else {
              node = cell.nodes[k];
              priorityQueue.Remove(node);
              if (k == j) {
                node.stepCount = (ushort)(currentLineIndex + 1);
              } else {
                node.stepCount = 1;
              }
              priorityQueue.Enqueue(node);
            }
          }
          // Counts every transition that got past the checks, improved or not.
          diff += 100;
        }

        node = priorityQueue.Dequeue();
      }
      // Costs were found with scaled fixed vectors, so positive-count entries are divided back:
      // (2, 1) count 3, searched as (6, 3), is reported as (2, 1) with count 3.
      if (GetResultInternal(out this.bestRepeatedIV, out this.bestRse)) {
        for (var i = 0; i < bestRepeatedIV.Length; i++) {
          var j = i;
          if ((this.validLines[j].RepeatCount > 0)) {
            bestRepeatedIV[i].Vector.X /= this.validLines[j].RepeatCount;
            bestRepeatedIV[i].Vector.Y /= this.validLines[j].RepeatCount;
            bestRepeatedIV[i].RepeatCount = this.validLines[j].RepeatCount;
          }
        }
      }
      return diff;
    }

    /// <summary>
    /// Get the approximation result.
    /// </summary>
    /// <param name="res">The result encoded as integer vectors.-</param>
    /// <param name="approximationError">The total deviation to the ideal line.-</param>
    public bool GetResult(out RepeatedIntVector2d[] res, out float approximationError) {
      // No result when the constructor stopped early or the search found no end cell.
      if (bestRepeatedIV == null) {
        res = null;
        approximationError = -1.0f;
        return false;
      }
      res = new RepeatedIntVector2d[bestRepeatedIV.Length];
      // Returns a new array, so replacing its elements leaves the stored one unchanged.
      Array.Copy(bestRepeatedIV, res, bestRepeatedIV.Length);
      approximationError = bestRse;
      return true;
    }
    /// <summary>
    /// Walks back from the end cell, subtracting the current line's vector and counting steps per
    /// line. When the previous cell costs more on this line than the cost so far, the path entered
    /// from an earlier line, so the walk switches to the lower line with the lowest cost there,
    /// taking the highest index among ties.
    /// </summary>
    public bool GetResultInternal(out RepeatedIntVector2d[] res, out float approximationError) {
      res = null;
      approximationError = -1.0f;
      if (failed) {
        return false;
      }
      ushort bestX;
      ushort bestY;
      ushort bestLine;
      if (!FindBestEndCell(out bestX, out bestY, out bestLine)) {
        return false;
      }
      var currentY = bestY;
      var currentX = bestX;
      var index = bestLine;
      var cell = cells[bestY][bestX];
      // The error reported is the end cell's cost converted to float.
      var cost = cell.costs[bestLine];
      approximationError = cost;
      var v = fixedLines[index].Vector;
      var currentRow = index;
      var lines = new RepeatedIntVector2d[retLength];
      for (var i = 0; i < lines.Length; i++) {
        lines[i] = new RepeatedIntVector2d(fixedLines[i].Vector, 0);
      }
      while (currentY != 0 || currentX != 0) {
        var previousY = (currentY - v.Y);
        var previousX = (currentX - v.X);
        lines[currentRow].RepeatCount = lines[currentRow].RepeatCount + 1;

        if (previousY == 0 && previousX == 0) {
          break;
        }
        var previousCell = cells[previousY][previousX];
        var previousCost = previousCell.costs[index];
        if (previousCost > cost) {
          currentRow--;
          previousCost = cost;
          var k = index;
          for (ushort j = 0; j < k; j = (ushort)(j + 1)) {
            if (previousCell.costs[j] <= previousCost) {
              previousCost = previousCell.costs[j];
              index = j;
            }
          }
          v = fixedLines[index].Vector;
          currentRow = index;
        }
        currentY = (ushort)previousY;
        currentX = (ushort)previousX;
        cost = previousCost;
      }
      res = lines;
      return true;
    }

    public bool GetRepeatCounts(out int[] repeatCounts) {
      repeatCounts = new int[this.validLines.Length];

      RepeatedIntVector2d[] z;
      float ub;
      var r = GetResult(out z, out ub);
      if (!r) {
        return false;
      }
      for (var i = 0; i < repeatCounts.Length; i++) {
        // These 1s are all overwritten, since every stored result has one entry per validLines
        // entry; without a result the array stays all zeros.
        repeatCounts[i] = 1;
      }
      for (var i = 0; i < z.Length; ++i) {
        repeatCounts[i] = z[i].RepeatCount;
      }
      return true;
    }

    internal bool FindBestEndCell(out ushort bestX, out ushort bestY, out ushort bestLine) {
      // index becomes the last line with a nonzero count, or 0 if none, so only states at or past
      // every fixed line count as ends.
      var index  = (ushort)(0);
      for (var i = (ushort)0; i < fixedLines.Length; i++) {
        if (fixedLines[i].RepeatCount != 0) {
          index = i;
        }
      }
      bestX = 0;
      bestY = 0;
      bestLine = 0;
      var bestDistance  = (1.7976931348623157E+308);
      var bestCost  = uint.MaxValue;
      var th = 0;
      // Scans square rings of radius th around (minx, miny): left and right columns, top and
      // bottom rows. Every cell on ring th is at least th away, so once th reaches the best
      // distance no later ring can win; reaching the target itself gives distance 0 and stops at
      // th = 1.
      for (; th <= Math.Max(minx, miny); th = th + 1) {
        if (th >= bestDistance) {
          break;
        }
        var px = minx - th;
        var py = miny - th;
        var mpx = minx + th;
        var mpy = miny + th;
        if (px >= 0) {
          for (var row = Math.Max(py, 0); row < this.height; row += 1) {
            var pma = cells[row][px];
            if (pma != null) {
              var diff = Math.Sqrt((row - miny) * (row - miny) +
                                   (px - minx) * (px - minx));
              if (diff <= bestDistance) {
                for (var j = index; j < this.retLength; j += 1) {
                  // A cell replaces the pick when it is strictly closer and reached in slot j, or
                  // no farther and cheaper, so the nearest reached cell wins, then the lowest
                  // cost.
                  if ((pma.costs[j] < bestCost) ||
                      ((diff < bestDistance) && (pma.costs[j] != uint.MaxValue))) {
                    bestCost = pma.costs[j];
                    bestLine = j;
                    bestX = (ushort)px;
                    bestY = (ushort)row;
                    bestDistance = diff;
                  }
                }
              }
            }
          }
        }
        if (mpx < this.width) {
          for (var i2 = Math.Max(py, 0); i2 < height; i2 += 1) {
            var pma2 = cells[i2][mpx];
            if (pma2 != null) {
              var diff2 = Math.Sqrt((i2 - miny) * (i2 - miny) +
                                    (mpx - minx) * (mpx - minx));
              if (diff2 <= bestDistance) {
                for (var j = index; j < this.retLength; j += 1) {
                  if ((pma2.costs[j] < bestCost) ||
                      ((diff2 < bestDistance) && (pma2.costs[j] != uint.MaxValue))) {
                    bestCost = pma2.costs[j];
                    bestLine = j;
                    bestX = (ushort)mpx;
                    bestY = (ushort)i2;
                    bestDistance = diff2;
                  }
                }
              }
            }
          }
        }
        if (py >= 0) {
          for (var i = Math.Max(px, 0); i < width; i += 1) {
            var pma3 = cells[py][i];
            if (pma3 != null) {
              var diff3 = Math.Sqrt((i - minx) * (i - minx) +
                                    (py - miny) * (py - miny));
              if (diff3 <= bestDistance) {
                for (var j = index; j < this.retLength; j += 1) {
                  if ((pma3.costs[j] < bestCost) ||
                      ((diff3 < bestDistance) && (pma3.costs[j] != uint.MaxValue))) {
                    bestCost = pma3.costs[j];
                    bestLine = j;
                    bestX = (ushort)i;
                    bestY = (ushort)py;
                    bestDistance = diff3;
                  }
                }
              }
            }
          }
        }
        if (mpy < this.height) {
          for (var i = Math.Max(px, 0); i < this.width; i += 1) {
            var pma4 = cells[mpy][i];
            if (pma4 != null) {
              var diff4 = Math.Sqrt((i - minx) * (i - minx) +
                                    (mpy - miny) * (mpy - miny));
              if (diff4 <= bestDistance) {
                for (var j = index; j < this.retLength; j += 1) {
                  if ((pma4.costs[j] < bestCost) ||
                      ((diff4 < bestDistance) && (pma4.costs[j] != uint.MaxValue))) {
                    bestCost = pma4.costs[j];
                    bestLine = j;
                    bestX = (ushort)i;
                    bestY = (ushort)mpy;
                    bestDistance = diff4;
                  }
                }
              }
            }
          }
        }
      }
      return bestDistance < double.MaxValue;
    }

    #endregion

    #region nested types
    /// <summary>
    /// Queue entry for one (cell, line) state; previous and next link it into a circular list
    /// headed by a sentinel, either a bucket or the free list.
    /// </summary>
    private sealed class Node {
      internal ushort y;
      internal ushort x;
      internal short lineIndex;
      internal ushort stepCount;
      /// <summary>
      /// Read from the shared grid at each use, so Search re-enqueues a queued node after lowering
      /// its cost to move it into the matching bucket.
      /// </summary>
      internal uint Cost {
        get {
          if (lineIndex == -1) {
            return ApproximationOfPolylineWithFixedRepeatCounts.cells[y][x].costs[0];
          }
          return ApproximationOfPolylineWithFixedRepeatCounts.cells[y][x].costs[lineIndex];
        }
      }
      internal Node previous;
      internal Node next;

      /// <summary>
      /// Splices the node out of its list; its own links still point at the old neighbours.
      /// </summary>
      internal Node Unlink() {
        previous.next = next;
        next.previous = previous;
        return this;
      }

      /// <summary>
      /// Splices this node in directly before a, between a.previous and a.
      /// </summary>
      internal void InsertBefore(Node a) {
        next = a;
        previous = a.previous;
        previous.next = this;
        next.previous = this;
      }
    }
    /// <summary>
    /// Bucket i holds nodes whose cost is i + offset, each bucket being a self-linked sentinel.
    /// Dequeue only scans forward from firstBucket, which fits a search where each step adds a
    /// non-negative d to the dequeued cost.
    /// </summary>
    private sealed class BucketQueue {
      private const int InitialBucketCount = 512;
      private Node freeList;
      private Node[] buckets;
      private int firstBucket;
      private int count;
      private int offset;

      internal BucketQueue() {
        this.freeList = new Node {
                                   y = 0,
                                   x = 0,
                                   lineIndex = -1
                                 };

        this.freeList.previous = this.freeList;
        this.freeList.next = this.freeList;

        this.buckets = new Node[InitialBucketCount];

        for (var i = 0; i < buckets.Length; i += 1) {
          buckets[i] = new Node {
                                  y = 0,
                                  x = 0,
                                  lineIndex = -1,
                                  stepCount = 0
                                };

          buckets[i].previous = buckets[i];
          buckets[i].next = buckets[i];
        }

        this.firstBucket = 0;
        this.count = 0;
        this.offset = 0;
      }
      internal void Enqueue(Node a) {
        var index = a.Cost;

        // Grows when the cost lies past the last bucket: buckets from firstBucket on move to the
        // front, new sentinels fill the rest and offset absorbs the shift. With 512 buckets,
        // offset 0, firstBucket 100 and cost 700, there are 1024 buckets, offset 100, and the node
        // lands in bucket 600.
        if (index - offset > buckets.Length - 1) {
          var pow = buckets.Length;
          for (; pow < index - offset - firstBucket + 1;
               pow *= 2) {
          }
          var array = buckets;

          buckets = new Node[pow];

          for (var i = firstBucket; i < array.Length; i += 1) {
            buckets[i - firstBucket] = array[i];
          }

          for (var i = array.Length - firstBucket; i < buckets.Length; i += 1) {
            buckets[i] = new Node {
                                    y = 0,
                                    x = 0,
                                    lineIndex = -1,
                                    stepCount = 0
                                  };
            buckets[i].previous = buckets[i];
            buckets[i].next = buckets[i];
          }
          offset += firstBucket;
          firstBucket = 0;
        }
        // Inserting right after the sentinel while Dequeue takes from before it keeps equal-cost
        // nodes first in, first out.
        a.InsertBefore(buckets[index - offset].next);
        count++;
      }
      internal Node Dequeue() {
        var a2 = buckets[firstBucket];
        // An empty bucket's sentinel links to itself; null comes back only once the last bucket is
        // found empty.
        while (a2.previous == a2) {
          if (firstBucket == buckets.Length - 1) {
            return null;
          }
          firstBucket++;
          a2 = buckets[firstBucket];
        }
        count--;
        return a2.previous.Unlink();
      }
      internal void Remove(Node a) {
        var unlinked = a.Unlink();
        count--;
      }
      /// <summary>
      /// Reuses the most recently released node, else creates one.
      /// </summary>
      internal Node Allocate() {
        if (this.freeList.previous != this.freeList) {
          return this.freeList.previous.Unlink();
        }
        return new Node();
      }
      /// <summary>
      /// Released nodes go before the free-list sentinel, which is where Allocate takes them from.
      /// </summary>
      internal void Release(Node a) {
        var unlinked = a.Unlink();
        a.InsertBefore(this.freeList);
      }
    }
    /// <summary>
    /// Per-cell state: for each line slot, the best cost found, uint.MaxValue meaning unreached,
    /// and the node queued for it or null.
    /// </summary>
    private sealed class Cell {
      internal uint[] costs;
      internal Node[] nodes;
      internal Cell(int a) {
        costs = new uint[a];
        nodes = new Node[a];

        for (var i = 0; i < this.costs.Length; i += 1) {
          costs[i] = uint.MaxValue;
        }
      }
    }
    #endregion
  }
}
