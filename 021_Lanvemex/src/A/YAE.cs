using Lanvemex.Components.Data;
using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YAE.J(line) is line.EndPosition: the end ShapeToForm draws a rasterized line to.
	/// </summary>
	internal static class YAE
	{
		public static Position<int> J(IRasterizeShapeLine line)
		{
			return line.EndPosition;
		}
	}
}
