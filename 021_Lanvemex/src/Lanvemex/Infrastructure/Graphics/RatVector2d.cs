/*
 * Holds a point or direction in two dimensions with Rational coordinates, and sums, differences,
 * scaling and division by a scalar act on each coordinate separately. Mixed operators let these
 * vectors be tested for equality and ordered against IntVector2d values directly. Ordering, both
 * in the mixed operators and in CompareTo, is lexicographic: X decides, and Y only breaks ties.
 */
using System;
using Lanvemex.Infrastructure.Numbers;

namespace Lanvemex.Infrastructure.Graphics
{
	///<summary>
	/// This is a vector in rational arithmetic.
	///</summary>
	public struct RatVector2d:IComparable<RatVector2d>
	{
		public Rational X;
		public Rational Y;
		public RatVector2d(Rational x, Rational y)
		{
			X = x;
			Y = y;
		}

		public RatVector2d(IntVector2d v) : this(v.X, v.Y)
		{
		}
		
		// Unary negation of a vector.
		public static RatVector2d operator -(RatVector2d v)
		{
			return new RatVector2d {X = -v.X, Y = -v.Y };
		}
	
		// Binary subtraction of two vectors.
		public static RatVector2d operator - (RatVector2d v1, RatVector2d v2)
		{
			return new RatVector2d
				{X = v1.X - v2.X, Y = v1.Y - v2.Y};
		}
		
		// Binary addition of two vectors.
		public static RatVector2d operator + (RatVector2d v1, RatVector2d v2)
		{
			return new RatVector2d
				{X = v1.X + v2.X, Y = v1.Y + v2.Y};
		}

		// Multiplication of a scalar and a vector.
		public static RatVector2d operator * (Rational f, RatVector2d v)
		{
			return new RatVector2d {X = f * v.X, Y = f * v.Y};
		}

		// Multiplication of a vector and a scalar.
		public static RatVector2d operator * (RatVector2d v, Rational f)
		{
			return new RatVector2d {X = f * v.X, Y = f * v.Y};
		}

		// Division of a vector by a scalar.
		public static RatVector2d operator / (RatVector2d v, Rational f)
		{
			return new RatVector2d {X = v.X / f, Y = v.Y / f};
		}

		/// <summary>
		/// Two vectors are equal only when both coordinates match, and the Y test runs only once X
		/// agrees.
		/// </summary>
		public static bool operator == (RatVector2d v1, RatVector2d v2)
		{
			if (v1.X == v2.X)
				return v1.Y == v2.Y;
			return false;
		}

		public static bool operator != (RatVector2d v1, RatVector2d v2)
		{
			if (v1.X != v2.X)
				return true;
			return v1.Y != v2.Y;
		}


		public static bool operator == (RatVector2d v1, IntVector2d v2)
		{
			if (v1.X == v2.X)
				return v1.Y == v2.Y;
			return false;
		}

		public static bool operator != (RatVector2d v1, IntVector2d v2)
		{
			if (v1.X != v2.X)
				return true;
			return v1.Y != v2.Y;
		}

		public static bool operator == (IntVector2d v1, RatVector2d v2)
		{
			if (v1.X == v2.X)
				return v1.Y == v2.Y;
			return false;
		}
		
		public static bool operator != (IntVector2d v1, RatVector2d v2)
		{
			if (v1.X != v2.X)
				return true;
			return v1.Y != v2.Y;
		}
		
		
		/// <summary>
		/// X decides first and Y only breaks a tie, so (1, 9) is below (2, 0), while (2, 1) is
		/// below (2, 3).
		/// </summary>
		public static bool operator < (IntVector2d v1, RatVector2d v2)
		{
			if (v1.X < v2.X)
				return true;
			if (v1.X == v2.X)
				return v1.Y < v2.Y;
			return false;

		}
		public static bool operator > (IntVector2d v1, RatVector2d v2)
		{
			if (v1.X > v2.X)
				return true;
			if (v1.X == v2.X)
				return v1.Y > v2.Y;
			return false;
		}
		
		public static bool operator < (RatVector2d v1, IntVector2d v2)
		{
			if (v1.X < v2.X)
				return true;
			if (v1.X == v2.X)
				return v1.Y < v2.Y;
			return false;
			
		}
		public static bool operator > (RatVector2d v1, IntVector2d v2)
		{
			if (v1.X > v2.X)
				return true;
			if (v1.X == v2.X)
				return v1.Y > v2.Y;
			return false;
		}
		
		/// <summary>
		/// Each integer coordinate is wrapped in its own Rational before the vector is built.
		/// </summary>
		public static explicit operator RatVector2d(IntVector2d v)
		{
			return new RatVector2d(new Rational(v.X), new Rational(v.Y));
		}
			
		
		
		
		public override bool Equals(Object obj)
		{
			return base.Equals(obj);
		}
		
		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}
		

		
		public override string ToString()
		{
			return "("+X.ToString()+", "+Y.ToString()+")";
		}

		// Set the vector to zero vector.
		public void Zero()
		{
			X = new Rational();
			Y = X;
		}

		public RatVector2d LeftNormal()
		{
			// The struct is declared without a constructor, so both of its two fields must be
			// assigned before it is returned. (x, y) becomes (-y, x), so (1, 0) turns into (0, 1),
			// a quarter turn.
			RatVector2d result;
			result.X = -Y;
			result.Y = X;
			return result;
		}

		/// <summary>
		/// Uses the same X-then-Y order as the mixed comparison operators, so a sort by CompareTo
		/// agrees with them.
		/// </summary>
		public int CompareTo(RatVector2d other)
		{
			int s = X.CompareTo(other.X);
			if (s != 0)
				return s;
			return Y.CompareTo(other.Y);
		}
	}

}
