using System.Collections.Generic;
using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NAE.J(converter) is converter.AllLines: ShapeToForm draws each rasterized line in its thumbnails (XAE its
	/// enumerator).
	/// </summary>
	internal static class NAE
	{
		public static IEnumerable<IRasterizeShapeLine> J(IShapeToForm converter)
		{
			return converter.AllLines;
		}
	}
}
