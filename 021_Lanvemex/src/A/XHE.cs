using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XHE.J(level) sets Trace.IndentLevel, as RasterizeSingleShape.Render starts the elements' drawing.
	/// </summary>
	internal static class XHE
	{
		public static void J(int level)
		{
			Trace.IndentLevel = level;
		}
	}
}
