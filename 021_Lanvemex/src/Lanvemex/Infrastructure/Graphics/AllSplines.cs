namespace Lanvemex.Infrastructure.Graphics
{
	using System;
	using Lanvemex.Components.Infrastructure.XNAMath;
	using Lanvemex.Infrastructure.Numbers;

	public static class AllSplines
	{
		public enum SplineType
		{
			Linear = 0,
			CatMul = 1,
			BSpline = 2,
			Parabolic = 3,
			Bezier = 4,
			Hermite = 5,
			BetaTensionBias = 6,
			KochanekBartels = 7,
			QuadraticBezier = 8,
		}

		public struct SplineBasisMatrix
		{
			public Vector4 Ft;
			public Vector4 Fu;
			public Vector4 Fv;
			public Vector4 Fw;
			public int NStep;
		}

		/// <summary>
		/// Builds the four rows of the cubic basis for the chosen family. tension is read only by
		/// KochanekBartels. A value outside the enum returns an all-zero matrix with NStep 0.
		/// </summary>
		public static SplineBasisMatrix GetBasisMatrix(SplineType splineType, float tension)
		{
			SplineBasisMatrix box = default(SplineBasisMatrix);

			switch (splineType)
			{
				case SplineType.Linear:                   /* piecewise linear */
					box.Ft = new Vector4(0.0f, 0.0f, -1.0f, 1.0f);
					box.Fu = new Vector4(0.0f, 0.0f, 1.0f, 0.0f);
					box.Fv = new Vector4(0.0f, 1.0f, 0.0f, 0.0f);
					box.Fw = new Vector4(1.0f, 0.0f, 0.0f, 0.0f);
					box.NStep = 1;
					break;

				case SplineType.CatMul:
					(box.Ft) = ((1.0f) / (2.0f)) * new Vector4(-1.0f, 3.0f, -3.0f, 1.0f);
					(box.Fu) = ((1.0f) / (2.0f)) * new Vector4(2.0f, -5.0f, 4.0f, -1.0f);
					(box.Fv) = ((1.0f) / (2.0f)) * new Vector4(-1.0f, 0.0f, 1.0f, 0.0f);
					(box.Fw) = ((1.0f) / (2.0f)) * new Vector4(0.0f, 2.0f, 0.0f, 0.0f);
					box.NStep = 1;
					break;

				case SplineType.BSpline:
					float s = (1.0f) / (6.0f);
					(box.Ft) = s * new Vector4(0.0f, 1.0f, 4.0f, 1.0f);
					(box.Fu) = s * new Vector4(0.0f, -2.0f, 0.0f, 2.0f);
					(box.Fv) = s * new Vector4(0.0f, 1.0f, -2.0f, 1.0f);
					(box.Fw) = s * new Vector4(1.0f, 0.0f, 0.0f, 0.0f);
					box.NStep = 1;
					break;

				case SplineType.Parabolic:
					float si = (1.0f) / (3.0f);
					(box.Ft) = si * new Vector4(0.0f, 1.0f, -2.0f, 1.0f);
					(box.Fu) = si * new Vector4(0.0f, -2.0f, 2.0f, 0.0f);
					(box.Fv) = si * new Vector4(0.0f, 1.0f, -2.0f, 1.0f);
					(box.Fw) = si * new Vector4(1.0f, 0.0f, 0.0f, 0.0f);
					box.NStep = 1;
					break;

				case SplineType.Bezier:
					(box.Ft) = new Vector4(-1.0f, 3.0f, -3.0f, 1.0f);
					(box.Fu) = new Vector4(3.0f, -6.0f, 3.0f, 0.0f);
					(box.Fv) = new Vector4(-3.0f, 3.0f, 0.0f, 0.0f);
					(box.Fw) = new Vector4(1.0f, 0.0f, 0.0f, 0.0f);
					box.NStep = 3;
					break;

				case SplineType.Hermite:
					(box.Ft) = new Vector4(2.0f, -3.0f, 0.0f, 1.0f);
					(box.Fu) = new Vector4(-2.0f, 3.0f, 0.0f, 0.0f);
					(box.Fv) = new Vector4(1.0f, -2.0f, 1.0f, 0.0f);
					(box.Fw) = new Vector4(1.0f, -1.0f, 0.0f, 0.0f);
					box.NStep = 3;
					break;

				case SplineType.BetaTensionBias:
					{
						float b1 = 1.0f;
						float b2 = 0.0f;
						// With b1 = 1 and b2 = 0 this gives delta = 2 + 4 + 4 + 2 = 12, so every
						// row is scaled by 1/12.
						float delta = b2 + 2 * b1 * b1 * b1 + 4 * b1 * b1 + 4 * b1 + 2;
						float f = 1.0f / delta;
						(box.Ft) = f * new Vector4(-2 * b1 * b1 * b1, 2 * (b2 + b1 * b1 * b1 + b1 * b1 + b1), -2 * (b2 + b1 * b1 + b1 + 1), 2.0f);
						(box.Fu) = f * new Vector4(6 * b1 * b1 * b1, -3 * (b2 + 2 * b1 * b1 * b1 + 2 * b1 * b1), 3 * (b2 + 2 * b1 * b1), 0.0f);
						(box.Fv) = f * new Vector4(-6 * b1 * b1 * b1, 6 * (b1 * b1 * b1 - b1), 6 * b1, 0.0f);
						(box.Fw) = f * new Vector4(2 * b1 * b1 * b1, b2 + 4 * (b1 * b1 + b1), 2.0f, 0.0f);
						box.NStep = 3;
						break;
					}

				case SplineType.KochanekBartels:
					{
						float t = tension;
						float c = 0.0f;
						float b = 0.0f;
						// With continuity c and bias b both fixed at 0, c0..c3 all equal 1 -
						// tension. Tension 0 gives 1 for each, and tension 1 gives 0.
						float c0 = (1 - t) * (1 + b) * (1 + c);
						float c1 = (1 - t) * (1 - b) * (1 - c);
						float c2 = (1 - t) * (1 - b) * (1 + c);
						float c3 = (1 - t) * (1 + b) * (1 - c);
						float f = 1.0f / 2.0f;
						box.Ft = f * new Vector4(-c0, 4 + c0 - c1 - c2, -4 + c1 + c2 - c3, c3);
						box.Fu = f * new Vector4(2 * c0, -6 - 2 * c0 + 2 * c1 + c2, 6 - 2 * c1 - c2 + c3, -c3);
						box.Fv = f * new Vector4(-c0, c0 - c1, c1, 0.0f);
						box.Fw = f * new Vector4(0.0f, 2.0f, 0.0f, 0.0f);
						box.NStep = 1;
						break;
					}

				case SplineType.QuadraticBezier:
					{
						box.Ft = new Vector4(-1.0f, 1.0f, 0.0f, 0.0f);
						box.Fu = new Vector4(2.0f, -2.0f, 0.0f, 0.0f);
						box.Fv = new Vector4(-1.0f, 1.0f, 0.0f, 0.0f);
						box.Fw = new Vector4(0.0f, 0.0f, 1.0f, 0.0f);
						box.NStep = 1;
						break;
					}
			}
			return box;
		}

        /// <summary>
        /// Calculates points along a 2D spline of the given type through the input points.
        /// </summary>
        /// <param name="type">The spline family to use.</param>
        /// <param name="inputPoints">The control points.</param>
        /// <param name="tension">The tension used by the Kochanek-Bartels spline.</param>
        /// <returns>The calculated spline points.</returns>
		public static FloatVector2d[] CalculateSpline(SplineType type, FloatVector2d[] inputPoints, float tension)
		{
			// Two slots of padding are added in front and at the back so that points[n - 1]
			// through points[n + 2] stay in range for every n from 1 to nInputPoints. With 3
			// inputs a, b, c the array becomes [a, a, b, c, c, c].
			FloatVector2d[] points = new FloatVector2d[inputPoints.Length + 3];
			inputPoints.CopyTo(points, 1);
			int nInputPoints = inputPoints.Length;
			SplineBasisMatrix mat = GetBasisMatrix(type, tension);
			/* set up the "phantom endpoints" */
			points[0] = points[1];
			points[nInputPoints + 1] = points[nInputPoints];
			points[nInputPoints + 2] = points[nInputPoints];

			FloatVector2d f0, f1, f2, f3;

			// Sixteen slots are reserved per input point, but each step writes only two samples.
			// Slots that are not written keep their default value, so callers get a fixed-length
			// array.
			FloatVector2d[] outputPoints = new FloatVector2d[nInputPoints * 16];
			int outputIndex = 0;

			// NStep is how many control points one step consumes. Families with NStep 3 take each
			// group of four points as one segment. The others slide along one point at a time.
			for (int n = 1; n <= nInputPoints; n += mat.NStep)
			{
				// f0..f3 are the cubic, quadratic, linear and constant coefficients. Each is one
				// row of the basis matrix weighted against the four neighbouring points.
				f0 = (mat.Ft.X * points[n - 1])
					+ (mat.Ft.Y * points[n])
					+ (mat.Ft.Z * points[n + 1])
					+ (mat.Ft.W * points[n + 2]);

				f1 = (mat.Fu.X * points[n - 1])
					+ (mat.Fu.Y * points[n])
					+ (mat.Fu.Z * points[n + 1])
					+ (mat.Fu.W * points[n + 2]);

				f2 = (mat.Fv.X * points[n - 1])
					+ (mat.Fv.Y * points[n])
					+ (mat.Fv.Z * points[n + 1])
					+ (mat.Fv.W * points[n + 2]);

				f3 = (mat.Fw.X * points[n - 1])
					+ (mat.Fw.Y * points[n])
					+ (mat.Fw.Z * points[n + 1])
					+ (mat.Fw.W * points[n + 2]);

				// Only t = 0 and t = 1 are sampled, so each step adds the start and end of its
				// segment.
				for (int i = 0; i <= 4; i += 4)
				{
					float t = i / 4.0f;
					// Horner form of f0*t^3 + f1*t^2 + f2*t + f3. At t = 0 this gives f3, and at t
					// = 1 it gives f0 + f1 + f2 + f3.
					outputPoints[outputIndex++] =
						((f0 * t + f1) * t + f2) * t + f3;
				}
			}

			return outputPoints;
		}
    }

	/// <summary>
	/// Ties an exact intersection point to the IDs of the two segments that produced it.
	/// </summary>
	public class BigRatIntersection2d
	{
		public readonly BigRatVector2d Pos;
		public readonly int SegId1;
		public readonly int SegId2;
		public BigRatIntersection2d(BigRatVector2d pos, int segId1, int segId2)
		{
			Pos = pos;
			SegId1 = segId1;
			SegId2 = segId2;
		}
	}

    /// <summary>
    /// Represents a 2D line segment as a pair of points plus its slope and
    /// y axis intercept.
    /// </summary>
    public class BigRatLineSegment2d : IComparable<BigRatLineSegment2d>, ILineSegment<BigRatVector2d>
    {
        protected BigRatVector2d d;

        private BigRatVector2d start;
        private BigRatVector2d end;
        private BigRational slope;
        private BigRational y_abs;
        private int id_number;

        /// <summary>
        /// Creates a new line segment from the two points.
        /// </summary>
        /// <param name="p">The first end point</param>
        /// <param name="q">The second end point</param>
        /// <param name="id_counter">Counter that supplies the segment's ID number and is then incremented</param>
        public BigRatLineSegment2d(BigRatVector2d p, BigRatVector2d q, ref int id_counter)
        {
            start = p;
            end = q;
            d = end - start;
            // A vertical segment has no finite slope. Slope one and intercept zero are stored
            // instead, so both fields always hold a value; callers test Vertical() before trusting
            // them.
            if (d.X == 0)
            {
                slope = new BigRational(1);
                y_abs = new BigRational(0);
            }
            else
            {
                slope = d.Y / d.X;
                y_abs = p.Y - slope * p.X;
            }
            this.id_number = id_counter++;
        }

        /// <summary>
        /// This form does not touch the ID, so it stays 0 until ID_Number is set.
        /// </summary>
        public BigRatLineSegment2d(BigRatVector2d p, BigRatVector2d q)
        {
            start = p;
            end = q;
            d = end - start;
            if (d.X == 0)
            {
                slope = new BigRational(1);
                y_abs = new BigRational(0);
                return;
            }
            slope = d.Y / d.X;
            y_abs = p.Y - slope * p.X;
        }

        public int ID_Number
        {
            get { return id_number; }
            set { id_number = value; }
        }

        /// <summary>
        /// The starting point.
        /// </summary>
        public BigRatVector2d Start
        {
            get { return start; }
        }

        /// <summary>
        /// The ending point.
        /// </summary>
        public BigRatVector2d End
        {
            get { return end; }
        }

        /// <summary>
        /// The slope of the line if it is not vertical.  If it is vertical
        /// then one is used instead.
        /// </summary>
        public BigRational Slope()
        {
            return slope;
        }

        /// <summary>
        /// The x coordinate of the starting point.
        /// </summary>
        public BigRational X1
        {
            get { return start.X; }
        }

        /// <summary>
        /// The y coordinate of the starting point.
        /// </summary>
        public BigRational Y1
        {
            get { return start.Y; }
        }

        /// <summary>
        /// The x coordinate of the ending point.
        /// </summary>
        public BigRational X2
        {
            get { return end.X; }
        }

        /// <summary>
        /// The y coordinate of the ending point.
        /// </summary>
        public BigRational Y2
        {
            get { return end.Y; }
        }

        /// <summary>
        /// The difference between the x coordinates of the line (end - start).
        /// </summary>
        public BigRational Dx
        {
            get { return d.X; }
        }

        /// <summary>
        /// The difference between the y coordinates of the line (end - start).
        /// </summary>
        public BigRational Dy
        {
            get { return d.Y; }
        }

        /// <summary>
        /// Determines whether the line is vertical.
        /// </summary>
        /// <returns>True if the line is vertical</returns>
        public bool Vertical()
        {
            return X1 == X2;
        }

        /// <summary>
        /// The y coordinate of the line where the line crosses the Y axis.  
        /// If the line is vertical then zero is used instead.
        /// </summary>
        public BigRational Y_abs()
        {
            return y_abs;
        }

        /// <summary>
        /// Find the intersection between two linesegments.  The equations for the lines are:
        /// line1: y = a1x + b1
        /// line2: y = a2x + b2
        /// this line is defined by a1b1, s1 is defined by a2b2
        /// setting them equal to each other we get
        /// a1x + b1 = a2x +b2
        /// solve for x: a1x - a2x = b2 - b1
        /// (a1 - a2)x = b2 - b1
        /// x = (b2-b1)/(a1-a2)
        /// Find the corresponding y value from the equation of a line
        /// that is not vertical.
        /// </summary>
        /// <param name="s1">Second line used to intersect</param>
        /// <param name="inter">The intersection point.</param>
        public bool Intersection_of_lines(BigRatLineSegment2d s1, out BigRatVector2d inter)
        {
            // Test cases where there is no actual intersection.
            if (this.Slope() == s1.Slope())
            {
                inter = this.Start;
                return false;
            }
            else if (this.Start == s1.Start || this.Start == s1.End)
            {
                inter = this.Start; // The starting points for the two lines are the same.
                return true;
            }
            else if (this.End == s1.Start || this.End == s1.End)
            {
                inter = this.End; // The end point for the lines intersect.
                return true;
            }

            BigRational x_inter;
            // A vertical line fixes x directly, since its stored slope and intercept are not its
            // real equation.
            if (this.Vertical())
            {
                x_inter = this.X1;
            }
            else if (s1.Vertical())
            {
                x_inter = s1.X1;
            }
            else
            {
                // Example: y = 2x + 1 and y = -x + 4 give x = (4 - 1) / (2 - (-1)) = 1.
                x_inter = (s1.Y_abs() - this.Y_abs()) / (this.Slope() - s1.Slope());
            }

            BigRational y_inter;
            // When this segment is vertical, y comes from s1's line equation instead.
            if (this.Vertical())
            {
                y_inter = s1.Slope() * x_inter + s1.Y_abs();
            }
            else
            {
                // Two-point form of this segment's line. This is only reached when this segment is
                // not vertical, so End.X - Start.X is nonzero.
                y_inter = (this.End.Y - this.Start.Y) * (x_inter - this.Start.X) / (this.End.X - this.Start.X) + this.Y1;
            }

            inter = new BigRatVector2d(x_inter, y_inter);
            return true;
        }

        /// <summary>
        /// Comparison is not supported for line segments.
        /// </summary>
        /// <param name="other">
        /// A <see cref="BigRatLineSegment2d"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int32"/>
        /// </returns>
        public int CompareTo(BigRatLineSegment2d other)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Prints the segment in (start-end) form.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "(" + start.ToString() + "-" + end.ToString() + ")";
        }

    }

	/// <summary>
	/// Simple 2 dimensional rational vector class.
	/// </summary>
	public struct BigRatVector2d : IComparable<BigRatVector2d> {

		public BigRational X;
		public BigRational Y;

        #region constructors
        public BigRatVector2d(BigRational x, BigRational y)
		{
			this.X = x;
			this.Y = y;
		}
        #endregion

        #region Basic operations
        public static BigRatVector2d operator -( BigRatVector2d v )
		{
			BigRatVector2d result;
			result.X = -v.X;
			result.Y = -v.Y;
			return result;
		}

		public static BigRatVector2d operator -( BigRatVector2d v1, BigRatVector2d v2 )
		{
			BigRatVector2d result;
			result.X = v1.X - v2.X;
			result.Y = v1.Y - v2.Y;
			return result;
		}

		public static BigRatVector2d operator +( BigRatVector2d v1, BigRatVector2d v2 )
		{
			BigRatVector2d result;
			result.X = v1.X + v2.X;
			result.Y = v1.Y + v2.Y;
			return result;
		}

		public static BigRatVector2d operator *( BigRational f, BigRatVector2d v )
		{
			BigRatVector2d result;
			result.X = f * v.X;
			result.Y = f * v.Y;
			return result;
		}

		public static BigRatVector2d operator *( BigRatVector2d v, BigRational f )
		{
			BigRatVector2d result;
			result.X = f * v.X;
			result.Y = f * v.Y;
			return result;
		}


		public static BigRatVector2d operator /( BigRatVector2d v, BigRational f )
		{
			BigRatVector2d result;
			result.X = v.X / f;
			result.Y = v.Y / f;
			return result;
		}

		public static bool operator ==( BigRatVector2d v1, BigRatVector2d v2 )
		{
			return v1.X == v2.X && v1.Y == v2.Y;
		}

		public static bool operator !=( BigRatVector2d v1, BigRatVector2d v2 )
		{
			return v1.X != v2.X || v1.Y != v2.Y;
		}

		public static bool operator ==( BigRatVector2d v1, IntVector2d v2 )
		{
			return v1.X == v2.X && v1.Y == v2.Y;
		}

		public static bool operator !=( BigRatVector2d v1, IntVector2d v2 )
		{
			return v1.X != v2.X || v1.Y != v2.Y;
		}

		public static bool operator ==( IntVector2d v1, BigRatVector2d v2 )
		{
			return v1.X == v2.X && v1.Y == v2.Y;
		}

		public static bool operator !=( IntVector2d v1, BigRatVector2d v2 )
		{
			return v1.X != v2.X || v1.Y != v2.Y;
		}


		/// <summary>
		/// Lexicographic order: X first, then Y breaks a tie. (1, 5) &lt; (2, 0), and (1, 2) &lt;
		/// (1, 3).
		/// </summary>
		public static bool operator <( BigRatVector2d v1, BigRatVector2d v2 )
		{
			if ( v1.X < v2.X )
				return true;
			else if ( v1.X == v2.X && v1.Y < v2.Y )
				return true;
			else
				return false;
		}

		public static bool operator >( BigRatVector2d v1, BigRatVector2d v2 )
		{
			if ( v1.X > v2.X )
				return true;
			else if ( v1.X == v2.X && v1.Y > v2.Y )
				return true;
			else
				return false;
		}

		/// <summary>
		/// The integer side is widened to BigRational before comparing, so the comparison stays
		/// exact.
		/// </summary>
		public static bool operator <( IntVector2d v1, BigRatVector2d v2 )
		{
			if ( ( new BigRational( v1.X ) ) < v2.X )
				return true;
			else if ( v1.X == v2.X && ( new BigRational( v1.Y ) ) < v2.Y )
				return true;
			else
				return false;
		}

		public static bool operator >( IntVector2d v1, BigRatVector2d v2 )
		{
			if ( ( new BigRational( v1.X ) ) > v2.X )
				return true;
			else if ( v1.X == v2.X && ( new BigRational( v1.Y ) ) > v2.Y )
				return true;
			else
				return false;
		}

		public static bool operator <( BigRatVector2d v1, IntVector2d v2 )
		{
			if ( v1.X < v2.X )
				return true;
			else if ( v1.X == v2.X && v1.Y < v2.Y )
				return true;
			else
				return false;
		}

		public static bool operator >( BigRatVector2d v1, IntVector2d v2 )
		{
			if ( v1.X > v2.X )
				return true;
			else if ( v1.X == v2.X && v1.Y > v2.Y )
				return true;
			else
				return false;
		}

		/// <summary>
		/// Explicit because the type changes, though no value is lost: every integer is exactly
		/// representable as a rational.
		/// </summary>
		public static explicit operator BigRatVector2d( IntVector2d v )
		{
			return new BigRatVector2d( new BigRational( v.X ), new BigRational( v.Y ) );
		}

		public override bool Equals( object obj )
		{
			return base.Equals( obj );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return "(" + this.X.ToString() + "," + this.Y.ToString() + ")";
		}
		#endregion



		/// <summary>
		/// This is a struct, so only the variable it is called on is cleared. A copy held elsewhere
		/// keeps its values.
		/// </summary>
		public void Zero()
		{
			X = default(BigRational);
			Y = X;
		}

		/// <summary>
		/// Rotates by a quarter turn counter-clockwise, (x, y) -&gt; (-y, x). For example (1, 0)
		/// becomes (0, 1).
		/// </summary>
		public BigRatVector2d LeftNormal()
		{
			BigRatVector2d result;
			result.X = -this.Y;
			result.Y = this.X;

			return result;
		}

		/// <summary>
		/// Sort algorithm, ordering by X and then by Y.
		/// </summary>
		/// <param name="other">
		/// A <see cref="BigRatVector2d"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int CompareTo( BigRatVector2d other )
		{
			// Uses the same X-then-Y order as the < and > operators, so sorting agrees with them.
			int result = BigRational.Compare( this.X, other.X );
			if ( result != 0 )
				return result;
			else
				return BigRational.Compare( this.Y, other.Y );
		}
	}

	/// <summary>
	/// Represents an intersection between two line segments.  Contains the
	/// position of the intersection and the two 2d segment IDs.
	/// </summary>
    public class RatIntersection2d
    {
        public readonly RatVector2d Pos;
        public readonly int SegId1;
        public readonly int SegId2;
        public RatIntersection2d(RatVector2d pos, int segId1, int segId2)
        {
            Pos = pos;
            SegId1 = segId1;
            SegId2 = segId2;
        }
    }

	/// <summary>
	/// Contains a vector and an associated repeat count
	/// </summary>
	public struct RepeatedIntVector2d
	{
		public IntVector2d Vector;
		public int RepeatCount;
		public RepeatedIntVector2d( IntVector2d vector, int repeatCount )
		{
			Vector = vector;
			RepeatCount = repeatCount;
		}

		public override string ToString()
		{
			return RepeatCount.ToString() + ":" + Vector.ToString();
		}

		public static bool operator ==( RepeatedIntVector2d v1, RepeatedIntVector2d v2 )
		{
			return v1.Vector.X == v2.Vector.X && v1.Vector.Y == v2.Vector.Y && v1.RepeatCount == v2.RepeatCount;
		}

		public static bool operator !=( RepeatedIntVector2d v1, RepeatedIntVector2d v2 )
		{
			return v1.Vector.X != v2.Vector.X || v1.Vector.Y != v2.Vector.Y || v1.RepeatCount != v2.RepeatCount;
		}

		public override bool Equals( object obj )
		{
			if ( obj is RepeatedIntVector2d )
				return ( (RepeatedIntVector2d)obj ) == this;
			else
				return false;
		}

		public override int GetHashCode()
		{
			// The vector's hash is combined with the count, so equal values always hash equally.
			return Vector.GetHashCode() * 65521 + RepeatCount;
		}
	}

	/// <summary>
	/// Intersection object with T1 and T2 parametrized locations stored for the intersection location.
	/// </summary>
	public class TaggedBigRatIntersection2d
	{
		public readonly BigRatVector2d Pos;
		public readonly int SegId1;
		public readonly int SegId2;

		// These are the parameters for where the intersection is located.
		public readonly float T1;
		public readonly float T2;

		public TaggedBigRatIntersection2d( BigRatVector2d pos, int segId1, int segId2, float t1, float t2 )
		{
			Pos = pos;
			SegId1 = segId1;
			SegId2 = segId2;
			T1 = t1;
			T2 = t2;
		}
	}
}
