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
	/// Call proxy of the obfuscator: TGE.J(shapeData, size) is shapeData.CreateSingleShape(size), as the
	/// pooled template 75 (a copy of the same steps in readable names) makes a shape in its size.
	/// </summary>
	internal static class TGE
	{
		public static ISingleShape J(IShapeData shapeData, IShapeSize size)
		{
			return shapeData.CreateSingleShape(size);
		}
	}
}
