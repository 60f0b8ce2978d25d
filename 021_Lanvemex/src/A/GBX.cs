using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GBX.J(source, value) is source.FillingUnionKeyOrId = value. Its 3
	/// calls (SingleShapeBusiness.cs, RasterizeShapeElement.WideningAndFillOptions.cs) pass an object; no other member of that type fits every call's argument
	/// and result types.
	/// </summary>
	internal static class GBX
	{
		public static void J(IWideningRef source, UnionKeyOrId? value)
		{
			source.FillingUnionKeyOrId = value;
		}
	}
}
