using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EMX.J(source) is source.Widening. Its 11 calls (SingleShapeBusiness.cs, RasterizeShapeElement.WideningAndFillOptions.cs,
	/// UYD.cs) pass an ITableItemRefShapeLine and take an IWideningRef; no other member of that type
	/// fits every call's argument and result types.
	/// </summary>
	internal static class EMX
	{
		public static IWideningRef J(ITableItemRefShapeLine source)
		{
			return source.Widening;
		}
	}
}
