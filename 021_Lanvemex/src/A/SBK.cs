namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SBK.J(item, value) and SBK.WH(item, value) are item.Correction = value on the
	/// yarn measuring wheel item (TableItemRefYarnMeasureWheel): its copy writes the target through it, its Process and Load put
	/// a value back through its own setter.
	/// </summary>
	internal static class SBK
	{
		public static void J(TableItemRefYarnMeasureWheel item, short value)
		{
			item.Correction = value;
		}

		public static void WH(TableItemRefYarnMeasureWheel item, short value)
		{
			item.Correction = value;
		}
	}
}
