using System;
using System.Globalization;

namespace Lanvemex.Infrastructure.Graphics
{
	// This is an integer vector that can have a Z coordinate. There is no 'can't have a Z coordinate' Vector3d version.
	public struct IntVector3d:IComparable<IntVector3d>
	{
		public int X;
		public int Y;
		public int Z;
		
		public IntVector3d(int x, int y, int z)
		{
			X = x;
			Y = y;
			Z = z;
		}
		
		// Unary negation of a vector.
		public static IntVector3d operator -(IntVector3d v)
		{
			return new IntVector3d {X = -v.X, Y = -v.Y,Z = -v.Z};
		}
	
		// Binary subtraction of two vectors.
		public static IntVector3d operator - (IntVector3d v1, IntVector3d v2)
		{
			return new IntVector3d
				{X = v1.X - v2.X, Y = v1.Y - v2.Y, Z = v1.Z - v2.Z};
		}
		
		// Binary addition of two vectors.
		public static IntVector3d operator + (IntVector3d v1, IntVector3d v2)
		{
			return new IntVector3d
				{X = v1.X + v2.X, Y = v1.Y + v2.Y, Z = v1.Z + v2.Z};
		}

		// Multiplication of a scalar and a vector.
		public static IntVector3d operator * (int f, IntVector3d v)
		{
			return new IntVector3d {X = f * v.X, Y = f * v.Y, Z = f * v.Z};
		}

		// Multiplication of a vector and a scalar.
		public static IntVector3d operator * (IntVector3d v, int f)
		{
			return new IntVector3d {X = f * v.X, Y = f * v.Y, Z = f * v.Z};
		}

		// Division of a vector by a scalar.
		public static IntVector3d operator / (IntVector3d v, int f)
		{
			// Integer division truncates toward zero, so (7,-7,3)/2 gives (3,-3,1); a zero divisor
			// throws DivideByZeroException.
			return new IntVector3d {X = v.X / f, Y = v.Y / f, Z = v.Z / f};
		}

		// Set the vector to zero vector.
		public void Zero()
		{
			X = 0;
			Y = 0;
			Z = 0;
		}

		/// <summary>
		/// Rotates X and Y a quarter turn counter-clockwise and leaves Z as it is; for example
		/// (3,4,7) gives (-4,3,7).
		/// </summary>
		public IntVector3d LeftNormal()
		{
			return new IntVector3d
				{
					X = -Y,
					Y = X,
					Z = Z
				};
		}
		
		/// <summary>
		/// Orders by X, then Y, then Z, so sorting groups points by column first; for example
		/// (1,9,0) sorts before (2,0,0).
		/// </summary>
		public int CompareTo(IntVector3d other)
		{
			if (X < other.X)
				return -1;
			if (X > other.X)
				return +1;
			if (Y < other.Y)
				return -1;
			if (Y > other.Y)
				return +1;
			if (Z < other.Z)
				return -1;
			if (Z > other.Z)
				return +1;
			return 0;
		}
		
		public override string ToString()
		{
			return "("+X.ToString(CultureInfo.CurrentCulture)+", "+Y.ToString(CultureInfo.CurrentCulture)+", "+Z.ToString(CultureInfo.CurrentCulture)+")";
		}

		public IntVector2d XY
		{
			get { return new IntVector2d(X, Y); }
			// Writes only X and Y, so Z keeps its value.
			set
				{
					X = value.X;
					Y = value.Y;
				}
		}

		
	}

}
