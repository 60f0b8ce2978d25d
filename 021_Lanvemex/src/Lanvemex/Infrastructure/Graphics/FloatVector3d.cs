using System;

namespace Lanvemex.Infrastructure.Graphics
{
using System.Globalization;
using System.Runtime.InteropServices;

/// <summary>
/// 3D vector.
/// </summary>
/// <remarks>
/// Most method calls are inlined for speed. Caution: Make sure that this structure is word-aligned in memory.
/// </remarks>
/// <preliminary/>
public struct FloatVector3d
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FloatVector3d"/> struct.
    /// </summary>
    /// <param name="x">The coordinate in the x direction</param>
    /// <param name="y">The coordinate in the y direction.</param>
    /// <param name="z">The coordinate in the z direction.</param>
    public FloatVector3d(float x, float y, float z)
    {
        X = x;
        Y = y;
        Z = z;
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
    /// The coordinate in the z direction.
    /// </summary>
    public float Z;

    /// <summary>
    /// Return the vector with minimum coordinates.
    /// </summary>
    public static FloatVector3d Min(FloatVector3d v1, FloatVector3d v2)
    {
        return new FloatVector3d(Math.Min(v1.X, v2.X), Math.Min(v1.Y, v2.Y), Math.Min(v1.Z, v2.Z));
    }

    /// <summary>
    /// Return the vector with maximum coordinates.
    /// </summary>
    public static FloatVector3d Max(FloatVector3d v1, FloatVector3d v2)
    {
        return new FloatVector3d(Math.Max(v1.X, v2.X), Math.Max(v1.Y, v2.Y), Math.Max(v1.Z, v2.Z));
    }

    /// <summary>
    /// Unary negation of a vector.
    /// </summary>
    public static FloatVector3d operator -(FloatVector3d v)
    {
        return new FloatVector3d { X = -v.X, Y = -v.Y, Z = -v.Z };
    }

    /// <summary>
    /// Vector difference.
    /// </summary>
    public static FloatVector3d operator -(FloatVector3d v1, FloatVector3d v2)
    {
        return new FloatVector3d { X = v1.X - v2.X, Y = v1.Y - v2.Y, Z = v1.Z - v2.Z };
    }

    /// <summary>
    /// Vector sum.
    /// </summary>
    public static FloatVector3d operator +(FloatVector3d v1, FloatVector3d v2)
    {
        return new FloatVector3d { X = v1.X + v2.X, Y = v1.Y + v2.Y, Z = v1.Z + v2.Z };
    }

    /// <summary>
    /// Multiplication of a vector by a scalar on the left.
    /// </summary>
    public static FloatVector3d operator *(float f, FloatVector3d v)
    {
        return new FloatVector3d { X = f * v.X, Y = f * v.Y, Z = f * v.Z };
    }

    /// <summary>
    /// Multiplication of a vector by a scalar on the right.
    /// </summary>
    public static FloatVector3d operator *(FloatVector3d v, float f)
    {
        return new FloatVector3d { X = f * v.X, Y = f * v.Y, Z = f * v.Z };
    }

    /// <summary>
    /// Division of a vector by a scalar.
    /// </summary>
    public static FloatVector3d operator /(FloatVector3d v, float f)
    {
        return new FloatVector3d { X = v.X / f, Y = v.Y / f, Z = v.Z / f };
    }

    /// <summary>
    /// Set all coordinates to zero.
    /// </summary>
    public void Zero()
    {
        X = Y = Z = 0.0f;
    }

    /// <summary>
    /// Get the length of a vector.
    /// </summary>
    public float Length()
    {
        return (float)Math.Sqrt(X * X + Y * Y + Z * Z);
    }

    /// <summary>
    /// Get the squared length of a vector.
    /// </summary>
    public float LengthSquared()
    {
        return X * X + Y * Y + Z * Z;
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
        // Squared length; it can overflow to infinity for large coordinates.
        float sqrterr = X * X + Y * Y + Z * Z;

        // Same bit trick as FloatVector2d.EstimatedLength: shifting the int halves the exponent.
        int intrep = *((int*)(&sqrterr));
        intrep -= 1 << 23;
        // Example: (0, 3, 4) gives 25, which comes out as about 3.6 against the exact 5.
        intrep = intrep >> 1;
        intrep += 1 << 29;
        intrep -= 1 << 22;

        return *((float*)(&intrep));
    }

    /// <summary>
    /// Get an estimate of a vector's inverse length in exchange for a small error.
    /// </summary>
    public unsafe float EstimatedInverseLength()
    {
        // This number was found analytically as a local minimum for the value for any x in [1.0, 4.0).
        const float K = 0.12515f;

        // Squared length over all three axes; a zero vector gives a large finite value, not
        // infinity.
        float sqrt_err = X * X + Y * Y + Z * Z;

        float a = K * sqrt_err;
        int intrep = *((int*)(&sqrt_err));
        // Bit-level first guess at 1/sqrt, identical to the 2D version; only the squared length
        // differs.
        intrep = (0x5ED << 20) - (intrep >> 1);
        float b = *((float*)(&intrep));

        // Apply a single Newton-Raphson iteration.
        b *= 1.75f - a * b * b;

        return b;
    }

    /// <summary>
    /// Rotates in the XY plane only, 90 degrees counter-clockwise; Z is left unchanged.
    /// </summary>
    public FloatVector3d LeftNormal()
    {
        return new FloatVector3d { X = -Y, Y = X, Z = Z };
    }

    /// <summary>
    /// Create a string representation of a vector.
    /// </summary>
    public override string ToString()
    {
        // The invariant culture keeps a point as the decimal separator; unlike the 2D version
        // there is no closing parenthesis.
        return "(" + X.ToString(CultureInfo.InvariantCulture) + ", " + Y.ToString(CultureInfo.InvariantCulture) + ", " + Z.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The setter writes X and Y back into this struct, so on a copy it only changes the copy.
    /// </summary>
    public FloatVector2d XY
    {
        get { return new FloatVector2d(X, Y); }
        set { X = value.X; Y = value.Y; }
    }
}
}
