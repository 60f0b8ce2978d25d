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
	/// Call proxy of the obfuscator: KOF.J(mark, kind) is mark.MarkContentKind = kind, as the pooled
	/// template 75 (a copy of the same steps in readable names) sets a text mark's content kind.
	/// </summary>
	internal static class KOF
	{
		public static void J(ITableItemRefShapeMark mark, MarkContentKind kind)
		{
			mark.MarkContentKind = kind;
		}
	}
}
