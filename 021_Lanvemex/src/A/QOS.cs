namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QOS.J(ref value) is value.Value for a byte: the racking correction item (TableItemRefRackingCorrection) returns a node's set speed with it after GOS found it
	/// set.
	/// </summary>
	internal static class QOS
	{
		public static byte J(ref byte? value)
		{
			return value.Value;
		}
	}
}
