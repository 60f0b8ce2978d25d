using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PKN.J(stopwatch) is stopwatch.Stop(): SingleShapeBusiness.ShapeUpdate.cs calls it after the
	/// form rebuild and its messages, which the stopwatch started by XRN wraps.
	/// </summary>
	internal static class PKN
	{
		public static void J(Stopwatch stopwatch)
		{
			stopwatch.Stop();
		}
	}
}
