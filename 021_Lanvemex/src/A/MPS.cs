using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MPS.J(properties) is properties.SteppingLogic. SingleShapeBusiness.ShapeUpdate.cs, after
	/// a reset of a hand knitted shape, repeats the update where it is 0, Horizontal: the heights
	/// are worked out from the widths the first pass set.
	/// </summary>
	internal static class MPS
	{
		public static SteppingLogic J(IGradingPropertiesDataViewModel properties)
		{
			return properties.SteppingLogic;
		}
	}
}
