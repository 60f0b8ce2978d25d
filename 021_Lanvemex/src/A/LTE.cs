using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Templates;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LTE.J(fabricPiece, key) is item.ContourId = key, the first key the
	/// pooled template 75 (a copy of the same steps in readable names) gives a fabric piece.
	/// </summary>
	internal static class LTE
	{
		public static void J(ITableItemRefFabricPiece item, Key16 key)
		{
			item.ContourId = key;
		}
	}
}
