using System;
using System.Linq;

namespace Lanvemex.Infrastructure.Graphics
{
	/// <summary>
	/// This is a four-dimensional float vector that can represent pixels.
	/// </summary>
	public struct FloatVector4d
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public FloatVector4d(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	
		// These are for superoversampling from above baseline. The R is the pixel min and max, and the G and B
		// are the area value.
		public static FloatVector4d Min(FloatVector4d v1, FloatVector4d v2)
		{
			return new FloatVector4d(Math.Min(v1.X, v2.X), Math.Min(v1.Y, v2.Y), Math.Min(v1.Z, v2.Z), Math.Min(v1.W, v2.W));
		}
		
		public static FloatVector4d Max(FloatVector4d v1, FloatVector4d v2)
		{
			return new FloatVector4d(Math.Max(v1.X, v2.X), Math.Max(v1.Y, v2.Y), Math.Max(v1.Z, v2.Z), Math.Max(v1.W, v2.W));
		}
		
		// Unary negation of a vector.
		public static FloatVector4d operator - (FloatVector4d v)
		{
			return new FloatVector4d {X = -v.X, Y = -v.Y, Z = -v.Z, W = -v.W };
		}
	
		// Binary subtraction of two vectors.
		public static FloatVector4d operator - (FloatVector4d v1, FloatVector4d v2)
		{
			return new FloatVector4d
				{X = v1.X - v2.X, Y = v1.Y - v2.Y, Z = v1.Z - v2.Z, W = v1.W - v2.W};
		}
		
		// Binary addition of two vectors.
		public static FloatVector4d operator + (FloatVector4d v1, FloatVector4d v2)
		{
			return new FloatVector4d
				{X = v1.X + v2.X, Y = v1.Y + v2.Y, Z = v1.Z + v2.Z, W = v1.W + v2.W};
		}

		// Multiplication of a scalar and a vector.
		public static FloatVector4d operator * (float f, FloatVector4d v)
		{
			return new FloatVector4d {X = f * v.X, Y = f * v.Y, Z = f * v.Z, W = f * v.W};
		}

		// Multiplication of a vector and a scalar.
		public static FloatVector4d operator * (FloatVector4d v, float f)
		{
			return new FloatVector4d {X = f * v.X, Y = f * v.Y, Z = f * v.Z, W = f * v.W};
		}

		// Division of a vector by a scalar.
		public static FloatVector4d operator / (FloatVector4d v, float f)
		{
			return new FloatVector4d {X = v.X / f, Y = v.Y / f, Z = v.Z / f, W = v.W / f};
		}

		// Set the vector to zero vector.
		public void Zero()
		{
			X = Y = Z = W = 0.0f;
		}

		public float Length()
		{
			// Length over all four components, so W counts as a spatial axis here.
			return (float)Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
		}

		// These functions speed up length and ilength by about 20% but is not quite as accurate.
		// I use the EstimatedLength for drawing laziness. It is no where near accurate enough for vector drawing.
		// It uses a "Magic number" that gets the notoriously difficult to say single byte for floats
		// and get the exponent/mantissa exponent doubling. Shifting is faster than division.
		public unsafe float EstimatedLength()
		{
			float dot = X*X + Y*Y + Z*Z + W*W;
			int i = *((int*)&dot);
			i -= 0x3F76CEDA;
			i = i >> 1; // Divide the whole shebang by 2.
			i += 0x1FC00000 + (0x3F76CEDA >> 1) - 0x400000; // Add back half the bias and the subtracted constant.
			i += 0x400000; // Round off
			return *((float*)&i);
		}
		// This approximates an algorithm that finds the square root in a few shifts
		// using a "magic number". This is about 1.38 times faster, but has jumps in accuracy that make it by itself unusable.
		// Probably need a few Newton-Raphson iteraterions or it's useless.
		public unsafe float EstimatedInverseLength()
		{
			float dot = X*X + Y*Y + Z*Z + W*W;
			float dothalf = 0.5f * dot;
			int i = *((int*)&dot);
			// This is the bit-level inverse square root estimate, followed by one Newton step; the
			// error still varies with the input.
			i = 0x5F1FF9DF - (i >> 1);
			// We presume that if this gets executed often, it will be in registers,
			// so the two pointers will fold into one operation . . . ?
			float xn = *((float*)&i);
			xn *= 1.5f - (dothalf * xn * xn); 
			return xn;
		}

		public FloatVector4d LeftNormal()
		{
			// Rotates X and Y and keeps Z and W.
			return new FloatVector4d {X = -Y, Y = X,Z = Z, W = W};
		}

		// Override the Object's ToString() method so that calling Console.WriteLine(aVector); will work.
		public override string ToString()
		{
			return "("+X+", "+Y+", "+Z+", "+W+")";
		}
	}

}
