using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LBK.J(item, value) and LBK.WH(item, value) are item.YarnCarrierKey = value on the
	/// yarn measuring wheel item (TableItemRefYarnMeasureWheel): its copy writes the target through it, its Process and Load put
	/// a value back through its own setter.
	/// </summary>
	internal static class LBK
	{
		public static void J(TableItemRefYarnMeasureWheel item, Key16 value)
		{
			item.YarnCarrierKey = value;
		}

		public static void WH(TableItemRefYarnMeasureWheel item, Key16 value)
		{
			item.YarnCarrierKey = value;
		}
	}
}
