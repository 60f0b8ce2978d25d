using Lanvemex.Components.Data;
using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RAE.J(line) is line.StartPosition: the start ShapeToForm draws a rasterized line from.
	/// </summary>
	internal static class RAE
	{
		public static Position<int> J(IRasterizeShapeLine line)
		{
			return line.StartPosition;
		}
	}
}
