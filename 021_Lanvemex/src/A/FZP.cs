using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FZP.J(consumption) is consumption.Weight, the shape's weight: a yarn table page prints each yarn's share of it and, in its summary row, the whole.
	/// </summary>
	internal static class FZP
	{
		public static double J(IYarnConsumption consumption)
		{
			return consumption.Weight;
		}
	}
}
