using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XKZ.J(row) is the row's distinct keys (Distinct): the range attribute piece's YH takes each range key of the raster's row range row (KVV.actn) once.
	/// </summary>
	internal static class XKZ
	{
		public static IEnumerable<FKey16> J(FKey16[] row)
		{
			return row.Distinct();
		}
	}
}
