using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QBK.J(ref property) is property.GetValueOrDefault(), the property
	/// that TableItemRefYarnMeasureWheel.Process replays once MBK.J found it.
	/// </summary>
	internal static class QBK
	{
		public static TableItemRefYarnMeasureWheelProperties J(ref TableItemRefYarnMeasureWheelProperties? property)
		{
			return property.GetValueOrDefault();
		}
	}
}
