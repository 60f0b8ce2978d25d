namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DKU.J(ref value) is value.GetValueOrDefault(). TableRefCollection.
	/// Process takes the change type with it once JKU.J has found it present.
	/// </summary>
	internal static class DKU
	{
		public static RAD J(ref RAD? value)
		{
			return value.GetValueOrDefault();
		}
	}
}
