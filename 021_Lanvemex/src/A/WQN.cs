namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WQN.J(constraint, value) sets ACV.ReplaceMultiple: SearchAndReplace stores
	/// whether the knitting element is put in several times.
	/// </summary>
	internal static class WQN
	{
		public static void J(ACV constraint, bool value)
		{
			constraint.ReplaceMultiple = value;
		}
	}
}
