namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FBK.J(item, value) and FBK.WH(item, value) are item.Description = value on the
	/// yarn measuring wheel item (JDD): its copy writes the target through it, its Process and Load put
	/// a value back through its own setter.
	/// </summary>
	internal static class FBK
	{
		public static void J(JDD item, string value)
		{
			item.Description = value;
		}

		public static void WH(JDD item, string value)
		{
			item.Description = value;
		}
	}
}
