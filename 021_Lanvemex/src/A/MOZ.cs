using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MOZ.J() is Trace.Indent(), called by RasterizeSingleShape.Render before its elements draw, QOZ after them.
	/// </summary>
	internal static class MOZ
	{
		public static void J()
		{
			Trace.Indent();
		}
	}
}
