using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SZP.J(shapeSize) is shapeSize.YarnConsumption: a yarn table page reads the weight (FZP) and each yarn's percentage (HNA) from it.
	/// </summary>
	internal static class SZP
	{
		public static IYarnConsumption J(IShapeSizeItemViewModel shapeSize)
		{
			return shapeSize.YarnConsumption;
		}
	}
}
