namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EQN.J(constraint, value) sets VCV.Inverse: SearchAndReplace stores whether
	/// the control data search is inverse.
	/// </summary>
	internal static class EQN
	{
		public static void J(VCV constraint, bool value)
		{
			constraint.Inverse = value;
		}
	}
}
