namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IQG.J(item, value) is item.Distance = value: MultiStepNarrowingItemRef.Process
	/// puts the recorded value back through its own setter.
	/// </summary>
	internal static class IQG
	{
		public static void J(MultiStepNarrowingItemRef item, short value)
		{
			item.Distance = value;
		}
	}
}
