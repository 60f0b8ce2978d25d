using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WSZ.J(item, side) sets item.Side: RasterizeShapeElement.cs gives a widening item the side chosen by the stepping info's opposite edge flag.
	/// </summary>
	internal static class WSZ
	{
		public static void J(IMultiStepWideningItemRef item, MultiStepSide side)
		{
			item.Side = side;
		}
	}
}
