using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FSZ.J(traceSwitch) is traceSwitch.TraceVerbose: RasterizeShapeElement.Steppings logs each line's
	/// narrowing steps (ESZ) under the class's TraceSwitch, a detail trace of one line at a time.
	/// </summary>
	internal static class FSZ
	{
		public static bool J(TraceSwitch traceSwitch)
		{
			return traceSwitch.TraceVerbose;
		}
	}
}
