using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XRN.J(stopwatch) is stopwatch.Start(): SingleShapeBusiness.ShapeUpdate.cs calls it on the
	/// new stopwatch (ZRN) before the form rebuild that it wraps.
	/// </summary>
	internal static class XRN
	{
		public static void J(Stopwatch stopwatch)
		{
			stopwatch.Start();
		}
	}
}
