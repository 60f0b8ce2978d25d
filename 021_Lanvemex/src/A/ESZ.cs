using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ESZ.J(condition, message) is Trace.WriteLineIf(condition, message):
	/// RasterizeShapeElement.Steppings logs a line's key and its narrowing item count under its trace switch (FSZ).
	/// </summary>
	internal static class ESZ
	{
		public static void J(bool condition, string message)
		{
			Trace.WriteLineIf(condition, message);
		}
	}
}
