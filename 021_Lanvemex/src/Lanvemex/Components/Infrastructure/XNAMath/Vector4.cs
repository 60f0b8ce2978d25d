namespace Lanvemex.Components.Infrastructure.XNAMath
{
    /// <summary>
    /// A vector with four components (the members that the spline basis of AllSplines uses).
    /// </summary>
    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public static Vector4 operator *(float scaleFactor, Vector4 value)
        {
            return new Vector4(value.X * scaleFactor, value.Y * scaleFactor, value.Z * scaleFactor, value.W * scaleFactor);
        }
    }
}
