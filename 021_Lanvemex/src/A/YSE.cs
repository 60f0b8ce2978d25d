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
	/// Call proxy of the obfuscator: YSE.J(fabricPiece, position) is item.LinkingRowPosition = position, as
	/// the pooled template 75 (a copy of the same steps in readable names) sets a fabric piece's linking
	/// row position.
	/// </summary>
	internal static class YSE
	{
		public static void J(ITableItemRefFabricPiece item, LinkingRowPositionKind position)
		{
			item.LinkingRowPosition = position;
		}
	}
}
