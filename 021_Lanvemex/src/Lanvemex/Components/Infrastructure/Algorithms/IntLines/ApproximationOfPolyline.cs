/*
 * Approximates a float polyline by a chain of integer steps taken from a given set of vectors,
 * each used some number of times, picking the chain whose cells stay closest to the polyline. The
 * constructors call Init. Init moves the points and vectors into the positive quadrant from the
 * origin, tabulates where the polyline crosses each grid row and column, and seeds a grid of
 * per-direction weights at cell (0,0). Run does a cheapest-path search over (cell, direction)
 * states with a bucket queue, and directions may only be used in nondecreasing index order.
 * GetResult reads the weights Run leaves, walks back from the reached cell nearest the endpoint to
 * rebuild the runs of vectors, and restores their signs; GetRepeatCounts maps those runs onto the
 * caller's vector indexes. The weight grid is a static field, so all instances share it and each
 * successful construction replaces it.
 */
using Lanvemex.Infrastructure.Graphics;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Infrastructure.Algorithms.IntLines
{
    public class ApproximationOfPolyline
    {

#region Private классы

        /// <summary>
        /// Priority queue of pending states, bucketed by their ushort weight: 65536 circular doubly
        /// linked lists, each headed by a sentinel node, plus a free list of spent nodes for reuse.
        /// </summary>
        private class VertexMatrixHelper
        {
            private AVertex helperList;
            private AVertex[] buckets;
            /// <summary>
            /// Only ever moves forward; this works because Run never queues a state lighter than
            /// the one it has just popped, as every step cost is non-negative.
            /// </summary>
            private int currentIndex;

            public VertexMatrixHelper()
            {
                helperList = new AVertex();
                helperList.prev = helperList;
                helperList.next = helperList;
                buckets = new AVertex[65536];

                for (int i = 0; i < buckets.Length; i++)
                {
                    buckets[i] = new AVertex();
                    buckets[i].prev = buckets[i];
                    buckets[i].next = buckets[i];
                }

                currentIndex = 0;
            }

            /// <summary>
            /// The bucket is chosen from item.Weight, which is read from weightMatrix, so the
            /// cell's weight must already be written before calling this; the node joins the tail
            /// of that bucket.
            /// </summary>
            public void Insert(AVertex item)
            {
                ushort weight = item.Weight;
                item.LinkBefore(buckets[weight]);
            }

            /// <summary>
            /// Scans upward from currentIndex to the first non-empty bucket and takes its most
            /// recently inserted node (sentinel.prev), so states of equal weight come out last-in
            /// first-out; returns null once bucket 65535 is also empty.
            /// </summary>
            public AVertex GetFirstNotEmpty()
            {
                AVertex bucket = buckets[currentIndex];

                while (bucket.prev == bucket)
                {
                    if (currentIndex == 65535)
                        return null;
                    currentIndex++;
                    bucket = buckets[currentIndex];
                }
                return bucket.prev.Unlink();
            }

            public void Remove(AVertex item)
            {
                item.Unlink();
            }

            /// <summary>
            /// Reuses a node from the free list when there is one, otherwise allocates a new node.
            /// </summary>
            public AVertex GetFromHelperList()
            {
                if (helperList.prev != helperList)
                    return helperList.prev.Unlink();
                return new AVertex();
            }

            /// <summary>
            /// The node is unlinked from its current list (normally a bucket) before joining the
            /// tail of the free list, so it is never in two lists at once.
            /// </summary>
            public void AddToHelperList(AVertex item)
            {
                item.Unlink();
                item.LinkBefore(helperList);
            }
        }

        /// <summary>
        /// One queued search state: grid cell (y, x) and direction index c, where -1 marks the
        /// start state that has not committed to any direction; prev/next link it into exactly one
        /// circular list.
        /// </summary>
        private class AVertex
        {
            public ushort y;
            public ushort x;
            public short c;
            
            public AVertex prev;
            public AVertex next;

            public ushort Weight
            {
                get
                {
                    // The start state keeps its weight in slot 0, since there is no direction
                    // index -1.
                    if (c == -1)
                        return weightMatrix[y][x].weights[0];
                    else
                        return weightMatrix[y][x].weights[c];
                }
            }

            /// <summary>
            /// The node's own prev/next are left as they were, so it must currently be linked into
            /// a list.
            /// </summary>
            public AVertex Unlink () {

                prev.next = next;
                next.prev = prev;

                return this;
            }

            /// <summary>
            /// Places this node just before item; when item is a sentinel, that is the tail of its
            /// list.
            /// </summary>
            public void LinkBefore (AVertex item) {
                next = item;
                prev = item.prev;
                prev.next = this;
                next.prev = this;
            }
        }

        /// <summary>
        /// Per-cell data, one slot per direction index: weights start at ushort.MaxValue, meaning
        /// unreached, and vertices holds the node queued for that direction, or null when none is
        /// queued.
        /// </summary>
        private class WeightMatrixHelper
        {
            public ushort[] weights;
            public AVertex[] vertices;

            public WeightMatrixHelper(int count)
            {
                weights = new ushort[count];
                vertices = new AVertex[count];
                for (int i = 0; i < weights.Length; i++)
                {
                    weights[i] = ushort.MaxValue;
                }
            }
        }

#endregion



#region Public Структуры

        /// <summary>
        /// One run of the result: line is the vector with its signs restored, repeatCount how many
        /// times it is stepped, and originalIndex its position in the caller's validLines.
        /// </summary>
        public struct RepeatedIntVector 
        {
            public IntVector2d line;
            public int repeatCount;

            public int originalIndex;
        }

#endregion Public Структуры
        


#region Private Поля

        /// <summary>
        /// Indexed [row][column]; rows are allocated in Init, while cells stay null until Run first
        /// reaches them.
        /// </summary>
        static private WeightMatrixHelper[][] weightMatrix;

        /// <summary>
        /// xCoeffs is indexed by row and holds the polyline's X at that row; yCoeffs is indexed by
        /// column and holds its Y at that column.
        /// </summary>
        private float[] yCoeffs;
        private float[] xCoeffs;

        /// <summary>
        /// Set when Normalize fails; Run then returns 0 and GetResult returns false.
        /// </summary>
        private bool isInputDataInvalid;

        private VertexMatrixHelper vertexHelper;

        /// <summary>
        /// Target cell: the truncated maximum X and Y of the normalized points.
        /// </summary>
        private int y1, x1;
        private int weightMatrixHeight, weightMatrixWidth;

        private FloatVector2d[] floatInputPoints;
        private FloatVector2d[] floatNormalizedOrigins;
        private IntVector2d[] inputLines;
        private IntVector2d[] intNormalizedOrigins;

        /// <summary>
        /// Maps each entry of intNormalizedOrigins back to its index in inputLines.
        /// </summary>
        private int[] normOrigOriginalIndexes;

        /// <summary>
        /// Number of non-zero vectors, and so the number of direction slots in every cell;
        /// EdgeCorrection can cut it to 1.
        /// </summary>
        private int wayVerticesCount;

        /// <summary>
        /// Set when the endpoint is not clearly above the start; the points are then reversed and
        /// the Y of every result vector is negated.
        /// </summary>
        private bool isNeedToReverse;
        private bool isNeedToMirrorVertical;
        private bool isNeedToMirrorHorizontal;

        /// <summary>
        /// Set when X still does not increase after any reversal; X offsets are then negated during
        /// translation.
        /// </summary>
        private bool isNeedToChangeRoles;

        #endregion Private Поля



        #region Constructors

        /// <summary>
        /// points is the polyline in absolute coordinates; failure is only recorded in
        /// isInputDataInvalid, never thrown.
        /// </summary>
        public ApproximationOfPolyline ( FloatVector2d [] points, IntVector2d [] validLines )
        {
            bool bRes = Init(points, validLines);

            isInputDataInvalid = (bRes == false);
        }
        
        /// <summary>
        /// Builds a polyline from the origin to destinationPoint with each relative point scaled
        /// per axis by the destination; for example, destination (10, 20) and relative point (0.5,
        /// 0.25) give the intermediate point (5, 5).
        /// </summary>
        public ApproximationOfPolyline ( IntVector2d destinationPoint, FloatVector2d [] relativePoints, IntVector2d [] validLines ) 
        {
            FloatVector2d [] vectors; 
            
            if ( relativePoints != null )
            {
                vectors = new FloatVector2d [relativePoints.Length + 2];
                vectors[0] = new FloatVector2d (0, 0);
                vectors[vectors.Length - 1] = new FloatVector2d (destinationPoint.X, destinationPoint.Y);
                for ( int i = 0;  i < relativePoints.Length;  i++ ) 
                {
                    vectors[i + 1] = new FloatVector2d (destinationPoint.X * relativePoints[i].X, destinationPoint.Y * relativePoints[i].Y );
                }
            }
            else 
            {
                vectors = new FloatVector2d [2];
                vectors[0] = new FloatVector2d (0, 0);
                vectors[1] = new FloatVector2d (destinationPoint.X, destinationPoint.Y);
            }

            bool bRes = Init(vectors, validLines);

            isInputDataInvalid = (bRes == false);
        }


#endregion Constructors



#region vector algebra private methods

        /// <summary>
        /// Tests the sign of the 2D cross product p × (a − b), with a tolerance of 0.1, so nearly
        /// collinear input gives false here and in IsUpperOfLine.
        /// </summary>
        private  bool IsBelowOfLine ( FloatVector2d a, FloatVector2d b, FloatVector2d p ) 
        {
            FloatVector2d delta = new FloatVector2d(a.X - b.X, a.Y - b.Y);
            return (-p.Y * delta.X + p.X * delta.Y) > 0.1f;
        }

        /// <summary>
        /// Opposite sign of the same cross product: (a − b) × p &gt; 0.1.
        /// </summary>
        private bool IsUpperOfLine ( FloatVector2d a, FloatVector2d b, FloatVector2d p ) 
        {
            FloatVector2d delta = new FloatVector2d(a.X - b.X, a.Y - b.Y);
            return (p.Y * delta.X - p.X * delta.Y) > 0.1f;
        }

        /// <summary>
        /// Projects a − b onto the direction p and adds the result to b, which moves a onto the
        /// line through b with direction p; e.g. a = (3, 4), b = (0, 0), p = (1, 0) gives t = 3,
        /// length = 1, r = (3, 0).
        /// </summary>
        private void GetPerpPoint ( FloatVector2d a, FloatVector2d b, FloatVector2d p, out FloatVector2d r ) 
        {
            FloatVector2d delta = new FloatVector2d(a.X - b.X, a.Y - b.Y);
            float t = (float)(p.X * delta.X + p.Y * delta.Y);
            float length = (float)(p.X * p.X + p.Y * p.Y);
            float retX = (float)(b.X + t / length * p.X);
            float retY = (float)(b.Y + t / length * p.Y);
            r = new FloatVector2d (retX, retY);
        }

#endregion vector algebra private methods

        

#region EdgeCorrection private methods

        /// <summary>
        /// Picks the two extreme vectors of the normalized set: pointY is the one with X &gt; 0 and
        /// the smallest Y/X (flattest), and pointX is the one with Y &gt; 0 and the smallest X/Y
        /// (steepest), each with its original index.
        /// </summary>
        private void FindEdgeCornerPoints 
        ( 
            out FloatVector2d pointX, out FloatVector2d pointY, out int intOrigXInd, out int intOrigYInd 
        )
        {
            pointX = new FloatVector2d(0, 0);
            pointY = new FloatVector2d(0, 0);
            intOrigXInd = 0;
            intOrigYInd = 0;

            if ( intNormalizedOrigins.Length == 1 )
            {
                IntVector2d item = intNormalizedOrigins[0];

                pointX.X = item.X;
                pointX.Y = item.Y;
                intOrigXInd = normOrigOriginalIndexes[0];

                pointY.X = item.X;
                pointY.Y = item.Y;
                intOrigYInd = normOrigOriginalIndexes[0];
            }
            else 
            {
                for ( int index = 0;  index < intNormalizedOrigins.Length;  index++) 
                {
                    IntVector2d item = intNormalizedOrigins[index];

                    if ( item.X > 0 ) 
                    {
                        var k = item.Y / (double)item.X;
                        // A zero X in pointY means no candidate has been taken yet, so the first
                        // vector with X > 0 is always accepted.
                        if (pointY.X == 0 || pointY.Y / pointY.X > k) 
                        {
                            pointY.X = item.X;
                            pointY.Y = item.Y;
                            intOrigYInd = normOrigOriginalIndexes[index];
                        }
                    }
                    
                    if ( item.Y > 0 ) 
                    {
                        var k = item.X / (double) item.Y;
                        if ( pointX.Y == 0 || pointX.X / pointX.Y > k )
                        {
                            pointX.X = item.X;
                            pointX.Y = item.Y;
                            intOrigXInd = normOrigOriginalIndexes[index];
                        }
                    }
                }
            }
            
            // If only one of the two original indexes is non-zero, the other corner takes the same
            // vector and index, so both edges describe the same line.
            if ( intOrigXInd == 0 && intOrigYInd != 0 )
            {
                pointX = pointY;
                intOrigXInd = intOrigYInd;
            }

            if ( intOrigYInd == 0 && intOrigXInd != 0 ) 
            {
                pointY = pointX;
                intOrigYInd = intOrigXInd;
            }
        }

#endregion EdgeCorrection private methods



#region EdgeCorrection public func

        /// <summary>
        /// Clamps the list's points into the cone spanned by the steepest and flattest allowed
        /// vectors. When the endpoint falls outside that cone, it is projected onto the edge and
        /// the usable vectors are cut to that single edge vector.
        /// </summary>
        internal void EdgeCorrection ( ref List<FloatVector2d> normalizedOrigins )
        {
            FloatVector2d pointX, pointY;
            int intOrigXInd, intOrigYInd;
            FindEdgeCornerPoints(out pointX, out pointY, out intOrigXInd, out intOrigYInd);

            FloatVector2d point = new FloatVector2d(0, 0);

            FloatVector2d tempPoint = normalizedOrigins[normalizedOrigins.Count - 1];
            
            // The endpoint is tested against lines through the origin; the second test uses
            // tempPoint as already projected by the first.
            if ( IsBelowOfLine ( tempPoint, point, pointX ) )
            {
                GetPerpPoint ( tempPoint, point, pointX, out tempPoint );
                intNormalizedOrigins = new IntVector2d[1];
                intNormalizedOrigins[0] = new IntVector2d ( (int)pointX.X, (int)pointX.Y );
                wayVerticesCount = 1;
                
                int [] intNormOrigOrigInds = new int[1];
                intNormOrigOrigInds[0] = intOrigXInd;
                
                normOrigOriginalIndexes = intNormOrigOrigInds;
            }
            
            if ( IsUpperOfLine ( tempPoint, point, pointY ) )
            {
                GetPerpPoint ( tempPoint, point, pointY, out tempPoint );
                intNormalizedOrigins = new IntVector2d[1];
                intNormalizedOrigins[0] = new IntVector2d ( (int)pointY.X, (int)pointY.Y );
                
                wayVerticesCount = 1;
                
                int [] intNormOrigOrigInds = new int[1];
                intNormOrigOrigInds[0] = intOrigYInd;
                
                normOrigOriginalIndexes = intNormOrigOrigInds;
            }

            normalizedOrigins [ normalizedOrigins.Count - 1 ] = tempPoint;

            // Interior points are first clamped against the edge lines through the first point.
            point = normalizedOrigins [ 0 ];
            
            FloatVector2d item,
                         next;
            
            int index = 1;
            
            while (index < normalizedOrigins.Count - 1) 
            {
                item = normalizedOrigins [ index ];
                
                if ( IsBelowOfLine ( item, point, pointX ) ) 
                    GetPerpPoint ( item, point, pointX, out item );

                if ( IsUpperOfLine ( item, point, pointY ) ) 
                    GetPerpPoint ( item, point, pointY, out item );
                
                normalizedOrigins [ index ] = item;

                index++;
            }

            // A second pass clamps the same interior points against the edge lines through the
            // endpoint, with the roles of pointX and pointY swapped because those lines are seen
            // from the far end.
            next = normalizedOrigins [ normalizedOrigins.Count - 1 ];

            index = 1;
            
            FloatVector2d point1;
            
            for ( ; index < normalizedOrigins.Count - 1; index++)
            {
                point1 = normalizedOrigins[index];

                if ( IsBelowOfLine ( point1, next, pointY ) )
                    GetPerpPoint ( point1, next, pointY, out point1 );
               
                if ( IsUpperOfLine ( point1, next, pointX ) ) 
                    GetPerpPoint ( point1, next, pointX, out point1 );
                
                normalizedOrigins[index] = point1;
            }
        }
        
#endregion EdgeCorrection public func
        


        /// <summary>
        /// Sizes the grid and tabulates, for each row, the X where the polyline crosses it and, for
        /// each column, the Y where it crosses it; Run uses these to price each cell by its
        /// distance from the polyline.
        /// </summary>
        internal void DijkstraInit ( out float [] xs, out float [] ys )
        {
            double maxX = 0;
            double maxY = 0;
            for ( int i = 0; i < floatNormalizedOrigins.Length; i++ )
            {
                maxX = Math.Max(maxX, floatNormalizedOrigins[i].X);
                maxY = Math.Max(maxY, floatNormalizedOrigins[i].Y);
            }
            
            int x,y;
            
            GetSize( out x, out y );
            this.x1 = (int)maxX;
            this.y1 = (int)maxY;
            // The grid extends past the target by half the largest vector in each axis, so steps
            // may overshoot the endpoint; e.g. endpoint (10, 5) and largest components X = 3, Y =
            // 2 give width 10 + 1 + 1 = 12 and height 5 + 1 + 1 = 7.
            this.weightMatrixWidth = this.x1 + x / 2 + 1;
            this.weightMatrixHeight = this.y1 + y / 2 + 1;
            xs = new float [this.weightMatrixHeight];
            ys = new float [this.weightMatrixWidth];
            for ( int i = 0; i < xs.Length; i++ ) {
                bool bWIll = false;
                // If several segments span row i, the last one checked wins; rows no segment spans
                // fall back to x1.
                for ( int j = 0; j < floatNormalizedOrigins.Length - 1; j++ ) {
                    if ( i >= floatNormalizedOrigins[j].Y && i <= floatNormalizedOrigins[j+1].Y )
                    {
                        double kx = floatNormalizedOrigins[j+1].X - floatNormalizedOrigins[j].X;
                        double ky = floatNormalizedOrigins[j+1].Y - floatNormalizedOrigins[j].Y;

                        double bx = floatNormalizedOrigins[j].X;
                        double by = floatNormalizedOrigins[j].Y;
                        bWIll = true;
                        // Linear interpolation along the segment; e.g. a segment from (0, 0) to
                        // (10, 5) gives xs[2] = 0 + 2 * 10 / 5 = 4. A segment with no height just
                        // uses its start X.
                        if ( Math.Abs (ky) > 1E-06 ) {
                            xs[i] = (float) bx + (i - (float) by) * (float) kx / (float) ky;
                        }
                        else {
                            xs[i] = (float) bx;
                        }
                    }
                }
                if ( !bWIll )
                    xs[i] = this.x1;
            }
            for ( int i = 0; i < ys.Length; i++)
            {
                bool bWIll = false;
                for ( int j = 0; j < floatNormalizedOrigins.Length - 1; j++ )
                {
                    if ( i >= floatNormalizedOrigins[j].X && i <= floatNormalizedOrigins[j+1].X)
                    {
                        double kx = floatNormalizedOrigins[j+1].X - floatNormalizedOrigins[j].X;
                        double ky = floatNormalizedOrigins[j+1].Y - floatNormalizedOrigins[j].Y;
                        
                        double bx = floatNormalizedOrigins[j].X;
                        double by =  floatNormalizedOrigins[j].Y;
                       
                        bWIll = true;
                        if ( Math.Abs(kx) > 1E-06 ) {
                            ys[i] = (float) by + (i - (float)bx) * (float)ky / (float)kx;
                        }
                        else {
                            ys[i] = (float) by;
                        }
                    }
                }
                if ( !bWIll )
                    ys[i] = this.y1;
            }
        }

        /// <summary>
        /// Returns the largest X and the largest Y over all vectors separately, which need not come
        /// from the same vector.
        /// </summary>
        private void GetSize ( out int x, out int y )
        {
            x = 0;
            y = 0;

            foreach ( var v in intNormalizedOrigins ) {
                x = Math.Max ( x, v.X );
                y = Math.Max ( y, v.Y );
            }
        }
        
        /// <summary>
        /// Returns false for null input, fewer than two points, no lines, only zero lines, or a
        /// start equal to the end. Otherwise it fills the vector tables and the translated,
        /// monotone point list.
        /// </summary>
        private bool Normalize ()
        {
            if ( floatInputPoints == null || inputLines == null ) 
                return false;
            
            if ( floatInputPoints.Length < 2 || inputLines.Length == 0 )
                return false;
            
            wayVerticesCount = 0;
            //считаем, сколько коэффициентов имеет смысл

            for (int j = 0; j < inputLines.Length; j++)
            {
                // Zero vectors are left out here, so they never become directions and their repeat
                // counts stay 0.
                if ( inputLines[j].X != 0 
                || inputLines[j].Y != 0 ) 
                {
                    wayVerticesCount++;
                }
            }
            
            if ( wayVerticesCount != 0 ) 
            {
                intNormalizedOrigins = new IntVector2d [wayVerticesCount];
                
                normOrigOriginalIndexes = new int [wayVerticesCount];
            }
            else
                return false;
            
            int i = 0;
            for (int j = 0; j < inputLines.Length; j++)
            {
                if ( inputLines[j].X != 0 
                || inputLines[j].Y != 0 )
                {
                    // Only magnitudes are kept; the signs are put back in GetResult from the
                    // mirror flags.
                    intNormalizedOrigins[i] = new IntVector2d ( Math.Abs(inputLines[j].X),
                                                                Math.Abs(inputLines[j].Y));
                    normOrigOriginalIndexes[i] = j;

                    i++;
                }
            }

            float bx = floatInputPoints[0].X;
            float by = floatInputPoints[0].Y;
            float fx = floatInputPoints[floatInputPoints.Length - 1].X;
            float fy = floatInputPoints[floatInputPoints.Length - 1].Y;
            
            // The flags are decided from the original endpoints, before any reversal.
            if ( fy - by < 0.1f )
            {
                isNeedToReverse = true;
                isNeedToMirrorVertical = true;
            }
                
            if ( fx - bx < 0.1f )
                isNeedToMirrorHorizontal = true;

            var floatPoints = new List <FloatVector2d> ();
            foreach (FloatVector2d orig in floatInputPoints)
            {
                if (isNeedToReverse)
                    floatPoints.Insert(0, orig);
                else
                    floatPoints.Add(orig);
            }

            bx = floatPoints[0].X;
            by = floatPoints[0].Y;
            fx = floatPoints[floatPoints.Count - 1].X;
            fy = floatPoints[floatPoints.Count - 1].Y;

            // Start and end at the same point leave nothing to approximate.
            if ( fx == bx && fy == by )
                return false;
            
            if ( fx - bx < 0.1f )
                isNeedToChangeRoles = true;
                
            for (int j = 0; j < floatPoints.Count; j++)
            {
                if (isNeedToChangeRoles)
                    floatPoints[j] = new FloatVector2d ( -(floatPoints[j].X - bx), floatPoints[j].Y - by);
                else
                    floatPoints[j] = new FloatVector2d (floatPoints[j].X - bx, floatPoints[j].Y - by);
            }

            // Drops interior points that are not between their neighbours in both axes, or that
            // repeat a neighbour; e.g. (0,0),(5,2),(3,4),(10,6): (5,2) goes because 5 > 3, leaving
            // (0,0),(3,4),(10,6).
            for (int j = 1; j < floatPoints.Count - 1; j++)
            {
                FloatVector2d item = floatPoints[j];
                FloatVector2d prev = floatPoints[j - 1];
                FloatVector2d next = floatPoints[j + 1];
                
                if ( item.X < prev.X
                || item.Y < prev.Y
                || item.X > next.X 
                || item.Y > next.Y )
                {
                    // j-- together with the loop's j++ re-checks the point that slides into
                    // position j against the same prev.
                    floatPoints.RemoveAt(j--); 

                    continue;
                }
                
                if ( item.X == prev.X && item.Y == prev.Y )
                {
                    floatPoints.RemoveAt(j--);

                    continue;
                }

                if ( item.X == next.X && item.Y == next.Y )
                {
                    floatPoints.RemoveAt(j--);
                        
                    continue;
                }
            }
            
            floatNormalizedOrigins = floatPoints.ToArray ();

            // Restores the count of non-zero vectors, which is reset to 0 at the start of this
            // method.
            wayVerticesCount = intNormalizedOrigins.Length;
            
            return true;
        }

        /// <summary>
        /// Order matters: Normalize fills the vector tables and points, DijkstraInit needs them to
        /// size the grid, and the grid must exist before the start state is queued.
        /// </summary>
        private bool Init ( FloatVector2d [] inputPoints, IntVector2d [] validLines ) 
        {
            floatInputPoints = inputPoints;

            inputLines = validLines;

            if (!Normalize())
                return false;
            
            DijkstraInit ( out this.xCoeffs, out this.yCoeffs);
            
            weightMatrix = new WeightMatrixHelper [this.weightMatrixHeight][];
            
            vertexHelper = new VertexMatrixHelper();
            
            // Only the row arrays are allocated; cells are created on first reach in Run, and a
            // null cell means the search never reached it.
            for ( ushort Y = 0;  Y < weightMatrixHeight;  Y++ ) 
            {
                weightMatrix[Y] = new WeightMatrixHelper[weightMatrixWidth];
            }

            // The start cell has weight 0; its state has c = -1 so that Run lets it leave in any
            // direction.
            weightMatrix[0][0] = new WeightMatrixHelper ( wayVerticesCount);
            
            weightMatrix[0][0].weights[0] = 0;
            
            AVertex v1 = new AVertex();
                v1.y = 0;
                v1.x = 0;
                v1.c = -1;
            
            weightMatrix[0][0].vertices[0] = v1;
            
            vertexHelper.Insert ( v1 );

            return true;
        }
        
        /// <summary>
        /// Pops states cheapest first and relaxes each allowed step until the target cell is popped
        /// or the queue empties; returns the number of relaxations tried, or 0 for invalid input.
        /// </summary>
        public long Run () {

            if ( isInputDataInvalid ) 
                return 0;

            long repCount = 0;
            int weightMatrixHeight = weightMatrix.Length;
            int weightMatrixWidth = weightMatrix[0].Length;

            AVertex vertex = vertexHelper.GetFirstNotEmpty ();
    
            while (vertex != null)
            {
                ushort y = vertex.y, x = vertex.x;

                short c = vertex.c;

                // The popped node goes to the free list at once, so it can be reused as a new
                // state later in this same pass.
                vertexHelper.AddToHelperList(vertex);
                
                // Stops at the first state popped at the target cell, whatever its direction;
                // GetNeighbourCell then finds that cell at distance 0.
                if (y == y1 && x == x1)
                    break;

                WeightMatrixHelper wx = weightMatrix[y][x];

                ushort weight;
                // From direction c only directions j ≥ c are tried, so the resulting chain uses
                // the vectors in nondecreasing index order; the start state may begin with any of
                // them.
                short start = c;
                if (c == -1)
                {
                    wx.vertices[0] = null;
                    weight = wx.weights[0];
                    start = 0;
                }
                else
                {
                    wx.vertices[c] = null;
                    weight = wx.weights[c];
                }
   
                for (short j = start; j < wayVerticesCount; j++)
                {
                    IntVector2d intVector2D = intNormalizedOrigins[j];

                    ushort vertexY = (ushort)(y + intVector2D.Y);

                    // Steps that leave the grid are skipped rather than clamped.
                    if ( vertexY >= weightMatrixHeight )
                        continue;
                    
                    ushort vertexX = (ushort)(x + intVector2D.X);

                    if (vertexX >= weightMatrixWidth)
                        continue;
                    
                    float xx = xCoeffs[vertexY], yy = yCoeffs[vertexX];

                    // The horizontal distance uses the target column against the row of the
                    // target cell.
                    float dx = Math.Abs(vertexX - xx);
                    float dy = Math.Abs(vertexY - yy);
                    
                    float minCoeff = dx < dy ? dx : dy;
                    
                    // The step cost is the smaller of the horizontal and vertical distances to the
                    // polyline, scaled by 10000 and capped at 65534; e.g. with the (0,0)–(10,5)
                    // polyline, cell (y = 2, x = 5) has dx = |5 − 4| = 1 and dy = |2 − 2.5| = 0.5,
                    // giving a cost of 5000.
                    ushort vertWeight = (ushort)Math.Min(minCoeff * 10000, ushort.MaxValue - 1);
                    
                    WeightMatrixHelper xy = weightMatrix[vertexY][vertexX];

                    if (xy == null)
                    {
                        xy = weightMatrix[vertexY][vertexX] = new WeightMatrixHelper(wayVerticesCount);
                    }

                    ushort vertWeight1 = xy.weights[j];
                    
                    // The sum is held below ushort.MaxValue, which marks an unreached state.
                    ushort weightSum = (ushort) Math.Min(weight + vertWeight, ushort.MaxValue - 1);
                    
                    // Strictly lower weights only, so a tie keeps the state's first path.
                    if ( vertWeight1 > weightSum )
                    {
                        // The weight is written before Insert because the bucket is chosen from
                        // the matrix weight.
                        xy.weights[j] = weightSum;
                    
                        if (xy.vertices[j] == null)
                        {
                            AVertex obx = vertexHelper.GetFromHelperList();
                            xy.vertices[j] = obx;

                            obx.y = vertexY;
                            obx.x = vertexX;

                            obx.c = j;

                            vertexHelper.Insert(obx);
                        }
                        else
                        {
                            // An already queued state is moved to the bucket of its new, lower
                            // weight.
                            AVertex obx = xy.vertices[j];
                            vertexHelper.Remove(obx);
                            vertexHelper.Insert(obx);
                        }
                    }
                    
                    repCount++;
                }

                vertex = vertexHelper.GetFirstNotEmpty ();
            }

            return repCount;
        }

        /// <summary>
        /// Rebuilds the runs by walking back from the reached cell nearest the target to (0,0);
        /// approximationError is that cell's summed, scaled distance cost. Returns false for
        /// invalid input or when no cell was reached.
        /// </summary>
        public bool GetResult
        (
            out RepeatedIntVector [] res, out float approximationError
        ) 
        {
            res = null;
            approximationError = 0.0f;

            if (isInputDataInvalid)
                return false;

            ushort vertX, vertY, vertPrev;

            if (!GetNeighbourCell(out vertX, out vertY, out vertPrev))
                return false;
            
            ushort indexY = vertY;
            ushort indexX = vertX;
            ushort indexZ = vertPrev;
            
            // temp is filled from the end backwards, so after the walk the used entries are
            // temp[count..] in first-to-last order.
            int count = wayVerticesCount - 1;
            
            ushort weight = weightMatrix[vertY][vertX].weights[vertPrev];
            
            approximationError = weight;
            
            IntVector2d value = intNormalizedOrigins[indexZ];
           
            RepeatedIntVector [] temp = new RepeatedIntVector[wayVerticesCount];
            
            temp[count].line = value;
            temp[count].repeatCount = 0;
            temp[count].originalIndex = normOrigOriginalIndexes[vertPrev];

            // Each step back subtracts the current vector and counts one more repeat of it.
            while (indexY != 0 || indexX != 0) 
            {
                int nextY = indexY - value.Y;
                int nextX = indexX - value.X;
                
                temp[count].repeatCount++;
                
                if (nextY == 0 && nextX == 0) 
                    break;
                
                WeightMatrixHelper hx = weightMatrix[nextY][nextX];
                ushort localWeight = hx.weights[indexZ];
                // Step costs are non-negative, so a predecessor cannot weigh more than the current
                // state; when the same direction weighs more at the previous cell, the path must
                // have switched there from a lower-indexed direction.
                if ( localWeight > weight )
                {
                    count--;
                    localWeight = weight;
                    int prev = indexZ;
                    // Picks the lightest weight not above the current one among lower direction
                    // indexes, with ties going to the higher index; if none qualifies, indexZ
                    // stays unchanged while a new run is still started.
                    for (ushort i = 0; i < prev; i++) 
                    {
                        if (hx.weights[i] <= localWeight) 
                        {
                            localWeight = hx.weights[i];
                            indexZ = i;
                        }
                    }
                    value = intNormalizedOrigins[indexZ];
                    temp[count].line = value;
                    temp[count].repeatCount = 0;
                    temp[count].originalIndex = normOrigOriginalIndexes[indexZ];
                }
                indexY = (ushort)nextY;
                indexX = (ushort)nextX;
                weight = localWeight;
            }

            // Keeps only the runs that were filled, from temp[count] to the end.
            res = new RepeatedIntVector[wayVerticesCount - count];
            
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = temp[i + count];
            }

            // Signs are restored from the flags set in Normalize; the magnitudes stay as taken
            // from validLines.
            if ( isNeedToMirrorHorizontal )
                for (int i = 0; i < res.Length; i++)
                {
                    res[i].line.X = -res[i].line.X;
                }

            if ( isNeedToMirrorVertical )
            {
                for (int i = 0; i < res.Length; i++)
                {
                    res[i].line.Y = -res[i].line.Y;
                }
            }
            
            return true;

        }

        /// <summary>
        /// Returns one count per entry of validLines; entries that are zero vectors or unused by
        /// the result stay 0.
        /// </summary>
        public bool GetRepeatCounts(out int[] repeatCounts)
        {
            repeatCounts = new int [inputLines.Length];

            RepeatedIntVector [] res;
            float approximationError;
            if (!GetResult(out res, out approximationError))
                return false;

            for (int i = 0; i < repeatCounts.Length; i++)
            {
                repeatCounts [i] = 0;
            }

            // Each originalIndex appears at most once in the result, so a count is never
            // overwritten.
            foreach ( RepeatedIntVector v in res )
            {
                repeatCounts [v.originalIndex] = v.repeatCount;
            }

            return true;

        }

        /// <summary>
        /// Looks for the reached cell closest to (x1, y1) in Euclidean distance by scanning square
        /// rings of growing radius i. Among equally close cells the lowest weight wins, while a
        /// strictly closer cell replaces any earlier pick. It outputs that cell and its direction
        /// index.
        /// </summary>
        internal bool GetNeighbourCell(out ushort x, out ushort y, out ushort prev)
        {
            x = 0;
            y = 0;
            prev = 0;
            
            double closestDist = double.MaxValue;
            ushort item = ushort.MaxValue;
            
            for (int i = 0;  i <= Math.Max(x1, y1); i++)
            {
                // Every cell on ring i is at least i away, so once i reaches the best distance no
                // later ring can do better; e.g. if the target itself was reached, i = 0 finds it
                // at distance 0 and the loop ends at i = 1.
                if ( i >= closestDist ) 
                    break;

                int x1Below = this.x1 - i;
                int y1Below = this.y1 - i;
                int x1Above = this.x1 + i;
                int y1Above = this.y1 + i;

                if (x1Below >= 0) 
                {
                    // Each side scans from the ring's lower bound to the edge of the grid, not
                    // just to the ring's far corner, so cells may be checked more than once.
                    for (int j = Math.Max(y1Below, 0); j < weightMatrixHeight; j++)
                    {
                        WeightMatrixHelper hx = weightMatrix[j][x1Below];
                        if (hx != null)
                        {
                            double ySqrt = Math.Sqrt((j - this.y1) * (j - this.y1) + (x1Below - this.x1) * (x1Below - this.x1));
                            if (ySqrt <= closestDist)
                            {
                                for (ushort k = 0; k < wayVerticesCount; k++)
                                {
                                    // A slot still at ushort.MaxValue (unreached) can never be
                                    // chosen: the first test needs a weight below the best so far,
                                    // which starts at MaxValue, and the second test rules MaxValue
                                    // out.
                                    if (hx.weights[k] < item || (ySqrt < closestDist && hx.weights[k] != ushort.MaxValue))
                                    {
                                        item = hx.weights[k];
                                        prev = k;
                                        x = (ushort)x1Below;
                                        y = (ushort)j;
                                        closestDist = ySqrt;
                                    }
                                }
                            }
                        }
                    }
                }
                if (x1Above < weightMatrixWidth) 
                {
                    for (int j = Math.Max(y1Below, 0); j < weightMatrixHeight; j++)
                    {
                        WeightMatrixHelper hx = weightMatrix[j][x1Above];
                        if (hx != null)
                        {
                            double xSqrt = Math.Sqrt((j - this.y1) * (j - this.y1) + (x1Above - this.x1) * (x1Above - this.x1));
                            if (xSqrt <= closestDist)
                            {
                                for (ushort k = 0; k < wayVerticesCount; k++)
                                {
                                    if (hx.weights[k] < item || (xSqrt < closestDist && hx.weights[k] != ushort.MaxValue))
                                    {
                                        item = hx.weights[k];
                                        prev = k;
                                        x = (ushort)x1Above;
                                        y = (ushort)j;
                                        closestDist = xSqrt;
                                    }
                                }
                            }
                        }
                    }
                }
                if (y1Below >= 0)
                {
                    for (int j = Math.Max(x1Below, 0); j < weightMatrixWidth; j++)
                    {
                        WeightMatrixHelper hx = weightMatrix[y1Below][j];
                        if (hx != null)
                        {
                            double yxSqrt = Math.Sqrt((j - this.x1) * (j - this.x1) + (y1Below - this.y1) * (y1Below - this.y1));

                            if (yxSqrt <= closestDist)
                            {
                                for (ushort k = 0; k < wayVerticesCount; k++)
                                {
                                    if (hx.weights[k] < item || (yxSqrt < closestDist && hx.weights[k] != ushort.MaxValue))
                                    {
                                        item = hx.weights[k];
                                        prev = k;
                                        x = (ushort)j;
                                        y = (ushort)y1Below;
                                        closestDist = yxSqrt;
                                    }
                                }
                            }
                        }
                    }
                }
                if (y1Above < weightMatrixHeight)
                {
                    for (int j = Math.Max(x1Below, 0); j < weightMatrixWidth; j++)
                    {
                        WeightMatrixHelper hx = weightMatrix[y1Above][j];
                        if (hx != null)
                        {
                            double St = Math.Sqrt((j - this.x1) * (j - this.x1) + (y1Above - this.y1) * (y1Above - this.y1));
                            if (St <= closestDist)
                            {
                                for (ushort k = 0; k < wayVerticesCount; k++)
                                {
                                    if (hx.weights[k] < item || (St < closestDist && hx.weights[k] != ushort.MaxValue))
                                    {
                                        item = hx.weights[k];
                                        prev = k;
                                        x = (ushort)j;
                                        y = (ushort)y1Above;
                                        closestDist = St;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // False only when no reached slot was found anywhere in the scanned rings.
            return closestDist < double.MaxValue;
        }
    }
}
