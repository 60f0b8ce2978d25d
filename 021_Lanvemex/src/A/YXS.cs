using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YXS.J(position, value) sets
	/// position.IsAbsolutePositionXMovedInternal: the second flag SingleShapeBusiness.KnittingRangeConversion.cs gives the two ends it
	/// adjusts on the X axis beside the group's fixed flag (SHF); the horizontal twin of NXS.
	/// </summary>
	internal static class YXS
	{
		public static void J(ITableItemRefPositionInfoBaseViewModel position, bool value)
		{
			position.IsAbsolutePositionXMovedInternal = value;
		}
	}
}
