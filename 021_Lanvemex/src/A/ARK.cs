namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ARK.J(ref value) is value.Value for a sbyte: the racking correction item (TableItemRefRackingCorrection) returns a node's set correction or overracking with it
	/// after DRK found it set.
	/// </summary>
	internal static class ARK
	{
		public static sbyte J(ref sbyte? value)
		{
			return value.Value;
		}
	}
}
