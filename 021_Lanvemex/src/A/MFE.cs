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
	/// Call proxy of the obfuscator: MFE.J(fabricPiece) is item.ProtectionRowsRef: the pooled template 75
	/// (a copy of the same steps in readable names) takes a fabric piece's seam allowance (its protection
	/// rows, one for both ends) twice, as the pooled templates do.
	/// </summary>
	internal static class MFE
	{
		public static IProtectionRowsRef J(ITableItemRefFabricPiece item)
		{
			return item.ProtectionRowsRef;
		}
	}
}
