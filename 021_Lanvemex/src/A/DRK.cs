namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DRK.J(ref value) is value.HasValue for a sbyte?: the racking correction item (TableItemRefRackingCorrection) tests a node's correction or overracking with it before
	/// reading it (ARK), as the auxiliary take-down item tests its node values against null.
	/// </summary>
	internal static class DRK
	{
		public static bool J(ref sbyte? value)
		{
			return value.HasValue;
		}
	}
}
