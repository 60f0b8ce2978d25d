using System.Collections.Generic;
using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XAE.J(lines) is lines.GetEnumerator() over ShapeToForm's rasterized lines (TAE Current).
	/// </summary>
	internal static class XAE
	{
		public static IEnumerator<IRasterizeShapeLine> J(IEnumerable<IRasterizeShapeLine> lines)
		{
			return lines.GetEnumerator();
		}
	}
}
