namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FBK.J(item, value) and FBK.WH(item, value) are item.Description = value on the
	/// yarn measuring wheel item (TableItemRefYarnMeasureWheel): its copy writes the target through it, its Process and Load put
	/// a value back through its own setter.
	/// </summary>
	internal static class FBK
	{
		public static void J(TableItemRefYarnMeasureWheel item, string value)
		{
			item.Description = value;
		}

		public static void WH(TableItemRefYarnMeasureWheel item, string value)
		{
			item.Description = value;
		}
	}
}
