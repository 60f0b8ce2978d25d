using System;

namespace Lanvemex.Infrastructure.Graphics
{
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;

/// <summary>
/// 2D vector.
/// </summary>
/// <remarks>
/// Most method calls are inlined for speed. Caution: Make sure that this structure is word-aligned in memory.
/// </remarks>
/// <preliminary/>
public struct FloatVector2d : IComparable<FloatVector2d>, IEquatable<FloatVector2d>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FloatVector2d"/> struct.
    /// </summary>
    /// <param name="x">The coordinate in the x direction.</param>
    /// <param name="y">The coordinate in the y direction.</param>
    public FloatVector2d(float x, float y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// The coordinate in the x direction.
    /// </summary>
    public float X;

    /// <summary>
    /// The coordinate in the y direction.
    /// </summary>
    public float Y;

    /// <summary>
    /// Return the vector with minimum coordinates.
    /// </summary>
    public static FloatVector2d Min(FloatVector2d v1, FloatVector2d v2)
    {
        return new FloatVector2d(Math.Min(v1.X, v2.X), Math.Min(v1.Y, v2.Y));
    }

    /// <summary>
    /// Return the vector with maximum coordinates.
    /// </summary>
    public static FloatVector2d Max(FloatVector2d v1, FloatVector2d v2)
    {
        return new FloatVector2d(Math.Max(v1.X, v2.X), Math.Max(v1.Y, v2.Y));
    }

    /// <summary>
    /// Unary negation of a vector.
    /// </summary>
    public static FloatVector2d operator -(FloatVector2d v)
    {
        return new FloatVector2d { X = -v.X, Y = -v.Y };
    }

    /// <summary>
    /// Vector difference.
    /// </summary>
    public static FloatVector2d operator -(FloatVector2d v1, FloatVector2d v2)
    {
        return new FloatVector2d { X = v1.X - v2.X, Y = v1.Y - v2.Y };
    }

    /// <summary>
    /// Vector sum.
    /// </summary>
    public static FloatVector2d operator +(FloatVector2d v1, FloatVector2d v2)
    {
        return new FloatVector2d { X = v1.X + v2.X, Y = v1.Y + v2.Y };
    }

    /// <summary>
    /// Multiplication of a vector by a scalar on the left.
    /// </summary>
    public static FloatVector2d operator *(float f, FloatVector2d v)
    {
        return new FloatVector2d { X = f * v.X, Y = f * v.Y };
    }

    /// <summary>
    /// Multiplication of a vector by a scalar on the right.
    /// </summary>
    public static FloatVector2d operator *(FloatVector2d v, float f)
    {
        return new FloatVector2d { X = f * v.X, Y = f * v.Y };
    }

    /// <summary>
    /// Division of a vector by a scalar.
    /// </summary>
    public static FloatVector2d operator /(FloatVector2d v, float f)
    {
        return new FloatVector2d { X = v.X / f, Y = v.Y / f };
    }

    /// <summary>
    /// Tests two vectors for equality.
    /// </summary>
    public static bool operator ==(FloatVector2d v1, FloatVector2d v2)
    {
        // Exact float comparison: -0 equals +0, and a vector with a NaN coordinate is never equal
        // to itself.
        if (v1.X == v2.X)
        {
            return v1.Y == v2.Y;
        }
        return false;
    }

    /// <summary>
    /// Tests two vectors for inequality.
    /// </summary>
    public static bool operator !=(FloatVector2d v1, FloatVector2d v2)
    {
        // Kept as the exact negation of == so that NaN coordinates make the vectors unequal here
        // too.
        if (v1.X == v2.X)
        {
            return v1.Y != v2.Y;
        }
        return true;
    }

    /// <summary>
    /// Test a vector for equality.
    /// </summary>
    public override bool Equals(object other)
    {
        if (other == null)
        {
            return false;
        }
        
        if (other is FloatVector2d)
        {
            return this == (FloatVector2d)other;
        }
        
        return false;
    }

    /// <summary>
    /// Test a vector for equality.
    /// </summary>
    /// <param name="other">A vector to compare against the current object.</param>
    public bool Equals(FloatVector2d other)
    {
        if (X == other.X)
        {
            return Y == other.Y;
        }
        return false;
    }

    /// <summary>
    /// Gets the hash code of a vector.
    /// </summary>
    public override int GetHashCode()
    {
        // Hashes the raw bit patterns of X and Y, so +0 and -0 hash differently although == treats
        // them as equal.
        unsafe
        {
            fixed (float* fx = &X, fy = &Y)
            {
                int x = *(int*)fx;
                int y = *(int*)fy;
                // XOR is symmetric, so (a, b) and (b, a) share a hash code, as does any vector
                // with X equal to Y (hash 0).
                return x ^ y;
            }
        }
    }

    /// <summary>
    /// Create a string representation of a vector.
    /// </summary>
    public override string ToString()
    {
        return "(" + X.ToString() + ", " + Y.ToString() + ")";
    }

    /// <summary>
    /// Set all coordinates to zero.
    /// </summary>
    public void Zero()
    {
        X = Y = 0.0f;
    }

    /// <summary>
    /// Compute the left normal about the origin.
    /// </summary>
    // Returns a pseudo normal vector of length = |v|.
    public FloatVector2d LeftNormal()
    {
        // Rotates 90 degrees counter-clockwise, for example (1, 0) becomes (0, 1); the length
        // stays the same.
        FloatVector2d v;
        v.X = -Y;
        v.Y = X;
        return v;
    }

    /// <summary>
    /// Get the length of a vector.
    /// </summary>
    public float Length()
    {
        return (float)Math.Sqrt(X * X + Y * Y);
    }

    /// <summary>
    /// Get an estimate of a vector's length.
    /// </summary>
    /// <remarks>
    /// <para>The estimate is computed using a power of 2 that is less than or equal to the closest power of two
    /// of the exact vector length. In other words, the estimate is within a factor of two of the exact length.</para>
	/// <para>Useful for determining which vertex of an extremal edge has the bigger diameter.</para>
    /// </remarks>
    // \return An approximate length of v.
	// The approximation, based on the IEEE 'double' format, is between 0.5*length and 1*length.
	// Used in comparisons, b/c it replaces sqrt, which is a very expensive operation, with 2 int ops
    public unsafe float EstimatedLength()
    {
        // Squared length; it can overflow to infinity for large coordinates, and the result then
        // depends on those bits.
        float sqrterr = X * X + Y * Y;

        // Reinterprets the float bits as an int so that shifting halves the exponent, which gives
        // a square root.
        int intrep = *((int*)(&sqrterr));
        // Removes one from the exponent before halving it; the added constants then rebias the
        // halved exponent.
        intrep -= 1 << 23;
        intrep = intrep >> 1;
        intrep += 1 << 29;
        intrep -= 1 << 22;

        // Example: (3, 4) gives 25, which comes out as about 3.6 against the exact 5, so callers
        // must allow for error.
        return *((float*)(&intrep));
    }

    /// <summary>
    /// Get an estimate of a vector's inverse length in exchange for a small error.
    /// </summary>
    public unsafe float EstimatedInverseLength()
    {
        // This number was found analytically as a local minimum for the value for any x in [1.0, 4.0).
        const float K = 0.12515f;

        float sqrt_err = X * X + Y * Y;

        // Evaluated before the bit trick because the Newton step needs the scaled squared length.
        float a = K * sqrt_err;
        int intrep = *((int*)(&sqrt_err));
        // Bit-level first guess at 1/sqrt of the squared length, which Newton-Raphson then
        // refines; a zero vector gives a large finite value, not infinity.
        intrep = (0x5ED << 20) - (intrep >> 1);
        float b = *((float*)(&intrep));

        // Apply a single Newton-Raphson iteration.
        b *= 1.75f - a * b * b;

        return b;
    }

    #region IComparable<Vector2d> Members

    /// <summary>
    /// Compare a point against another according to their x- and y-coordinates.
    /// </summary>
    [Pure]
    public int CompareTo(FloatVector2d other)
    {
        // Orders by X first and then by Y; NaN coordinates fall through to 0, which can break sort
        // order.
        if (X < other.X)
        {
            return -1;
        }
        else if (X > other.X)
        {
            return 1;
        }
        else if (Y < other.Y)
        {
            return -1;
        }
        else if (Y > other.Y)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    #endregion
}
}
