namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KIN.J(constraint, value) sets DCV.Inverse: SearchAndReplace stores whether
	/// the needle search is inverse.
	/// </summary>
	internal static class KIN
	{
		public static void J(DCV constraint, bool value)
		{
			constraint.Inverse = value;
		}
	}
}
