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
	/// Call proxy of the obfuscator: VBJ.J(shapeData) is shapeData.MetaData, whose custom metadata the
	/// template 112 (a readable copy of the same steps) reads and sets.
	/// </summary>
	internal static class VBJ
	{
		public static IShapeMetaData J(IShapeData shapeData)
		{
			return shapeData.MetaData;
		}
	}
}
