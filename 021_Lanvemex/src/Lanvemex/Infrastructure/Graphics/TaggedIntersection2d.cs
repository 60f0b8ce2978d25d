/*
 * Immutable records of a crossing between two segments, one with a float position and one with a
 * rational position, each holding both segment ids and one float value per segment, all set once
 * by the constructor.
 */
namespace Lanvemex.Infrastructure.Graphics
{
	public class TaggedFloatIntersection2d
	{
		public readonly FloatVector2d Pos;

		public readonly int SegId1;
		public readonly int SegId2;

		public readonly float T1;
		public readonly float T2;

		public TaggedFloatIntersection2d(FloatVector2d pos,int segId1,int segId2,float t1,float t2)
		{
			Pos = pos;
			SegId1 = segId1;
			SegId2 = segId2;
			T1 = t1;
			T2 = t2;
		}
	}

	public class TaggedRatIntersection2d
	{
		public readonly RatVector2d Pos;

		public readonly int SegId1;
		public readonly int SegId2;

		public readonly float T1;
		public readonly float T2;

		public TaggedRatIntersection2d(RatVector2d pos, int segId1, int segId2, float t1, float t2)
		{
			Pos = pos;
			SegId1 = segId1;
			SegId2 = segId2;
			T1 = t1;
			T2 = t2;
		}
	}
}
