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
	/// Call proxy of the obfuscator: VDI.J(SOX.J(shapeData)) is grading.TableFabricPiece, as the pooled
	/// template 75 (a copy of the same steps in readable names) reads its fabric piece table.
	/// </summary>
	internal static class VDI
	{
		public static ITableRefFabricPiece J(IGradingData grading)
		{
			return grading.TableFabricPiece;
		}
	}
}
