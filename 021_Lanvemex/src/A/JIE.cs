using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JIE.J(position) is position.IsAbsolutePositionXFixedAllSizes:
	/// FabricPieceBusiness.ImageCopy.cs skips a split dimensioning where the centre and the start are fixed, as it does with
	/// DIE (the view model's IsAbsolutePositionXFixedAllSizes) where the centre and the end are; JIE
	/// reads the same flag on the position's data (HFE).
	/// </summary>
	internal static class JIE
	{
		public static bool J(ITableItemRefPositionInfoBase position)
		{
			return position.IsAbsolutePositionXFixedAllSizes;
		}
	}
}
