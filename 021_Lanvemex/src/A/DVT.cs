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
	/// Call proxy of the obfuscator: DVT.J(shapeData, name) is shapeData.CreateShapeSize(name), as the
	/// pooled template 75 (a copy of the same steps in readable names) makes its size under a name (74325).
	/// </summary>
	internal static class DVT
	{
		public static IShapeSize J(IShapeData shapeData, string name)
		{
			return shapeData.CreateShapeSize(name);
		}
	}
}
