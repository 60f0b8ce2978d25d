using Lanvemex.Infrastructure.Graphics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DPR.J(ref vector, x, y) is the FloatVector2d constructor called on
	/// a local (vector = new FloatVector2d(x, y)): the difference vectors of
	/// ApproximationOfPolylineWithRepeatedLines.
	/// </summary>
	internal static class DPR
	{
		public static void J(ref FloatVector2d vector, float x, float y)
		{
			vector = new FloatVector2d(x, y);
		}
	}
}
