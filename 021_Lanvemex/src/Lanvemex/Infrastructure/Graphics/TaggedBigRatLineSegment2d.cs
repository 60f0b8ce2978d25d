namespace Lanvemex.Infrastructure.Graphics
{
	/// <summary>
	/// Segment with exact rational endpoints that carries a float value at each end, blended
	/// linearly along its length at a crossing.
	/// </summary>
	public class TaggedBigRatLineSegment2d<T> : BigRatLineSegment2d
	{
		public float StartTag;
		public float EndTag;
		T tag;

		public TaggedBigRatLineSegment2d(BigRatVector2d p, BigRatVector2d q, ref int id_counter, T t, float startTag, float endTag)
			: base(p, q, ref id_counter)
		{
			tag = t;
			StartTag = startTag;
			EndTag = endTag;
		}

		public TaggedBigRatLineSegment2d(BigRatVector2d p, BigRatVector2d q, T t, float startTag, float endTag)
			: base(p, q)
		{
			tag = t;
			StartTag = startTag;
			EndTag = endTag;
		}

		public T Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public bool Intersection_of_lines(TaggedBigRatLineSegment2d<T> s1, out BigRatVector2d inter, out float t1, out float t2)
		{
			// Equal cross products mean parallel directions; the returned point and zeros carry no
			// crossing.
			if (d.X * s1.d.Y == d.Y * s1.d.X)
			{
				inter = Start;
				t1 = 0;
				t2 = 0;
				return true; //I know that this is not True, it means that they are parallel lines
			}
			// Shared endpoints return the stored end values directly, skipping the division and
			// float rounding.
			if (Start == s1.Start)
			{
				inter = Start;
				t1 = StartTag;
				t2 = s1.StartTag;
				return true;
			}
			if (Start == s1.End)
			{
				inter = Start;
				t1 = StartTag;
				t2 = s1.EndTag;
				return true;
			}
			if (End == s1.Start)
			{
				inter = End;
				t1 = EndTag;
				t2 = s1.StartTag;
				return true;
			}
			if (End == s1.End)
			{
				inter = End;
				t1 = EndTag;
				t2 = s1.EndTag;
				return true;
			}
			Numbers.BigRational ip = d.X * s1.d.Y - d.Y * s1.d.X;
			Numbers.BigRational t = -(X1 * Y2) + X2 * Y1;
			Numbers.BigRational s = -(s1.X1 * s1.Y2) + s1.X2 * s1.Y1;

			Numbers.BigRational x, y;
			// A vertical segment keeps its X1 at every point, so the crossing's x is
			// taken from it exactly.
			if (Vertical())
			{
				x = X1;
			}
			else if (s1.Vertical())
			{
				x = s1.X1;
			}
			else
			{
				x = ((t * s1.d.X - s * d.X) / ip);
			}
			y = ((t * s1.d.Y - s * d.Y) / ip);
			inter = new BigRatVector2d(x, y);

			//More precision:
			float frac;
			// The fraction is measured along y when the segment is vertical, since x gives no progress
			// there; e.g. x 2 on a segment from x 0 spanning Dx 8 gives frac 0.25, blending
			// 0.75*StartTag + 0.25*EndTag.
			if (Vertical())
			{
				frac = (float)(double)(y - Y1) / (float)(double)Dy;
			}
			else
			{
				frac = (float)(double)(x - X1) / (float)(double)Dx;
			}
			float s_all = 1 - frac;
			t1 = s_all * StartTag + frac * EndTag;

			if (s1.Vertical())
			{
				frac = (float)(double)(y - s1.Y1) / (float)(double)s1.Dy;
			}
			else
			{
				frac = (float)(double)(x - s1.X1) / (float)(double)s1.Dx;
			}
			s_all = 1 - frac;
			t2 = s_all * s1.StartTag + frac * s1.EndTag;

			return true;
		}
	}
}
