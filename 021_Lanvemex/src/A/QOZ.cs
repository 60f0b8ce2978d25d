using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QOZ.J() is Trace.Unindent(), called by RasterizeSingleShape.Render after its elements draw (MOZ before).
	/// </summary>
	internal static class QOZ
	{
		public static void J()
		{
			Trace.Unindent();
		}
	}
}
