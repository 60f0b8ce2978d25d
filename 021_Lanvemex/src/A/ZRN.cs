using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZRN.J() is new Stopwatch(): SingleShapeBusiness.ShapeUpdate.cs takes a Stopwatch from it,
	/// starts it (XRN) before the form rebuild and stops it (PKN) after the messages ("The stopwatch
	/// wraps only the form rebuild and message publishing").
	/// </summary>
	internal static class ZRN
	{
		public static Stopwatch J()
		{
			return new Stopwatch();
		}
	}
}
