namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YSN.J(constraint, value) sets YCV.HitCount: SearchAndReplace lowers the hit
	/// count by one after a replace, as the re-search may not yet see the consumed hit.
	/// </summary>
	internal static class YSN
	{
		public static void J(YCV constraint, int value)
		{
			constraint.HitCount = value;
		}
	}
}
