/*
 * Pairs a rational line segment with a caller-chosen tag, and models a cubic Bézier curve in 3D
 * from four control points. The curve evaluates points by repeated linear blending and caches its
 * estimated length after the first request.
 */
using rat = Lanvemex.Infrastructure.Numbers.BigRational;

namespace Lanvemex.Infrastructure.Graphics
{
	public class TaggedRatLineSegment2d<T> : RatLineSegment2d
	{
		T tag;
		public TaggedRatLineSegment2d(RatVector2d p, RatVector2d q, T t):base(p,q)
		{
			tag = t;
		}
		public T Tag
		{
			get { return tag; }
			set { tag = value; }
		}
	}
	public class Bezeirs3d
	{
		public FloatVector3d[] P;
		private float length;

		public Bezeirs3d()
		{
			// length starts at -1 here, so Length() computes it on first use.
			P = new FloatVector3d[4];
			length = -1f;
		}

		public Bezeirs3d(FloatVector3d p1, FloatVector3d p2, FloatVector3d p3, FloatVector3d p4)
		{
			P = new FloatVector3d[4];
			P[0] = p1;
			P[1] = p2;
			P[2] = p3;
			P[3] = p4;
			length = -1f;
		}

		/// <summary>
		/// De Casteljau evaluation: three blends of neighbouring control points, then two, then
		/// one; t 0 returns P[0], t 1 returns P[3], and t 0.5 gives (P0 + 3P1 + 3P2 + P3)/8.
		/// </summary>
		public FloatVector3d CurvePoint(float t)
		{
			FloatVector3d A = P[0] * (1f - t) + P[1] * t;
			FloatVector3d B = P[1] * (1f - t) + P[2] * t;
			FloatVector3d C = P[2] * (1f - t) + P[3] * t;

			FloatVector3d D = A * (1f - t) + B * t;
			B = B * (1f - t) + C * t;
			FloatVector3d E = D * (1f - t) + B * t;

			return E;
		}

		public float Length()
		{
			if(length<0)
				ComputeLength1();
			return length;
		}

		/// <summary>
		/// The estimate is the mean of the control-polygon length and the straight chord from P0 to
		/// P3; e.g. points at x 0, 1, 2, 3 give (1 + (2 + 3))/2 = 3.
		/// </summary>
		private void ComputeLength1()
		{
			float length1 = (P[1] - P[0]).Length();
			float length2 = (P[2] - P[1]).Length();
			float length3 = length2 + (P[3] - P[2]).Length();
			float length4 = length3 + (P[3] - P[0]).Length();
			length = (length1 + length4) / 2f;
		}


		private void ComputeLength()
		{
			float length1 = (P[1] - P[0]).LengthSquared();
			float length2 = (P[2] - P[1]).LengthSquared();
			float length3 = length2 + (P[3] - P[2]).LengthSquared();
			float length4 = length3 + (P[3] - P[0]).LengthSquared();
			length = (length1 + length4) / 2f;
		}

	}
}
