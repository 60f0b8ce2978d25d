namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OLN.J(constraint, value) sets VCV.IsMatchInWorkingArea: SearchAndReplace
	/// stores whether the pattern-wide control data matches in the working area.
	/// </summary>
	internal static class OLN
	{
		public static void J(VCV constraint, bool value)
		{
			constraint.IsMatchInWorkingArea = value;
		}
	}
}
