namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZQG.J(item, value) is item.Index = value: MultiStepNarrowingItemRef.Process
	/// puts the recorded value back through its own setter.
	/// </summary>
	internal static class ZQG
	{
		public static void J(MultiStepNarrowingItemRef item, ushort value)
		{
			item.Index = value;
		}
	}
}
