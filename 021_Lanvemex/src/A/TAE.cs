using System.Collections.Generic;
using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TAE.J(enumerator) is enumerator.Current over ShapeToForm's rasterized lines.
	/// </summary>
	internal static class TAE
	{
		public static IRasterizeShapeLine J(IEnumerator<IRasterizeShapeLine> enumerator)
		{
			return enumerator.Current;
		}
	}
}
