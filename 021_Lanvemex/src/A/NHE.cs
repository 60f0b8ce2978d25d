using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NHE.J(size) sets Trace.IndentSize; RasterizeSingleShape.Render sets the trace indent before the elements draw (beside XHE, MOZ, QOZ).
	/// </summary>
	internal static class NHE
	{
		public static void J(int size)
		{
			Trace.IndentSize = size;
		}
	}
}
