namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JKU.J(ref value) is value.HasValue. TableRefCollection.Process
	/// tests with it whether the task's property is one of its own change types (RAD): "other task
	/// types are ignored".
	/// </summary>
	internal static class JKU
	{
		public static bool J(ref RAD? value)
		{
			return value.HasValue;
		}
	}
}
