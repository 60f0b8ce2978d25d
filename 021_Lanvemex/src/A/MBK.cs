using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MBK.J(ref property) is property.HasValue: TableItemRefYarnMeasureWheel.Process replays a task
	/// only for its own properties.
	/// </summary>
	internal static class MBK
	{
		public static bool J(ref TableItemRefYarnMeasureWheelProperties? property)
		{
			return property.HasValue;
		}
	}
}
